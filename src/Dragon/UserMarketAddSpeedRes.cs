/*
 * Decoded reply with a required Result, a required integer nEndTime and an optional ResourceData
 * cost, declared with auto-properties instead of explicit backing fields.
 */
namespace Dragon
{
  /// <summary>Reply to UserMarketAddSpeedReq (7409): the run's end after the speed-up and the items used.</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserMarketAddSpeedRes")]
  public partial class UserMarketAddSpeedRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.Result result { get; set; }
    /// <summary>
    /// Required, so it is written even when 0, unlike the optional integers in the other messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nEndTime { get; set; }
    /// <summary>
    /// Optional with no DefaultValue: a null cost is skipped when writing and stays null when it is
    /// absent on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Dragon.ResourceData cost { get; set; }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
