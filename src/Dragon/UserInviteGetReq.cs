/*
 * Asks to claim one invite reward, identified by a type and an ID sent as optional zero-default
 * varints under tags 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserInviteGetReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserInviteGetReq")]
    public partial class UserInviteGetReq : IExtensible
    {
        /// <summary>
        /// When both values are zero, the message serializes to zero bytes, the same as an empty
        /// request.
        /// </summary>
        private int _getType = default(int);
        [DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="getType", DataFormat=DataFormat.TwosComplement)]
        public int getType
        {
            get { return this._getType; }
            set { this._getType = value; }
        }

        /// <summary>
        /// Any int is accepted; a negative getID costs ten bytes on the wire.
        /// </summary>
        private int _getID = default(int);
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="getID", DataFormat=DataFormat.TwosComplement)]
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
