/*
 * Keeps the local player's account data, numeric properties, equipment bonuses and gem bonuses.
 * Properties live in a dictionary of Property objects: SetPropertyValue changes them and
 * GetPropertyValue clamps them for display. SetEquipParams rebuilds the equipment totals from
 * scratch, summing old-style pieces and then calling SetAdNewEquipParam for new-style ones.
 * GetEquipParam then adds the matching all-army or all-resource total to a specific bonus. Gem
 * values are plain fields that GetGemAddNum reads per army family and ClearGemStoneParam zeroes.
 */
using System;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// A struct, so each assignment gives an independent copy of the type, server id and coordinates.
/// </summary>
public struct CrossDoor
{
    public int type;
    public int serverid;
    public int x;
    public int y;
    public CrossDoor(int type, int serverid, int x, int y)
    {
        this.type = type;
        this.serverid = serverid;
        this.x = x;
        this.y = y;
    }
}

public class Player
{
    public string openid;//用来匹配账号
    public long uid;
    public string nickName;
    public int level;
    public int exp;
    public int icon;
    public int mflag;
    public string language;
    public int posX;
    public int posY;
    public string allianceId;
    public string allianceName;
    public int alliancePos;
    /// <summary>
    /// Starts at 1 for a new Player.
    /// </summary>
    public int isFristJoinAlliance = 1;
    public int allianceFlag;
    /// <summary>
    /// Created in the constructor and filled only through SetPropertyValue, which adds missing
    /// entries on first write.
    /// </summary>
    private Dictionary<eProperty, Property> propertyDic;

    public int AllianceWealTimes;

    public int figure;//可获得装备的等级
    /// <summary>
    /// Holds the Battle value as it read just before the latest SetPropertyValue call for
    /// eProperty.Battle.
    /// </summary>
    public int lastBattle;
    public UserWearEquipment equips;
    /// <summary>
    /// Summed bonus per parameter, cleared and rebuilt by SetEquipParams and added to by
    /// SetEquipParam.
    /// </summary>
    private Dictionary<eEquipParam, float> equipParamDict;//装备属性参数

    //宝石属性
    /// <summary>
    /// 攻击参数
    /// </summary>
    public int AttackParam;
    /// <summary>
    /// 治理参数
    /// </summary>
    public int GoverningParam;
    /// <summary>
    /// 生存参数
    /// </summary>
    public int LiveParam;
    /// <summary>
    /// 战士的攻击
    /// </summary>
    public int GEM_STONE_NEW_WARRIOR_ATK;
    /// <summary>
    /// 精灵的攻击
    /// </summary>
    public int GEM_STONE_NEW_ARCHER_ATK;
    /// <summary>
    /// 骑士的攻击
    /// </summary>
    public int GEM_STONE_NEW_KNIGHT_ATK;
    /// <summary>
    /// 神兽的攻击
    /// </summary>
    public int GEM_STONE_NEW_DRAGON_ATK;
    /// <summary>
    /// 魔免的攻击
    /// </summary>
    public int GEM_STONE_NEW_ENCHANTER_ATK;
    /// <summary>
    /// 战士的防御
    /// </summary>
    public int GEM_STONE_NEW_WARRIOR_DEF;
    /// <summary>
    /// 精灵的防御
    /// </summary>
    public int GEM_STONE_NEW_ARCHER_DEF;
    /// <summary>
    /// 骑士的防御
    /// </summary>
    public int GEM_STONE_NEW_KNIGHT_DEF;
    /// <summary>
    /// 神兽的防御
    /// </summary>
    public int GEM_STONE_NEW_DRAGON_DEF;
    /// <summary>
    /// 魔免的防御
    /// </summary>
    public int GEM_STONE_NEW_ENCHANTER_DEF;
    /// <summary>
    /// 战士的生命
    /// </summary>
    public int GEM_STONE_NEW_WARRIOR_HP;
    /// <summary>
    /// 精灵的生命
    /// </summary>
    public int GEM_STONE_NEW_ARCHER_HP;
    /// <summary>
    /// 骑士的生命
    /// </summary>
    public int GEM_STONE_NEW_KNIGHT_HP;
    /// <summary>
    /// 神兽的生命
    /// </summary>
    public int GEM_STONE_NEW_DRAGON_HP;
    /// <summary>
    /// 魔免的生命
    /// </summary>
    public int GEM_STONE_NEW_ENCHANTER_HP;

    public int forgingValues;//当前锻造值
    public CrossDoor crossDoor;

