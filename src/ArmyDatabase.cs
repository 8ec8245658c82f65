/*
 * Holds the client-side army state. It splits the army config table into player and monster
 * configs, and tracks the current config and idle count for each army type. It also keeps the
 * per-building training queue, saved formations, and the wall and konoe garrisons. Response and
 * push handlers such as TrainingRes, AccTrainingRes, RecvSoldierRes and QueryFormationRes write
 * into these maps, then broadcast Message IDs such as UpdateTeamInfo or UpdataBuildingTime so
 * views refresh. Much of the sorting and classification reads the decimal digits of armyType: the
 * second digit is read as a class, the third as a type, and values above 300 or 400 mark siege
 * kinds. Stat bonuses are summed as fractions from alliance tech, equipment, buildings, talents,
 * VIP, skills and dragon buffs, then scaled onto config base values.
 */
using System.Collections.Generic;
using Dragon;
using MiniJSON;
using UnityEngine;

/// <summary>
/// Reaches other game state only through DatabaseManager, PlayerNumerical, ConfigManager and
/// LanguageManager at call time. Several methods go through DatabaseManager.ArmyDatabase instead of
/// this, so those calls act on the registered instance. The constructor needs ConfigManager and
/// LanguageManager ready. Until InitArmyData runs, IdleArmys is empty and every count-changing
/// method silently skips its updates.
/// </summary>
public class ArmyDatabase
{
    // 所有兵种配置
    public Dictionary<int, ArmyConfig> ArmyConfigs;

    /// <summary>
    /// Same non-monster configs as ArmyConfigs, but as a list in the enumeration order of the
    /// config table. SetArmyListByType relies on this order to group adjacent configs that share an
    /// armyType.
    /// </summary>
    public List<ArmyConfig> ArmyCfgList;

    // 所有兵种的原始配置(初始时兵种等级为1  都是第一个兵种配置)
    public Dictionary<int, ArmyConfig> ArmyFirstConfigs;

    //怪物兵种配置
    public Dictionary<int, ArmyConfig> monsterArmyCfgList;
//最大兵种类型 
    public int maxArmyClass = 4;

    /// <summary>
    /// Current config per army type. InitTechnology seeds it with each shown type's level-1 config,
    /// and InitTechnologyData replaces entries with the configs reported in tech info. Types never
    /// seeded stay missing, so the indexer-based getters throw KeyNotFoundException for them.
    /// </summary>
    public Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg;

    /// <summary>
    /// Soldier count the player holds per army type, in ArmyData.Number. InitIdleArmys builds the
    /// entries at zero, and the battle, cure, training and item handlers change them. Those
    /// handlers skip types with no entry, so a type outside the set built in InitIdleArmys never
    /// gains a count.
    /// </summary>
    public Dictionary<eArmyType, ArmyData> IdleArmys;
    /// <summary>
    /// Wall garrison entries, built once in InitIdleArmys. SetWallAndIdelArmyNum reuses them,
    /// overwriting their Number and ArmyType from the list it is given.
    /// </summary>
    public Dictionary<eArmyType, ArmyData> wallArmys;
    /// <summary>
    /// Konoe garrison entries, built once in InitIdleArmys and updated in place by SetKonoeArmyNum.
    /// </summary>
    public Dictionary<eArmyType, ArmyData> konoeArmys;

    /// <summary>
    /// Soldier details grouped by the class digit of armyType, with siege kinds (armyType above
    /// 300) under key -1. Replaced wholesale on each GetAllSoldierList call.
    /// </summary>
    public Dictionary<int, List<SoldierDetail>> armyDic;
    /// <summary>
    /// Same grouping as armyDic but for Soldier records. The key is the class digit read from the
    /// soldier's config, or -1 for siege kinds.
    /// </summary>
    public Dictionary<int, List<Soldier>> soldierDic;


    // 训练中
    public List<ArmyData> trainingArmyList = new List<ArmyData>();

    /// <summary>
    /// Scratch ArmyData reused for each incoming training state. StartCountDownTrain stores what
    /// its Clone returns in trainingArmyList, and crediting collected soldiers sets its ArmyType
    /// back to None.
    /// </summary>
    public ArmyData trainingArmy;
    public int queqeId;

    /// <summary>
    /// Formation soldiers keyed by queue sequence number. QueryFormationRes and SetFormation fill
    /// it, and GetFormation reads it.
    /// </summary>
    private Dictionary<int, List<Soldier>> armyFormationDict;

    /// <summary>
    /// Set by CheckUpIsBattle; true while the number of teams in use is below the maximum.
    /// </summary>
    public bool IsBattle;
    public int currentTeam;
    public int maxTeam;

    /// <summary>
    /// Lazily parsed cache of the HomeArmyRatio parameter. It stays empty until GetHomeArmyRotia
    /// first parses a list, and Clear empties it again.
    /// </summary>
    private List<int> homeArmyRatio;

    /// <summary>
    /// Wall entries from the last SetWallAndIdelArmyNum call; they are the same ArmyData objects
    /// held in wallArmys.
    /// </summary>
    private List<ArmyData> wallAndIdel;
    /// <summary>
    /// Konoe entries from the last SetKonoeArmyNum call, shared with konoeArmys.
    /// </summary>
    private List<ArmyData> konoeArmyAndIdel;

    //训练时间秒
    public int TrainingTime;
    /// <summary>
    /// Written together with TrainingTime. TrainingRes derives both from body.last_time.
    /// IsTraining() copies trainAllTime and trainEndTime of the first queued entry. An instant
    /// (type 1) training response resets both to 0.
    /// </summary>
    public int TrainingAllTime;

    // 城防兵士数据   <id,num>
    public Dictionary<int, int> wallSoldiersList;

    /// <summary>
    /// Row and column spacing for soldier layout; these defaults equal what SetArmySpace(true)
    /// sets.
    /// </summary>
    public float armyrowSpace = 0.6f;
    public float armycolSpace = 0.45f;


    /// <summary>
    /// Builds all config indexes once, and the order matters. ArmyConfigs must be filled before
    /// SetFirstArmyCfg, which indexes it. ArmyList and ArmyCfgList must exist before
    /// SetArmyListByType adds to them. Current configs and idle counts stay empty until
    /// InitTechnologyData and InitArmyData are called.
    /// </summary>
    public ArmyDatabase()
    {
        konoeArmyAndIdel = new List<ArmyData>();
        ArmyFirstConfigs = new Dictionary<int, ArmyConfig>();
        wallSoldiersList = new Dictionary<int, int>();
        homeArmyRatio = new List<int>();
        wallAndIdel = new List<ArmyData>();
        monsterArmyCfgList = new Dictionary<int, ArmyConfig>();
        ArmyConfigs = new Dictionary<int, ArmyConfig>();
        ArmyCfgList = new List<ArmyConfig>();
        // Raw config table keyed by config id; each id goes into either the monster collection or
        // the player collections, never both.
        Dictionary<int, ArmyConfig> cfgs = ConfigManager.Instance.GetConfigs<ArmyConfig>();
        ArmyList = new Dictionary<eArmyType, List<ArmyConfig>>();
        foreach (KeyValuePair<int, ArmyConfig> item in cfgs)
        {
            //怪物兵种配置  怪物兵种ID为21至30段
            if (item.Key > 1020999 && item.Key < 1030101)
            {
                // Both bounds are exclusive, so ids 1021000 through 1030100 are monster configs.
                // For example 1021000 lands here, while 1020999 and 1030101 go to the player
                // collections.
                monsterArmyCfgList.Add(item.Key, item.Value);
            }
            else
            {
                ArmyConfigs.Add(item.Key, item.Value);
                ArmyCfgList.Add(item.Value);
            }
        }
        trainingArmy = new ArmyData();
        CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();
        IdleArmys = new Dictionary<eArmyType, ArmyData>();
        wallArmys = new Dictionary<eArmyType, ArmyData>();
        armyFormationDict = new Dictionary<int, List<Soldier>>();

        konoeArmys = new Dictionary<eArmyType, ArmyData>();
        SetFirstArmyCfg();
        SetArmyListByType();
    }

