/*
 * Keeps the client's copy of siege apparatus state. SetAllInfo takes a server snapshot of owned
 * apparatus and the current make and upgrade jobs, then copies the job times into flat fields. It
 * recomputes per-apparatus stats from each entry's place ids and sends message 7101. It then
 * rebuilds the scene models and publishes countdown entries to BuildingDatabase. SetAddInfo fills
 * SiegeDictionary (type to count), which SetMod then reads, and SetMod parents pooled models under
 * the transforms that InitSenceMod caches, so InitSenceMod must run before it.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class SiegeDataBase
{
    /// <summary>
    /// Both tables are fetched once in the constructor and only read afterwards.
    /// </summary>
    private Dictionary<int, SiegeMachineConfig> siegeMachineDic = null;
    private Dictionary<int, WeaponConfig> weaponConfigDic = null;
    public List<MsgApparatusInfo> apparatusList = new List<MsgApparatusInfo>();
    /// <summary>
    /// SetAllInfo replaces makelist and uplist with whatever the server sent, which may be null.
    /// Readers here either check for null or rely on the flat fields below, which are zeroed in
    /// that case.
    /// </summary>
    public MsgApparatusWorking makelist = new MsgApparatusWorking ();
    public MsgApparatusWorking uplist = new MsgApparatusWorking ();
    /// <summary>
    /// Flat copies of the job fields: MakeTime and UpTime hold the job's end value and maketimeNum
    /// and UpTimeNum its need value. All of them, plus the ids and begin times, are 0 when no job
    /// is running.
    /// </summary>
    public int MakeBeginTime;
    public int MakeTime;
    public int maketimeNum;
    public int UpBeginTime;
    public int UpTime;
    public int UpTimeNum;
    public int UpId;
    public int MakeId;
    /// <summary>
    /// Total apparatus count from the last SetAddInfo pass; entries of type 1030401 are counted
    /// differently there.
    /// </summary>
    private int siegeNum;
    public bool isMake;
    public bool isDefence;
    public bool isShow;
    public bool isShowUI;
    public int OnclickIndex;

    //防御
    public int G_DefenceSoldierNum;//攻城塔防御上限

    //伤害伤害上限伤害均值
    public int C_attackNum;
    public int T_attackNum;

    //冲撞车攻城塔血量上限
    public int C_HPNum;
    public int T_HPNum;
    public int G_HPNum;

    //冲撞车休整时间
    public int C_LoadNum;
    public int T_LoadNum;
    public int G_LoadNum;

    //冲撞车攻城塔速度
    public int C_SpeedNum;
    public int T_SpeedNum;
    public int G_SpeedNum;

    //投石机消耗石子
    public int TSJ_stoneNum;
    //投石机协防上限
    private int TSJ_HelpSoldierNum;

    //投石机协防上限增加数值
    public float TSJ_HelpSoldierAdd = 0;
    //投石机加速器
    public float TSJ_HelpSpeedAdd = 0;
    //投石机制造速度增加数值
    public float TSJ_MakeSoldierAdd = 0;

    private List<Soldier> soldiersList = new List<Soldier>();

    /// <summary>
    /// Maps apparatus type to its num. SetAddInfo rebuilds it and SetMod reads it to decide which
    /// models to place.
    /// </summary>
    private Dictionary<int, int> SiegeDictionary = new Dictionary<int, int>();

    public bool isShowSiege;

    /// <summary>
    /// Anchor transforms cached by InitSenceMod; they stay null until it runs.
    /// </summary>
    private Transform ToushiqiPos1;
    private Transform ToushiqiPos2;
    private Transform ChongchePos1;
    private Transform ChongchePos2;
    private Transform GongchengtaPos1;
    private Transform GongchengtaPos2;
    private Transform DabaotoushiqiPos;
    /// <summary>
    /// Pooled model instances placed by SetMod; Clear returns them to the pool.
    /// </summary>
    private List<GameObject> SiegeGo;
    /// <summary>
    /// Per-type counts read from SiegeDictionary in SetMod and zeroed by Clear.
    /// </summary>
    private int ChongcheNum;
    private int ToushicheNum;
    private int GongchengtaNum;
    /// <summary>
    /// Countdown entries reused across calls and published to BuildingDatabase by SetMakeTime and
    /// SetUpTime.
    /// </summary>
    private BuildQueueData makeTimeData;
	private BuildQueueData upTimeData;
    public SiegeDataBase()
    {
        siegeMachineDic = ConfigManager.Instance.GetConfigs<SiegeMachineConfig>();
        weaponConfigDic = ConfigManager.Instance.GetConfigs<WeaponConfig>();
        SiegeGo = new List<GameObject>();
    }
    
    public SiegeMachineConfig GetSiegeCfgById(int id)
    {
        SiegeMachineConfig tem;
        // TryGetValue leaves tem null for an unknown id, so callers get null rather than an
        // exception.
        siegeMachineDic.TryGetValue(id, out tem);
        return tem;
    }

    public WeaponConfig GetweaponCfgByarmyId(int armyId)
    {
        // Linear scan over the whole table. Returns the first config whose armyId matches, in
        // dictionary enumeration order, or null if none does.
        foreach (WeaponConfig cfg in weaponConfigDic.Values)
        {
            if (cfg.armyId == armyId)
            {
                return cfg;
            }
        }

        return null;
    }

    public void SetAllInfo(MsgAllApparatusInfo info)
    {
        // The list and job objects are stored as given, so SetRecoveTime later writes into the
        // same objects.
        apparatusList = info.apparatus;
        makelist = info.makelist;
        uplist = info.uplist;
        // A job counts as running only when its object exists and end is non-zero. Otherwise all
        // its flat fields are reset to 0, which SetMakeTime and SetUpTime rely on.
        if (makelist!=null && makelist.end!=0)
        {
            this.MakeTime = makelist.end;
            this.MakeId = makelist.id;
			this.maketimeNum = makelist.need;
			this.MakeBeginTime = makelist.begintime;
        }
        else
        {
            this.MakeTime = 0;
            this.maketimeNum = 0;
            this.MakeId = 0;
			this.MakeBeginTime = 0;
        }
        if(uplist != null && uplist.end != 0)
        {
            this.UpTime = uplist.end;
            this.UpTimeNum = uplist.need;
            this.UpId = uplist.id;
			this.UpBeginTime = uplist.begintime;
        }
        else
        {
            this.UpTime = 0;
            this.UpTimeNum = 0;
            this.UpId = 0;
			this.UpBeginTime = 0;
        }

        // Opens the square view only when it is not already showing and the caller has set
        // isShowUI, passing isMake as its argument.
        if (UIManager.Instance.IsShowView("SiegeSquareView")==false && isShowUI == true)
        {
            UIManager.Instance.ShowView("SiegeSquareView", new object[] { this.isMake });
        }
        
        // Order matters: SetAddInfo rebuilds the stats and SiegeDictionary, message 7101 goes out
        // afterwards so handlers read fresh values, and SetMod then reads SiegeDictionary to
        // choose models.
        SetAddInfo();
        Message.instance.Send(7101);

        SetMod();

        SetMakeTime();
		
		SetUpTime();
    }

    private void SetMakeTime()
    {
        // maketimeNum > 0 is tested first, so when SetAllInfo zeroed it for a missing job,
        // makelist.end is never read. For example, need 600 with end 1700000 publishes the entry,
        // while need 0 clears it.
        if(maketimeNum > 0 && maketimeNum < makelist.end)
        {
            if(makeTimeData == null)
            {
                makeTimeData = new BuildQueueData();
            }
            makeTimeData.icon = GetSiegeIcon(this.MakeId);
            makeTimeData.startTime = makelist.begintime;
            makeTimeData.endTime = makelist.end;
            makeTimeData.needTime = makelist.need;
            // When the countdown finishes, the callback removes the entry from BuildingDatabase.
            // The same object is reused next time, so its fields are overwritten rather than
            // reallocated.
            makeTimeData.callBack = () =>
            {
                DatabaseManager.BuildingDatabase.siegeMakeTime = null;
            };
            DatabaseManager.BuildingDatabase.siegeMakeTime = makeTimeData;
        }
        else
        {
            DatabaseManager.BuildingDatabase.siegeMakeTime = null;
        }
    }
	
	private void SetUpTime()
    {
        // Same rule as SetMakeTime, applied to the upgrade job and siegeUpTime.
        if(UpTimeNum > 0 && UpTimeNum < uplist.end)
        {
            if(upTimeData == null)
            {
                upTimeData = new BuildQueueData();
            }
            upTimeData.icon = GetSiegeIcon(this.UpId);
            upTimeData.startTime = uplist.begintime;
            upTimeData.endTime = uplist.end;
            upTimeData.needTime = uplist.need;
            upTimeData.callBack = () =>
            {
                DatabaseManager.BuildingDatabase.siegeUpTime = null;
            };
            DatabaseManager.BuildingDatabase.siegeUpTime = upTimeData;
        }
        else
        {
            DatabaseManager.BuildingDatabase.siegeUpTime = null;
        }
    }

    /// <summary>
    /// Maps the four listed apparatus ids to icon names; any other id falls back to Jd_shengji.
    /// </summary>
    private string GetSiegeIcon(int id)
    {
        if (id == 1030101)
        {
            return "fang_chongche";
        }
        else if (id == 1030201)
        {
            return "fang_toushiqi";
        }
        else if (id == 1030301)
        {
            return "fang_gongchengta";
        }
        else if (id == 1030401)
        {
            return "ico_danyao_small";
        }
        return "Jd_shengji";
    }

    private void SetAddInfo()
    {
        // Only these fields and the dictionary are zeroed each pass. The speed, stone, defence and
        // TSJ fields are written only when a matching place id or parameterName appears, so
        // otherwise they keep earlier values.
        siegeNum = 0;
        C_attackNum = 0;
        T_attackNum = 0;
        C_HPNum = 0;
        T_HPNum = 0;
        G_HPNum = 0;
        C_LoadNum = 0;
        T_LoadNum = 0;
        G_LoadNum = 0;
        SiegeDictionary.Clear();

        for (int i = 0; i < apparatusList.Count; i++)
        {
            // Entries of type 1030401 add 1 to siegeNum whatever their num, while others add num.
            // For example, entries {1030101 num 3, 1030401 num 50} give siegeNum 4.
            if (apparatusList[i].type == 1030401)
            {
                siegeNum++;
            }
            else
            {
                siegeNum += apparatusList[i].num;
            }
            // Dictionary.Add throws on a repeated key, so each type may appear only once in
            // apparatusList.
            SiegeDictionary.Add(apparatusList[i].type, apparatusList[i].num);
            List<int> listT = apparatusList[i].place;
            for (int j = 0; j < listT.Count; j++)
            {
                // cfg is dereferenced below without a null check, so every place id must exist in
                // the siege table.
                SiegeMachineConfig cfg = GetSiegeCfgById(listT[j]);
                //防御
                if (cfg.parameterName == 30191)
                {
                    // int.Parse throws if the transSoldierNum language parameter is not an
                    // integer.
                    G_DefenceSoldierNum = cfg.parameter[0] + int.Parse(LanguageManager.Instance.GetParameter("transSoldierNum"));
                }
                // The range tests and the parameterName tests are independent, so one id can set
                // several fields. Within a range a later id overwrites an earlier one, so the last
                // matching place id wins.
                if (listT[j] >= 100 && listT[j] < 200)
                {
                    C_attackNum = cfg.parameter[0];
                }
                if (listT[j] >= 700 && listT[j] < 800)
                {
                    T_attackNum = cfg.parameter[0];
                }
                if (listT[j] >= 200 && listT[j] < 300)
                {
                    C_HPNum = cfg.parameter[0];
                }
                if (listT[j] >= 800 && listT[j] < 900)
                {
                    T_HPNum = cfg.parameter[0];
                }
                if (listT[j] >= 1400 && listT[j] < 1500)
                {
                    G_HPNum = cfg.parameter[0];
                }
                if (listT[j] >= 400 && listT[j] < 500)
                {
                    C_LoadNum = cfg.parameter[0];
                }
                if (listT[j] >= 1000 && listT[j] < 1100)
                {
                    T_LoadNum = cfg.parameter[0];
                }
                if (listT[j] >= 1600 && listT[j] < 1700 || listT[j] >= 1800 && listT[j] < 1900)
                {
                    G_LoadNum = cfg.parameter[0];
                }
                if (listT[j] >= 300 && listT[j] < 400)
                {
                    C_SpeedNum = cfg.parameter[0];
                }
                if (listT[j] >= 900 && listT[j] < 1000)
                {
                    T_SpeedNum = cfg.parameter[0];
                }
                if (listT[j] >= 1500 && listT[j] < 1600)
                {
                    G_SpeedNum = cfg.parameter[0];
                }
                if (cfg.parameterName == 30221)
                {
                    TSJ_stoneNum = cfg.parameter[0];
                }
                if (cfg.parameterName == 30261)
                {

                    // Three factors of 0.1 scale the stored integer by 0.001: a parameter of 250
                    // gives 0.25.
                    TSJ_HelpSpeedAdd = cfg.parameter[0] * 0.1f * 0.1f * 0.1f;
                }
                //制造兵上限增加
                if (cfg.parameterName == 30271)
                {
                    TSJ_MakeSoldierAdd = cfg.parameter[0] * 0.1f * 0.1f * 0.1f;
                }
                //协防兵上限增加
                if (cfg.parameterName == 30251)
                {
                    int Ap;
                    int MAp;
                    bool IsTower = false;
                    PlayerNumerical.instance.GetMaxMarchNum(out Ap, out MAp, out IsTower);
                    // A parameter of 200 gives a multiplier of 1.2, and with Ap + MAp = 1000 the
                    // help limit rounds to 1200.
                    TSJ_HelpSoldierAdd = 1 + cfg.parameter[0] * 0.1f * 0.1f * 0.1f;
                    TSJ_HelpSoldierNum = Mathf.RoundToInt((Ap + MAp) * TSJ_HelpSoldierAdd);
                }
            }
        }
    }

    public int GetSiegeSoldierNum()
    {
        int Ap;
        int MAp;
        bool IsTower = false;
        PlayerNumerical.instance.GetMaxMarchNum(out Ap, out MAp, out IsTower);
        // Recomputes from the current march limits on every call and overwrites the cached field.
        // TSJ_HelpSoldierAdd starts at 0, so the result is 0 until SetAddInfo has seen a 30251
        // entry.
        TSJ_HelpSoldierNum = Mathf.RoundToInt((Ap + MAp) * TSJ_HelpSoldierAdd);
        return TSJ_HelpSoldierNum;
    }

    public List<MsgApparatusInfo> GetApparatusInfo()
    {
        return apparatusList;
    }

    public MsgApparatusWorking GetMakelist()
    {
        return makelist;
    }
    public MsgApparatusWorking GetUplist()
    {
        return uplist;
    }

    public int GetSiegeNum()
    {
        return siegeNum;
    }

    public int GetAllSiegeNum()
    {
        // Reads parameter[1] of the config of building type 121 by formatting and reparsing it;
        // returns 0 when that building is absent.
        BuildingData data = DatabaseManager.BuildingDatabase.GetBuilding((eBuildingType)121);
        if (data != null)
        {
            int sceiegeNum = int.Parse(data.config.parameter[1].ToString());
            return sceiegeNum;
        }
        return 0;
    }

    internal void SetSuccess(int type, int id, int num)
    {
        // Type 1 shows the make alert and passes id and num to ArmyDatabase; any other type only
        // shows the strengthen alert.
        if (type == 1)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MakeSuccess"), 260);
            DatabaseManager.ArmyDatabase.SiegeSetArmy((eArmyType)id, num);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("StrengthenSuccess"), 260);
        }
    }

    public int GetBuildQueueAccdDiamond()
    {
        int diamond = 0;
        // The upgrade job is checked first, so when both run only its remaining time is priced.
        // For example, UpTime 1000 and SysTime 940 price 60. Returns 0 when neither end lies ahead
        // of SysTime.
        if (UpTime > DatabaseManager.SysTime)
        {
            int time = UpTime - DatabaseManager.SysTime;
            diamond = MathUtil.QuickTimeToDiamond(time, time);
        }
        else if (MakeTime > DatabaseManager.SysTime)
        {
            int time = MakeTime - DatabaseManager.SysTime;
            diamond = MathUtil.QuickTimeToDiamond(time, time);
        }
        return diamond;
    }

    public void SetSoldiers(List<Soldier> list)
    {
        soldiersList = list;
    }

    public List<Soldier> GetSoldiers()
    {
        return soldiersList;
    }

    public void InitSenceMod()
    {
        // GameObject.Find returns null for a missing or inactive object, and .transform on it then
        // throws. The child Find calls below return null if TR1 or TR2 is absent.
        Transform chongcheTra = GameObject.Find("Chongche").transform;
        Transform toushiqiTra = GameObject.Find("Toushiqi").transform;
        Transform gongchengtaTra = GameObject.Find("Gongchengta").transform;
        Transform dabaotoushiqiTra = GameObject.Find("Dabaotoushiqi").transform;

        ToushiqiPos1 = toushiqiTra.Find("TR1");
        ToushiqiPos2 = toushiqiTra.Find("TR2");
        ChongchePos1 = chongcheTra.Find("TR1");
        ChongchePos2 = chongcheTra.Find("TR2");
        GongchengtaPos1 = gongchengtaTra.Find("TR1");
        GongchengtaPos2 = gongchengtaTra.Find("TR2");
        DabaotoushiqiPos = dabaotoushiqiTra.Find("TR1");
    }

    public void SetMod()
    {
        // Clear first returns the previous models to the pool, so repeated calls do not stack
        // instances.
        Clear();
        // TryGetValue writes 0 for a missing type, so an absent type places no models.
        SiegeDictionary.TryGetValue(1030101, out ChongcheNum);
        SiegeDictionary.TryGetValue(1030201, out ToushicheNum);
        SiegeDictionary.TryGetValue(1030301, out GongchengtaNum);
        if (ChongcheNum > 0)
        {
            // Each present type gets two models, at TR1 and TR2. The Dabaotoushiqi model is placed
            // on every call regardless of counts.
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Chongche_UI", ChongchePos1));
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Chongche_UI", ChongchePos2));
        }
        if (ToushicheNum > 0)
        {
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Toushiqi_UI", ToushiqiPos1));
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Toushiqi_UI", ToushiqiPos2));
        }
        if (GongchengtaNum > 0)
        {
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Gongchengta_UI", GongchengtaPos1));
            SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Gongchengta_UI", GongchengtaPos2));
        }
        SiegeGo.Add(PoolManager.Instance.GetAtPool("Prefabs/Siege/Dabaotoushiqi_UI", DabaotoushiqiPos));

        for (int i = 0; i < SiegeGo.Count; i++)
        {
            Renderer[] rend = SiegeGo[i].GetComponentsInChildren<Renderer>();
            foreach (var item in rend)
            {
                // Moves every object that carries a renderer to layer 0, Unity's Default layer.
                item.gameObject.layer = 0;
            }
        }
    }

    public void Clear()
    {
        if (SiegeGo.Count > 0)
        {
            for (int i = 0; i < SiegeGo.Count; i++)
            {
                // Objects destroyed elsewhere compare equal to null in Unity and are skipped; the
                // rest go back to the pool keyed by object name.
                if (SiegeGo[i] != null)
                {
                    PoolManager.Instance.AddToPool(SiegeGo[i].name, SiegeGo[i]);
                }
            }
            SiegeGo.Clear();
        }
        ChongcheNum = 0;
        ToushicheNum = 0;
        GongchengtaNum = 0;
    }

    public int GetArmyId()
    {
        // Unlike GetBuildQueueAccdDiamond, the make job wins here, and an end equal to SysTime
        // still counts as running. For an upgrade the returned id is the config's below field, not
        // uplist.id.
        if (makelist != null && makelist.end >= DatabaseManager.SysTime)
        {
            return makelist.id;
        }
        else if (uplist != null && uplist.end >= DatabaseManager.SysTime)
        {
            // cfg is null for an unknown uplist.id, and cfg.below then throws.
            SiegeMachineConfig cfg = GetSiegeCfgById(uplist.id);
            return cfg.below;
        }
        return 0;
    }

    public void SetRecoveTime(int armyid, int time)
    {
        for (int i = 0; i < apparatusList.Count; i++)
        {
            // Writes the timestamp into every entry of that type; nothing is added if the type is
            // absent.
            if (apparatusList[i].type == armyid)
            {
                apparatusList[i].recove = time;
            }
        }
    }

    public bool GetRecoveTime(int armyid)
    {
        int time = 0;
        for (int i = 0; i < apparatusList.Count; i++)
        {
            // When several entries share the type, the last one's recove is used. An absent type
            // leaves 0, which is never ahead of a non-negative SysTime.
            if (apparatusList[i].type == armyid)
            {
                time = apparatusList[i].recove;
            }
        }

        if (DatabaseManager.SysTime < time)
            return true;
        else
            return false;
    }

    public bool GetAllRecoveTime()
    {
        for (int i = 0; i < apparatusList.Count; i++)
        {
            // Returns true as soon as any entry's recovery value is still ahead of SysTime.
            if (DatabaseManager.SysTime < apparatusList[i].recove)
            {
                return true;
            }
        }
        return false;
    }

    public int GetRecoveTimeReturn(int armyid)
    {
        int time = 0;
        for (int i = 0; i < apparatusList.Count; i++)
        {
            if (apparatusList[i].type == armyid)
            {
                // Returns the raw value of the last matching entry, or 0 when the type is absent.
                time = apparatusList[i].recove;
            }
        }
        return time;
    }
}
