/*
 * Decodes a reply with an optional result and a repeated list of FriendAllianceList entries in
 * field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to FriendAllianceReq (7105): the alliance's members, as FriendDatabase.SetAllianceList keeps them.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendAllianceRes")]
    public partial class FriendAllianceRes : IExtensible
    {
        private Result _result = null;
        /// <summary>
        /// result starts null and stays null when field 1 is absent.
        /// </summary>
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// The readonly list is never null; protobuf-net appends each field-2 entry to it, so
        /// merging into an existing instance adds to its entries rather than replacing them.
        /// </summary>
        private readonly List<FriendAllianceList> _allianceList = new List<FriendAllianceList>();
        [ProtoMember(2, Name="allianceList", DataFormat=DataFormat.Default)]
        public List<FriendAllianceList> allianceList
        {
            get { return this._allianceList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
