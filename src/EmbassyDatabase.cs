/*
 * Builds the reinforcement entries shown for an embassy. Server assistance records become
 * EmbassyData with soldiers bucketed by army class, allied monsters are grouped by level, and the
 * results are sorted and broadcast through Message ids RECRUIT_TIME, 8011 and 8013. SetAssistData
 * has to run first: both Request methods compare its currentId with the local uid to choose
 * between the player's own embassy capacity, taken from building parameter[2], and the server's
 * maxNum. dataList indexes entries by a hash of their ekey, so the byte[] overload can remove one
 * entry from showList. armyNumDic separately caches AllianceAssInfo per uid and is the only thing
 * Clear empties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dragon;

public class EmbassyDatabase
{
    /// <summary>
    /// Scratch reference to the most recent EmbassyData built by WrapEmbassyData.
    /// </summary>
    private EmbassyData embassData;
    /// <summary>
    /// Id of the city whose embassy is being viewed, set by SetAssistData and compared with the
    /// local player's uid.
    /// </summary>
    public long currentId;
    public int posX;
    public int posY;
    public long currentPlayerId;
    public int currentPlayerIconCode;
    //当前联盟城市没有使馆
    public bool hasNoEmbassy;

    /// <summary>
    /// Keyed by GameUtils.GetHashCode of each entry's ekey. When keys repeat only the first entry
    /// is indexed, even though showList receives every entry.
    /// </summary>
    private Dictionary<string, EmbassyData> dataList = new Dictionary<string, EmbassyData>();
    private List<EmbassyData> showList = new List<EmbassyData>();
    //联盟怪物列表
    private List<EmbassyData> monsterShowList = new List<EmbassyData>();
    //支援队伍总数
    private int embassyArmyCount;
    /// <summary>
    /// Capacity sent with every broadcast; it stays 0 when the player's own city has no embassy
    /// building in RequestReinforceInfo.
    /// </summary>
    private int embassyArmyLimit;

    //队伍人数
    private Dictionary<long, AllianceAssInfo> armyNumDic;

    public EmbassyDatabase()
    {
        armyNumDic = new Dictionary<long, AllianceAssInfo>();
    }

    public void SetAssistData(long currentId, int posX, int posY)
    {
        this.currentId = currentId;
        this.posX = posX;
        this.posY = posY;
    }

    /// <summary>
    /// For the player's own city, the limit comes from the embassy building and entries are sorted
    /// newest first. For another city, hasNoEmbassy is set when type is 1 and maxNum is 0, maxNum
    /// becomes the limit, and the local player's own entry is moved to the top. Both paths send
    /// RECRUIT_TIME with showList, soldiersNum, the limit and state.
    /// </summary>
    public void RequestReinforceInfo(List<Dragon.AssistanceInfo> infoList, int type, int soldiersNum, int maxNum, int state)
    {
        long playerId = DatabaseManager.PlayerDatabase.Player.uid;
        embassyArmyCount = 0;
        embassyArmyLimit = 0;
        dataList.Clear();
        showList.Clear();
        showList = new List<EmbassyData>();
        if (playerId == currentId)
        {
            // Without an embassy building, bData is null and the limit stays 0.
            BuildingData bData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Embassy);
            if (bData != null)
            {
                BuildingConfig bConfig = bData.config;
                embassyArmyLimit = (int)bConfig.parameter[2];
            }
            WrapEmbassyData(infoList, EmbassyDataType.Player);
            showList.Sort(EmbassyInfoSort);
        }
        else
        {
            if (type == 1 && maxNum == 0)
            {
                hasNoEmbassy = true;
            }
            else
            {
                hasNoEmbassy = false;
            }

            embassyArmyLimit = maxNum;
            WrapEmbassyData(infoList, EmbassyDataType.AlliancePlayer);
            EmbassyData gData = null;
            // Finds the local player's entry before sorting, so that after the sort it can be
            // removed and reinserted at index 0.
            for (int i = 0; i < showList.Count; i++)
            {
                if (gData == null && playerId == showList[i].PlayerId)
                {
                    gData = showList[i];
                    break;
                }
            }
            showList.Sort(EmbassyInfoSort);
            if (gData != null)
            {
                showList.Remove(gData);
                showList.Insert(0, gData);
            }
            Message.instance.Send((int)MessageID.RECRUIT_TIME, showList, soldiersNum, embassyArmyLimit, state);
            return;
        }
        Message.instance.Send((int)MessageID.RECRUIT_TIME, showList, soldiersNum, embassyArmyLimit, state);
    }

    /// <summary>
    /// Monsters are wrapped first, so their soldiers are counted into embassyArmyCount before the
    /// players' are. On the own-city path the embassy building must exist, because bData is
    /// dereferenced. Player entries come first and monster groups follow. 8013 is sent only for
    /// another player's city, and 8011 is sent on both paths.
    /// </summary>
    public void RequestEmbassyInfo(List<Dragon.AssistanceInfo> infoList, int maxNum, bool hasSend,List<PBMonsterSlave> monsterList, long currentPlayerId,int currentPlayerIconCode)
    {
        long playerId = DatabaseManager.PlayerDatabase.Player.uid;
        embassyArmyCount = 0;
        embassyArmyLimit = 0;
        this.currentPlayerId = currentPlayerId;
        this.currentPlayerIconCode = currentPlayerIconCode;
        dataList.Clear();
        showList.Clear();
        showList = new List<EmbassyData>();
        monsterShowList.Clear();
        WrapMonsterData(monsterList);
        monsterShowList.Sort(MonsterLevelSort);
        if (playerId == currentId)
        {
            BuildingData bData = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Embassy);
            BuildingConfig bConfig = bData.config;

            embassyArmyLimit = (int)bConfig.parameter[2];
            WrapEmbassyData(infoList, EmbassyDataType.Player);
            showList.Sort(EmbassyInfoSort);
        }
        else
        {
            embassyArmyLimit = maxNum;
            WrapEmbassyData(infoList, EmbassyDataType.AlliancePlayer);
            EmbassyData gData = null;
            for (int i = 0; i < showList.Count; i++)
            {
                if (gData == null && playerId == showList[i].PlayerId)
                {
                    gData = showList[i];
                    break;
                }
            }
            showList.Sort(EmbassyInfoSort);
            if (gData != null)
            {
                showList.Remove(gData);
                showList.Insert(0, gData);
            }

            // embassyArmyCount here includes the monster soldiers counted by WrapMonsterData as
            // well as the players' troops.
            Message.instance.Send(8013, embassyArmyCount, embassyArmyLimit, hasSend);
        }

        if (monsterShowList != null && monsterShowList.Count > 0 )
        {
            if (showList != null && showList.Count > 0)
            {
                showList.AddRange(monsterShowList);
            }
            else
            {
                // With no player entries, showList becomes the same list object as
                // monsterShowList, so the next call's monsterShowList.Clear empties it too.
                showList = monsterShowList;
            }
        }

        Message.instance.Send(8011, showList, embassyArmyLimit);
    }

    /// <summary>
    /// Removes one departed reinforcement, found by its queue id hash, from both dataList and
    /// showList, closes an open ReinforceDetailView and rebroadcasts 8011 with the updated list.
    /// </summary>
    public void RequestEmbassyInfo(byte[] queueId)
    {
        string key = GameUtils.GetHashCode(queueId);

        if (dataList.ContainsKey(key))
        {
            showList.Remove(dataList[key]);
            dataList[key] = null;
            dataList.Remove(key);
        }

        if (UIManager.Instance.IsShowView("ReinforceDetailView"))
        {
            UIManager.Instance.HideView("ReinforceDetailView");
        }

        Message.instance.Send(8011, showList, embassyArmyLimit);
    }

    /// <summary>
    /// For each record, soldiers go into four buckets indexed by GetArmyClass, and their counts are
    /// summed into the entry and into embassyArmyCount. Every EmbassyData receives the current
    /// embassyArmyLimit, so both callers set the limit before calling this. isCurrentMarch marks
    /// the local player's own record.
    /// </summary>
    private void WrapEmbassyData(List<Dragon.AssistanceInfo> infoList, EmbassyDataType dataType)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            byte[] ekey = infoList[i].ekey;
            long playerId = infoList[i].player.uid;
            int AssistanceTime = infoList[i].atime;
            string cuildName = GameUtils.BytesToString(infoList[i].player.gcname);
            string playerName = GameUtils.BytesToString(infoList[i].player.nickname);
            int armyCount = 0;
            List<List<SoldierDetail>> armyList = new List<List<SoldierDetail>>();

            if (armyList.Count < 4)
            {
                for (int j = 0; j < 4; j++)
                {
                    armyList.Add(new List<SoldierDetail>());
                }
            }

            List<SoldierDetail> list = new List<SoldierDetail>();

            for (int k = 0; k < infoList[i].soldier.Count; k++)
            {
                ArmyConfig aCfg = DatabaseManager.ArmyDatabase.ArmyConfigs[infoList[i].soldier[k].soldier_id];
                armyCount += infoList[i].soldier[k].soldier_num;
                int soldierClass = DatabaseManager.ArmyDatabase.GetArmyClass(aCfg.armyType);
                armyList[soldierClass].Add(new SoldierDetail(aCfg, infoList[i].soldier[k].soldier_num));
            }

            armyList.Add(list);
            bool isCurrentMarch = false;
            if (playerId == DatabaseManager.PlayerDatabase.Player.uid)
            {
                isCurrentMarch = true;
            }
            string assistKey = GameUtils.GetHashCode(ekey);
            embassData = new EmbassyData(ekey, playerId, infoList[i].player.icon, AssistanceTime, cuildName, playerName, armyCount, armyList,
                dataType, infoList, isCurrentMarch, embassyArmyLimit);

            if (!dataList.ContainsKey(assistKey))
            {
                dataList.Add(assistKey, embassData);
            }
            showList.Add(embassData);
            embassyArmyCount += armyCount;
        }
    }

    //军队排序
    private int SortArmy(Soldier a1, Soldier a2)
    { 
        int returnValue = 0;
        int c1 = DatabaseManager.ArmyDatabase.GetArmyClass(a1.soldier_id);
        int c2 = DatabaseManager.ArmyDatabase.GetArmyClass(a2.soldier_id);

        int t1 = DatabaseManager.ArmyDatabase.GetArmyType(a1.soldier_id);
        int t2 = DatabaseManager.ArmyDatabase.GetArmyType(a2.soldier_id);

        if (a1.soldier_id > 300)
            c1 = -1;
        if (a2.soldier_id > 300)
            c2 = -1;
        if (t1 > t2)
            returnValue = 1;
        else if (t1 < t2)
            returnValue = -1;
        else
            returnValue = 0;

        if (c1 > c2)
            returnValue = -1;
        else if (c1 < c2)
            returnValue = 1;

        return returnValue;
    }

    /// <summary>
    /// Groups monsters by the level returned from MonsterArmyCfgAndID, then by ArmyConfig, summing
    /// solderNum. Each level becomes one EmbassyData named from the MonsterTeamName format with
    /// that level. At the end the caller's list is emptied.
    /// </summary>
    private void WrapMonsterData(List<PBMonsterSlave> monsterList)
    {
        Dictionary<int, Dictionary<ArmyConfig, int>> monsterDic = new Dictionary<int, Dictionary<ArmyConfig, int>>();
        ArmyConfig aCfg;
        Dictionary<ArmyConfig, int> ArmyCountDic;
        if (monsterList != null && monsterList.Count > 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                int mLevel = DatabaseManager.ArmyDatabase.MonsterArmyCfgAndID(monsterList[i].monsterId, out aCfg);
                if (monsterDic.ContainsKey(mLevel))
                {
                    ArmyCountDic = monsterDic[mLevel];
                    if(ArmyCountDic.ContainsKey(aCfg))
                    {
                        ArmyCountDic[aCfg] = ArmyCountDic[aCfg] + monsterList[i].solderNum;
                    }
                    else
                    {
                        ArmyCountDic.Add(aCfg, monsterList[i].solderNum);
                    }
                }
                else
                {
                    ArmyCountDic = new Dictionary<ArmyConfig, int>();
                    ArmyCountDic.Add(aCfg, monsterList[i].solderNum);
                    monsterDic.Add(mLevel, ArmyCountDic);
                }
                embassyArmyCount = embassyArmyCount + monsterList[i].solderNum;
            }
        }
        List<int> levelList = new List<int>(monsterDic.Keys);
        {
            string monsterTeamName;
            for (int i = 0; i < levelList.Count; i++)
            {
                int level = levelList[i];
                monsterTeamName = string.Format(LanguageManager.Instance.GetLanguage("MonsterTeamName"), level);
                int monsterNum = 0;
                ArmyCountDic = monsterDic[level];
                List<ArmyConfig> aCfgList = new List<ArmyConfig>(ArmyCountDic.Keys);
                List<SoldierDetail> soldierList = new List<SoldierDetail>();
                List<List<SoldierDetail>> wrapList = new List<List<SoldierDetail>>();
                for (int j = 0; j < aCfgList.Count; j++)
                {
                    // A new row starts whenever the current row holds five soldiers, so seven
                    // configs at one level give rows of 5 and 2. The last, possibly shorter, row
                    // is added after the loop.
                    if (soldierList.Count == 5)
                    {
                        wrapList.Add(soldierList);
                        soldierList = new List<SoldierDetail>();
                    }
                    aCfg = aCfgList[j];
                    monsterNum += ArmyCountDic[aCfg];
                    SoldierDetail armyDetail = new SoldierDetail(aCfg, ArmyCountDic[aCfg]);
                    soldierList.Add(armyDetail);
                }
                wrapList.Add(soldierList);

                monsterShowList.Add(new EmbassyData(level, monsterTeamName, monsterNum,wrapList, EmbassyDataType.Monster));
            }
        }
        monsterList.Clear();
        monsterList = null;
    }

    /// <summary>
    /// Sorts by descending AssistanceTime with nulls last, so a time of 300 is listed before 120.
    /// </summary>
    private static int EmbassyInfoSort(EmbassyData a, EmbassyData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (b == null)
            {
                return -1;
            }
            else if (a.AssistanceTime < b.AssistanceTime)
            {
                return 1;
            }
            else if (a.AssistanceTime > b.AssistanceTime)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Sorts by descending level with nulls last.
    /// </summary>
    private static int MonsterLevelSort(EmbassyData a, EmbassyData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (b == null)
            {
                return -1;
            }
            else if (a.level < b.level)
            {
                return 1;
            }
            else if (a.level > b.level)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Overwrites any cached entry for the same uid, then signals listeners with message 2303.
    /// </summary>
    public void SetArmyNum(AllianceAssInfo data)
    {
        armyNumDic[data.uid] = data;
        Message.instance.Send(2303);
    }

    /// <summary>
    /// Caches every entry by uid, with later duplicates winning; the caller's list is empty
    /// afterwards.
    /// </summary>
    public void SetArmyNum(List<AllianceAssInfo> list)
    {
        for (int i = list.Count, j = 0; j < i; j++)
        {
            armyNumDic[list[j].uid] = list[j];
        }
        list.Clear();
        Message.instance.Send(2303);
    }

    /// <summary>
    /// Returns null when this uid has no cached entry.
    /// </summary>
    public AllianceAssInfo GetArmyNum(long id)
    {
        AllianceAssInfo data;
        armyNumDic.TryGetValue(id, out data);
        return data;
    }

    /// <summary>
    /// Only armyNumDic is emptied; the display lists and counts keep their values.
    /// </summary>
    public void Clear()
    {
        armyNumDic.Clear();
    }
}
