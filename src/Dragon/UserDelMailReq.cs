/*
 * Builds a mail-deletion request from three repeated protobuf fields: byte-array IDs in sMailID,
 * UserChatTwoSidesUid entries, and byte arrays in aid. Each list is created once and has no
 * setter, so callers fill it with Add.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserDelMailReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserDelMailReq")]
    public partial class UserDelMailReq : IExtensible
    {
        /// <summary>
        /// Each element is written as its own tag 1 entry in list order. An empty list puts nothing
        /// on the wire, which a receiver cannot tell apart from a field that was never set.
        /// </summary>
        private readonly List<byte[]> _sMailID = new List<byte[]>();
        [ProtoMember(1, Name="sMailID", DataFormat=DataFormat.Default)]
        public List<byte[]> sMailID
        {
            get { return this._sMailID; }
        }

        private readonly List<UserChatTwoSidesUid> _twoSidesUid = new List<UserChatTwoSidesUid>();
        [ProtoMember(2, Name="twoSidesUid", DataFormat=DataFormat.Default)]
        public List<UserChatTwoSidesUid> twoSidesUid
        {
            get { return this._twoSidesUid; }
        }

        private readonly List<byte[]> _aid = new List<byte[]>();
        [ProtoMember(3, Name="aid", DataFormat=DataFormat.Default)]
        public List<byte[]> aid
        {
            get { return this._aid; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
