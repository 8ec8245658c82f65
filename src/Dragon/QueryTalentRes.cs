/*
 * Reply holding a required result plus two repeated TalentStatus lists, filled in place by
 * protobuf-net because the lists are read-only and created with the object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message to CS_QUERY_TALENT (3002), as ClientReceiver.IconAndTalents.cs uses it: the talents of the active
    /// tree and of the other tree, one TalentStatus per unlock level.
    /// </summary>
    [Serializable, ProtoContract(Name="QueryTalentRes")]
    public partial class QueryTalentRes : IExtensible
    {
        /// <summary>
        /// result carries IsRequired, so it is written even when it holds its default value.
        /// </summary>
        private Result _result;
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// talents and othertalents share an element type but use fields 2 and 3, so entries never
        /// mix; an absent list deserializes as empty, not null.
        /// </summary>
        private readonly List<TalentStatus> _talents = new List<TalentStatus>();
        [ProtoMember(2, Name="talents", DataFormat=DataFormat.Default)]
        public List<TalentStatus> talents
        {
            get { return this._talents; }
        }

        private readonly List<TalentStatus> _othertalents = new List<TalentStatus>();
        [ProtoMember(3, Name="othertalents", DataFormat=DataFormat.Default)]
        public List<TalentStatus> othertalents
        {
            get { return this._othertalents; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
