/*
 * A decoded reply that pairs a Result with a repeated list of FriendApplySendList entries under
 * protobuf-net tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to FriendApplySendReq (7102): the request sent, as FriendDatabase.SetAddFriend keeps it.
    /// </summary>
    [Serializable, ProtoContract(Name="FriendApplySendRes")]
    public partial class FriendApplySendRes : IExtensible
    {
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Getter-only and never null: protobuf-net adds decoded entries into this same list, so
        /// decoding into a reused instance appends to what it already holds. An empty list writes
        /// nothing.
        /// </summary>
        private readonly List<FriendApplySendList> _applySendList = new List<FriendApplySendList>();
        [ProtoMember(2, Name="applySendList", DataFormat=DataFormat.Default)]
        public List<FriendApplySendList> applySendList
        {
            get { return this._applySendList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
