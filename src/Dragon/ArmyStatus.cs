/*
 * Describes one army entry as eight protobuf fields: six required 32-bit integers followed by two
 * optional float values. Instances are the elements of the army lists held by
 * MonsterAtkUserBattle, SlaveWarReport, UserWarReport and WarReport. The six required fields are
 * written on every serialize, even when they are zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
  [Serializable, ProtoContract(Name="ArmyStatus")]
  public class ArmyStatus : IExtensible
  {
    public ArmyStatus() {}
    
    private int _armyType;
    /// <summary>
    /// TwosComplement is plain varint encoding: small positive values take one or two bytes, but a
    /// negative value such as -1 takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name="armyType", DataFormat = DataFormat.TwosComplement)]
    public int armyType
    {
      get { return _armyType; }
      set { _armyType = value; }
    }
    private int _armyID;
    [ProtoMember(2, IsRequired = true, Name="armyID", DataFormat = DataFormat.TwosComplement)]
    public int armyID
    {
      get { return _armyID; }
      set { _armyID = value; }
    }
    private int _sendNum;
    [ProtoMember(3, IsRequired = true, Name="sendNum", DataFormat = DataFormat.TwosComplement)]
    public int sendNum
    {
      get { return _sendNum; }
      set { _sendNum = value; }
    }
    private int _deadNum;
    [ProtoMember(4, IsRequired = true, Name="deadNum", DataFormat = DataFormat.TwosComplement)]
    public int deadNum
    {
      get { return _deadNum; }
      set { _deadNum = value; }
    }
    private int _hurtNum;
    [ProtoMember(5, IsRequired = true, Name="hurtNum", DataFormat = DataFormat.TwosComplement)]
    public int hurtNum
    {
      get { return _hurtNum; }
      set { _hurtNum = value; }
    }
    private int _liveNum;
    [ProtoMember(6, IsRequired = true, Name="liveNum", DataFormat = DataFormat.TwosComplement)]
    public int liveNum
    {
      get { return _liveNum; }
      set { _liveNum = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both equal 0f, so a zero value is skipped when writing, and
    /// a missing tag on reading leaves 0f; FixedSize stores the float in four bytes.
    /// </summary>
    private float _atk_add = default(float);
    [DefaultValue(default(float))]
    [ProtoMember(7, IsRequired = false, Name="atk_add", DataFormat = DataFormat.FixedSize)]
    public float atk_add
    {
      get { return _atk_add; }
      set { _atk_add = value; }
    }
    private float _hp_add = default(float);
    [DefaultValue(default(float))]
    [ProtoMember(8, IsRequired = false, Name="hp_add", DataFormat = DataFormat.FixedSize)]
    public float hp_add
    {
      get { return _hp_add; }
      set { _hp_add = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
