/*
 * Decodes a required result and a repeated list of UserShortInfo members, each member a
 * length-delimited sub-message under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message AllianceMembersListRes, as ClientReceiver.DragonsAndApparatus.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="AllianceMembersListRes")]
    public partial class AllianceMembersListRes : IExtensible
    {
        private Result _result;
        /// <summary>
        /// Required and given no DefaultValue, so the serializer does not drop it.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        private readonly List<UserShortInfo> _members = new List<UserShortInfo>();
        /// <summary>
        /// A getter-only list that protobuf-net appends decoded members to. With no members it
        /// stays empty, never null.
        /// </summary>
        [ProtoMember(2, Name="members", DataFormat=DataFormat.Default)]
        public List<UserShortInfo> members
        {
            get { return this._members; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
