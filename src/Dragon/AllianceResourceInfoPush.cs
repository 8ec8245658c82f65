/*
 * Declares a protobuf-net message holding one required PBAllianceResourceInfo and a repeated list
 * of PBMemCollectInfo. It carries the same payload as AllianceResourceInfoRes but without the
 * Result, so its tags sit one lower (1 and 2 rather than 2 and 3).
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceResourceInfoPush")]
    public class AllianceResourceInfoPush : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoPush() { }

        private PBAllianceResourceInfo _resourcecollectinfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resourcecollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBAllianceResourceInfo resourcecollectinfo
        {
            get { return _resourcecollectinfo; }
            set { _resourcecollectinfo = value; }
        }

        /// <summary>
        /// Readonly and created with the object, so it is never null. protobuf-net appends each
        /// decoded entry to it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBMemCollectInfo> _memscollectinfo = new global::System.Collections.Generic.List<PBMemCollectInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"memscollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBMemCollectInfo> memscollectinfo
        {
            get { return _memscollectinfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}
