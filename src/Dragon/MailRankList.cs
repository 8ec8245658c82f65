/*
 * Wraps a repeated list of MailRankInfo rows under tag 1 so the list can be nested as one message
 * field, as MailInfo.tRank does.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Message MailRankList, as SystemInfoDetailsView.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="MailRankList")]
    public partial class MailRankList : IExtensible
    {
        /// <summary>
        /// Each entry is read as its own sub-message and appended in wire order. The list is never
        /// null, only empty.
        /// </summary>
        private readonly List<MailRankInfo> _tRank = new List<MailRankInfo>();
        [ProtoMember(1, Name="tRank", DataFormat=DataFormat.Default)]
        public List<MailRankInfo> tRank
        {
            get { return this._tRank; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
