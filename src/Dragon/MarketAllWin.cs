/*
 * Groups a base value and four resource totals, all required 32-bit integers, with a repeated list
 * of MarketOnceWin records under tag 6. Those list items repeat the same four resource names and
 * add an event value and a byte-array nickname.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MarketAllWin")]
  public class MarketAllWin : global::ProtoBuf.IExtensible
  {
    public MarketAllWin() {}
    
    private int _base;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="base", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @base
    {
      get { return _base; }
      set { _base = value; }
    }
    private int _gold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private int _wood;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    private int _stone;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private int _steel;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="steel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int steel
    {
      get { return _steel; }
      set { _steel = value; }
    }
    /// <summary>
    /// Readonly and getter-only: deserializing fills this same list, so merging into an existing
    /// instance adds entries after the ones already present.
    /// </summary>
    private readonly List<MarketOnceWin> _list = new List<MarketOnceWin>();
    [global::ProtoBuf.ProtoMember(6, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarketOnceWin> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
