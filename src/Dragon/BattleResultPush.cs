/*
 * Pushes a required result together with a repeated list of war reports and an optional integer
 * push type, under protobuf tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="BattleResultPush")]
  public class BattleResultPush : global::ProtoBuf.IExtensible
  {
    public BattleResultPush() {}
    
    private Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter, so reading a message appends to it
    /// and it is never null; an empty list adds nothing to the output.
    /// </summary>
    private readonly List<WarReport> _report = new List<WarReport>();
    [global::ProtoBuf.ProtoMember(2, Name="report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<WarReport> report
    {
      get { return _report; }
    }
    /// <summary>
    /// Zero equals the declared default, so a push type of 0 is not written and an absent tag 3
    /// reads back as 0.
    /// </summary>
    private int _push_type = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="push_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int push_type
    {
      get { return _push_type; }
      set { _push_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
