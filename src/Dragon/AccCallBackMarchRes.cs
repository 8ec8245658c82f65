/*
 * Carries a reply message holding a required result and two optional members, cost and info, under
 * protobuf tags 1 to 3; fields with tags it does not know are kept in the extension store so they
 * survive being written again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
  [Serializable, ProtoContract(Name="AccCallBackMarchRes")]
  public class AccCallBackMarchRes : IExtensible
  {
    public AccCallBackMarchRes() {}
    
    private Result _result;
    [ProtoMember(1, IsRequired = true, Name="result", DataFormat = DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Null is the default here, so a null cost is left off the wire and a missing tag 2 reads back
    /// as null.
    /// </summary>
    private ResourceData _cost;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name="cost", DataFormat = DataFormat.Default)]
    public ResourceData cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private GoForBattleInfo _info;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name="info", DataFormat = DataFormat.Default)]
    public GoForBattleInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
