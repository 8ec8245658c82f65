using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to the alliance news (AL_ALLIANCE_NEWS) and to an application answered
    /// (AL_ALLOW_ALLIANCE_APPLY): the alliance's news, applications (new_type 1) among them.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceNewsResponse")]
    public class AllianceNewsResponse : IExtensible
    {
        private readonly List<AllianceNewsInfo> _news_info = new List<AllianceNewsInfo>();
        [ProtoMember(1, Name="news_info", DataFormat=DataFormat.Default)]
        public List<AllianceNewsInfo> news_info
        {
            get { return this._news_info; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
