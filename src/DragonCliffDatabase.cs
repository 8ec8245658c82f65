/*
 * Client-side store for dragon state: config lookup, nine buff fractions, the player's sorted
 * dragon slots, the friend, enemy and alliance lists of send targets, and the egg-hatching
 * countdown. SetLoginMsg feeds a server UserDragonInfoAck through SetDragonList, SetDragonBuff and
 * SetDragon in that order, which push slots and the active dragon into DragonFlyManager and may
 * put the egg timer on BuildingDatabase. RequestInfo and UseEggPush ask the server for fresh data
 * with UserDragonInfoReq. SetOtherInfo stores the three target lists and switches views, and Clear
 * resets the cached values and removes the egg timer from BuildingDatabase.
 */
using Dragon;
using System;
using System.Collections.Generic;

public class DragonCliffDatabase
{
    public int DragonId = 1033621;
    public bool isPlay = true;
    public bool isFristOpenGame = true;
    public bool DragonGuide = true;
    /// <summary>
    /// Config table keyed by id, loaded once in the constructor; GetConfig returns null for an id
    /// that is not in it.
    /// </summary>
    private Dictionary<int, DragonConfig> dragonDic;
    /// <summary>
    /// Buff fractions under keys 1 to 9 as filled by SetDragonBuff; GetDragonBuffByType reads them
    /// by casting a DragonBuff value to byte.
    /// </summary>
    public Dictionary<int, float> dragonBuff;
    public int iGetTime;
    public int time;
    public int iUseTime;
    public int iDragonID;
    public float fDragonValue;
    private List<AllDragonInfo> dragonInfos;
    public bool isFristOpen;
    public bool IsOpenDragon;
    private List<CanSendDragon> friendInfo;
    private List<CanSendDragon> enemyInfo;
    /// <summary>
    /// 联盟玩家
    /// </summary>
    private List<CanSendDragon> allianceInfo;
    public int MyDragonCount;
    public bool isShowUI;
    private BuildQueueData getEggtimer;
    public bool isOpenGuide;
    public bool isNext = true;
    /// <summary>
    /// Seconds subtracted from iGetTime to back-date the egg timer's start; 259200 seconds is three
    /// days.
    /// </summary>
    private int testEggTime = 259200;
    /// <summary>
    /// One-based positions (i + 1) in the sorted list of entries whose iID is 0, rebuilt by each
    /// SetDragonList call.
    /// </summary>
    public List<int> NullDragon;
    private UserDragonInfoAck body;
    public bool isMove;
    public bool isAttack = true;

    public DragonCliffDatabase()
    {
        dragonDic = ConfigManager.Instance.GetConfigs<DragonConfig>();
        dragonBuff = new Dictionary<int, float>();
        dragonInfos = new List<AllDragonInfo>();
        friendInfo = new List<CanSendDragon>();
        enemyInfo = new List<CanSendDragon>();
        allianceInfo = new List<CanSendDragon>();
        NullDragon = new List<int>();
    }

    public DragonConfig GetConfig(int id)
    {
        DragonConfig cfg;
        dragonDic.TryGetValue(id, out cfg);
        return cfg;
    }

    /// <summary>
    /// Each incoming value is divided by 1000, so a server value of 150 becomes 0.15; the map is
    /// cleared first so Add never meets a duplicate key.
    /// </summary>
    public void SetDragonBuff(float fGoldAdd, float fWoodAdd, float fStoneAdd, float fIronAdd, float fAllAdd,
        float fAtkAdd, float fDefAdd, float fTroopAdd, float fSpeedAdd)
    {
        dragonBuff.Clear();
        dragonBuff.Add(1, fGoldAdd / 1000f);
        dragonBuff.Add(2, fWoodAdd / 1000f);
        dragonBuff.Add(3, fStoneAdd / 1000f);
        dragonBuff.Add(4, fIronAdd / 1000f);
        dragonBuff.Add(5, fAllAdd / 1000f);
        dragonBuff.Add(6, fAtkAdd / 1000f);
        dragonBuff.Add(7, fDefAdd / 1000f);
        dragonBuff.Add(8, fTroopAdd / 1000f);
        dragonBuff.Add(9, fSpeedAdd / 1000f);
    }

