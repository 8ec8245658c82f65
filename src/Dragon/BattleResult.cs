/*
 * Declares a protobuf message with no known fields; any tags read from the wire are held in the
 * extension store and written back out with it.
 */
using System;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleResult")]
  public class BattleResult : global::ProtoBuf.IExtensible
  {
    public BattleResult() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
