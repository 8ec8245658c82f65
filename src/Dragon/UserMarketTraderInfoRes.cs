/*
 * Decoded reply with a required Result at tag 1 and a repeated list of MarketTraderInfo at tag 2,
 * written with auto-properties.
 */
namespace Dragon
{
  /// <summary>Reply to UserMarketTraderInfoReq (7411): the free trader (status 0) and the hired ones with their end times.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserMarketTraderInfoRes")]
  public partial class UserMarketTraderInfoRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result { get; set; }
    /// <summary>
    /// Get-only and initialized inline, so it is never null. Deserialization appends each tag-2
    /// record in wire order, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Dragon.MarketTraderInfo> list { get; } = new global::System.Collections.Generic.List<Dragon.MarketTraderInfo>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
