/*
 * Reports the outcome of claiming an invite reward: a required result, an optional ResourceData
 * add, and a getType and getID pair. That pair has the same names as the one UserInviteGetReq
 * sends, but sits here under tags 3 and 4 instead of 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message UserInviteGetAck, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteGetAck")]
    public partial class UserInviteGetAck : IExtensible
    {
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Null when tag 2 is missing, so readers check it before applying the resources.
        /// </summary>
        private ResourceData _add;
        [DefaultValue(null), ProtoMember(2, IsRequired=false, Name="add", DataFormat=DataFormat.Default)]
        public ResourceData add
        {
            get { return this._add; }
            set { this._add = value; }
        }

        /// <summary>
        /// A zero value is skipped, so a reply with type 0 and ID 0 carries neither tag 3 nor tag
        /// 4.
        /// </summary>
        private int _getType = default(int);
        [DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="getType", DataFormat=DataFormat.TwosComplement)]
        public int getType
        {
            get { return this._getType; }
            set { this._getType = value; }
        }

        /// <summary>
        /// Reads back as zero when missing, just like getType.
        /// </summary>
        private int _getID = default(int);
        [DefaultValue(default(int)), ProtoMember(4, IsRequired=false, Name="getID", DataFormat=DataFormat.TwosComplement)]
        public int getID
        {
            get { return this._getID; }
            set { this._getID = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