    /// <summary>
    /// The caller's list is sorted in place and then becomes dragonInfos itself, so the earlier
    /// Clear only empties the previous list. Entries with iID 0 are counted into MyDragonCount and
    /// their positions go to NullDragon; for sorted iIDs [5, 0, 0] that gives a count of 2 and
    /// NullDragon [2, 3].
    /// </summary>
    public void SetDragonList(List<AllDragonInfo> list)
    {
        dragonInfos.Clear();
        list.Sort(SortList);
        dragonInfos = list;
        int count = list.Count;
        MyDragonCount = 0;
        NullDragon.Clear();
        for (int i = 0; i < count; i++)
        {
            if (list[i].iID == 0)
            {
                MyDragonCount++;
                NullDragon.Add(i + 1);
            }
        }

        DragonFlyManager.instance.ShowAllDragonInScene(dragonInfos);
    }

    public void SetLoginMsg(UserDragonInfoAck body)
    {
        SetDragonList(body.allDragonInfo);
        SetDragonBuff(body.iGoldAdd, body.iWoodAdd, body.iStoneAdd, body.iIronAdd, body.iAllAdd, body.iAtkAdd,
            body.iDefAdd, body.iTroopAdd, body.iSpeedAdd);
        SetDragon(body.iGetTime, body.iUseTime, body.iDragonID, body.iDragonValue);
    }

