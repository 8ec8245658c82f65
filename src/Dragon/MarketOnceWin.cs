/*
 * Records a single element of the list held by MarketAllWin: an event value, four resource amounts
 * and a nickname, with all six fields required and written on every serialize.
 */
using System;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MarketOnceWin")]
  public class MarketOnceWin : global::ProtoBuf.IExtensible
  {
    public MarketOnceWin() {}
    
    /// <summary>
    /// The @ prefix lets the C# keyword event serve as the property name; the schema name stays
    /// event, and tag 1 is what is matched when reading.
    /// </summary>
    private int _event;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @event
    {
      get { return _event; }
      set { _event = value; }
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
    /// Kept as raw bytes rather than a string, so no character decoding happens during
    /// serialization; a non-null array is written with its length in front of the content.
    /// </summary>
    private byte[] _nickname;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
