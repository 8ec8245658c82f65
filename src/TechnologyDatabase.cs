/*
 * Keeps the client's state for three upgrade tracks (army research, lord skills and wall techs)
 * along with the lord skills' cooldown and duration times. The constructor groups skill and wall
 * configs by type into level lists. InitLordSkill and InitWallInfo load the player's current
 * levels, and SetPlayerSkillCooldownList loads the timing list that the cooldown queries and
 * UpdataSkillCooldownAndContinueTime read. Server replies for start, speed-up and finish apply
 * resource changes, then go through UpdateTechnology, SetLaboratoryTimerBar and
 * SuccessUpgradeTech, which keep the shared laboratory queue entry on BuildingDatabase, endTimer
 * and the cur* fields in step. ResetTechnologyState clears these together and withdraws alliance
 * help, and CheckUnlockTech recomputes a BuildingDatabase flag saying whether some next level
 * meets its conditions.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class TechnologyDatabase
{
    /// <summary>
    /// Set to the track of the upgrade in progress by UpdateTechnology and the reply handlers;
    /// ResetTechnologyState puts it back to None.
    /// </summary>
    public TechnologyType techType = TechnologyType.None;
    private Player playerProperty;
    /// <summary>
    /// Copy of the laboratory queue's end time, written by SetLaboratoryTimerBar and zeroed on
    /// reset. IsFree, IsLevelUpTechnology and SpeedUpCostDiamond measure remaining time as endTimer
    /// minus DatabaseManager.SysTime.
    /// </summary>
    public int endTimer;
    /// <summary>
    /// Skill type mapped to the list of that type's configs, built once in the constructor by
    /// Setcfg. A type whose run of configs never reaches ten entries gets no key.
    /// </summary>
    public Dictionary<int, List<PlayerSkillConfig>> PlayerSkillDic;
    /// <summary>
    /// Wall tech type mapped to its configs, built by Setwallcfg in the same way but with a
    /// thirty-entry threshold.
    /// </summary>
    public Dictionary<int, List<WallTechConfig>> WallTechDic;
    public Dictionary<int, List<TechConfig>> GeneralTechDic;

    /// <summary>
    /// What this holds depends on the branch taken in UpdateTechnology: the army type for army
    /// research, the next level's skill type for skills, and the config id itself for wall techs. A
    /// value above zero is what IsFree and IsLevelUpTechnology treat as an upgrade in progress, and
    /// ResetTechnologyState uses it as the key when withdrawing alliance help.
    /// </summary>
    public int curUpgradeType;
    /// <summary>
    /// Upgrade duration after the talent reduction, passed to the diamond cost formula as the total
    /// time.
    /// </summary>
    public int curUpgradeAmountTimer;
    public int curUpgradeId;
    /// <summary>
    /// These three levels are refreshed only by GetTechNeedBuildingLevel; GetUnlockLimit and
    /// CheckUnlockTech read them afterwards, so they hold earlier values until that has run.
    /// </summary>
    public int trainingLevel;
    public int laboratoryLevel;
    public int arsenalLevel;
    private ArmyConfig nextArmyConfig;
    /// <summary>
    /// Starts as an empty dictionary, but CheckUnlockTech replaces it with ArmyDatabase's own
    /// dictionary object, so from then on writes through either reference reach the same map.
    /// </summary>
    public Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg = new Dictionary<eArmyType, ArmyConfig>();
    private List<ArmyConfig> armyConfigList = new List<ArmyConfig>();
    private Dictionary<int, ArmyConfig> armyConfig = new Dictionary<int, ArmyConfig>();
    /// <summary>
    /// Lord skill type mapped to the config of the level the player currently holds; rebuilt by
    /// InitLordSkill and updated per type by UpdateLordSkill.
    /// </summary>
    public Dictionary<LordSkillType, PlayerSkillConfig> currentLordSkills = new Dictionary<LordSkillType, PlayerSkillConfig>();
    /// <summary>
    /// Wall tech type mapped to the current level's config, rebuilt by InitWallInfo and updated by
    /// the WallTechConfig overload of UpdateLordSkill.
    /// </summary>
    public Dictionary<WallTechType, WallTechConfig> CurrentWallTechConfigs = new Dictionary<WallTechType, WallTechConfig>();
    public Dictionary<GeneralTechType, TechConfig> CurrentGenerakTechConfigs = new Dictionary<GeneralTechType, TechConfig>();
    /// <summary>
    /// Every skill config keyed by id, taken from ConfigManager; level chains are followed through
    /// each config's next id.
    /// </summary>
    private readonly Dictionary<int, PlayerSkillConfig> playerSkillConfigList;
    private readonly Dictionary<int, WallTechConfig> wallTechConfigsList;
    /// <summary> 玩家身上技能的冷却时间 </summary>
    private List<SkillCooldownItem> _coolList;
    /// <summary>
    /// Handle of the TimerManager timer that sends message 3016. Both SetPlayerSkillCooldownList
    /// and UpdataSkillCooldownAndContinueTime remove the timer behind this handle before adding a
    /// new one, so only the latest timer is tracked here.
    /// </summary>
    private int _cooldownTimerCode;

    /// <summary>
    /// ConfigManager and PlayerDatabase must already be loaded. The config dictionaries are fetched
    /// before Setcfg and Setwallcfg because both iterate them. The Player reference is captured
    /// once here, and CheckUnlockTech reads the player's level through it.
    /// </summary>
    public TechnologyDatabase()
    {
        PlayerSkillDic = new Dictionary<int, List<PlayerSkillConfig>>();
        WallTechDic = new Dictionary<int, List<WallTechConfig>>();
        GeneralTechDic = new Dictionary<int, List<TechConfig>>();
        playerSkillConfigList = ConfigManager.Instance.GetConfigs<PlayerSkillConfig>();
        wallTechConfigsList = ConfigManager.Instance.GetConfigs<WallTechConfig>();
        playerProperty = DatabaseManager.PlayerDatabase.Player;
        Setcfg();
        Setwallcfg();
    }

    /// <summary>
    /// Groups skill configs of types 1 to 5 into per-type lists by walking the dictionary in
    /// enumeration order, starting a new list whenever the type differs from the previous grouped
    /// entry. A list is stored in PlayerSkillDic at the moment it reaches exactly ten entries;
    /// later entries of the same run go into that list object, which is already stored. For
    /// example, twelve consecutive type 2 entries give key 2 a list of twelve, while a run of nine
    /// is never stored. Other types are skipped without ending the run.
    /// </summary>
    private void Setcfg()
    {
        List<PlayerSkillConfig> cfg = null;
        int kind = 0;
        foreach (PlayerSkillConfig playerSkill in playerSkillConfigList.Values)
        {
            if (playerSkill.type == 1)
            {
                // Entries of one type must be contiguous. If a type reappears after another type,
                // a fresh list starts, and when it reaches ten again Dictionary.Add throws on the
                // existing key.
                if (kind != playerSkill.type)
                {
                    cfg = new List<PlayerSkillConfig>();
                    kind = playerSkill.type;
                }
                cfg.Add(playerSkill);
                if (cfg.Count == 10)
                {
                    PlayerSkillDic.Add(playerSkill.type, cfg);
                }
            }
            else if (playerSkill.type == 2)
            {
                if (kind != playerSkill.type)
                {
                    cfg = new List<PlayerSkillConfig>();
                    kind = playerSkill.type;
                }
                cfg.Add(playerSkill);
                if (cfg.Count == 10)
                {
                    PlayerSkillDic.Add(playerSkill.type, cfg);
                }
            }
            else if (playerSkill.type == 3)
            {
                if (kind != playerSkill.type)
                {
                    cfg = new List<PlayerSkillConfig>();
                    kind = playerSkill.type;
                }
                cfg.Add(playerSkill);
                if (cfg.Count == 10)
                {
                    PlayerSkillDic.Add(playerSkill.type, cfg);
                }
            }
            else if (playerSkill.type == 4)
            {
                if (kind != playerSkill.type)
                {
                    cfg = new List<PlayerSkillConfig>();
                    kind = playerSkill.type;
                }
                cfg.Add(playerSkill);
                if (cfg.Count == 10)
                {
                    PlayerSkillDic.Add(playerSkill.type, cfg);
                }
            }
            else if (playerSkill.type == 5)
            {
                if (kind != playerSkill.type)
                {
                    cfg = new List<PlayerSkillConfig>();
                    kind = playerSkill.type;
                }
                cfg.Add(playerSkill);
                if (cfg.Count == 10)
                {
                    PlayerSkillDic.Add(playerSkill.type, cfg);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors Setcfg for wall techs of types 1 to 4, storing a type's list once it holds thirty
    /// consecutive entries, with the same contiguity requirement.
    /// </summary>
    private void Setwallcfg()
    {
        List<WallTechConfig> cfg = null;
        int kind = 0;
        foreach (WallTechConfig walltech in wallTechConfigsList.Values)
        {
            if (walltech.type == 1)
            {
                if (kind != walltech.type)
                {
                    cfg = new List<WallTechConfig>();
                    kind = walltech.type;
                }
                cfg.Add(walltech);
                if (cfg.Count == 30)
                {
                    WallTechDic.Add(walltech.type, cfg);
                }
            }
            else if (walltech.type == 2)
            {
                if (kind != walltech.type)
                {
                    cfg = new List<WallTechConfig>();
                    kind = walltech.type;
                }
                cfg.Add(walltech);
                if (cfg.Count == 30)
                {
                    WallTechDic.Add(walltech.type, cfg);
                }
            }
            else if (walltech.type == 3)
            {
                if (kind != walltech.type)
                {
                    cfg = new List<WallTechConfig>();
                    kind = walltech.type;
                }
                cfg.Add(walltech);
                if (cfg.Count == 30)
                {
                    WallTechDic.Add(walltech.type, cfg);
                }
            }
            else if (walltech.type == 4)
            {
                if (kind != walltech.type)
                {
                    cfg = new List<WallTechConfig>();
                    kind = walltech.type;
                }
                cfg.Add(walltech);
                if (cfg.Count == 30)
                {
                    WallTechDic.Add(walltech.type, cfg);
                }
            }
        }
    }

    /// <summary>
    /// Returns null when the type was never stored, including a type whose group had fewer than ten
    /// configs.
    /// </summary>
    public List<PlayerSkillConfig> GetCfgbyType(int type)
    {
        List<PlayerSkillConfig> cfglist;
        PlayerSkillDic.TryGetValue(type, out cfglist);
        return cfglist;
    }

    public List<WallTechConfig> GetwallCfgbyType(int type)
    {
        List<WallTechConfig> cfglist;
        WallTechDic.TryGetValue(type, out cfglist);
        return cfglist;
    }

    /// <summary>
    /// Rebuilds the current skill map from the server list. A repeated skill type makes
    /// Dictionary.Add throw, and an id missing from the config table makes the indexer throw
    /// KeyNotFoundException; either leaves the map partly filled.
    /// </summary>
    public void InitLordSkill(AllSkillInfo info)
    {
        currentLordSkills.Clear();

        for (int i = 0; i < info.oneSkillInfo.Count; i++)
        {
            currentLordSkills.Add((LordSkillType)info.oneSkillInfo[i].iSkillType, playerSkillConfigList[info.oneSkillInfo[i].iSkillID]);
        }
    }

    /// <summary>
    /// Wall counterpart of InitLordSkill, with the same failure behaviour on a repeated type or an
    /// unknown tech id.
    /// </summary>
    public void InitWallInfo(UserBuildTechInfoRes info)
    {
        CurrentWallTechConfigs.Clear();

        for (int i = 0; i < info.oneSkillInfo.Count; i++)
        {
            CurrentWallTechConfigs.Add((WallTechType)info.oneSkillInfo[i].techType, wallTechConfigsList[info.oneSkillInfo[i].techID]);
        }
    }

    /// <summary>
    /// Only replaces a type already loaded by InitLordSkill; a config whose type is absent is
    /// ignored, not added.
    /// </summary>
    public void UpdateLordSkill(PlayerSkillConfig currentSkillConfig)
    {
        LordSkillType type = (LordSkillType)currentSkillConfig.type;
        if (currentLordSkills.ContainsKey(type))
        {
            currentLordSkills[type] = currentSkillConfig;
        }
    }
    /// <summary>
    /// Wall tech overload: it replaces the entry for the config's wall type only when one already
    /// exists.
    /// </summary>
    public void UpdateLordSkill(WallTechConfig currentwallConfig)
    {
        WallTechType type = (WallTechType)currentwallConfig.type;
        if (CurrentWallTechConfigs.ContainsKey(type))
        {
            CurrentWallTechConfigs[type] = currentwallConfig;
        }
    }

    /// <summary>
    /// A limit of zero is replaced by the matching current building level, which makes the
    /// comparison in CheckUnlockTech pass. With trainingLevel 4, trainLevel 0 becomes 4 and 4 &gt;=
    /// 4 holds. Nonzero limits are left unchanged.
    /// </summary>
    public void GetUnlockLimit(ref int trainLevel, ref int labLevel)
    {
        if (trainLevel == 0)
            trainLevel = trainingLevel;
        if (labLevel == 0)
            labLevel = laboratoryLevel;
    }

    /// <summary>
    /// operType 2 records an upgrade in progress. It picks the config for the track, adds up the
    /// two talent parameters whose talents are active, divides the base time by one plus that sum,
    /// arms the laboratory queue and plays sound 27. operType 1 goes straight to completion, and
    /// any other value only records techID and type. Example: upgradeTime 3600 with parameters 0.1
    /// and 0.1 gives 3600 / 1.2 = 3000, truncated to an int.
    /// </summary>
    public void UpdateTechnology(int techID, int operType, int endTime, int beginTime, int needTime, TechnologyType type = TechnologyType.Army)
    {
        curUpgradeId = techID;
        techType = type;
        float talentParam = 0;
        if (operType == 2)
        {
            if (type == TechnologyType.Army)
            {
                ArmyConfig config = DatabaseManager.ArmyDatabase.ArmyConfigs[techID];
                curUpgradeType = config.armyType;
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
                {
                    talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 1);//升级型包
                }                
                if (DatabaseManager.TalentDatabase.IsTalentActive(1080011))
                {
                    talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080011, 0);//攻城长锤
                }
                curUpgradeAmountTimer = (int)(config.upgradeTime / (1 + talentParam));
                SetLaboratoryTimerBar(beginTime, endTime, needTime, config, null, null);
            }
            else if (type == TechnologyType.Skill)
            {
                // The skill branch takes its time, type and icon from the level after techID,
                // reached through the config's next id.
                PlayerSkillConfig PsConfig = playerSkillConfigList[techID];
                PsConfig = playerSkillConfigList[PsConfig.next];
                curUpgradeType = PsConfig.type;
                if (PsConfig != null)
                {
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
                    {
                        talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 1);//升级型包
                    }
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080011))
                    {
                        talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080011, 0);//攻城长锤
                    }
                    curUpgradeAmountTimer = (int)(PsConfig.time / (1 + talentParam));
                    SetLaboratoryTimerBar(beginTime, endTime, needTime, null, PsConfig, null);
                }
            }
            else if (type == TechnologyType.WallTech)
            {
                WallTechConfig WallConfig = wallTechConfigsList[techID];
                curUpgradeType = WallConfig.id;
                if (WallConfig != null)
                {
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080017))
                    {
                        talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080017, 1);//升级型包
                    }
                    if (DatabaseManager.TalentDatabase.IsTalentActive(1080011))
                    {
                        talentParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080011, 0);//攻城长锤
                    }
                    curUpgradeAmountTimer = (int)(WallConfig.time / (1 + talentParam));
                    SetLaboratoryTimerBar(beginTime, endTime, needTime, null, null, WallConfig);
                }
            }
            SoundManager.instance.Play(27, null);
        }
        else if (operType == 1)
        {
            // A completion reported through a start reply runs the same success path as a finish
            // reply.
            SuccessUpgradeTech(techID, type);
        }
    }

    /// <summary>
    /// Army start reply. It applies added resources, then costs, level, experience and battle
    /// value, and then calls UpdateTechnology with the reply's oper. UpdateTechnology's completion
    /// path ends in ResetTechnologyState, which zeros curUpgradeId and techType, so the two
    /// assignments after it set them back to the reply's values. Message 8037 is sent last.
    /// </summary>
    public void TechnologyUpRes(TechnologyUpRes body, TechnologyType type = TechnologyType.Army)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.TechnologyDatabase.UpdateTechnology(body.armyID, body.oper, body.endtime, body.begintime, body.needtime);
        curUpgradeId = body.armyID;
        techType = type;

        Message.instance.Send(8037);
    }

    /// <summary>
    /// Skill start reply with the same flow; it passes its type through to UpdateTechnology and
    /// sends no 8037 itself.
    /// </summary>
    public void TechnologySkillUpRes(UserSkillUpgradeAck body, TechnologyType type = TechnologyType.Skill)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.TechnologyDatabase.UpdateTechnology(body.skillID, body.oper, body.endtime, body.begintime, body.needtime, type);
        curUpgradeId = body.skillID;
        techType = type;
    }
    /// <summary>
    /// Wall start reply with the same flow, passing the wall type through to UpdateTechnology.
    /// </summary>
    public void TechnoWallUpRes(UserBuildTechUpgradeRes body, TechnologyType type = TechnologyType.WallTech)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.TechnologyDatabase.UpdateTechnology(body.techID, body.oper, body.endtime, body.begintime, body.needtime, type);
        curUpgradeId = body.techID;
        techType = type;
    }

    /// <summary>
    /// Army finish reply. curUpgradeId is set before SuccessUpgradeTech because that method reads
    /// it to pick the config named in its alert. The UserFarmerWorkReq request is sent only after
    /// the local state is updated.
    /// </summary>
    public void CompleteTechUpRes(CompleteTechUpRes body, TechnologyType type = TechnologyType.Army)
    {
        curUpgradeId = body.armyID;
        techType = type;
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        this.SuccessUpgradeTech(body.armyID);

        Client.Instance.ClientSender.UserFarmerWorkReq();
    }

    /// <summary>
    /// Skill finish reply, in the same order as CompleteTechUpRes.
    /// </summary>
    public void CompleteTechSkillUpRes(UserSkillCompleteAck body, TechnologyType type = TechnologyType.Skill)
    {
        curUpgradeId = body.skillID;
        techType = type;
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        this.SuccessUpgradeTech(body.skillID, type);

        Client.Instance.ClientSender.UserFarmerWorkReq();
    }

    /// <summary>
    /// Wall finish reply, in the same order as CompleteTechUpRes.
    /// </summary>
    public void CompleteTechWallUpRes(UserBuildTechCompleteRes body, TechnologyType type = TechnologyType.WallTech)
    {
        curUpgradeId = body.techID;
        techType = type;
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        this.SuccessUpgradeTech(body.techID, type);

        Client.Instance.ClientSender.UserFarmerWorkReq();
    }

    /// <summary>
    /// Speed-up reply. last_time is the remaining research time. While time remains and the
    /// research is still running, the timer is re-armed with the server times. With no configs
    /// passed in, the existing icon is kept. The speed-up popup (9020) is told the new end time, or
    /// 0 when last_time is zero, and completion is left to the finish reply.
    /// </summary>
    public void AccTechnologyUpRes(AccTechnologyUpRes body, TechnologyType type = TechnologyType.Army)
    {
        curUpgradeId = body.armyID;
        techType = type;
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);

        if (body.oper == 2 && body.last_time > 0)
            SetLaboratoryTimerBar(body.begintime, body.endtime, body.needtime, null, null, null);

        Message.instance.Send(9020, eAccType.TechnologyAcc, body.last_time > 0 ? body.endtime : 0);
        if (body.last_time > 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
            // Only the army speed-up reply plays sound 27 here; the skill and wall variants show
            // the alert alone.
            SoundManager.instance.Play(27, null);
        }
    }

    public void AccTechnologySkillUpRes(UserSkillUpgradeSpeedAck body, TechnologyType type = TechnologyType.Skill)
    {
        curUpgradeId = body.skillID;
        techType = type;
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetLevelExp(body.level, body.exp);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);

        if (body.oper == 2 && body.last_time > 0)
            SetLaboratoryTimerBar(body.begintime, body.endtime, body.needtime, null, null, null);

        Message.instance.Send(9020, eAccType.TechnologyAcc, body.last_time > 0 ? body.endtime : 0);
        if (body.last_time > 0)
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
    }

    public void AccTechWallUpRes(UserBuildTechUpgradeSpeedRes body, TechnologyType type = TechnologyType.WallTech)
    {
        curUpgradeId = body.techID;
        techType = type;
        // The wall speed-up reply applies only the cost and battle value, not additions, level or
        // experience.
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false);
        DatabaseManager.PlayerDatabase.SetBattle(body.battle);

        if (body.oper == 2 && body.last_time > 0)
            SetLaboratoryTimerBar(body.begintime, body.endtime, body.needtime, null, null, null);

        Message.instance.Send(9020, eAccType.TechnologyAcc, body.last_time > 0 ? body.endtime : 0);
        if (body.last_time > 0)
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AccSucceed"), 260);
    }

    /// <summary>
    /// For a known track, it alerts with the config at curUpgradeId, refreshes the unlock flag,
    /// clears the in-progress state, then installs techID's config as the current level and
    /// broadcasts it (8005 for army, 8020 for skill, 7103 for wall). The old config must be read
    /// before ResetTechnologyState, which zeros curUpgradeId. Message 8016 is sent first, and an
    /// unknown type still gets 8016, 8037 and sound 28.
    /// </summary>
    private void SuccessUpgradeTech(int techID, TechnologyType type = TechnologyType.Army)
    {
        Message.instance.Send(8016, EffectType.Exp, 0, eBuildingType.Laboratory);
        if (type == TechnologyType.Army)
        {
            ArmyConfig oldArmyCfg = DatabaseManager.ArmyDatabase.ArmyConfigs[curUpgradeId];
            string content = string.Format(LanguageManager.Instance.GetLanguage("TechInstantUpgrade"), LanguageManager.Instance.GetLanguage(oldArmyCfg.name.ToString()), oldArmyCfg.level);
            UIManager.AlertView(content, 260);
            CheckUnlockTech();
            ResetTechnologyState();

            ArmyConfig newArmyCfg = DatabaseManager.ArmyDatabase.ArmyConfigs[techID];
            Dictionary<eArmyType, ArmyConfig> CurrentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
            // Army types 301, 302 and 303 are not written into CurrentArmyCfg, matching the same
            // exclusion in CheckUnlockTech.
            if (newArmyCfg.armyType != 302 && newArmyCfg.armyType != 301 && newArmyCfg.armyType != 303)
            {
                CurrentArmyCfg[(eArmyType)newArmyCfg.armyType] = newArmyCfg;
            }
            Message.instance.Send(8005, newArmyCfg);
        }
        else if (type == TechnologyType.Skill)
        {
            PlayerSkillConfig oldPlayerSkillCfg = playerSkillConfigList[curUpgradeId];
            string content = string.Format(LanguageManager.Instance.GetLanguage("TechInstantUpgrade"), LanguageManager.Instance.GetLanguage(oldPlayerSkillCfg.name.ToString()), oldPlayerSkillCfg.level);
            UIManager.AlertView(content, 260);
            CheckUnlockTech();
            ResetTechnologyState();

            PlayerSkillConfig newPlayerSkillCfg = playerSkillConfigList[techID];
            UpdateLordSkill(newPlayerSkillCfg);
            Message.instance.Send(8020, newPlayerSkillCfg);
        }
        else if (type == TechnologyType.WallTech)
        {
            WallTechConfig oldWallTechCfg = wallTechConfigsList[curUpgradeId];
            string content = string.Format(LanguageManager.Instance.GetLanguage("TechInstantUpgrade"), LanguageManager.Instance.GetLanguage(oldWallTechCfg.name.ToString()), oldWallTechCfg.level);
            UIManager.AlertView(content, 260);
            CheckUnlockTech();
            ResetTechnologyState();

            WallTechConfig newWallTechCfg = wallTechConfigsList[techID];
            UpdateLordSkill(newWallTechCfg);
            Message.instance.Send(7103, newWallTechCfg);
        }
        // ResetTechnologyState's 8037 went out before the new level was in place: the views that
        // hear it (TechnologyView's list) are told again now.
        Message.instance.Send(8037);
        SoundManager.instance.Play(28, null);
    }

    public void CancelTechnology()
    {
        ResetTechnologyState();
    }

    /// <summary>
    /// A start at or after the end, such as start 500 with end 500, is treated as nothing running
    /// and clears the state instead. Otherwise the shared queue entry on BuildingDatabase is
    /// created only if absent, so re-arming keeps the existing callback. That callback hides
    /// BuildingView when the laboratory is the building being operated, then clears the state. The
    /// icon comes from the first non-null config, checked in the order army, skill, wall; the times
    /// are then copied onto the entry and mirrored into endTimer.
    /// </summary>
    private void SetLaboratoryTimerBar(int startTimer, int endTimer, int needTime, ArmyConfig config, PlayerSkillConfig skillConfig, WallTechConfig wallTechConfig)
    {
        if (startTimer >= endTimer)
        {
            ResetTechnologyState();
            return;
        }
        if (DatabaseManager.BuildingDatabase.laboratoryTime == null)
        {
            BuildQueueData data = new BuildQueueData();
            DatabaseManager.BuildingDatabase.laboratoryTime = data;
            DatabaseManager.BuildingDatabase.laboratoryTime.callBack = delegate
            {
                if (DatabaseManager.BuildingDatabase.CurrentOperateBuildType == eBuildingType.Laboratory)
                {
                    UIManager.Instance.HideView("BuildingView");
                }
                ResetTechnologyState();
            };
        }
        if (config != null)
        {
            DatabaseManager.BuildingDatabase.laboratoryTime.icon = DatabaseManager.ArmyDatabase.SetBuidingTimeIcon(config);
        }
        else if (skillConfig != null)
        {
            DatabaseManager.BuildingDatabase.laboratoryTime.icon = ConfigManager.Instance.GetConfig<ArtsConfig>(skillConfig.icon).pathWithName;
        }
        else if (wallTechConfig != null)
        {
            // A wall icon id with no ArtsConfig is logged and leaves the previous icon on the
            // entry.
            if(ConfigManager.Instance.GetConfig<ArtsConfig>(wallTechConfig.icon)!=null)
                DatabaseManager.BuildingDatabase.laboratoryTime.icon = ConfigManager.Instance.GetConfig<ArtsConfig>(wallTechConfig.icon).pathWithName;
            else
            {
                Debuger.LogError("wallTechconfig icon is null ......");
            }
        }
        DatabaseManager.BuildingDatabase.laboratoryTime.startTime = startTimer;
        DatabaseManager.BuildingDatabase.laboratoryTime.endTime = endTimer;
        DatabaseManager.BuildingDatabase.laboratoryTime.needTime = needTime;
        this.endTimer = endTimer;
    }

    /// <summary>
    /// Help requests of all three help kinds are withdrawn using curUpgradeType before it is
    /// zeroed, so this order must stay. Message 8037 goes out only once login has succeeded, so
    /// calls made before that change the state without broadcasting.
    /// </summary>
    private void ResetTechnologyState()
    {
        DatabaseManager.BuildingDatabase.laboratoryTime = null;
        DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.HelpType_Technology, curUpgradeType);
        DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.HelpType_Skill, curUpgradeType);
        DatabaseManager.AllianceDatabase.RemoveHelp((int)HelpType.HelpType_WallTech, curUpgradeType);
        endTimer = 0;
        techType = TechnologyType.None;
        curUpgradeAmountTimer = 0;
        curUpgradeId = 0;
        curUpgradeType = 0;
        if (DatabaseManager.IsLoginSuccess)
            Message.instance.Send(8037);
    }

    /// <summary>
    /// Training level is the highest of the three training building types. A building type that is
    /// missing counts as level 0. Returns the arsenal level.
    /// </summary>
    public int GetTechNeedBuildingLevel()
    {
        trainingLevel = 0;
        laboratoryLevel = 0;
        arsenalLevel = 0;
        BuildingData maxBuilding1 = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training);
        BuildingData maxBuilding2 = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training2);
        BuildingData maxBuilding3 = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Training3);
        int lv1 = 0; int lv2 = 0; int lv3 = 0;
        BuildingData maxBuilding4 = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Laboratory);
        BuildingData maxBuilding5 = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Arsenal);
        if (maxBuilding1 != null)
        {
            lv1 = maxBuilding1.Level;
        }
        if (maxBuilding2 != null)
        {
            lv2 = maxBuilding2.Level;
        }
        if (maxBuilding3 != null)
        {
            lv3 = maxBuilding3.Level;
        }
        // With training buildings at levels 3, 0 and 7, trainingLevel becomes 7.
        trainingLevel = Mathf.Max(lv1, lv2, lv3);
        if (maxBuilding4 != null)
        {
            laboratoryLevel = maxBuilding4.Level;
        }
        if (maxBuilding5 != null)
        {
            arsenalLevel = maxBuilding5.Level;
        }
        return arsenalLevel;
    }

    /// <summary>
    /// Recomputes BuildingDatabase.isLaboratoryPao by trying three checks in turn (army research,
    /// then lord skills, then wall techs) and stopping at the first next level whose conditions are
    /// met. Building levels are refreshed first so the army check compares against current values.
    /// Each later check runs only while the flag is still false.
    /// </summary>
    public void CheckUnlockTech()
    {
        GetTechNeedBuildingLevel();
        CurrentArmyCfg = DatabaseManager.ArmyDatabase.CurrentArmyCfg;
        // The values are copied into a list so the loop indexes a snapshot of the current army
        // levels.
        armyConfigList = new List<ArmyConfig>(CurrentArmyCfg.Values);
        armyConfig = DatabaseManager.ArmyDatabase.ArmyConfigs;

        DatabaseManager.BuildingDatabase.isLaboratoryPao = false;
        for (int i = 0; i < armyConfigList.Count; i++)
        {
            // Entries with no upgradeTo and types 301 to 303 are skipped. The next config's
            // unLockLimit is compared with the training level and its upgradeLimit with the
            // laboratory level, with zeros turned into no requirement by GetUnlockLimit. Example:
            // limits 5 and 0, with training 6 and laboratory 2, give 6 >= 5 and 2 >= 2, so the
            // flag is set.
            if (armyConfigList[i].upgradeTo != 0 && armyConfigList[i].armyType != 302 && armyConfigList[i].armyType != 301 && armyConfigList[i].armyType != 303)
            {
                nextArmyConfig = armyConfig[armyConfigList[i].upgradeTo];
                int unlockLimit = nextArmyConfig.unLockLimit;
                int upgradeLimit = nextArmyConfig.upgradeLimit;
                GetUnlockLimit(ref unlockLimit, ref upgradeLimit);
                if (trainingLevel >= unlockLimit && laboratoryLevel >= upgradeLimit)
                {
                    DatabaseManager.BuildingDatabase.isLaboratoryPao = true;
                    break;
                }
            }
        }
        if(!DatabaseManager.BuildingDatabase.isLaboratoryPao)
        {
            List<PlayerSkillConfig> CurrentPlayerSkillConfigs = new List<PlayerSkillConfig>(currentLordSkills.Values);
            PlayerSkillConfig nextPSkillConfig = null;
            int playerlevel = playerProperty.level;
            for (int i = 0; i < CurrentPlayerSkillConfigs.Count; i++)
            {
                // A skill with a next id counts as ready when the player's level reaches the next
                // config's unlock value.
                if (CurrentPlayerSkillConfigs[i].next != 0)
                {
                    nextPSkillConfig = playerSkillConfigList[CurrentPlayerSkillConfigs[i].next];
                    if (playerlevel >= nextPSkillConfig.unlock)
                    {
                        DatabaseManager.BuildingDatabase.isLaboratoryPao = true;
                        break;
                    }
                }
            }
        }
        if (!DatabaseManager.BuildingDatabase.isLaboratoryPao)
        {
            List<WallTechConfig> CurrentWallTechConfigs2 = new List<WallTechConfig>(CurrentWallTechConfigs.Values);
            WallTechConfig nextWallTechConfig = null;
            int lv1;
            int lv2;
            BuildingData TowerBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.WallTower);
            BuildingData WallBuilding = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Wall);
            for (int i = 0; i < CurrentWallTechConfigs2.Count; i++)
            {
                if (CurrentWallTechConfigs2[i].nextLevel != 0)
                {
                    // Conditions are read from the current level's config under keys "120" and
                    // "107". A missing key leaves 0 as the required level, but both buildings must
                    // exist for the check to pass.
                    CurrentWallTechConfigs2[i].condition.TryGetValue("120", out lv1);
                    CurrentWallTechConfigs2[i].condition.TryGetValue("107", out lv2);
                    if (TowerBuilding != null && TowerBuilding.Level >= lv1 && WallBuilding != null && WallBuilding.Level >= lv2)
                    {
                        DatabaseManager.BuildingDatabase.isLaboratoryPao = true;
                        break;
                    }
                }
            }
        }
    }

    public int SpeedUpCostDiamond()
    {
        // Passes the full upgrade duration and the seconds left. With nothing in progress endTimer
        // is 0, so the seconds-left value is negative.
        int quickTimeToDiamond = MathUtil.QuickTimeToDiamond(this.curUpgradeAmountTimer, this.endTimer - DatabaseManager.SysTime);
        return quickTimeToDiamond;
    }

    public bool IsFree()
    {
        int sysTimer = DatabaseManager.SysTime;
        int surplusTime = this.endTimer - sysTimer;
        // Example: endTimer 1000, SysTime 900 and freeTime 300 leave 100 seconds, which is within
        // the free window, so the result is true. At SysTime 1000 the remaining 0 fails the
        // positive check.
        if (this.curUpgradeType > 0 && surplusTime > 0 && surplusTime <= DatabaseManager.PlayerDatabase.freeTime)
        {
            return true;
        }
        return false;
    }

    public bool IsLevelUpTechnology
    {
        get
        {
            // True while an upgrade is recorded and its end lies in the future; techType is not
            // consulted.
            return curUpgradeType > 0 && endTimer > DatabaseManager.SysTime;
        }
    }

    public void Clear()
    {
        ResetTechnologyState();
    }

    //当前玩家技能
    public PlayerSkillConfig GetCurrentSkill(LordSkillType type)
    {
        PlayerSkillConfig config;
        if (currentLordSkills.TryGetValue(type, out config))
        {
            return config;
        }
        else
        {
            return null;
        }
    }

    //当前城墙技能
    public WallTechConfig GetCurrentwall(WallTechType type)
    {
        WallTechConfig config;
        if (CurrentWallTechConfigs.TryGetValue(type, out config))
        {
            return config;
        }
        else
        {
            return null;
        }
    }

    public int GetPlayerSkillLimitLevel()
    {
        PlayerSkillConfig config;
        // Returns the unlock value of skill config 1100101, or 0 when the table lacks it.
        if (playerSkillConfigList.TryGetValue(1100101, out config))
        {
            return config.unlock;
        }
        return 0;
    }

    /// <summary>
    /// Takes the first config each time the type changes in enumeration order, so it relies on
    /// configs of one type being contiguous. Types 1,1,2,2,1 would yield three entries, the last
    /// being a second type 1.
    /// </summary>
    public List<PlayerSkillConfig> GetAllTypeFirstSkillConfigs()
    {
        int preType = -1;
        List<PlayerSkillConfig> list = new List<PlayerSkillConfig>();
        foreach (var item in playerSkillConfigList)
        {
            if (item.Value.type != preType)
            {
                list.Add(item.Value);
                preType = item.Value.type;
            }
        }
        return list;
    }

    /// <summary>
    /// _coolList must have been set by SetPlayerSkillCooldownList first. The loop keeps the last
    /// matching entry. cooldownTime is the seconds left, truncated, and negative once the cooldown
    /// has passed. The result is true when the cooldown has ended or the type has no entry; a
    /// cooldown ending 30.6 seconds ahead gives 30 and false.
    /// </summary>
    public bool IsPlayerSkillCooldown(int sType, out int cooldownTime)
    {
        DateTime? d = null;
        for (int i = 0; i < _coolList.Count; i++)
        {
            if (_coolList[i].skillType == sType)
            {
                d = _coolList[i].coolDownTime;
            }
        }
        if (d != null)
        {
            cooldownTime = (int)((d - DatabaseManager.ServerTime).Value.TotalSeconds);
            return (d - DatabaseManager.ServerTime).Value.TotalSeconds <= 0;
        }
        else
        {
            cooldownTime = 0;
            return true;
        }
    }

    /// <summary>
    /// Mirror of IsPlayerSkillCooldown for the duration time: true only while conTime is still
    /// ahead; no entry gives 0 and false.
    /// </summary>
    public bool IsPlayerSkillContinue(int sType, out int conTime)
    {
        DateTime? d = null;
        for (int i = 0; i < _coolList.Count; i++)
        {
            if (_coolList[i].skillType == sType)
            {
                d = _coolList[i].conTime;
            }
        }
        if (d != null)
        {
            conTime = (int)((d - DatabaseManager.ServerTime).Value.TotalSeconds);
            return (d - DatabaseManager.ServerTime).Value.TotalSeconds > 0;
        }
        else
        {
            conTime = 0;
            return false;
        }
    }

    /// <summary>
    /// Appends "_res" to the art path, unlike GetWallTechIconById. Both log and return null when
    /// either the config or its ArtsConfig is missing.
    /// </summary>
    public string GetPlayerSkillIconById(int id)
    {
        PlayerSkillConfig config;
        if (playerSkillConfigList.TryGetValue(id, out config))
        {
            if (ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon) == null)
            {
                Debuger.LogError("GetPlayerSkillIconById " + id + " error");
                return null;
            }
            return ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName + "_res";
        }
        Debuger.LogError("GetPlayerSkillIconById " + id + " error");
        return null;
    }

    public string GetWallTechIconById(int id)
    {
        WallTechConfig config;
        if (wallTechConfigsList.TryGetValue(id, out config))
        {
            if (ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon) == null)
            {
                Debuger.LogError("GetWallTechIconById " + id + " error");
                return null;
            }
            return ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
        }
        Debuger.LogError("GetWallTechIconById " + id + " error");
        return null;
    }

    public string GetWallTechNameById(int id)
    {
        WallTechConfig config;
        if (wallTechConfigsList.TryGetValue(id, out config))
        {
            return LanguageManager.Instance.GetLanguage(config.name.ToString());
        }
        return null;
    }

    public WallTechConfig GetWallTechById(int id)
    {
        WallTechConfig config;
        if (wallTechConfigsList.TryGetValue(id, out config))
        {
            return config;
        }
        return null;
    }

    public string GetPlayerSkillNameById(int id)
    {
        PlayerSkillConfig config;
        if (playerSkillConfigList.TryGetValue(id, out config))
        {
            return LanguageManager.Instance.GetLanguage(config.name.ToString());
        }
        Debuger.Log("GetPlayerSkillNameById " + id + " error");
        return null;
    }

    /// <summary>
    /// Returns the name of the first config of that type in enumeration order, or null when no
    /// config has that type.
    /// </summary>
    public string GetPlayerSkillNameByType(int type)
    {
        foreach (var item in playerSkillConfigList.Values)
        {
            if (item.type.Equals(type))
            {
                return LanguageManager.Instance.GetLanguage(item.name.ToString());
            }
        }
        return null;
    }

    /// <summary>
    /// 根据ID获得PlayerSkill的详情描述
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetPlayerSkillDesById(int id)
    {
        PlayerSkillConfig config;
        if (playerSkillConfigList.TryGetValue(id, out config))
        {
            string desc = string.Empty;
            // Format arguments depend on skill type. Duration-like parameters (parameter1 for type
            // 1, parameter2 for types 3 and 4) are divided by 60 and truncated, so 1800 gives 30.
            // parameter1 for types 3 and 4 is multiplied by 100 and truncated, so 0.255 gives 25,
            // and type 3 passes that value three times for its template. Other types use the
            // localized text unformatted.
            switch (config.type)
            {
                case 1:
                    desc = string.Format(LanguageManager.Instance.GetLanguage(config.desc.ToString()), (int)(config.parameter1 / 60));
                    break;
                case 3:
                    desc = string.Format(LanguageManager.Instance.GetLanguage(config.desc.ToString()), (int)(config.parameter1 * 100), (int)(config.parameter1 * 100), (int)(config.parameter1 * 100), (int)(config.parameter2 / 60));
                    break;
                case 4:
                    desc = string.Format(LanguageManager.Instance.GetLanguage(config.desc.ToString()), (int)(config.parameter1 * 100), (int)(config.parameter2 / 60));
                    break;
                default:
                    desc = LanguageManager.Instance.GetLanguage(config.desc.ToString());
                    break;
            }
            return desc;
        }
        Debuger.Log("GetPlayerSkillDesById " + id + " error");
        return null;
    }

    public int GetPlayerSkillCooldownById(int id)
    {
        PlayerSkillConfig config;
        if (playerSkillConfigList.TryGetValue(id, out config))
        {
            return config.cooldown;
        }
        Debuger.Log("GetPlayerSkillCooldownById " + id + " error");
        return 0;
    }

    /// <summary>
    /// A null info keeps the previous list. Otherwise the list is rebuilt, and for type 1 with a
    /// cooldown above zero the tracked timer is replaced by one scheduled with those cooldown
    /// seconds. Its callback sends message 3016 and then removes its own timer.
    /// </summary>
    public void SetPlayerSkillCooldownList(AllSkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        _coolList = new List<SkillCooldownItem>();
        List<OneSkillInfo> list = info.oneSkillInfo;
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            // Both times are anchored to ServerTime at load, so later queries subtract ServerTime
            // to get the seconds left.
            SkillCooldownItem item = new SkillCooldownItem
            {
                skillType = list[i].iSkillType,
                coolDownTime = DatabaseManager.ServerTime.AddSeconds(list[i].iColdTime),
                conTime = DatabaseManager.ServerTime.AddSeconds(list[i].iConTime)
            };
            _coolList.Add(item);
            if (list[i].iSkillType == 1 && list[i].iColdTime > 0)
            {
                TimerManager.instance.Remove(_cooldownTimerCode);
                _cooldownTimerCode = TimerManager.instance.Add((dt) =>
                                                               {
                    Message.instance.Send(3016);
                    TimerManager.instance.Remove(_cooldownTimerCode);
                }, list[i].iColdTime, int.MaxValue, false);
            }
        }
    }

    /// <summary>
    /// Requires the skill to be in currentLordSkills and _coolList to be loaded. For each entry of
    /// the given type, a duration that is still running grows from its current end, otherwise from
    /// now, and the cooldown restarts at now plus config.cooldown. Example: 60 seconds left with
    /// parameter2 300 ends 360 seconds from now.
    /// </summary>
    public void UpdataSkillCooldownAndContinueTime(int miSkillType)
    {
        PlayerSkillConfig config = GetCurrentSkill((LordSkillType)(miSkillType));
        int count = _coolList.Count;
        for (int i = 0; i < count; i++)
        {
            if (_coolList[i].skillType == miSkillType)
            {
                DateTime ct;
                if ((_coolList[i].conTime - DatabaseManager.ServerTime).TotalSeconds > 0)
                {
                    ct = _coolList[i].conTime.AddSeconds(config.parameter2);
                }
                else
                {
                    ct = DatabaseManager.ServerTime.AddSeconds(config.parameter2);
                }
                _coolList[i] = new SkillCooldownItem
                {
                    skillType = miSkillType,
                    conTime = ct,
                    coolDownTime = DatabaseManager.ServerTime.AddSeconds(config.cooldown)
                };
            }
        }
        //当技能类型是洪荒之力需要把队列中的时间都置为零
        if (miSkillType == (int)LordSkillType.ObGaeaPower)
        {
            for (int i = 0; i < count; i++)
            {
                // The ObGaeaPower entry itself only triggers message 3016; every other entry's
                // cooldown is ended by setting it to now, while its duration time is kept.
                if (_coolList[i].skillType == (int)LordSkillType.ObGaeaPower)
                {
                    Message.instance.Send(3016);
                }
                else
                {
                    _coolList[i] = new SkillCooldownItem
                    {
                        skillType = _coolList[i].skillType,
                        conTime = _coolList[i].conTime,
                        coolDownTime = DatabaseManager.ServerTime
                    };
                }
            }
        }

        // Whatever type was used, the tracked timer is re-armed if the FastArmy entry still has
        // cooldown left, so message 3016 follows that entry's remaining seconds.
        for (int i = 0; i < count; i++)
        {
            if (_coolList[i].skillType == (int)LordSkillType.FastArmy)
            {
                if ((_coolList[i].coolDownTime - DatabaseManager.ServerTime).TotalSeconds > 0)
                {
                    TimerManager.instance.Remove(_cooldownTimerCode);
                    _cooldownTimerCode = TimerManager.instance.Add((dt) =>
                                                                   {
                        Message.instance.Send(3016);
                        TimerManager.instance.Remove(_cooldownTimerCode);
                    }, (float)(_coolList[i].coolDownTime - DatabaseManager.ServerTime).TotalSeconds, int.MaxValue, false);
                }
            }
        }
    }

    /// <summary>
    /// Returns the list object itself, so callers see later item replacements, and get null before
    /// SetPlayerSkillCooldownList has run.
    /// </summary>
    public List<SkillCooldownItem> GetCooldownList()
    {
        return _coolList;
    }

    public Texture2D GetSkillRes(PlayerSkillConfig cfg)
    {
        // Loads, from the "NTexRole" bundle, the texture at the ArtsConfig path named by the
        // config's res id.
        string path = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.res).pathWithName;
        Texture2D t = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", path);
        return t;
    }

    public float GetSkillAddParam(LordSkillType type)
    {
        // Only the first entry of the type is checked. While its duration is still ahead, the
        // bonus is the current skill's parameter1; otherwise it is 0.
        float addParam = 0;
        bool active = false;
        for (int i = 0; i < _coolList.Count; i++)
        {
            if (_coolList[i].skillType == (int)type)
            {
                if (_coolList[i].conTime > DatabaseManager.ServerTime)
                {
                    active = true;
                }
                break;
            }
        }
        if (active)
        {
            addParam = GetCurrentSkill(type).parameter1;
        }

        return addParam;
    }
}