    /// <summary>
    /// Both dictionaries must exist before any property or equipment method runs, because none of
    /// those methods checks for null.
    /// </summary>
    public Player()
    {
        propertyDic = new Dictionary<eProperty, Property>();
        equipParamDict = new Dictionary<eEquipParam, float>();
    }

    /// <summary>
    /// A missing property reads as 0. Non-negative values are capped at 2,000,000,000. A negative
    /// value reads as 0 and is logged, except for Exp, which is returned as it is.
    /// </summary>
    public long GetPropertyValue(eProperty type)
    {
        Property p;

        if (propertyDic.TryGetValue(type, out p))
        {
            if (p.value >= 0)//因为属性里有战力 界面上显示战力需要判定
            {
                // Example: a stored value of 2,500,000,000 is returned as 2,000,000,000.
                if (p.value > 2000000000)
                { 
                    return 2000000000; 
                }
                else
                {
                    return p.value;
                }
            }
            else//如果属性小于0，经验之外的属性显示0
            {
                if (type == eProperty.Exp)
                {
                    return p.value;
                }

                Debuger.LogError("资源信息有误,type --> " + type + "  value --> " + p.value);
                
                return 0;
            }
        }
        return 0;
    }

    public void SetPropertyValue(eProperty type, int value, int state)
    {
        if(type == eProperty.Battle)
        {
            // Must run before the update so that lastBattle keeps the old value. The cap above
            // keeps the result within int range, so Convert.ToInt32 cannot overflow here.
            lastBattle = Convert.ToInt32(GetPropertyValue(type));
        }

        Property p;

        // A new entry starts at 0, so adding or subtracting on first use works from zero.
        if (!propertyDic.TryGetValue(type, out p))
        {
            p = new Property();
            p.type = type;
            p.value = 0;

            propertyDic.Add(type, p);
        }

        // A state of 1 adds, -1 subtracts, and any other state replaces the value. Property is a
        // class, so changing p updates the stored entry directly.
        if (state == 1)
        {
            p.value += value;
        }
        else if (state == -1)
        {
            p.value -= value;
        }
        else
        {
            p.value = value;
        }

        // Example: 50 with state -1 and value 80 gives -30, which is stored as 0; Exp would keep
        // -30.
        if (type != eProperty.Exp && p.value < 0)
            p.value = 0;

    }

    #region 装备属性加成

    /// <summary>
    /// Returns the stored total for a parameter, plus the shared total for its group where one
    /// exists. The aggregate types themselves always return 0.
    /// </summary>
    public float GetEquipParam(eEquipParam type)
    {
        float param = 0;
        // TryGetValue sets param to 0 when no entry exists, so a missing bonus reads as 0.
        equipParamDict.TryGetValue(type, out param);

        switch (type)
        {
            // These totals only take part through the specific parameters, so asking for them
            // directly logs an error and returns 0.
            case eEquipParam.AllResource:
            case eEquipParam.AllAtk:
            case eEquipParam.AllDef:
                Debuger.LogError("所有加成属性不需要单独获取");
                return 0;
            case eEquipParam.ZsAtk:
            case eEquipParam.GsAtk:
            case eEquipParam.QbAtk:
            case eEquipParam.FlAtk:
            case eEquipParam.FsAtk:
            case eEquipParam.NjAtk:
            case eEquipParam.CCAtk:
            case eEquipParam.TSCAtk:
                // Example: ZsAtk 0.05 and AllArmyAtk 0.10 give 0.15.
                if (equipParamDict.ContainsKey(eEquipParam.AllArmyAtk))
                {
                    param += equipParamDict[eEquipParam.AllArmyAtk];
                }
                break;
            case eEquipParam.ZsHp:
            case eEquipParam.GsHp:
            case eEquipParam.QbHp:
            case eEquipParam.FlHp:
            case eEquipParam.FsHp:
            case eEquipParam.CCHp:
            case eEquipParam.GTHp:
            case eEquipParam.TScHp:
                if (equipParamDict.ContainsKey(eEquipParam.AllArmyHp))
                {
                    param += equipParamDict[eEquipParam.AllArmyHp];
                }
                break;
            case eEquipParam.Gold:
            case eEquipParam.Wood:
            case eEquipParam.Stone:
            case eEquipParam.Iron:
                // Each resource bonus also adds the AllResource entry.
                if (equipParamDict.ContainsKey(eEquipParam.AllResource))
                {
                    param += equipParamDict[eEquipParam.AllResource];
                }
                break;
            default:
                break;
        }

        return param;
    }

