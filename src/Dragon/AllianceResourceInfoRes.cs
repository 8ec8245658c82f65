/*
 * Declares a protobuf-net reply with a required Result at tag 1, a required PBAllianceResourceInfo
 * at tag 2 and a repeated PBMemCollectInfo list at tag 3. The two payload fields match
 * AllianceResourceInfoPush, shifted up by one tag.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceResourceInfoRes")]
    public class AllianceResourceInfoRes : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoRes() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        private PBAllianceResourceInfo _resourcecollectinfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resourcecollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBAllianceResourceInfo resourcecollectinfo
        {
            get { return _resourcecollectinfo; }
            set { _resourcecollectinfo = value; }
        }

        /// <summary>
        /// The list has no setter, so deserializing into an instance that already holds entries (as
        /// Serializer.Merge does) appends rather than replaces. For example, a list of 2 entries
        /// merged with a message carrying 3 ends up with 5.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBMemCollectInfo> _memscollectinfo = new global::System.Collections.Generic.List<PBMemCollectInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"memscollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBMemCollectInfo> memscollectinfo
        {
            get { return _memscollectinfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}
