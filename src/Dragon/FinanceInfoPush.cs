/*
 * Declares a protobuf-net message whose only content is a repeated list of FinanceInfo at tag 1.
 * The list is created with the object and never replaced, so readers always get a non-null list,
 * which is empty when the input carried no entries.
 */
namespace Dragon
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FinanceInfoPush")]
    public class FinanceInfoPush : global::ProtoBuf.IExtensible
    {
        public FinanceInfoPush() { }

        private readonly global::System.Collections.Generic.List<FinanceInfo> _finance = new global::System.Collections.Generic.List<FinanceInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"finance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FinanceInfo> finance
        {
            get { return _finance; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
  }
}