    /// <summary>
    /// Recomputes every equipment bonus from the equipment currently worn: old-style pieces here,
    /// new-style pieces in SetAdNewEquipParam.
    /// </summary>
    public void SetEquipParams()
    {
        var temp = DatabaseManager.EquipmentDatabase.GetCurAllEquip(0);
        // Cleared first so that repeated calls do not count the same equipment twice.
        equipParamDict.Clear();

        // Entry 0 of GetCurAllEquip's result is read as the old-style equipment list; entry 1 is
        // used by SetAdNewEquipParam.
        List<PBEquipment> oldEquipList = (temp[0] as List<PBEquipment>);
        EquipmentConfig config = null;
        for (int i = 0; i < oldEquipList.Count; i++)
        {
            config = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(oldEquipList[i].id);
            // Pieces with no configuration add nothing and are not recorded.
            if (config == null)
            {
                continue;
            }

            // Old-style configuration values are added unscaled, unlike the new-style values,
            // which are multiplied by 0.01.
            SetEquipParam(eEquipParam.ZsAtk, config.zsAtk);
            SetEquipParam(eEquipParam.ZsHp, config.zsHp);
            SetEquipParam(eEquipParam.GsAtk, config.gsAtk);
            SetEquipParam(eEquipParam.GsHp, config.gsHp);
            SetEquipParam(eEquipParam.QbAtk, config.qbAtk);
            SetEquipParam(eEquipParam.QbHp, config.qbHp);
            SetEquipParam(eEquipParam.FlAtk, config.flAtk);
            SetEquipParam(eEquipParam.FlHp, config.flHp);
            SetEquipParam(eEquipParam.FsAtk, config.fsAtk);
            SetEquipParam(eEquipParam.FsHp, config.fsHp);
            SetEquipParam(eEquipParam.Gold, config.gold);
            SetEquipParam(eEquipParam.Wood, config.wood);
            SetEquipParam(eEquipParam.Stone, config.stone);
            SetEquipParam(eEquipParam.Iron, config.iron);
            SetEquipParam(eEquipParam.AllResource, config.resource);
            SetEquipParam(eEquipParam.AllAtk, config.atk);
            SetEquipParam(eEquipParam.AllDef, config.def);
            SetEquipParam(eEquipParam.Troop, config.troop);
            SetEquipParam(eEquipParam.Hospital, config.hospital);
            SetEquipParam(eEquipParam.Load, config.load);
            SetEquipParam(eEquipParam.TrainSpeed, config.tSpeed);
            SetEquipParam(eEquipParam.NjAtk, config.njAtk);
            SetEquipParam(eEquipParam.MoveSpeed, config.mSpeed);
            // Each call appends to the database's list without clearing it first.
            DatabaseManager.EquipmentDatabase.oldEquipList.Add(config);
        }
        // Must run after the clear above: SetAdNewEquipParam only adds, so calling it on its own
        // stacks new-style bonuses on top of the existing totals.
        SetAdNewEquipParam();
    }

