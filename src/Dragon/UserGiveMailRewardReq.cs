/*
 * Names the mails whose rewards are requested, as a repeated byte-array field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Request message UserGiveMailRewardReq, as ClientSender.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="UserGiveMailRewardReq")]
    public partial class UserGiveMailRewardReq : IExtensible
    {
        /// <summary>
        /// Each ID is written as its own tag 1 entry in list order. An empty list sends no IDs at
        /// all, and duplicates are sent as they are given.
        /// </summary>
        private readonly List<byte[]> _sMailID = new List<byte[]>();
        [ProtoMember(1, Name="sMailID", DataFormat=DataFormat.Default)]
        public List<byte[]> sMailID
        {
            get { return this._sMailID; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
