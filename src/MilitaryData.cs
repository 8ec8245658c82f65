/*
 * Turns one war-situation or alliance-building record from the server into an entry for a
 * military-report list. The war constructor and ResetData first classify the event into an
 * eMilitaryType. They then decide which side's players are the local player's own, whether the
 * plus control is shown, and how tall the entry must be. Each of these steps reads fields that the
 * previous step set. Entries order by type, highest first, through CompareTo. The
 * alliance-building constructor skips classification and uses a fixed height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;


public class MilitaryData : IComparable<MilitaryData>
{
    public string id;
    public byte[] sId;
    /// <summary>
    /// Absolute end time: the server's remaining duration plus the current DatabaseManager.SysTime
    /// at the moment of the reset.
    /// </summary>
    public int endTime;
    public int all;
    public eMilitaryType type;
    //我方玩家
    public List<WarPlayer> selfPlayer = null;
    //他方玩家
    public List<WarPlayer> otherPlayer = null;
    /// <summary>
    /// Set only while the type is being decided, when the record carries a building.
    /// </summary>
    public WarBuild warBuild = null;

    public int eventType = 0;
    /// <summary>
    /// Holds one of the MilitaryHeight values, or 145 or 110 for single-row siege entries.
    /// </summary>
    public int dataHeight = 0;
    /// <summary>
    /// Set by SetPlus and read by SetDataHeight, which gives the plus control's entries different
    /// size limits.
    /// </summary>
    public bool isShowPlus = false;
    public int sortIndex = 0;
    public int index = 0;

    public BuildSituationInfo buildInfo = null;

    /// <summary>
    /// Stored whenever the record targets a dragon, even if the event type does not end up as a
    /// dragon mass type.
    /// </summary>
    public MapMonster playerAttackDragonData = null;
    public WarMonster DragonAttackPlayerData = null;

    /// <summary>
    /// All the work happens in ResetData, so an existing war entry can be refreshed in place by
    /// calling ResetData again with new data.
    /// </summary>
    public MilitaryData(string id, WarSituationInfo info)
    {
        this.id = id;
        ResetData(info);
    }

    /// <summary>
    /// Alliance-building entries get a fixed type and height. SetPlus and SetDataHeight never run
    /// for them, so isShowPlus stays false.
    /// </summary>
    public MilitaryData(string id, BuildSituationInfo info)
    {
        this.id = id;
        sId = info.gfbID;
        type = eMilitaryType.AllianceBuild;
        dataHeight = MilitaryHeight.alliBuild;
        ResetData(info);
    }

    /// <summary>
    /// The steps depend on each other in order: the player lists need the type, the plus flag reads
    /// selfPlayer, and the height needs both the flag and the lists.
    /// </summary>
    public void ResetData(WarSituationInfo info)
    {
        sId = info.gfbID;
        // Example: a remaining time of 300 read at SysTime 1000 gives endTime 1300.
        endTime = info.last + DatabaseManager.SysTime;
        all = info.all;
        this.eventType = info.eventType;
        index = 0;

        type = SetMilitaryType(info);
        // When the type is not recognised, the method stops here, so the player lists, plus flag
        // and height keep their previous values.
        if (this.type == eMilitaryType.None) { return; }

        SetPlayerPos(info);
        SetPlus(info.canAssist);
        SetDataHeight();
    }

    /// <summary>
    /// Checks run in a fixed priority: info.type 1, then a monster attacker, then a dragon target,
    /// then an alliance building, and only then the general eventType switch. Besides returning the
    /// type, it stores the monster, dragon and building objects in fields.
    /// </summary>
    private eMilitaryType SetMilitaryType(WarSituationInfo info)
    {
        var player = DatabaseManager.PlayerDatabase.Player;

        if (info.type == 1) { return eMilitaryType.MapsiegeWeapon; }
        if (info.atkmonster != null) { DragonAttackPlayerData = info.atkmonster; return eMilitaryType.DragonAttackPlayer; }

        // Read before any branch that uses it, so info.attacker must hold at least one entry
        // whenever neither check above has returned.
        WarPlayer attacker = info.attacker[0];

        // If eventType is neither mass event, the dragon is still stored and classification
        // continues with the building and eventType checks.
        if (info.dragon != null)
        {
            playerAttackDragonData = info.dragon;
            if ((BattleEvent)info.eventType == BattleEvent.ArmyMass) { return eMilitaryType.PlayerAttackDragonMassing; }
            if ((BattleEvent)info.eventType == BattleEvent.ArmyMass_Go) { return eMilitaryType.PlayerAttackDragonMassed; }
        }

        if (info.warBuild != null)
        {
            warBuild = info.warBuild;
            string myAllianceID = DatabaseManager.PlayerDatabase.Player.allianceId;

            // Example: building alliance "A", player alliance "A", attacker alliance "B" gives
            // DefenseAllianceBuild. If the building and the attacker both belong to other
            // alliances, the result is OccupyAlliance.
            if (GameUtils.BytesToString(warBuild.allianceID) == myAllianceID && GameUtils.BytesToString(attacker.gid) != myAllianceID)
                return eMilitaryType.DefenseAllianceBuild;
            if (GameUtils.BytesToString(warBuild.allianceID) != myAllianceID && GameUtils.BytesToString(attacker.gid) != myAllianceID)
                return eMilitaryType.OccupyAlliance;
            // Reached only when the attacker is in the player's alliance; specific eventType codes
            // then pick the building action. An unmatched code logs an error and falls through to
            // the general switch below.
            if(info.eventType == 31) return eMilitaryType.MassAllianceBuild;
            if (info.eventType == 32) return eMilitaryType.MassAttackAllianceBuild;
            if (info.eventType == 101) return eMilitaryType.AttackAllianceBuild;
            Debuger.LogError(string.Format("没有找到对应的联盟建筑军情 eventType ==>:{0}", info.eventType));
        }

        switch ((BattleEvent)info.eventType)
        {
            case BattleEvent.Player_Go:
            case BattleEvent.Resource_Go:
                // A player without an alliance compares player ids. A player in an alliance
                // compares the attacker's alliance id, so a march by any alliance member counts as
                // Attack.
                if (string.IsNullOrEmpty(player.allianceId))
                {
                    return attacker.uid == player.uid ? eMilitaryType.Attack : eMilitaryType.Defense;
                }
                return GameUtils.BytesToString(attacker.gid) == player.allianceId ? eMilitaryType.Attack : eMilitaryType.Defense;
            case BattleEvent.ArmyHelp_Go:
                // Decided by player id alone, even when the player belongs to an alliance.
                return attacker.uid == player.uid ? eMilitaryType.Reinforce : eMilitaryType.BeReinforce;
            case BattleEvent.ArmyMass:
                if (string.IsNullOrEmpty(player.allianceId))
                {
                    return attacker.uid == player.uid ? eMilitaryType.Mass : eMilitaryType.BeMass;
                }
                return GameUtils.BytesToString(attacker.gid) == player.allianceId ? eMilitaryType.Mass : eMilitaryType.BeMass;
            case BattleEvent.ArmyMass_Go:
                if (string.IsNullOrEmpty(player.allianceId))
                {
                    // Any mass not started by this side counts as BeMass, the same result as the
                    // ArmyMass case above.
                    return attacker.uid == player.uid ? eMilitaryType.MassAttack : eMilitaryType.BeMass;
                }
                return GameUtils.BytesToString(attacker.gid) == player.allianceId ? eMilitaryType.MassAttack : eMilitaryType.BeMass;
            case BattleEvent.SoldierAttackSeige_Go:
                return eMilitaryType.MapsiegeWeaponDefense;
            default:
                return eMilitaryType.None;
        }
    }

    /// <summary>
    /// Types where this side acts read the attackers as selfPlayer; types where this side is the
    /// target read the defenders. Any other type leaves both lists unchanged. The lists are
    /// assigned by reference, not copied.
    /// </summary>
    private void SetPlayerPos(WarSituationInfo info)
    {
        switch (type)
        {
            case eMilitaryType.PlayerAttackDragonMassing:
            case eMilitaryType.PlayerAttackDragonMassed:
            case eMilitaryType.Reinforce:
            case eMilitaryType.AttackAllianceBuild:
            case eMilitaryType.MassAttackAllianceBuild:
            case eMilitaryType.MassAllianceBuild:
            case eMilitaryType.DefenseAllianceBuild:
            case eMilitaryType.OccupyAlliance:
            case eMilitaryType.Attack:
            case eMilitaryType.MassAttack:
            case eMilitaryType.Mass:
                selfPlayer = info.attacker;
                otherPlayer = info.defencer;
                break;
            case eMilitaryType.DragonAttackPlayer:
            case eMilitaryType.BeReinforce:
            case eMilitaryType.MapsiegeWeapon:
            case eMilitaryType.MapsiegeWeaponDefense:
            case eMilitaryType.Defense:
            case eMilitaryType.BeMass:
                selfPlayer = info.defencer;
                otherPlayer = info.attacker;
                break;
        }
    }

    /// <summary>
    /// For Defense and BeMass, the plus flag follows canAssist from the server, except when the
    /// first defender is the local player. For the massing types it is always shown. For
    /// MassAllianceBuild it is shown only when the first attacker's alliance is the player's. Every
    /// other type hides it.
    /// </summary>
    private void SetPlus(bool canAssist)
    {
        var player = DatabaseManager.PlayerDatabase.Player;

        if (type == eMilitaryType.Defense || type == eMilitaryType.BeMass)
        {
            isShowPlus = canAssist;
            // Example: canAssist true and selfPlayer[0].uid equal to the player's uid gives false.
            isShowPlus = (selfPlayer[0].uid == player.uid) ? false : isShowPlus;
        }
        else if (type == eMilitaryType.PlayerAttackDragonMassing || type == eMilitaryType.Mass ||
            (type == eMilitaryType.MassAllianceBuild && player.allianceId == GameUtils.BytesToString(selfPlayer[0].gid)))
        {
            // The MassAllianceBuild check reads selfPlayer[0], so for that type the attacker list
            // must have at least one entry.
            isShowPlus = true;
        }
        else
        {
            isShowPlus = false;
        }
    }

    //计算所需要的高度
    public void SetDataHeight()
    {
        // Null lists become empty so that the Count checks below work and later readers always get
        // a list.
        if (selfPlayer == null) selfPlayer = new List<WarPlayer>();
        if (otherPlayer == null) otherPlayer = new List<WarPlayer>();

        // With the plus control, the limit for the own side is lower. Example: 4 own players gives
        // row_3 (275) here, but row_2 (210) without the plus control.
        if (isShowPlus)
        {
            if (selfPlayer.Count > 3 || otherPlayer.Count > 4)
            {
                dataHeight = MilitaryHeight.row_3;
            }
            else
            {
                dataHeight = MilitaryHeight.row_2;
            }
            return;
        }

        // Without the plus control, both sides use the same limits: more than four players on
        // either side takes three rows, more than one takes two, otherwise one.
        if (selfPlayer.Count > 4 || otherPlayer.Count > 4)
        {
            dataHeight = MilitaryHeight.row_3;
        }
        else if (selfPlayer.Count > 1 || otherPlayer.Count > 1)
        {
            dataHeight = MilitaryHeight.row_2;
        }
        else if(type == eMilitaryType.MapsiegeWeapon)
        {
            // A finished siege entry is 35 lower than the usual 145 (row_1): 145 - 35 = 110.
            if (endTime <= DatabaseManager.SysTime)
            {
                dataHeight = 145 - 35;
            }
            else
            {
                dataHeight = 145;
            }
        }
        else
        {
            dataHeight = 145;
        }
    }

    /// <summary>
    /// Replaces only buildInfo and selfPlayer; the type, height and other fields set by the
    /// constructor stay as they are.
    /// </summary>
    public void ResetData(BuildSituationInfo info)
    {
        buildInfo = info;
        selfPlayer = info.attacker;
    }

    #region IComparable<MilitaryData> Members
    /// <summary>
    /// Negating the enum comparison sorts entries with higher eMilitaryType values first. A null
    /// other counts as smaller than any entry.
    /// </summary>
    public int CompareTo(MilitaryData other)
    {
        if (other != null)
        {
            return -type.CompareTo(other.type);
        }
        else
        {
            return 1;
        }
    }
    #endregion

}
