/*
 * Holds one entry of eight protobuf fields: a byte-array mid, two 64-bit values, a boolean flag
 * and four 32-bit integers. Every field is marked required, so each one is written on every
 * serialize, zero and false included, and none of them declares a default value.
 */
using System;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CBattleIndex")]
  public class CBattleIndex : global::ProtoBuf.IExtensible
  {
    public CBattleIndex() {}
    
    /// <summary>
    /// Written as a length-prefixed byte sequence with no text encoding applied, so turning it into
    /// a string is left to whoever reads it.
    /// </summary>
    private byte[] _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="mid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] mid
    {
      get { return _mid; }
      set { _mid = value; }
    }
    /// <summary>
    /// Varint encoding of a long: values from 0 to 127 take one byte, while any negative value
    /// takes the full ten bytes.
    /// </summary>
    private long _atk;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long atk
    {
      get { return _atk; }
      set { _atk = value; }
    }
    private long _def;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long def
    {
      get { return _def; }
      set { _def = value; }
    }
    /// <summary>
    /// A bool is written as a varint of 0 or 1, and being required it is sent even when false.
    /// </summary>
    private bool _result;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _last;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int last
    {
      get { return _last; }
      set { _last = value; }
    }
    private int _reward;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    private int _draw;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="draw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int draw
    {
      get { return _draw; }
      set { _draw = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
