using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to the recommended list (AL_ALLIANCE_LIST) and to a search (AL_SEARCH_ALLIANCE): the
    /// alliances found, an empty list when none.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceListResponse")]
    public class AllianceListResponse : IExtensible
    {
        private readonly List<AllianceInfo> _alliance_info = new List<AllianceInfo>();
        [ProtoMember(1, Name="alliance_info", DataFormat=DataFormat.Default)]
        public List<AllianceInfo> alliance_info
        {
            get { return this._alliance_info; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
