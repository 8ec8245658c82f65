/*
 * Sends a long iUID and an int iType as varint fields 1 and 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message FriendApplyHandleReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendApplyHandleReq")]
    public partial class FriendApplyHandleReq : IExtensible
    {
        private long _iUID = default(long);
        /// <summary>
        /// An iUID of 0 is not written, and the server decodes 0 from the missing field just the
        /// same.
        /// </summary>
        [DefaultValue(default(long)), ProtoMember(1, IsRequired=false, Name="iUID", DataFormat=DataFormat.TwosComplement)]
        public long iUID
        {
            get { return this._iUID; }
            set { this._iUID = value; }
        }

        private int _iType = default(int);
        /// <summary>
        /// iType likewise is dropped when 0; iType = 1 with iUID = 5 encodes as 0x08 0x05 0x10
        /// 0x01.
        /// </summary>
        [DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="iType", DataFormat=DataFormat.TwosComplement)]
        public int iType
        {
            get { return this._iType; }
            set { this._iType = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
