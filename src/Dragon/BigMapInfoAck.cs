/*
 * Reply listing map entries as two repeated protobuf-net fields, memberPoint at 1 and BuildPoint
 * at 2. Both lists exist from construction and have no setters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
    /// <summary>
    /// Reply message BigMapInfoAck, as MiniMapSceneLogic.cs uses it.
    /// </summary>
    [Serializable, ProtoContract(Name="BigMapInfoAck")]
    public partial class BigMapInfoAck : IExtensible
    {
        /// <summary>
        /// Never null; an empty list writes nothing, so a reply with no entries decodes to two
        /// empty lists.
        /// </summary>
        private readonly List<MemberPoint> _memberPoint = new List<MemberPoint>();
        [ProtoMember(1, Name="memberPoint", DataFormat=DataFormat.Default)]
        public List<MemberPoint> memberPoint
        {
            get { return this._memberPoint; }
        }

        private readonly List<BuildPoint> _buildPoint = new List<BuildPoint>();
        [ProtoMember(2, Name="buildPoint", DataFormat=DataFormat.Default)]
        public List<BuildPoint> buildPoint
        {
            get { return this._buildPoint; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