    /// <summary>
    /// True only when an entry with this iIndex also has a nonzero iID; false for an empty list or
    /// an unknown index.
    /// </summary>
    public bool GetIsOnClick(int index)
    {
        for (int i = 0; i < dragonInfos.Count; i++)
        {
            if (dragonInfos[i].iIndex == index && dragonInfos[i].iID != 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 排序规则
    /// </summary>
    private int SortList(AllDragonInfo data1, AllDragonInfo data2)
    {
        if (data1.iIndex > data2.iIndex)
        {
            return 1;
        }
        else if (data1.iIndex == data2.iIndex)
        {
            return 0;
        }
        return -1;
    }

    public List<AllDragonInfo> GetdragonInfos()
    {
        return dragonInfos;
    }

    /// <summary>
    /// A positive iGetTime starts the hatching countdown. The fly manager's dragon is replaced only
    /// while DragonBuffView is not shown, but SetDragoninfo receives iUseTime on every call.
    /// </summary>
    public void SetDragon(int iGetTime, int iUseTime, int iDragonID, float fDragonValue)
    {
        this.iGetTime = iGetTime;
        this.iUseTime = iUseTime;
        this.iDragonID = iDragonID;
        this.fDragonValue = fDragonValue;
        if (this.iGetTime > 0)
        {
            SetDragonPao();
        }
        if (!UIManager.Instance.IsShowView("DragonBuffView"))
            DragonFlyManager.instance.SetDragon(iDragonID, 0);

        DragonFlyManager.instance.SetDragoninfo(iUseTime);
    }

    /// <summary>
    /// A key with no entry yields 0, the TryGetValue default for float.
    /// </summary>
    public float GetDragonBuffByType(DragonBuff buffkey)
    {
        float value;
        int type = (byte)buffkey;
        dragonBuff.TryGetValue(type, out value);
        return value;
    }

    /// <summary>
    /// Maps cfg.type 1 to 9 to language keys, in the same order as the buff keys; any other type
    /// gives an empty string. The id must exist in the config table, because cfg is dereferenced.
    /// </summary>
    public string GetDragonMsgById(int id)
    {
        string str = string.Empty;
        DragonConfig cfg = GetConfig(id);
        switch (cfg.type)
        {
            case 1:
                str = LanguageManager.Instance.GetLanguage("Equip_gold");
                break;
            case 2:
                str = LanguageManager.Instance.GetLanguage("Equip_wood");
                break;
            case 3:
                str = LanguageManager.Instance.GetLanguage("Equip_stone");
                break;
            case 4:
                str = LanguageManager.Instance.GetLanguage("Equip_iron");
                break;
            case 5:
                str = LanguageManager.Instance.GetLanguage("Equip_resource");
                break;
            case 6:
                str = LanguageManager.Instance.GetLanguage("Equip_atk");
                break;
            case 7:
                str = LanguageManager.Instance.GetLanguage("Equip_def");
                break;
            case 8:
                str = LanguageManager.Instance.GetLanguage("Equip_troop");
                break;
            case 9:
                str = LanguageManager.Instance.GetLanguage("Equip_mSpeed");
                break;
            default:
                break;
        }

        return str;
    }

    /// <summary>
    /// Replaces the three target lists with those in the ack, opens DragonGiveView, hides
    /// DragonBuffView and removes the AcceptDragonView link.
    /// </summary>
    public void SetOtherInfo(UserSendDragonInfoAck body)
    {
        friendInfo = body.friendInfo;
        enemyInfo = body.enemyInfo;
        allianceInfo = body.allianceInfo;
        UIManager.Instance.ShowView("DragonGiveView");
        UIManager.Instance.HideView("DragonBuffView");
        UIManager.Instance.RemoveLinkContentByName("AcceptDragonView");
    }

    /// <summary>
    /// Stores the new active dragon locally before requesting the full dragon info from the server.
    /// </summary>
    public void UseEggPush(int iDragonID, float fDragonValue)
    {
        this.iDragonID = iDragonID;
        this.fDragonValue = fDragonValue;
        Client.Instance.ClientSender.UserDragonInfoReq();
    }

    /// <summary>
    /// Sorts the stored list in place on each call and returns that same list.
    /// </summary>
    public List<CanSendDragon> GetFriendList()
    {
        friendInfo.Sort(Sortlist);
        return friendInfo;
    }

    /// <summary>
    /// Ascending by iPlaceNum, then by iLevel; returns 0 only when both are equal.
    /// </summary>
    private int Sortlist(CanSendDragon info1, CanSendDragon info2)
    {
        if (info1.iPlaceNum > info2.iPlaceNum)
        {
            return 1;
        }
        else if (info1.iPlaceNum < info2.iPlaceNum)
        {
            return -1;
        }
        else if (info1.iPlaceNum == info2.iPlaceNum)
        {
            if (info1.iLevel > info2.iLevel)
            {
                return 1;
            }
            else if (info1.iLevel < info2.iLevel)
            {
                return -1;
            }
        }

        return 0;
    }

    public List<CanSendDragon> GetEnemyList()
    {
        enemyInfo.Sort(Sortlist);
        return enemyInfo;
    }

    public List<CanSendDragon> GetAllianceList()
    {
        allianceInfo.Sort(Sortlist);
        return allianceInfo;
    }

    /// <summary>
    /// Sets isShowUI before sending the request; nothing in this class sets it back to false.
    /// </summary>
    public void RequestInfo()
    {
        isShowUI = true;
        Client.Instance.ClientSender.UserDragonInfoReq();
    }

    #region 龙的孵化

    public void SetDragonPao()
    {
        StartCountDownCure();
    }

    /// <summary>
    /// If the egg's end time is still after SysTime, the timer is reused or created and runs from
    /// iGetTime - 259200 + 3 to iGetTime. For iGetTime 1000000 that is 740803 to 1000000. Its
    /// callback marks the dragon as hatched and removes the timer. If the end time has passed, the
    /// dragon is marked hatched at once.
    /// </summary>
    private void StartCountDownCure()
    {
        if (iGetTime > DatabaseManager.SysTime)
        {
            if (getEggtimer == null)
            {
                getEggtimer = new BuildQueueData();
            }
            getEggtimer.icon = "ico_longdan";
            getEggtimer.startTime = iGetTime - testEggTime + 3;
            getEggtimer.endTime = iGetTime;

            getEggtimer.callBack = delegate ()
            {
                DatabaseManager.BuildingDatabase.isDragonPao = true;
                DatabaseManager.BuildingDatabase.dragonTime = null;
            };
            DatabaseManager.BuildingDatabase.dragonTime = getEggtimer;
        }
        else
        {
            DatabaseManager.BuildingDatabase.isDragonPao = true;
            DatabaseManager.BuildingDatabase.dragonTime = null;
        }
    }
    #endregion

    public int GetTimeById(int id)
    {
        DragonConfig cfg = GetConfig(id);
        // One day of seconds per colour step: colour 2 gives 172800.
        return 24 * 3600 * cfg.colour;
    }

    /// <summary>
    /// NullDragon and the bool flags are left as they are.
    /// </summary>
    public void Clear()
    {
        dragonInfos.Clear();
        friendInfo.Clear();
        enemyInfo.Clear();
        allianceInfo.Clear();
        dragonBuff.Clear();
        iGetTime = 0;
        time = 0;
        iUseTime = 0;
        iDragonID = 0;
        fDragonValue = 0;
        MyDragonCount = 0;
        getEggtimer = null;
        DatabaseManager.BuildingDatabase.dragonTime = null;
    }

    /// <summary>
    /// Returns the first entry with this iIndex, or null if there is none.
    /// </summary>
    public AllDragonInfo GetDragonInfo(int index)
    {
        for (int i = 0; i < dragonInfos.Count; i++)
        {
            if (dragonInfos[i].iIndex == index)
            {
                return dragonInfos[i];
            }
        }
        return null;
    }
}
