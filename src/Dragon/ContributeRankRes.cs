/*
 * Declares a protobuf-net reply with a required Result at tag 1 and a repeated list of
 * PBContributeInfo entries at tag 2. Each entry is written as its own length-delimited record
 * under that same tag.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ContributeRankRes")]
    public class ContributeRankRes : global::ProtoBuf.IExtensible
    {
        public ContributeRankRes() { }

        private Result _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Exposed without a setter and never null, so callers fill it with Add. An empty list
        /// leaves tag 2 out of the output entirely.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBContributeInfo> _contributeinfolist = new global::System.Collections.Generic.List<PBContributeInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"contributeinfolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBContributeInfo> contributeinfolist
        {
            get { return _contributeinfolist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}