    public void SetAdNewEquipParam()
    {
        var temp = DatabaseManager.EquipmentDatabase.GetCurAllEquip(0);
        List<PBNewEquipment> newEquipList = (temp[1] as List<PBNewEquipment>);
        EquipmentNewConfig newConfig = null;
        for (int i = 0; i < newEquipList.Count; i++)
        {
            newConfig = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(newEquipList[i].cigid);
            DatabaseManager.EquipmentDatabase.newEquipList.Add(newConfig);
            if (newConfig == null)
            {
                continue;
            }
            // parameterType and parameter are read in parallel by index, so parameter needs at
            // least as many entries as parameterType.
            for (int j = 0; j < newConfig.parameterType.Count; j++)
            {
                // The key that GetEquipProDic returns picks the target parameter; keys with no
                // case are ignored.
                switch (DatabaseManager.EquipmentDatabase.GetEquipProDic(newConfig.parameterType[j]))
                {
                    case "7701":
                        // Every new-style value is scaled by 0.01f. Example: a parameter of 15
                        // adds 0.15.
                        SetEquipParam(eEquipParam.BuildSpped, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7702":
                        SetEquipParam(eEquipParam.ResearchSpped, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Vip_Collect":
                        SetEquipParam(eEquipParam.Vip_Collect, newConfig.parameter[j] * 0.01f);
                        break;
                    case "CastleHp":
                        SetEquipParam(eEquipParam.CastleHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "DefenceCut":
                        SetEquipParam(eEquipParam.DefenceCut, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7703":
                        SetEquipParam(eEquipParam.CCAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7704":
                        SetEquipParam(eEquipParam.CCHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7705":
                        SetEquipParam(eEquipParam.TSCAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7706":
                        SetEquipParam(eEquipParam.TScHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7707":
                        SetEquipParam(eEquipParam.GTArmy, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7708":
                        SetEquipParam(eEquipParam.GTHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_atk":
                        SetEquipParam(eEquipParam.AllAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_def":
                        SetEquipParam(eEquipParam.AllDef, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7709":
                        SetEquipParam(eEquipParam.AtkMonSpeed, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7710":
                        SetEquipParam(eEquipParam.EnemyAtkDo, newConfig.parameter[j] * 0.01f);
                        break;
                    case "7711":
                        SetEquipParam(eEquipParam.EnemyHpDo, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_zsAtk":
                        SetEquipParam(eEquipParam.ZsAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_zsHp":
                        SetEquipParam(eEquipParam.ZsHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_gsAtk":
                        SetEquipParam(eEquipParam.GsAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_gsHp":
                        SetEquipParam(eEquipParam.GsHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_qbAtk":
                        SetEquipParam(eEquipParam.QbAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_qbHp":
                        SetEquipParam(eEquipParam.QbHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_flAtk":
                        SetEquipParam(eEquipParam.FlAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_flHp":
                        SetEquipParam(eEquipParam.FlHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_fsAtk":
                        SetEquipParam(eEquipParam.FsAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_fsHp":
                        SetEquipParam(eEquipParam.FsHp, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_gold":
                        SetEquipParam(eEquipParam.Gold, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_wood":
                        SetEquipParam(eEquipParam.Wood, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_stone":
                        SetEquipParam(eEquipParam.Stone, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_iron":
                        SetEquipParam(eEquipParam.Iron, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_resource":
                        SetEquipParam(eEquipParam.AllResource, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_troop":
                        SetEquipParam(eEquipParam.Troop, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_load":
                        SetEquipParam(eEquipParam.Load, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_njAtk":
                        SetEquipParam(eEquipParam.NjAtk, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_hospital":
                        SetEquipParam(eEquipParam.Hospital, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_tSpeed":
                        SetEquipParam(eEquipParam.TrainSpeed, newConfig.parameter[j] * 0.01f);
                        break;
                    case "Equip_mSpeed":
                        SetEquipParam(eEquipParam.MoveSpeed, newConfig.parameter[j] * 0.01f);
                        break;
                    default: break;
                }
            }
        }
    }

    /// <summary>
    /// Adds to any existing total instead of replacing it. Example: 0.1 already stored plus 0.05
    /// gives 0.15.
    /// </summary>
    void SetEquipParam(eEquipParam type, float param)
    {
        float oldParam;
        if (equipParamDict.TryGetValue(type, out oldParam))
        {
            equipParamDict[type] = oldParam + param;
        }
        else
        {
            equipParamDict[type] = param;
        }
    }
    #endregion

    #region 宝石数值获得

    /// <summary>
    /// 清掉宝石的数值
    /// </summary>
    public void ClearGemStoneParam()
    {
        // Zeroes all eighteen gem fields, so GetGemAddNum returns 0 for every army family until
        // they are set again.
        AttackParam = 0;
        GoverningParam = 0;
        LiveParam = 0;
        GEM_STONE_NEW_WARRIOR_ATK = 0;
        GEM_STONE_NEW_ARCHER_ATK = 0;
        GEM_STONE_NEW_KNIGHT_ATK = 0;
        GEM_STONE_NEW_DRAGON_ATK = 0;
        GEM_STONE_NEW_ENCHANTER_ATK = 0;
        GEM_STONE_NEW_WARRIOR_DEF = 0;
        GEM_STONE_NEW_ARCHER_DEF = 0;
        GEM_STONE_NEW_KNIGHT_DEF = 0;
        GEM_STONE_NEW_DRAGON_DEF = 0;
        GEM_STONE_NEW_ENCHANTER_DEF = 0;
        GEM_STONE_NEW_WARRIOR_HP = 0;
        GEM_STONE_NEW_ARCHER_HP = 0;
        GEM_STONE_NEW_KNIGHT_HP = 0;
        GEM_STONE_NEW_DRAGON_HP = 0;
        GEM_STONE_NEW_ENCHANTER_HP = 0;
    }

    /// <summary>
    /// 通过军队类型 加成类型 获取某军队的某项数值
    /// </summary>
    /// <param name="paramType"></param>
    /// <param name="armyType"></param>
    /// <returns></returns>
    public int GetGemAddNum(eAddParam paramType, eArmyType armyType)
    {
        // The four tiers of each family share one gem field: FaerieDragon reads the ARCHER fields,
        // Magician the ENCHANTER fields and SiegeBeast the DRAGON fields. Other army types or
        // parameter types leave num at 0. AttackParam, GoverningParam and LiveParam are not read
        // here. Example: Attack with Knight3 returns GEM_STONE_NEW_KNIGHT_ATK.
        int num = 0;
        switch (paramType)
        {
            case eAddParam.Attack:
                if (armyType == eArmyType.FaerieDragon || armyType == eArmyType.FaerieDragon2 || armyType == eArmyType.FaerieDragon3 || armyType == eArmyType.FaerieDragon4)
                {
                    num = GEM_STONE_NEW_ARCHER_ATK;
                }
                else if (armyType == eArmyType.Knight || armyType == eArmyType.Knight2 || armyType == eArmyType.Knight3 || armyType == eArmyType.Knight4)
                {
                    num = GEM_STONE_NEW_KNIGHT_ATK;
                }
                else if (armyType == eArmyType.Magician || armyType == eArmyType.Magician2 || armyType == eArmyType.Magician3 || armyType == eArmyType.Magician4)
                {
                    num = GEM_STONE_NEW_ENCHANTER_ATK;
                }
                else if (armyType == eArmyType.SiegeBeast || armyType == eArmyType.SiegeBeast2 || armyType == eArmyType.SiegeBeast3 || armyType == eArmyType.SiegeBeast4)
                {
                    num = GEM_STONE_NEW_DRAGON_ATK;
                }
                else if (armyType == eArmyType.Warrior || armyType == eArmyType.Warrior2 || armyType == eArmyType.Warrior3 || armyType == eArmyType.Warrior4)
                {
                    num = GEM_STONE_NEW_WARRIOR_ATK;
                }
                break;
            case eAddParam.Hp:
                if (armyType == eArmyType.FaerieDragon || armyType == eArmyType.FaerieDragon2 || armyType == eArmyType.FaerieDragon3 || armyType == eArmyType.FaerieDragon4)
                {
                    num = GEM_STONE_NEW_ARCHER_HP;
                }
                else if (armyType == eArmyType.Knight || armyType == eArmyType.Knight2 || armyType == eArmyType.Knight3 || armyType == eArmyType.Knight4)
                {
                    num = GEM_STONE_NEW_KNIGHT_HP;
                }
                else if (armyType == eArmyType.Magician || armyType == eArmyType.Magician2 || armyType == eArmyType.Magician3 || armyType == eArmyType.Magician4)
                {
                    num = GEM_STONE_NEW_ENCHANTER_HP;
                }
                else if (armyType == eArmyType.SiegeBeast || armyType == eArmyType.SiegeBeast2 || armyType == eArmyType.SiegeBeast3 || armyType == eArmyType.SiegeBeast4)
                {
                    num = GEM_STONE_NEW_DRAGON_HP;
                }
                else if (armyType == eArmyType.Warrior || armyType == eArmyType.Warrior2 || armyType == eArmyType.Warrior3 || armyType == eArmyType.Warrior4)
                {
                    num = GEM_STONE_NEW_WARRIOR_HP;
                }
                break;
            case eAddParam.Defrate:
                if (armyType == eArmyType.FaerieDragon || armyType == eArmyType.FaerieDragon2 || armyType == eArmyType.FaerieDragon3 || armyType == eArmyType.FaerieDragon4)
                {
                    num = GEM_STONE_NEW_ARCHER_DEF;
                }
                else if (armyType == eArmyType.Knight || armyType == eArmyType.Knight2 || armyType == eArmyType.Knight3 || armyType == eArmyType.Knight4)
                {
                    num = GEM_STONE_NEW_KNIGHT_DEF;
                }
                else if (armyType == eArmyType.Magician || armyType == eArmyType.Magician2 || armyType == eArmyType.Magician3 || armyType == eArmyType.Magician4)
                {
                    num = GEM_STONE_NEW_ENCHANTER_DEF;
                }
                else if (armyType == eArmyType.SiegeBeast || armyType == eArmyType.SiegeBeast2 || armyType == eArmyType.SiegeBeast3 || armyType == eArmyType.SiegeBeast4)
                {
                    num = GEM_STONE_NEW_DRAGON_DEF;
                }
                else if (armyType == eArmyType.Warrior || armyType == eArmyType.Warrior2 || armyType == eArmyType.Warrior3 || armyType == eArmyType.Warrior4)
                {
                    num = GEM_STONE_NEW_WARRIOR_DEF;
                }
                break;
            default:
                break;

        }

        return num;
    }
    #endregion
}