    /// <summary>
    /// Fills ArmyFirstConfigs from the initArmyTechFirst parameter, a JSON object. Each key is
    /// parsed as an int, and each value is a config id that must exist in ArmyConfigs, or the
    /// indexer throws. Clearing first lets it run again after Clear. If the parameter does not
    /// parse to a non-empty object, the map stays empty.
    /// </summary>
    public void SetFirstArmyCfg()
    {
        ArmyFirstConfigs.Clear();
        string re = LanguageManager.Instance.GetParameter("initArmyTechFirst");
        Dictionary<string, object> data = Json.Deserialize(re) as Dictionary<string, object>;

        if (data != null && data.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in data)
            {
                // The parsed key becomes the dictionary key.
                // GetArmyCfgReturnCurTypeCfgByTypeOnFrist later looks entries up with an armyType
                // value, so these keys are matched against armyType codes.
                int m_Level = int.Parse(keyValue.Key);
                int m_id = System.Convert.ToInt32(keyValue.Value);
                ArmyFirstConfigs.Add(m_Level, ArmyConfigs[m_id]);
            }
        }
    }


    /// <summary>
    /// 按兵种类型分组的兵种配置
    /// </summary>
    public Dictionary<eArmyType, List<ArmyConfig>> ArmyList;

    /// <summary>
    /// Returns the grouped config list for an army type, or null when SetArmyListByType never
    /// registered one for it.
    /// </summary>
    public List<ArmyConfig> GetArmyListByType(eArmyType type)
    {
        List<ArmyConfig> list = null;
        ArmyList.TryGetValue(type, out list);
        return list;
    }

    /// <summary>
    /// Groups ArmyCfgList into ArmyList by armyType code, mapping codes 201 to 206, 211 to 215, 221
    /// to 225 and 231 to 235 to their eArmyType members. A new list starts whenever a handled code
    /// differs from the last handled one, so configs of one type must be adjacent. Configs with
    /// other codes are skipped without resetting the current list. A list is registered only when
    /// it reaches exactly 30 entries, so a shorter run leaves that type out of ArmyList.
    /// </summary>
    private void SetArmyListByType()
    {
        List<ArmyConfig> list = null;
        eArmyType type = eArmyType.None;
        foreach (ArmyConfig cfg in ArmyCfgList)
        {
            if (cfg.armyType == 201)
            {
                // The type check detects the start of a new run; while codes repeat, configs keep
                // going into the same list object.
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                // Example: with 35 adjacent configs of code 201, the list is added at the 30th.
                // The remaining five are appended to that same list object, so ArmyList ends up
                // holding all 35.
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Warrior, list);
                }
            }
            else if (cfg.armyType == 202)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.FaerieDragon, list);
                }
            }
            else if (cfg.armyType == 203)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Knight, list);
                }
            }
            else if (cfg.armyType == 204)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.SiegeBeast, list);
                }
            }
            else if (cfg.armyType == 205)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Magician, list);
                }
            }
            else if (cfg.armyType == 206)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Arrow, list);
                }
            }

            else if (cfg.armyType == 212)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.FaerieDragon2, list);
                }
            }
            else if (cfg.armyType == 222)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.FaerieDragon3, list);
                }
            }
            else if (cfg.armyType == 232)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.FaerieDragon4, list);
                }
            }
            else if (cfg.armyType == 213)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Knight2, list);
                }
            }
            else if (cfg.armyType == 223)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Knight3, list);
                }
            }
            else if (cfg.armyType == 233)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Knight4, list);
                }
            }
            else if (cfg.armyType == 215)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Magician2, list);
                }
            }
            else if (cfg.armyType == 225)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Magician3, list);
                }
            }
            else if (cfg.armyType == 235)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Magician4, list);
                }
            }
            else if (cfg.armyType == 214)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.SiegeBeast2, list);
                }
            }
            else if (cfg.armyType == 224)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.SiegeBeast3, list);
                }
            }
            else if (cfg.armyType == 234)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.SiegeBeast4, list);
                }
            }

            else if (cfg.armyType == 211)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Warrior2, list);
                }
            }
            else if (cfg.armyType == 221)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Warrior3, list);
                }
            }

            else if (cfg.armyType == 231)
            {
                if (type != (eArmyType)cfg.armyType)
                {
                    list = new List<ArmyConfig>();
                    type = (eArmyType)cfg.armyType;
                }
                list.Add(cfg);
                if (list.Count == 30)
                {
                    ArmyList.Add(eArmyType.Warrior4, list);
                }
            }
        }
    }

    /// <summary>
    /// 指定建筑是否在训练中
    /// </summary>
    public bool IsTraining(int bid)
    {
        bool istr = false;
        // Scans the whole list without stopping early; any entry with this building id makes the
        // result true.
        for (int i = 0; i < trainingArmyList.Count; i++)
        {
            if (trainingArmyList[i].bid == bid)
            {
                istr = true;
            }
        }
        return istr;
    }


    /// <summary>
    /// 获取全部科技配置  在有数据接口的情况下调用此方法
    /// </summary>
    private void InitTechnology()
    {
        // While CurrentArmyCfg holds anything, later calls leave it untouched. InitTechnologyData
        // therefore reseeds level-1 configs only after Clear has emptied the map.
        if (CurrentArmyCfg.Count > 0)
        {
            return;
        }

        foreach (KeyValuePair<int, ArmyConfig> val in ArmyConfigs)
        {
            // 过滤不需要展示的兵种
            if (val.Value.order == -1 && val.Value.type != 4)
            {
                // Configs with order -1 are dropped unless their type is 4.
                continue;
            }
            // 初始化为相同兵种配置的第一个
            if (val.Value.level == 1)
            {
                // Only level-1 configs seed the map, one per armyType. A second level-1 config for
                // the same armyType would make Add throw ArgumentException.
                CurrentArmyCfg.Add((eArmyType)val.Value.armyType, val.Value);
            }
        }
    }

    /// <summary>
    /// 获取指定兵种当前的配置
    /// </summary>
    /// <param name="armyType">兵种类型</param>
    public ArmyConfig GetArmyCfgReturnCurTypeCfg(int armyType)
    {
        // Indexer lookup, so an armyType missing from CurrentArmyCfg throws KeyNotFoundException
        // rather than returning null. GetArmyCfgByType is the null-returning alternative.
        return CurrentArmyCfg[(eArmyType) armyType];
    }

    public ArmyConfig GetArmyCfgReturnCurTypeCfgByType(int unlockId)
    {
        // Takes a config id, reads that config's armyType, and returns the current config for that
        // type; ClassArmyIsLock relies on this. The id must be a player config, because
        // ArmyConfigs excludes monster ids.
        return GetArmyCfgReturnCurTypeCfg(ArmyConfigs[unlockId].armyType);
    }

    public ArmyConfig GetArmyCfgReturnCurTypeCfgByTypeOnFrist(int unlockId, bool isTrain)
    {
        // Maps a config id to its armyType and returns the ArmyFirstConfigs entry stored under
        // that code; throws if either lookup misses.
        return ArmyFirstConfigs[ArmyConfigs[unlockId].armyType];
    }


    /// <summary>
    /// 所有的数量  都在这里面。
    /// </summary>
    private void InitIdleArmys()
    {
        // Idle entries are built only when the map is empty, and InitArmyData clears it first, so
        // each InitArmyData call rebuilds every idle entry at zero. The early returns below mean
        // the wall and konoe maps are filled on the first call only. Nothing in this class clears
        // those two maps.
        if (IdleArmys.Count > 0)
        {
            return;
        }

        // Every entry starts at count 0, and InitArmyData then overwrites counts from the soldier
        // list. Arrow, which SetArmyListByType does group, gets no idle entry here, so count
        // updates for it are ignored.
        ArmyData armyInfo = new ArmyData(eArmyType.FaerieDragon, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Blowing, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.StoneThrower, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeTower, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeWeaponCommon, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.AtkInf, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        // 王谷     初级   中级  高级  
        armyInfo = new ArmyData(eArmyType.Knight2, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight3, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight4, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon2, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon3, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon4, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician2, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician3, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician4, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast2, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast3, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast4, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior2, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior3, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior4, 0);
        IdleArmys.Add(armyInfo.ArmyType, armyInfo);

        // Wall entries cover the four FaerieDragon and four Magician variants only.
        if (wallArmys.Count > 0)
        {
            return;
        }
        armyInfo = new ArmyData(eArmyType.FaerieDragon, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon2, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon3, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon4, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician2, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician3, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician4, 0);
        wallArmys.Add(armyInfo.ArmyType, armyInfo);


        // Konoe entries cover the base and 2 to 4 variants of the Knight, FaerieDragon, Magician,
        // SiegeBeast and Warrior families.
        if (konoeArmys.Count > 0)
        {
            return;
        }
        armyInfo = new ArmyData(eArmyType.Knight, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight2, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight3, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Knight4, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon2, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon3, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.FaerieDragon4, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician2, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician3, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Magician4, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast2, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast3, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.SiegeBeast4, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior2, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior3, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

        armyInfo = new ArmyData(eArmyType.Warrior4, 0);
        konoeArmys.Add(armyInfo.ArmyType, armyInfo);

    }

    /// <summary>
    /// Returns null for ids outside the monster range or not present in the table.
    /// </summary>
    public ArmyConfig GetMonsterArmyCfg(int id)
    {
        ArmyConfig cfg;
        monsterArmyCfgList.TryGetValue(id, out cfg);
        return cfg;
    }

    /// <summary>
    /// 根据怪物ID获取怪物配置
    /// </summary>
    public int MonsterArmyCfgAndID(int monsterId, out ArmyConfig army)
    {
        // Resolves the army config through the map database's monster config. The army comes back
        // through the out parameter, and the return value is the monster's level.
        MonsterConfig monsterConifg = DatabaseManager.MapDatabase.GetMonsterConfig(monsterId);
        army = GetMonsterArmyCfg(monsterConifg.armyID);
        return monsterConifg.level;
    }

    /// <summary>
    /// 根据兵种类型获取配置
    /// </summary>
    public ArmyConfig GetArmyCfgByType(eArmyType armyType)
    {
        // Returns null when the type has no current config, unlike GetArmyCfgReturnCurTypeCfg,
        // which throws.
        ArmyConfig cfg;
        CurrentArmyCfg.TryGetValue(armyType, out cfg);
        return cfg;
    }

    public ArmyConfig GetArmyCfg(int armyID)
    {
        // Player configs are checked first and monster configs second. Any id from either
        // collection resolves, and null comes back only when neither holds it.
        ArmyConfig cfg;
        ArmyConfigs.TryGetValue(armyID, out cfg);
        if (cfg == null)
        {
            cfg = GetMonsterArmyCfg(armyID);
        }
        return cfg;
    }


    public string GetArmyIcon(eArmyType type)
    {
        ArmyConfig cfg;
        // Returns an empty string when the type has no current config or its icon id has no
        // ArtsConfig entry.
        if (CurrentArmyCfg.TryGetValue(type, out cfg))
        {
            ArtsConfig artConfig;
            artConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
            if (artConfig != null)
            {
                return artConfig.pathWithName;
            }
        }
        return string.Empty;
    }



    public string GetArmyName(eArmyType armyType)
    {
        // Uses the current config's name key, so the displayed name follows the type's latest
        // config.
        ArmyConfig cfg = GetArmyCfgByType(armyType);
        return LanguageManager.Instance.GetLanguage(cfg.name.ToString());
    }


    /// <summary>
    /// 通过  bid  建筑ID  查询该建筑是否在训练当中  
    /// 返回对应的加快训练戒指数量
    /// </summary>
    /// <param name="bid">建筑模型ID</param>
    /// <returns>加快训练戒指数量</returns>
    public int SpeedUpCostDiamond(int bid)
    {
        // Cost comes from MathUtil.QuickTimeToDiamond, given the entry's total duration and its
        // remaining seconds (trainEndTime minus SysTime). Only the first entry for the building
        // counts, and 0 is returned when the building has none.
        if (trainingArmyList.Count > 0)
        {
            for (int i = 0; i < trainingArmyList.Count; i++)
            {
                if (trainingArmyList[i].bid == bid)
                {
                    return MathUtil.QuickTimeToDiamond(trainingArmyList[i].trainAllTime,
                        trainingArmyList[i].trainEndTime - DatabaseManager.SysTime);
                }
            }
        }
        return 0;
    }


    public List<ArmyData> GetIdleArmys()
    {
        // Copies the values into a new list and sorts it with ArmyData's own comparison, so
        // callers can reorder the result without touching IdleArmys.
        List<ArmyData> sortArmyList = new List<ArmyData>(IdleArmys.Values);
        sortArmyList.Sort();
        return sortArmyList;
    }

    public int GetArmyNum(eArmyType type)
    {
        ArmyData data;
        // Returns 0 for types with no idle entry.
        if (IdleArmys.TryGetValue(type, out data))
        {
            return data.Number;
        }
        return 0;
    }

    /// <summary>
    /// 去战斗   
    /// </summary>
    /// <param name="battleArmys"></param>
    public void GotoBattle(List<BattleSoldier> battleArmys)
    {
        // Deducts each marching group from the idle counts, flooring at 0: holding 50 and sending
        // 80 leaves 0, not -30. armyType is cast straight to eArmyType, and types without an idle
        // entry are skipped.
        for (int i = 0, length = battleArmys.Count; i < length; i++)
        {
            eArmyType type = (eArmyType)battleArmys[i].armyType;
            if (IdleArmys.ContainsKey(type))
            {
                IdleArmys[type].Number -= battleArmys[i].armyNum;
                if (IdleArmys[type].Number < 0)
                {
                    IdleArmys[type].Number = 0;
                }
            }
        }
        // Sent once after all deductions, so team views refresh a single time.
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 出征回来
    /// </summary>
    public void GobackBattle(List<Soldier> armys, bool isClear = false)
    {
        // With isClear every idle count is zeroed first, so types absent from the returned list
        // end at 0. Without it, those types keep their previous count.
        if (isClear)
        {
            foreach (var item in IdleArmys.Values)
            {
                item.Number = 0;
            }
        }

        for (int i = 0, length = armys.Count; i < length; i++)
        {
            eArmyType type = (eArmyType)armys[i].soldier_id;
            if (IdleArmys.ContainsKey(type))
            {
                // Assigns rather than adds: the returned number becomes the new total for the
                // type, with soldier_id cast straight to eArmyType.
                IdleArmys[type].Number = armys[i].soldier_num;
            }
        }
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 医馆治疗返回军队
    /// </summary>
    public void CureArmyBack(List<Soldier> armys)
    {
        for (int i = 0, length = armys.Count; i < length; i++)
        {
            eArmyType type = (eArmyType)armys[i].soldier_id;
            if (IdleArmys.ContainsKey(type))
            {
                // Unlike GobackBattle, this adds the healed soldiers on top of the current count.
                IdleArmys[type].Number += armys[i].soldier_num;
            }
        }
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 医馆治疗返回军队
    /// </summary>
    public void CureArmyBack(Soldier army)
    {
        // Delegates to GrainArmy, which adds the count and sends UpdateTeamInfo.
        GrainArmy((eArmyType)army.soldier_id, army.soldier_num);
    }

    /// <summary>
    /// 补兵或者取消训练时候需要用到的
    /// </summary>
    public void GrainArmy(eArmyType armyType, int num)
    {
        // Adds num when the type has an idle entry; a negative num subtracts with no floor.
        // UpdateTeamInfo is sent even when the type is missing and nothing changed.
        if (IdleArmys.ContainsKey(armyType))
        {
            IdleArmys[armyType].Number += num;
        }
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 武器设置兵数量
    /// </summary>
    public void SiegeSetArmy(eArmyType armyType, int num)
    {
        // Same add-and-notify behaviour as GrainArmy.
        if (IdleArmys.ContainsKey(armyType))
        {
            IdleArmys[armyType].Number += num;
        }
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 获取最大出征军队数
    /// </summary>
    public int MaxArmyNum()
    {
        int maxNum;
        int attackLine;
        bool realAttackLine;
        // The result is the march count plus the attack line count from PlayerNumerical; for
        // example, 3 marches and 1 attack line give 4.
        PlayerNumerical.instance.GetMaxMarchNum(out maxNum, out attackLine, out realAttackLine);
        return maxNum + attackLine;
    }


    /// <summary>
    /// 获取最大出征军队数
    /// </summary>
    public int MaxSiegeBattleArmyNum()
    {
        // Returns the MaxArmyNum result unchanged.
        int maxNum = MaxArmyNum();
        return maxNum;
    }

    /// <summary>
    /// 获取当前兵种状态下的指定参数的值
    /// </summary>
    /// <param name="paramType">参数类型</param>
    public int GetArmyAddValue(eAddParam paramType, ArmyConfig cfg)
    {
        bool temp;
        eArmyType type = (eArmyType)cfg.armyType;
        // buffValue is the summed bonus fraction from GetArmyAddParam for this stat and army type.
        // Each case turns it into an integer increment over the base stat, not a final stat.
        float buffValue = GetArmyAddParam(paramType, type, out temp);
        int value = 0;
        switch (paramType)
        {
            case eAddParam.Attack:
                // Example: atk 120 with buffValue 0.25 gives RoundToInt(30) = 30, and the player's
                // flat AttackParam is then added on top.
                value = Mathf.RoundToInt(cfg.atk * buffValue);
                value += DatabaseManager.PlayerDatabase.Player.AttackParam;
                break;
            case eAddParam.Hp:
                // Hp follows the same pattern, with the player's LiveParam as the flat part.
                value = Mathf.RoundToInt(cfg.hp * buffValue);
                value += DatabaseManager.PlayerDatabase.Player.LiveParam;
                break;
            case eAddParam.MoveSpeed:
                value = Mathf.RoundToInt(cfg.speed * buffValue);
                break;
            case eAddParam.Load:
                value = Mathf.RoundToInt(cfg.weight * buffValue);
                break;
            case eAddParam.CostTime:
                {
                    // Training time saved. With trainTime 100, an Altar config parameter[0] of 1
                    // and buffValue 0.25, valueTime is Ceil(100 / 1.25) = 80, so the result is 20.
                    // A buffValue of exactly 0 leaves the result 0.
                    float wigwamBuff = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Altar).parameter[0];
                    if (buffValue != 0)
                    {
                        int valueTime = Mathf.CeilToInt((cfg.trainTime / (wigwamBuff + buffValue)));
                        value = cfg.trainTime - valueTime;
                    }
                }
                break;
            case eAddParam.TrainCost:
                {
                    // Applies only from 11 Wigwam buildings up: half of trainCost["1"][2] with
                    // integer division, so 45 gives 22. Below 11 buildings the value is 0.
                    int num = DatabaseManager.BuildingDatabase.GetBuildingCount(eBuildingType.Wigwam);
                    if (num >= 11)
                    {
                        value = cfg.trainCost["1"][2] / 2;
                    }
                }
                break;
            case eAddParam.Defrate:
                // Defence scales only by the GetTechnopyParamValue sum, since the Defrate case of
                // GetArmyAddParam adds nothing else.
                value = Mathf.RoundToInt(cfg.def * buffValue);
                break;
            default:
                break;
        }

        return value;
    }

    /// <summary>
    /// Lighter variant: only alliance tech and equipment attack bonuses, with no flat player bonus.
    /// Every stat other than Attack returns 0.
    /// </summary>
    public int GetArmyAddValue(eAddParam paramType, ArmyConfig cfg, bool Arrow)
    {

        bool tmp;
        eArmyType type = (eArmyType)cfg.armyType;
        float buffValue = GetArmyAddParam(paramType, type);
        int value = 0;
        switch (paramType)
        {
            case eAddParam.Attack:
                value = Mathf.RoundToInt(cfg.atk * buffValue);
                break;
            default:
                break;
        }

        return value;
    }


    /// <summary>
    /// 获取当前兵种参数的加成值
    /// </summary>
    /// <param name="paramType"></param>
    /// <param name="armyType"></param>
    public float GetArmyAddParam(eAddParam paramType, eArmyType armyType, out bool isShowRed)
    {
        // isShowRed becomes true only when the dragon buff for attack or hp is negative, or when
        // PlayerNumerical reports it for MoveSpeed. All sources add as fractions, so the result is
        // a multiplier delta rather than a stat.
        isShowRed = false;
        float alliTechAddHP, alliTechAddAtk, equipAddHp, equipAddAtk;
        GetAlliTechAndEquipParam(armyType, out alliTechAddHP, out alliTechAddAtk, out equipAddHp, out equipAddAtk);

        // The Wigwam count gates the flat 0.15 bonuses below: attack from 5 buildings, hp from 7.
        int wigwamCount = DatabaseManager.BuildingDatabase.GetBuildingCount(eBuildingType.Wigwam);
        BuildingData altarData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Altar);
        float param = 0;
        switch (paramType)
        {
            case eAddParam.Attack:
                param = alliTechAddAtk + equipAddAtk; //联盟科技 & 装备科技加成
                // Adds the buff values of unlocked class-3 configs; see GetTechnopyParamValue.
                param += GetTechnopyParamValue(eAddParam.Attack);
                if (wigwamCount >= 5) //科技加成 ：攻击
                {
                    param += 0.15f;
                }

                //个人天赋技能加成
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080006))
                {
                    param += DatabaseManager.TalentDatabase.GetTalentParameter(1080006, 0);
                }
                
                //军队安营扎寨天赋
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080018))
                {
                    // Talent 1080018 is added to both attack and hp.
                    param += DatabaseManager.TalentDatabase.GetTalentParameter(1080018, 0);
                }



                //在这里得到  vip加成
                param += DatabaseManager.VIPDatabase.GetCurrentVipAdd(VipSkillType.ATK);
                
                //技能加成
                param += DatabaseManager.TechnologyDatabase.GetSkillAddParam(LordSkillType.EnhanceArmy);

                //龙符buff加成
                param += DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAtkAdd);
                // The buff is read a second time only to test its sign.
                if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAtkAdd) < 0)
                {
                    isShowRed = true;
                }
              
                break;
            case eAddParam.Hp:
                param = alliTechAddHP + equipAddHp;
                param += GetTechnopyParamValue(eAddParam.Hp);
                if (wigwamCount >= 7) //科技加成 ：血量
                {
                    param += 0.15f;
                }

                //个人天赋技能加成
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080003))
                {
                    param += DatabaseManager.TalentDatabase.GetTalentParameter(1080003, 0);
                }
                
                //军队安营扎寨天赋
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080018))
                {
                    param += DatabaseManager.TalentDatabase.GetTalentParameter(1080018, 0);
                }

                //在这里得到  vip加成
                param += DatabaseManager.VIPDatabase.GetCurrentVipAdd(VipSkillType.HP);
                
                 //技能加成
                param += DatabaseManager.TechnologyDatabase.GetSkillAddParam(LordSkillType.EnhanceArmy);

                //龙符buff加成
                param += DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fDefAdd);
                if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fDefAdd) < 0)
                {
                    isShowRed = true;
                }

                break;
            case eAddParam.MoveSpeed:
                {
                    // Move speed comes entirely from PlayerNumerical, which also sets isShowRed.
                    param = PlayerNumerical.instance.GetMarchSpeed(out isShowRed);
                    break;
                }

            case eAddParam.Load:
                {
                    param = PlayerNumerical.instance.GetLoadAdd();
                    break;
                }

            case eAddParam.CostTime:
                {
                    //研究  训练  造兵  建造时间
                    float wigwamBuff = DatabaseManager.BuildingDatabase.GetBuildingConfig(eBuildingType.Altar).parameter[0];
                    // The Altar part is the built Altar's own parameter[0] minus the value
                    // GetBuildingConfig returns for Altar. For example, 1.3 against 1.0, plus a
                    // 0.1 training speed bonus, gives 0.4. With no Altar built, only the training
                    // speed bonus remains.
                    if (altarData != null)
                    {
                        param = (altarData.config.parameter[0] - wigwamBuff);
                    }
                    param += PlayerNumerical.instance.GetTrainAddSpeed();
                    break;
                }

            case eAddParam.Defrate:
                {
                    // Defence takes only the summed buff values from GetTechnopyParamValue.
                    param += GetTechnopyParamValue(eAddParam.Defrate);
                    break;
                }
            default:
                break;
        }

        return param;
    }

    /// <summary>
    /// 获取当前兵种参数的加成值
    /// </summary>
    /// <param name="paramType"></param>
    /// <param name="armyType"></param>
    public float GetArmyAddParam(eAddParam paramType, eArmyType armyType)
    {
        // Alliance tech and equipment attack only; other stats return 0, and nothing is reported
        // about penalties.
        float alliTechAddHP, alliTechAddAtk, equipAddHp, equipAddAtk;
        GetAlliTechAndEquipParam(armyType, out alliTechAddHP, out alliTechAddAtk, out equipAddHp, out equipAddAtk);
        float param = 0;
        switch (paramType)
        {
            case eAddParam.Attack:
                param = alliTechAddAtk + equipAddAtk; //联盟科技 & 装备科技加成
                break;

            default:
                break;
        }

        return param;
    }


    /// <summary>
    /// Picks the alliance tech and equipment bonuses for an army family. All four variants of a
    /// family share one pair of alliance tech params and one pair of equipment params. Arrow gets
    /// only an equipment attack bonus, and any other type gets zeros, so all four out parameters
    /// are assigned on every path.
    /// </summary>
    private void GetAlliTechAndEquipParam(eArmyType type, out float alliTechAddHP, out float alliTechAddAtk,
        out float equipAddHp, out float equipAddAtk)
    {
        AllianceTechnologyDatabase techDB = DatabaseManager.AllianceTechnologyDatabase;
        Player player = DatabaseManager.PlayerDatabase.Player;
        switch (type)
        {
            case eArmyType.Warrior:
            case eArmyType.Warrior2:
            case eArmyType.Warrior3:
            case eArmyType.Warrior4:
                alliTechAddHP = techDB.GetTechParam(AllianceTechType.WarriorHP);
                alliTechAddAtk = techDB.GetTechParam(AllianceTechType.WarriorATK);
                equipAddHp = player.GetEquipParam(eEquipParam.ZsHp);
                equipAddAtk = player.GetEquipParam(eEquipParam.ZsAtk);
                break;

            case eArmyType.FaerieDragon:
            case eArmyType.FaerieDragon2:
            case eArmyType.FaerieDragon3:
            case eArmyType.FaerieDragon4:
                alliTechAddHP = techDB.GetTechParam(AllianceTechType.ArcherHP);
                alliTechAddAtk = techDB.GetTechParam(AllianceTechType.ArcherATK);
                equipAddHp = player.GetEquipParam(eEquipParam.GsHp);
                equipAddAtk = player.GetEquipParam(eEquipParam.GsAtk);
                break;

            case eArmyType.Knight:
            case eArmyType.Knight2:
            case eArmyType.Knight3:
            case eArmyType.Knight4:
                alliTechAddHP = techDB.GetTechParam(AllianceTechType.KnightHP);
                alliTechAddAtk = techDB.GetTechParam(AllianceTechType.KnightATK);
                equipAddHp = player.GetEquipParam(eEquipParam.QbHp);
                equipAddAtk = player.GetEquipParam(eEquipParam.QbAtk);
                break;

            case eArmyType.SiegeBeast:
            case eArmyType.SiegeBeast2:
            case eArmyType.SiegeBeast3:
            case eArmyType.SiegeBeast4:
                alliTechAddHP = techDB.GetTechParam(AllianceTechType.DragonHP);
                alliTechAddAtk = techDB.GetTechParam(AllianceTechType.DragonATK);
                equipAddHp = player.GetEquipParam(eEquipParam.FlHp);
                equipAddAtk = player.GetEquipParam(eEquipParam.FlAtk);
                break;
            case eArmyType.Magician:

            case eArmyType.Magician2:
            case eArmyType.Magician3:
            case eArmyType.Magician4:
                alliTechAddHP = techDB.GetTechParam(AllianceTechType.MagicianHP);
                alliTechAddAtk = techDB.GetTechParam(AllianceTechType.MagicianATK);
                equipAddHp = player.GetEquipParam(eEquipParam.FsHp);
                equipAddAtk = player.GetEquipParam(eEquipParam.FsAtk);
                break;
            case eArmyType.Arrow:
                alliTechAddAtk = alliTechAddHP = equipAddHp = 0;
                equipAddAtk = player.GetEquipParam(eEquipParam.NjAtk);
                break;
            default:
                alliTechAddAtk = alliTechAddHP = equipAddHp = equipAddAtk = 0;
                break;
        }
    }


    public Texture2D GetArmyRes(ArmyConfig cfg)
    {
        // Resolves the ArtsConfig path for cfg.res and loads it from the NTexRole asset bundle.
        // The explicit cast throws if the loaded asset is not a Texture2D.
        string path = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res).pathWithName;
        Texture2D resTex = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", path);
        return resTex;
    }


    /// <summary>
    /// 初始化兵种科技数据
    /// </summary>
    public void InitTechnologyData(List<TechInfo> techInfos)
    {
        // InitTechnology seeds level-1 configs only when CurrentArmyCfg is empty. Each tech entry
        // then replaces the current config for its type, but only for types already seeded, so
        // tech info cannot add new types.
        InitTechnology();
        ArmyConfig tmp = null;
        for (int i = 0; i < techInfos.Count; i++)
        {
            // armyID may be a player or a monster id, since GetArmyCfg checks both collections.
            tmp = GetArmyCfg(techInfos[i].armyID);
            if (CurrentArmyCfg.ContainsKey((eArmyType)techInfos[i].armyType))
            {
                CurrentArmyCfg[(eArmyType)tmp.armyType] = tmp;
            }
        }
    }

    /// <summary>
    /// 初始化兵种数据
    /// </summary>
    public void InitArmyData(List<Soldier> soldiers, List<TrainStatus> trainStatusList)
    {
        // Clearing first makes InitIdleArmys rebuild every idle entry at 0, so types missing from
        // soldiers end at 0 instead of keeping a stale count.
        IdleArmys.Clear();
        InitIdleArmys();
        for (int i = 0; i < soldiers.Count; i++)
        {
            if (IdleArmys.ContainsKey((eArmyType)soldiers[i].soldier_id))
            {
                // soldier_id is cast straight to eArmyType here.
                IdleArmys[(eArmyType)soldiers[i].soldier_id].Number = soldiers[i].soldier_num;
            }
        }

        for (int i = 0; i < trainStatusList.Count; i++)
        {
            TrainStatus status = trainStatusList[i];
            if (status.num > 0)
            {
                // Each status with soldiers in training is loaded into the shared trainingArmy.
                // status.last is added to SysTime to get the end time: 120 remaining at SysTime
                // 1000 gives 1120.
                trainingArmy.RestData((eArmyType)status.soldier_type, status.num, status.bid);
                trainingArmy.trainEndTime = status.last + DatabaseManager.SysTime;
                trainingArmy.trainAllTime = status.all;
                // A positive remaining time starts the countdown. Zero or less means training has
                // finished, so the building shows the collect bubble instead.
                if (status.last > 0)
                {
                    StartCountDownTrain(trainingArmy);
                }
                else
                {
                    ShowTrainPao(status.bid);
                }
            }
        }
    }

    public void RefreshArmyAndSiegeNum(List<MarchArmyStatus> march)
    {   
    }

    #region 训练返回

    /// <summary>
    /// Registers a training countdown for armyData's building in two places. What Clone returns
    /// goes into trainingArmyList, and a BuildQueueData goes into
    /// BuildingDatabase.trainingTimeList. Each replaces any entry with the same building id.
    /// InitArmyData and TrainingRes pass the shared trainingArmy here.
    /// </summary>
    private void StartCountDownTrain(ArmyData armyData)
    {
        BuildQueueData buildTimeData = new BuildQueueData();
        // The icon is chosen from the config's armyType by SetBuidingTimeIcon.
        buildTimeData.icon = SetBuidingTimeIcon(armyData.config);
        buildTimeData.startTime = armyData.trainStartTime;
        buildTimeData.endTime = armyData.trainEndTime;
        buildTimeData.needTime = armyData.trainAllTime;
        buildTimeData.buildingId = armyData.bid;
        // Runs when the countdown ends. It drops the building's data from both lists and refreshes
        // building timers. It also closes BuildingView when the building being operated is one of
        // the three training building types.
        buildTimeData.callBack = () =>
        {
            RemoveTrainingData(buildTimeData.buildingId);
            Message.instance.Send((int) MessageID.UpdataBuildingTime);
            if (DatabaseManager.BuildingDatabase.CurrentOperateBuildType == eBuildingType.Training ||
                DatabaseManager.BuildingDatabase.CurrentOperateBuildType == eBuildingType.Training2 ||
                DatabaseManager.BuildingDatabase.CurrentOperateBuildType == eBuildingType.Training3)
            {
                UIManager.Instance.HideView("BuildingView");
            }
        };
        // Upsert by building id, so this method never leaves two training entries for one
        // building.
        bool isSame=false;
        for (int i = 0; i < trainingArmyList.Count; i++)
        {
            if (trainingArmyList[i].bid==armyData.bid)
            {
                isSame = true;
                ArmyData data=armyData.Clone();
                trainingArmyList[i] = data;
            }
        }
        if(!isSame)
        {
            ArmyData  data=armyData.Clone();
            trainingArmyList.Add(data);
        }
        isSame = false;
        
        // Same upsert for the countdown entry, keyed by buildingId.
        for (int i = 0; i < DatabaseManager.BuildingDatabase.trainingTimeList.Count; i++)
        {
            if (DatabaseManager.BuildingDatabase.trainingTimeList[i].buildingId == buildTimeData.buildingId)
            {
                isSame = true;
                DatabaseManager.BuildingDatabase.trainingTimeList[i] = buildTimeData;
            }
        }
        if (!isSame)
        {
            DatabaseManager.BuildingDatabase.trainingTimeList.Add(buildTimeData);
        }
    }

    
    /// <summary>
    /// armyType 301, 302 and 303 get their own icon names. Otherwise the third digit of armyType
    /// (GetArmyType) picks one of six names, so 212 picks case 2. Any other digit returns an empty
    /// string.
    /// </summary>
    public string SetBuidingTimeIcon(ArmyConfig cfg)
    {
        if (cfg.armyType == 301)
        {
            return "fang_chongche";
        }
        if (cfg.armyType == 302)
        {
            return "fang_toushiqi";
        }
        if (cfg.armyType == 303)
        {
            return "fang_gongchengta";
        }
        switch (GetArmyType(cfg.armyType))
        {
            case 1:
                return "Bing_fang_jianbing";
            case 2:
                return "Bing_fang_gongjianshou";
            case 3:
                return "Bing_fang_qishi";
            case 4:
                return "Bing_fang_longqishi";
            case 5:
                return "Bing_fang_fashi";
            case 6:
                return "ico_danyao_small";
        }
        return string.Empty;
    }


    /// <summary>
    /// 显示训练泡
    /// </summary>
    private void ShowTrainPao(int buildingId)
    {
        // Adds the building to the collect-bubble list once, then installs a callback that asks
        // ClientSender to receive the soldiers. The callback is one shared field, overwritten on
        // each call. It takes the building id as its argument, so it serves every building with a
        // bubble.
        if (!DatabaseManager.BuildingDatabase.trainingPaoList.Contains(buildingId))
        {
            DatabaseManager.BuildingDatabase.trainingPaoList.Add(buildingId);
        }
        DatabaseManager.BuildingDatabase.trainingCallBack = (int bid) =>
        {
            Client.Instance.ClientSender.RequestReceiveSoldier(bid);
        };
    }

    /// <summary>
    /// 添加训练返回
    /// </summary>
    /// <param name="body"></param>
    public void TrainingRes(TrainingRes body)
    {
        // Applied on every training response first: the battle value and the resource cost.
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
        eArmyType armyType = (eArmyType)body.soldier_type;
        //1 扣钱
        //2扣钱，加兵
        //3不扣钱，有返回数据
        if (body.train_type == 2 && body.last_time > 0)
        {
            SoundManager.instance.Play(SoundIdType.BuildingAccelerate);
            // Timed training: the shared trainingArmy takes the response's times and the countdown
            // is registered.
            trainingArmy.RestData(armyType, body.train_num, body.bid);
            trainingArmy.trainEndTime = body.endtime;
            trainingArmy.trainStartTime = body.begintime;
            trainingArmy.trainAllTime = body.needtime;

            StartCountDownTrain(trainingArmy);

            //显示队列时间
            TrainingTime = body.last_time;
            // TrainingTime keeps last_time as sent, while TrainingAllTime is last_time minus
            // SysTime.
            TrainingAllTime = body.last_time - DatabaseManager.SysTime;

        }
        else if (body.train_type == 1)
        {
            // Instant training: soldiers are credited to the idle count right away, with an alert,
            // sound and notifications. The training timers then reset to 0.
            if (IdleArmys.ContainsKey(armyType))
            {
                IdleArmys[armyType].Number += body.train_num;
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("AddArmy")
                    , MathUtil.SetDiamondNum(body.train_num),
                    GetArmyName(armyType)));
                Message.instance.Send((int)MessageID.RefreshTeachSkill, armyType, body.train_num);
                SoundManager.instance.Play(SoundIdType.SoldierLevelUp);
                Message.instance.Send((int)MessageID.UpdateTeamInfo);

            }
            TrainingTime = 0;
            TrainingAllTime = 0;
        }

        #region 模拟响应  加兵(统军)

        // Any response may carry soldiers to credit. The display name uses the CurrentArmyCfg
        // indexer, so the soldier's type must have a current config. Crediting marks trainingArmy
        // empty and removes the building's collect bubble.
        if (body.soldier != null)
        {
            eArmyType type = (eArmyType)body.soldier.soldier_id;
            string lan = LanguageManager.Instance.GetLanguage(DatabaseManager.ArmyDatabase.CurrentArmyCfg[type].name.ToString());
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("AddArmy")
                , MathUtil.SetDiamondNum(body.soldier.soldier_num),
                lan));
            trainingArmy.ArmyType = eArmyType.None;
            if (IdleArmys.ContainsKey(type))
            {
                IdleArmys[type].Number += body.soldier.soldier_num;
            }
          
            if (DatabaseManager.BuildingDatabase.trainingPaoList.Contains(body.bid))
            {
                DatabaseManager.BuildingDatabase.trainingPaoList.Remove(body.bid);
            }
        }

        #endregion

       
        // Sent on every path, so building timers reflect the new state.
        Message.instance.Send((int)MessageID.UpdataBuildingTime);
    }


    /// <summary>
    /// 取消训练  返回兵种id和数量
    /// </summary>
    /// <param name="body"></param>
    public void CancelTrainingRes(CancelTrainingRes body)
    {
        // Refunds the returned resources and drops the building's training entry and countdown.
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
        RemoveTrainingData(body.bid);

        Message.instance.Send((int) MessageID.UpdataBuildingTime);
    }


    /// <summary>
    /// 加速训练返回
    /// </summary>
    /// <param name="body"></param>
    public void AccTrainingRes(AccTrainingRes body)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);

        // Finds the building's queue entry and applies the new times; endTime is then reported
        // through AccTroopsCallback.
        int index = 0;
        int endTime = 0;
        for (int i = 0; i < trainingArmyList.Count; i++)
        {
            if (trainingArmyList[i].bid == body.bid)
            {
                trainingArmyList[i].trainEndTime = body.endtime;
                trainingArmyList[i].trainStartTime = body.begintime;
                trainingArmyList[i].trainAllTime = body.needtime;
                endTime = trainingArmyList[i].trainEndTime;
                index = i;
                break;
            }
        }

        // With time remaining, the countdown restarts from the updated entry. Otherwise training
        // is complete, so the entry is removed and the collect bubble shown.
        if (body.last_time > 0)
        {
            StartCountDownTrain(trainingArmyList[index]);
        }
        else
        {
            RemoveTrainingData(body.bid);
            ShowTrainPao(body.bid);
        }

        UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"));
        Message.instance.Send((int)MessageID.AccTroopsCallback, eAccType.ArmyAcc, endTime);

        SoundManager.instance.Play(SoundIdType.BuildingAccelerate);

        Message.instance.Send((int) MessageID.UpdataBuildingTime);
    }

    /// <summary>
    /// 收兵返回
    /// </summary>
    /// <param name="body"></param>
    public void RecvSoldierRes(RecvSoldierRes body)
    {
        // Credits collected soldiers to the idle count. The name comes from the CurrentArmyCfg
        // indexer, so the type must have a current config. trainingArmy is marked empty, the
        // bubble is removed, and power and team info are refreshed.
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        eArmyType armyType = (eArmyType)body.soldier.soldier_id;
        string name = LanguageManager.Instance.GetLanguage(DatabaseManager.ArmyDatabase.CurrentArmyCfg[armyType].name.ToString());

        UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("AddArmy")
            , MathUtil.SetDiamondNum(body.soldier.soldier_num),
            name));
        trainingArmy.ArmyType = eArmyType.None;

        if (IdleArmys.ContainsKey(armyType))
        {
            IdleArmys[armyType].Number += body.soldier.soldier_num;
        }

        if (DatabaseManager.BuildingDatabase.trainingPaoList.Contains(body.bid))
        {
            DatabaseManager.BuildingDatabase.trainingPaoList.Remove(body.bid);
        }

        Message.instance.Send((int)MessageID.UpdateBuff, EffectType.Power, 0, eBuildingType.Training);

        SoundManager.instance.Play(SoundIdType.SoldierLevelUp);

        Message.instance.Send((int)MessageID.UpdateTeamInfo);

       
    }

    /// <summary>
    /// 完成训练
    /// </summary>
    /// <param name="body"></param>
    public void CompleteTrainPush(CompleteTrainPush body)
    {
        // A completion push only shows the collect bubble. The soldiers are credited later, by
        // RecvSoldierRes or by the soldier block of TrainingRes.
        ShowTrainPao(body.bid);
    }

    #endregion

    #region 阵法

    public void RequestFormation()
    {
        // Only sends the queries; armyFormationDict changes when QueryFormationRes or SetFormation
        // is called with the replies.
        Client.Instance.ClientSender.SendQueryFormation();
        Client.Instance.ClientSender.SendQueryArmyStatus();
    }

    /// <summary>
    /// 获取阵法中的兵
    /// </summary>
    /// <param name="queueId"></param>
    public List<Soldier> GetFormation(int queueId)
    {
        // An unknown queue id yields a fresh empty list that is not stored, so adding to it does
        // not create a formation.
        List<Soldier> soliders = null;
        if (armyFormationDict.TryGetValue(queueId, out soliders))
        {
            return soliders;
        }
        return new List<Soldier>();
    }


    /// <summary>
    /// 设置队列兵
    /// </summary>
    /// <param name="body"></param>
    public void SetFormation(SetFormationRes body)
    {

        // Upserts one queue's soldiers and broadcasts them with RecvFormationSoldiers.
        if (armyFormationDict.ContainsKey(body.seq))
        {
            armyFormationDict[body.seq] = body.soldier;
        }
        else
        {
            armyFormationDict.Add(body.seq, body.soldier);
        }

        Message.instance.Send((int)MessageID.RecvFormationSoldiers, body.soldier);
    }

    public void QueryFormationRes(List<ArmyFormation> formations)
    {
        // Upserts each returned formation. Sequences absent from the reply keep their old
        // soldiers, and no message is sent.
        int seq = 0;
        for (int i = 0; i < formations.Count; i++)
        {
            seq = formations[i].seq;
            if (armyFormationDict.ContainsKey(seq))
            {
                armyFormationDict[seq] = formations[i].soldier;
            }
            else
            {
                armyFormationDict.Add(seq, formations[i].soldier);
            }
        }
    }

    #endregion


    public void CheckUpIsBattle(int current, int max)
    {
        // Example: current 2 with max 3 sets IsBattle true; current 3 with max 3 sets it false.
        currentTeam = current;
        maxTeam = max;
        IsBattle = current < max;
        Message.instance.Send((int)MessageID.UpdataBuildingTime);
    }

    #region 我城的军种占比

    public List<int> GetHomeArmyRotia()
    {
        // Parses the HomeArmyRatio parameter, a JSON array of integers, once and caches it. If
        // parsing yields no list, the cache stays empty and the next call tries again.
        if (homeArmyRatio.Count <= 0)
        {
            string re = LanguageManager.Instance.GetParameter("HomeArmyRatio");
            List<object> datas = MiniJSON.Json.Deserialize(re) as List<object>;
            if (datas != null)
            {
                for (int i = 0; i < datas.Count; i++)
                {
                    homeArmyRatio.Add(int.Parse(datas[i].ToString()));
                }
            }
        }
        return homeArmyRatio;
    }
    #endregion

    #region  出征界面整理数据
    public void GetAllSoldierList(List<SoldierDetail> soldierList)
    {
        // Rebuilds armyDic from scratch on each call. Entries are grouped by the second digit of
        // armyType (221 gives 2), and siege kinds above 300 go under -1.
        armyDic = new Dictionary<int, List<SoldierDetail>>();
        foreach (SoldierDetail item in soldierList)
        {
            List<SoldierDetail> soldier;
            int classType = DatabaseManager.ArmyDatabase.GetArmyClass(item.config.armyType);
            if (item.config.armyType > 300)
            {
                classType = -1;
            }
            if (armyDic.TryGetValue(classType, out soldier))
            {
                soldier.Add(item);
            }
            else
            {
                soldier = new List<SoldierDetail>();
                soldier.Add(item);
            }
            // The write-back stores newly created lists; for existing ones it puts back the same
            // reference.
            armyDic[classType] = soldier;
        }
    }

    public void GetAllSoldierList(List<Soldier> soldierList)
    {
        // Same grouping for Soldier records, but soldier_id is treated as a config id. The class
        // is read through ArmyConfigs and the siege test through GetArmyCfg.
        soldierDic = new Dictionary<int, List<Soldier>>();
        foreach (Soldier item in soldierList)
        {
            List<Soldier> soldier;
            int classType = GetArmyClassById(item.soldier_id);
            if (GetArmyCfg(item.soldier_id).armyType > 300)
            {
                classType = -1;
            }
            if (soldierDic.TryGetValue(classType, out soldier))
            {
                soldier.Add(item);
            }
            else
            {
                soldier = new List<Soldier>();
                soldier.Add(item);
            }
            soldierDic[classType] = soldier;
        }
    }
    #endregion

    /// <summary>
    /// Removes the building's entries from both trainingArmyList and
    /// BuildingDatabase.trainingTimeList, keeping the two in step. The countdown callback, cancel
    /// and finished acceleration all call it.
    /// </summary>
    public void RemoveTrainingData(int bid)
    {
        for (int i = 0; i < trainingArmyList.Count; i++)
        {
            if (trainingArmyList[i].bid == bid)
            {
                trainingArmyList.RemoveAt(i);
            }
        }
        for (int i = 0; i < DatabaseManager.BuildingDatabase.trainingTimeList.Count; i++)
        {
            if (DatabaseManager.BuildingDatabase.trainingTimeList[i].buildingId == bid)
            {
                DatabaseManager.BuildingDatabase.trainingTimeList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Resets per-session state only; ArmyConfigs, ArmyList, the wall and konoe garrisons and the
    /// training lists are kept. Afterwards, SetFirstArmyCfg must run again before the OnFrist
    /// lookup works. InitTechnologyData reseeds CurrentArmyCfg because InitTechnology sees it
    /// empty, and InitArmyData rebuilds IdleArmys.
    /// </summary>
    public void Clear()
    {
        ArmyFirstConfigs.Clear();
        CurrentArmyCfg.Clear();
        IdleArmys.Clear();
        armyFormationDict.Clear();
        homeArmyRatio.Clear();
    }

    /// <summary>
    /// 检查是否有空闲军队
    /// </summary>
    public bool HasIdelArmy()
    {
        // Counts only entries whose config type is 1, the same value isArmy requires.
        int num = 0;
        List<ArmyData> list = new List<ArmyData>(IdleArmys.Values);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].config.type == 1)
            {
                num += list[i].Number;
            }
        }
        return num > 0;
    }

    /// <summary>
    /// The loop breaks after its first pass, so only the first queued entry is examined. When its
    /// total duration is positive, its times are copied into TrainingAllTime and TrainingTime.
    /// </summary>
    public bool IsTraining()
    {
        bool isTrain = false;
        for (int i = 0; i < trainingArmyList.Count; i++)
        {
            if (trainingArmyList[i].trainAllTime > 0)
            {
                TrainingAllTime = trainingArmyList[i].trainAllTime;
                TrainingTime = trainingArmyList[i].trainEndTime;
                isTrain = true;
            }
            break;
        }
        return isTrain;
    }


    #region 城防兵种
    public void SetWallAndIdelArmyNum(List<Dragon.Soldier> list)
    {
        // Rebuilds the wall list from scratch. Only soldiers whose type digit is 2 or 5 and whose
        // id matches a wallArmys key are kept, and those shared entries take the new count. The
        // city defence view opens after the list is ready.
        wallAndIdel.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            ArmyData data = null;
            int type = DatabaseManager.ArmyDatabase.GetArmyType(list[i].soldier_id);
            if (type == 2 || type == 5)
            {
                wallArmys.TryGetValue((eArmyType)list[i].soldier_id, out data);
            }

            if (data != null)
            {
                data.Number = list[i].soldier_num;
                data.ArmyType = (eArmyType)list[i].soldier_id;
                wallAndIdel.Add(data);
            }
        }
        UIManager.Instance.ShowView("CityDefenceView");
    }
    #endregion

    #region 王谷
    public void SetKonoeArmyNum(List<Dragon.Soldier> list)
    {
        // Rebuilds the konoe list: any soldier whose id matches a konoeArmys key updates that
        // shared entry and is listed. ConoeUpdateArmyList then tells listeners to refresh.
        konoeArmyAndIdel.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            ArmyData data = null;
            int type = DatabaseManager.ArmyDatabase.GetArmyType(list[i].soldier_id);
            konoeArmys.TryGetValue((eArmyType)list[i].soldier_id, out data);

            if (data != null)
            {
                data.Number = list[i].soldier_num;
                data.ArmyType = (eArmyType)list[i].soldier_id;
                konoeArmyAndIdel.Add(data);
            }
        }
        Message.instance.Send((int)MessageID.ConoeUpdateArmyList);
    }

    /// <summary>
    /// Returns the live list, not a copy, so its contents change on the next SetWallAndIdelArmyNum.
    /// </summary>
    public List<ArmyData> GetWallAndIdelArmyNum()
    {
        return wallAndIdel;
    }

    /// <summary>
    /// Returns the live list that SetKonoeArmyNum rebuilds.
    /// </summary>
    public List<ArmyData> GetKonoeArmyNum()
    {
        return konoeArmyAndIdel;
    }
    #endregion

    #region 兵种分类排序

    public int GetArmyClassById(int id)
    {
        // Indexes ArmyConfigs directly, so monster ids and unknown ids throw KeyNotFoundException.
        int key = ArmyConfigs[id].armyType;
        return GetArmyClass(key);
    }

    public int GetArmyTypeById(int id)
    {
        int key = ArmyConfigs[id].armyType;
        return GetArmyType(key);
    }

    /// <summary>
    /// 获取当前兵种类型   1 步    2 弓     3 骑     4  攻城   5 法
    /// </summary>
    /// <param name="armyId">当前兵种id</param>
    public int GetArmyClass(int armyId)
    {
        // Reads the second decimal digit: 212 gives 1 and 231 gives 3. Codes with fewer than two
        // digits make Substring throw.
        string str = armyId.ToString();
        return int.Parse(str.Substring(1, 1));
    }

    /// <summary>
    /// 获取当前兵种的分类  近战 远程 骑兵 攻城什么的
    /// </summary>
    /// <param name="armyId">当前兵种id</param>
    public int GetArmyType(int armyId)
    {
        // Reads the third decimal digit: 212 gives 2 and 305 gives 5. Codes with fewer than three
        // digits make Substring throw.
        string str = armyId.ToString();
        return int.Parse(str.Substring(2, 1));
    }

    /// <summary>
    /// 是否是城防兵种
    /// </summary>
    /// <param name="armyId"></param>
    public bool isWallArmy(int armyId)
    {
        // True for type digit 2 or 5, so 222 and 215 pass while 211 does not.
        int type = DatabaseManager.ArmyDatabase.GetArmyType(armyId);
        if (type == 2 || type == 5)
        {
            return true;
        }
        return false;
    }

    public bool isWallArmyById(int id)
    {
        // Same test after resolving the config id to its armyType.
        int type = GetArmyTypeById(id);
        if (type == 2 || type == 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是可出征的兵种
    /// </summary>
    public bool isArmy(ArmyConfig cfg)
    {
        // Needs both a code below 300 and config type 1, so armyType 301 is false whatever its
        // type.
        if (cfg.armyType < 300 && cfg.type == 1)
        {
            return true;
        }
        return false;
    }

    public string GetArmyRelation(ArmyConfig cfg)
    {
        // Reads the last digit of armyType, so 223 maps through case 3. A last digit outside 1 to
        // 5 leaves str as the full armyType text, so 206 returns "206".
        string str = cfg.armyType.ToString();
        int typeid = int.Parse(str.Substring(str.Length - 1, 1));
        //1短剑 2长弓 3骑兵 5法师
        switch (typeid)
        {
            case 1:
                str = "bk_jian";
                break;
            case 2:
                str = "bk_gong";
                break;
            case 3:
                str = "bk_qi";
                break;
            case 4:
                str = "bk_long";
                break;
            case 5:
                str = "bk_fashi";
                break;
        }
        return str;
    }

    /// <summary>
    /// 将兵种列表分类型排序
    /// </summary>
    /// <param name="a1"></param>
    /// <param name="a2"></param>
    public int SortArmy(ArmyConfig a1, ArmyConfig a2)
    {
        // Comparison for List.Sort. The third digit sorts ascending, but the second digit
        // overrides it whenever the two differ, putting higher class digits first. Siege codes
        // above 300 get class -1 and sort last. Example: 212 against 221 gives 1, since class 1 is
        // below 2, so 221 comes first. 211 against 212 share class 1 and sort by type, so 211
        // comes first.
        int result = 0;
        int c1 = GetArmyClass(a1.armyType);
        int c2 = GetArmyClass(a2.armyType);
        int t1 = GetArmyType(a1.armyType);
        int t2 = GetArmyType(a2.armyType);
        if (a1.armyType > 300) { c1 = -1; }
        if (a2.armyType > 300) { c2 = -1; }
        if (t1 > t2)
        {
            result = 1;
        }
        else if (t1 < t2)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }

        if (c1 > c2)
        {
            result = -1;
        }
        else if (c1 < c2)
        {
            result = 1;
        }
        return result;
    }

    public int SortArmy(BattleSoldier a1, BattleSoldier a2)
    {
        // Same ordering for BattleSoldier, reading armyType from the soldier.
        int result = 0;
        int c1 = DatabaseManager.ArmyDatabase.GetArmyClass(a1.armyType);
        int c2 = DatabaseManager.ArmyDatabase.GetArmyClass(a2.armyType);
        int t1 = DatabaseManager.ArmyDatabase.GetArmyType(a1.armyType);
        int t2 = DatabaseManager.ArmyDatabase.GetArmyType(a2.armyType);
        if (a1.armyType > 300) { c1 = -1; }
        if (a2.armyType > 300) { c2 = -1; }
        if (t1 > t2)
        {
            result = 1;
        }
        else if (t1 < t2)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }

        if (c1 > c2)
        {
            result = -1;
        }
        else if (c1 < c2)
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// 获得解锁等级
    /// </summary>
    /// <param name="unlocklevel"></param>
    public int GetUnLockLevel(int unlocklevel)
    {
        // Returns the last two decimal digits, so 3015 gives 15. Inputs under two digits make
        // Substring throw.
        string str = unlocklevel.ToString();
        return int.Parse(str.Substring(str.Length - 2, 2));
    }

    /// <summary>
    /// 获得对应的兵种是否解锁
    /// </summary>
    /// <param name="cfg"></param>
    public bool ClassArmyIsLock(ArmyConfig cfg)
    {
        // Returns false when unLockArmyLimit is 0. Otherwise unLockArmyLimit is a config id, and
        // the current config for its armyType is found. The result is true when the last two
        // digits of that current id are at least the last two digits of unLockArmyLimit: an id
        // ending 07 against a limit ending 05 gives true.
        bool r = false;
        if (!cfg.unLockArmyLimit.Equals(0))
        {
            string armyTypeStr = GetArmyCfgReturnCurTypeCfgByType(cfg.unLockArmyLimit).id.ToString();
            armyTypeStr = armyTypeStr.Substring(armyTypeStr.Length - 2, 2);
            r = int.Parse(armyTypeStr) >= GetUnLockLevel(cfg.unLockArmyLimit);
        }
        return r;
    }

    /// <summary>
    /// 获取兵的对应Cfg
    /// </summary>
    /// <param name="armyType"></param>
    public List<ArmyConfig> GetUnLockArmyByType(int armyType)
    {
        // Collects current configs below 300 that share the given code's type digit. Class digit 3
        // is skipped, since those configs feed GetTechnopyParamValue instead. Level-1 configs are
        // included only when ClassArmyIsLock is true, and higher levels always.
        List<ArmyConfig> list = new List<ArmyConfig>();
        foreach (var cfg in CurrentArmyCfg.Values)
        {
            int armyTypeA = GetArmyType(armyType);
            int armyTypeB = GetArmyType(cfg.armyType);
            if (cfg.armyType < 300 && armyTypeA == armyTypeB)
            {
                if (GetArmyClass(cfg.armyType) == 3)
                {
                    continue;
                }

                if (cfg.level == 1 && ClassArmyIsLock(cfg))
                {
                    list.Add(cfg);
                }
                else if (cfg.level > 1)
                {
                    list.Add(cfg);
                }
            }
        }
        return list;
    }

    public float GetTechnopyParamValue(eAddParam addParam)
    {
        // Sums the buff values of current configs with class digit 3 and a code below 300, under
        // the same level and ClassArmyIsLock rule as GetUnLockArmyByType. GetArmyAddParam adds
        // this sum to attack, hp and defence whatever the army type.
        float value = 0;
        foreach (var cfg in CurrentArmyCfg.Values)
        {
            int armyClassB = GetArmyClass(cfg.armyType);
            if (armyClassB == 3 && cfg.armyType < 300)
            {
                if (cfg.level == 1 && ClassArmyIsLock(cfg))
                {
                    value += GetArmyBuffByAll(cfg, addParam);
                }
                else if (cfg.level > 1)
                {
                    value += GetArmyBuffByAll(cfg, addParam);
                }
            }
        }
        return value;
    }

    public float GetArmyBuffByAll(ArmyConfig cfg, eAddParam addParam)
    {
        float value = 0;
        // attValue[0] is divided by 10000, so 1500 becomes 0.15. A buff that lacks the stat
        // contributes 0.
        Buff_config pbc = DatabaseManager.ItemDatabase.GetBuff_config(cfg.buffId);
        if (DatabaseManager.ItemDatabase.isHaveParam(pbc, addParam))
        {
            value = pbc.attValue[0] / 10000.0f;
        }
        return value;
    }
    #endregion

    public void SetArmySpace(bool isTrue)
    {
        // true restores the construction defaults; false switches to the wider 1 by 0.8 spacing.
        if (isTrue)
        {
            armyrowSpace = 0.6f;
            armycolSpace = 0.45f;
        }
        else
        {
            armyrowSpace = 1;
            armycolSpace = 0.8f;
        }
    }


    public bool ArmyIsSiege(ArmyConfig cfg)
    {
        // Needs both a code above 300 and config type 4.
        if (cfg.armyType > 300 && cfg.type == 4)
        {
            return true;
        }
        return false;
    }


    #region 王谷

    public List<LegionInfo> konoeArmyInfo;
    /// <summary>
    /// Stores the list as given and notifies SetKonoeArmyTime listeners.
    /// </summary>
    public void SetKonoeArmy(List<LegionInfo> info)
    {
        konoeArmyInfo = info;
        Message.instance.Send((int)MessageID.SetKonoeArmyTime);
    }

    public LegionInfo GetKonoeArmy()
    {
        // Returns the first entry only, so SetKonoeArmy must have been called with a non-empty
        // list first.
        return konoeArmyInfo[0];
    }


    public int KonoeArmyNum()
    {
        int num = GetKonoeArmy().soldierMaxLimit;
        return num;
    }
    #endregion

    #region 改动兵种类型 [经常变动] 2017年3月22日15:58:21

    /// <summary>
    /// 是否是冲车 床弩  方式的  攻城兵种
    /// </summary>
    /// <param name="cfg"></param>
    public bool isNormalSiege(ArmyConfig cfg)
    {
        int armyType = cfg.armyType;
        // Exclusive bounds: codes 301 through 399 count, while 300 and 400 do not.
        if (armyType > 300 && armyType < 400)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是攻城武器  攻城车的
    /// </summary>
    /// <param name="typeId"></param>
    public bool isWeaponSiege(int typeId)
    {
        // Looks the type up in CurrentArmyCfg, so only types with a current config can be tested.
        ArmyConfig cfg = GetArmyCfgByType((eArmyType)typeId);
        if (cfg.armyType > 400)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是攻城武器  攻城车的
    /// </summary>
    /// <param name="armyCfg"></param>
    public bool isWeaponSiege(ArmyConfig armyCfg)
    {
        if (armyCfg.armyType > 400)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是攻城武器  攻城车的
    /// </summary>
    /// <param name="armyId"></param>
    public bool isWeaponSiegeById(int armyId)
    {
        ArmyConfig cfg = GetArmyCfg(armyId);
        if (cfg.armyType > 400)
        {
            return true;
        }
        return false;
    }

    public int GetArmyIcon(int id, int res)
    {
        // res selects among the three resource ids: 1 gives res, 2 gives res2, 3 gives res3, and
        // anything else gives 0.
        int iconRes = 0;
        ArmyConfig cfg = GetArmyCfg(id);
        if (res == 1)
        {
            iconRes = cfg.res;
        }
        else if (res == 2)
        {
            iconRes = cfg.res2;
        }
        else if (res == 3)
        {
            iconRes = cfg.res3;
        }
        return iconRes;
    }

    /// <summary>
    /// 使用道具补兵
    /// </summary>
    /// <param name="armys"></param>
    /// <param name="isAdd"> 是否是加兵</param>
    public void UseItemAddSolders(List<Soldier> armys, bool isAdd)
    {
        for (int i = 0, length = armys.Count; i < length; i++)
        {
            // Unlike GobackBattle, soldier_id is treated as a config id here and mapped to its
            // armyType through GetArmyCfg before the idle count rises.
            eArmyType type = (eArmyType)GetArmyCfg(armys[i].soldier_id).armyType;
            if (IdleArmys.ContainsKey(type))
            {
                IdleArmys[type].Number += armys[i].soldier_num;
            }
        }
        // Counts are added whatever isAdd says; false only writes an error log.
        if (!isAdd)
        {
            Debuger.LogError("你确定操作没有错误吗？？？？？");
        }
        Message.instance.Send((int)MessageID.UpdateTeamInfo);
    }

    /// <summary>
    /// 计算购买部队 减速魔药所需钻石数
    /// </summary>
    /// <param name="num"></param>
    public int UseRaidCardNeedDiamond(int cur, int num)
    {
        // BuyMonsterDailyNum is a JSON array with one price per purchase. Purchase cur + i costs
        // element cur + i, and any purchase past the end costs the last element. Example: with
        // [10, 20, 40], cur 2 and num 3 give 40 + 40 + 40 = 120. num 0 gives 0.
        string re = LanguageManager.Instance.GetParameter("BuyMonsterDailyNum");
        List<object> datas = (List<object>) Json.Deserialize(re);
        int resultDiamond = 0;
        for (int i = 0; i < num; i++)
        {
            if (cur + i >= datas.Count)
            {
                resultDiamond += int.Parse(datas[datas.Count - 1].ToString());
            }
            else
            {
                resultDiamond += int.Parse(datas[cur + i].ToString());
            }
        }

        return resultDiamond;
    }

    #endregion
}
