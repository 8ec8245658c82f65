/*
 * Gives one participant's share of a war report: a required 64-bit uid, repeated army and resource
 * lists, and four optional members. WarReport holds lists of these under tags 20 and 21. Optional
 * fields equal to their defaults, zero or null, are left out when writing and come back as those
 * defaults when absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Dragon
{
  [Serializable, ProtoContract(Name="UserWarReport")]
  public class UserWarReport : IExtensible
  {
    public UserWarReport() {}
    
    private long _uid;
    [ProtoMember(1, IsRequired = true, Name="uid", DataFormat = DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private readonly List<ArmyStatus> _army = new List<ArmyStatus>();
    [ProtoMember(2, Name="army", DataFormat = DataFormat.Default)]
    public List<ArmyStatus> army
    {
      get { return _army; }
    }
    
    /// <summary>
    /// FinanceInfo entries are appended in wire order on reading; an empty list writes nothing.
    /// </summary>
    private readonly List<FinanceInfo> _resource = new List<FinanceInfo>();
    [ProtoMember(3, Name="resource", DataFormat = DataFormat.Default)]
    public List<FinanceInfo> resource
    {
      get { return _resource; }
    }
    
    private int _battle_lose = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name="battle_lose", DataFormat = DataFormat.TwosComplement)]
    public int battle_lose
    {
      get { return _battle_lose; }
      set { _battle_lose = value; }
    }
    private WarPlayer _player;
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
    public WarPlayer player
    {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// Null by default and omitted when null; an empty but non-null array is still written as a
    /// zero-length field.
    /// </summary>
    private byte[] _sMarchID;
    [DefaultValue(null)]
    [ProtoMember(6, IsRequired = false, Name="sMarchID", DataFormat = DataFormat.Default)]
    public byte[] sMarchID
    {
      get { return _sMarchID; }
      set { _sMarchID = value; }
    }
    /// <summary>
    /// This reward_rate is a signed int, unlike the uint field of the same name in WarReport.
    /// </summary>
    private int _reward_rate = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name="reward_rate", DataFormat = DataFormat.TwosComplement)]
    public int reward_rate
    {
      get { return _reward_rate; }
      set { _reward_rate = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
