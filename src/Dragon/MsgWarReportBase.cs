/*
 * Summarizes a war report as four required fields: a 64-bit key, an integer warTime, a read flag
 * and an integer type. All four are written on every serialize.
 */
using System;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgWarReportBase")]
  public class MsgWarReportBase : global::ProtoBuf.IExtensible
  {
    public MsgWarReportBase() {}
    
    /// <summary>
    /// The key here is a long, while WarReport stores its key as a byte array under the same tag 1,
    /// so the two messages do not share a wire layout for it.
    /// </summary>
    private long _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long key
    {
      get { return _key; }
      set { _key = value; }
    }
    private int _warTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="warTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int warTime
    {
      get { return _warTime; }
      set { _warTime = value; }
    }
    /// <summary>
    /// Required, so an unread report still writes false explicitly.
    /// </summary>
    private bool _is_read;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="is_read", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_read
    {
      get { return _is_read; }
      set { _is_read = value; }
    }
    private int _type;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
