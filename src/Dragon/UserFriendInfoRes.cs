/*
 * Returns friend state as four repeated lists, one list type per tag, plus a result that is
 * optional, unlike most replies here. Every list is filled in place during decoding and may come
 * back empty but never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Answer to UserFriendInfoReq (7101): the friends, the requests sent and received, and the
    /// players recommended, in the list types FriendDatabase keeps.
    /// </summary>
    [Serializable, ProtoContract(Name="UserFriendInfoRes")]
    public partial class UserFriendInfoRes : IExtensible
    {
        /// <summary>
        /// With DefaultValue(null) and IsRequired=false, a null result is not written and a missing
        /// tag 1 leaves it null. Readers check it before use.
        /// </summary>
        private Result _result = null;
        [DefaultValue(null), ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
        public Result result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        /// <summary>
        /// Each element arrives as a separate occurrence of its tag, and protobuf-net appends them
        /// in wire order, so the order the sender wrote is the order kept. The same holds for the
        /// three lists below.
        /// </summary>
        private readonly List<FriendInfoList> _friendList = new List<FriendInfoList>();
        [ProtoMember(2, Name="friendList", DataFormat=DataFormat.Default)]
        public List<FriendInfoList> friendList
        {
            get { return this._friendList; }
        }

        private readonly List<FriendApplySendList> _applySendList = new List<FriendApplySendList>();
        [ProtoMember(3, Name="applySendList", DataFormat=DataFormat.Default)]
        public List<FriendApplySendList> applySendList
        {
            get { return this._applySendList; }
        }

        private readonly List<FriendApplyGetList> _applyGetList = new List<FriendApplyGetList>();
        [ProtoMember(4, Name="applyGetList", DataFormat=DataFormat.Default)]
        public List<FriendApplyGetList> applyGetList
        {
            get { return this._applyGetList; }
        }

        private readonly List<FriendRecommendList> _recommendList = new List<FriendRecommendList>();
        [ProtoMember(5, Name="recommendList", DataFormat=DataFormat.Default)]
        public List<FriendRecommendList> recommendList
        {
            get { return this._recommendList; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
