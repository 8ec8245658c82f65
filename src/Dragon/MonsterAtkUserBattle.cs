/*
 * Pairs a required attacker with a repeated list of that side's army entries; WarReport holds one
 * of these under tag 32.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dragon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MonsterAtkUserBattle")]
  public class MonsterAtkUserBattle : global::ProtoBuf.IExtensible
  {
    public MonsterAtkUserBattle() {}
    
    private WarPlayer _attacker;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public WarPlayer attacker
    {
      get { return _attacker; }
      set { _attacker = value; }
    }
    /// <summary>
    /// Never null, since the list is allocated at construction and has no setter; an attacker with
    /// no army entries writes only tag 1 plus whatever the extension store holds.
    /// </summary>
    private readonly List<ArmyStatus> _attackerArmy = new List<ArmyStatus>();
    [global::ProtoBuf.ProtoMember(2, Name="attackerArmy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArmyStatus> attackerArmy
    {
      get { return _attackerArmy; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
