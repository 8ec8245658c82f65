/*
 * Holds a required integer level and a repeated list of army entries; WarReport carries a list of
 * these under tag 25.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SlaveWarReport")]
  public class SlaveWarReport : global::ProtoBuf.IExtensible
  {
    public SlaveWarReport() {}
    
    private int _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Allocated once and never replaced, so a message read from the wire always has a list here,
    /// and it is empty when tag 2 is absent.
    /// </summary>
    private readonly List<ArmyStatus> _army = new List<ArmyStatus>();
    [global::ProtoBuf.ProtoMember(2, Name="army", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArmyStatus> army
    {
      get { return _army; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
