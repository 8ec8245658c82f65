/*
 * Carries a nickname request as a protobuf-net message with four required fields: the nickname
 * bytes and three int values, each written even when it holds zero.
 */
using System;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NameRequest")]
  public class NameRequest : global::ProtoBuf.IExtensible
  {
    public NameRequest() {}
    
    /// <summary>
    /// Raw bytes with no encoding applied here; because the field is required it has no
    /// DefaultValue, and it starts null until set.
    /// </summary>
    private byte[] _nickname;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    /// <summary>
    /// IsRequired means 0 is still written, so a receiver sees isfirst, useItem and ready
    /// explicitly, each as a plain varint in which negative values take ten bytes.
    /// </summary>
    private int _isfirst;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isfirst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isfirst
    {
      get { return _isfirst; }
      set { _isfirst = value; }
    }
    private int _useItem;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"useItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int useItem
    {
      get { return _useItem; }
      set { _useItem = value; }
    }
    private int _ready;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ready", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ready
    {
      get { return _ready; }
      set { _ready = value; }
    }
    /// <summary>
    /// Holds fields with tags other than 1 to 4 so they survive a read and rewrite; the interface
    /// method below creates it lazily.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
