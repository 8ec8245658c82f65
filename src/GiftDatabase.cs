using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Dragon;

public class GiftDatabase
{

    private Dictionary<int, GiftConfig> Giftcfgs;
    private Dictionary<int, AllianceGiftConfig> AllianceGiftConfigs;
    private Dictionary<int, RechargeConfig> _rConfig;
    private List<GiftConfig> giftcfglist;
    private List<int> timelist;
    GiftConfig cfg;
    MonthCardConfig mCfg;
    private List<Dragon.GiftMapInfo> list;

    public bool isFristOpen = true;
    private GameObject gameObject;
    private List<GameObject> effList = new List<GameObject>();
    private List<GameObject> effectList;

    public int time = 0;
    public long limitGiftId = -1;
    public int limitGiftStartTime = -1;
    public int limitGiftEndTime = -1;
    public int limitGiftCurCount = -1;
    public int limitGiftMaxCount = -1;

    [NoToLua]
    public GiftDatabase()
    {
        _rConfig = ConfigManager.Instance.GetConfigs<RechargeConfig>();
        Giftcfgs = ConfigManager.Instance.GetConfigs<GiftConfig>();
        AllianceGiftConfigs = ConfigManager.Instance.GetConfigs<AllianceGiftConfig>();
        giftcfglist = new List<GiftConfig>();
        timelist = new List<int>();
        effectList = new List<GameObject>();
    }
    /// <summary>
    ///  获取礼包具体配置
    /// </summary>
    public GiftConfig GetGiftConfig(int giftid)
    {
        GiftConfig config;
        Giftcfgs.TryGetValue(giftid, out config);
        return config;
    }
    /// <summary>
    /// 所有正常礼包
    /// </summary>
    public GiftData[] GetGiftData()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        foreach (KeyValuePair<int, GiftConfig> kv in Giftcfgs)
        {
            GiftData giftdata = new GiftData();
            giftdata.SetData(kv.Value, platform);
            giftlist.Add(giftdata);
        }
        return giftlist.ToArray();
    }

    /// <summary>
    /// 过年特惠礼包具体数据
    /// </summary>
    public GiftData[] GetLimitGiftData(int id)
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        foreach (KeyValuePair<int, GiftConfig> kv in Giftcfgs)
        {
            GiftData giftdata = new GiftData();
            if (kv.Value.id == id)
            {
                giftdata.SetData(kv.Value, platform);
                giftlist.Add(giftdata);
            }
        }
        return giftlist.ToArray();
    }
    /// <summary>
    /// 初级礼包数据
    /// </summary>
    /// <returns></returns>
    public GiftData[] GetInferiorGift()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif

        List<GiftData> giftlist = new List<GiftData>();
        foreach (KeyValuePair<int, GiftConfig> kv in Giftcfgs)
        {
            GiftData giftdata = new GiftData();
            if (kv.Value.type == 1 && kv.Value.banner == -1 && kv.Value.fastSale == 0)
            {
                giftdata.SetData(kv.Value,platform, kv.Value.duration);
                giftlist.Add(giftdata);
            }
        }
        
        return giftlist.ToArray();
    }

    /// <summary>
    /// 特惠礼包具体数据
    /// </summary>
    /// <returns></returns>
    public GiftData[] GetLimitGift()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        foreach (KeyValuePair<int, GiftConfig> kv in Giftcfgs)
        {
            GiftData giftdata = new GiftData();
            if (kv.Value.fastSale == 1)
            {
                giftdata.SetData(kv.Value, platform);
                giftlist.Add(giftdata);
            }
        }

        return giftlist.ToArray();
    }
    /// <summary>
    ///  获取联盟礼包具体配置
    /// </summary>
    public AllianceGiftConfig GetAllianceGiftConfig(int AllianceGiftConfigId)
    {
        AllianceGiftConfig config;
        AllianceGiftConfigs.TryGetValue(AllianceGiftConfigId, out config);

        return config;
    }

    public GiftData[] GetGiftArray()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        foreach (KeyValuePair<int, AllianceGiftConfig> kv in AllianceGiftConfigs)
        {
            GiftData giftdata = new GiftData();
            giftdata.SetData(kv.Value, platform);
            giftlist.Add(giftdata);
        }
        return giftlist.ToArray();
    }

    public GiftData[] GetUserGiftArray()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        for (int i = 0; i < giftcfglist.Count; i++)
        {
            GiftData giftdata = new GiftData();
            giftdata.SetData(giftcfglist[i], platform, timelist[i]);
            giftlist.Add(giftdata);
        }
        giftlist.Sort((a, b) =>
        {
            return b.giftConfig.order.CompareTo(a.giftConfig.order);
        });
        return giftlist.ToArray();
    }

    public GiftData[] GetGiftCardArray()
    {
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        List<GiftData> giftlist = new List<GiftData>();
        GiftData[] datalist = GetGiftData();
        int num = 0;
        for (int i = 0; i < datalist.Length; i++)
        {
            GiftData giftdata = new GiftData();
            if (datalist[i].giftConfig.order == 0)
            {
                giftdata.SetData(datalist[i].giftConfig, platform);
                giftlist.Add(giftdata);
                for (int j = 0; j < giftcfglist.Count; j++)
                {
                    if (giftcfglist[j].id == datalist[i].giftConfig.id)
                    {
                        giftlist.Remove(giftdata);
                    }
                }
            }

            if (datalist[i].giftConfig.order == 14)
            {
                if (giftcfglist.Count == 0)
                {
                    giftdata.SetData(datalist[i].giftConfig, platform);
                    giftlist.Add(giftdata);
                    continue;
                }

                for (int j = 0; j < giftcfglist.Count; j++)
                {
                    if (giftcfglist[j].id == datalist[i].giftConfig.id)
                    {
                        giftdata.SetData(datalist[i].giftConfig, platform);
                        giftlist.Remove(giftdata);
                        num = 0;
                    }
                    else if (datalist[i].giftConfig.id > giftcfglist[j].id && num == 0)
                    {
                        num++;
                        giftdata.SetData(datalist[i].giftConfig, platform);
                        giftlist.Add(giftdata);
                    }
                }
            }
        }

        return giftlist.ToArray();
    }

    public RechargeConfig CheckGift(GiftConfig config)
    {
        RechargeConfig rConfig = null;
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        if (platform == "android")
        {
            rConfig = _rConfig[config.rechargeAndroid];
        }
        else if (platform == "ios")
        {
            rConfig = _rConfig[config.rechargeIOS];
        }

        return rConfig;
    }


    /// <summary>
    /// 设置礼包显示内容和时间
    /// </summary>
    /// <param name="list"></param>
    public void SetGiftList(List<Dragon.GiftMapInfo> list)
    {
        this.list = list;
        giftcfglist.Clear();
        timelist.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            GiftConfig giftcfg = GetGiftConfig(list[i].id);
            if (giftcfg == null)
                continue;
            giftcfglist.Add(giftcfg);
            timelist.Add(list[i].time);
        }
        Message.instance.Send((int)MessageID.MSG_REFRESH_TIMELIMIT_GIFT);
    }

    public void SetNowShowGift(int id)
    {
        cfg = GetGiftConfig(id);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                time = list[i].time;
            }
        }

        //月卡处理
        if (cfg == null) {
            mCfg = DatabaseManager.RechargeDatabase.GetMonthCardCfg(id);
        }
    }

    public void OpenGiftDetailsView()
    {
        if (GameMain.instance.IsAuditVersion)
            return;
        string platform = string.Empty;
        platform = "android";
#if UNITY_ANDROID
        platform = "android";
#elif UNITY_IPHONE
        platform = "ios";
#endif
        if (cfg != null) {
            UIManager.Instance.ShowLuaView("GiftDetailsView", UILayer.Pupop, false, cfg, platform, null, 2);
            Message.instance.Send((int)MessageID.MSG_SET_MAIN_BUTTONS_ACTIVE, true);
        }
        else {
            UIManager.Instance.ShowLuaView("RewardDetailsView", UILayer.Pupop, false, mCfg);
            Message.instance.Send((int)MessageID.MSG_SET_MAIN_BUTTONS_ACTIVE, true);
        }
    }

    /// <summary>
    /// 备用方法
    /// </summary>
    public void SetNowShowGift(int show, int time)
    {
        this.time = time;
        cfg = GetGiftConfig(show);
        Message.instance.Send((int)MessageID.MSG_GIFTSHOW_TIME);
    }

    public string SetGiftTime()
    {
        DateTime dateTime = DatabaseManager.ServerTime;
        int hour = 23 - dateTime.Hour;
        int sec = 59 - dateTime.Second;
        int min = 59 - dateTime.Minute;
        string str = string.Format("{0}:{1}:{2}", hour.ToString().PadLeft(2,'0'), min.ToString().PadLeft(2, '0'), sec.ToString().PadLeft(2, '0'));
        return str;
    }


    public void ChackOpenGift()
    {
        TimerManager.instance.Add(new TimerManager.TimerCallBack((value) =>
        {
            if (GuideManager.instance.IsGuide || GuideManager.instance.IsOtherGuide)
                return;
            if (isFristOpen && !DatabaseManager.MapDatabase.isExile && UIManager.Instance.IsShowView("MainUIView"))
            {
               OpenGiftDetailsView();
               isFristOpen = false;
            }          
        }), 1, 1, false);
    }

    public void SendRequestGift()
    {
        Client.Instance.ClientSender.UserRechargeGiftInfoReq();
        Client.Instance.ClientSender.UserShowGiftReq();
    }

    public string GetGiftRes(GiftConfig cfg)
    {
        ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (config != null)
        {
            return config.pathWithName;
        }
        else
            return "libao1";
    }

    public string GetGiftRes(AllianceGiftConfig cfg)
    {
        ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (config != null)
        {
            return config.pathWithName;
        }
        else
            return "libao1";
    }

    public void GetEff(Transform eftParent, bool isMonthCard)
    {
        GameObject eff = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Effect/Effect_UI_libao_biankuang"));
        if (eff != null && eftParent.Find(eff.name) == null)
        {
            gameObject = eff;
            effectList.Add(gameObject);
            gameObject.transform.parent = eftParent;
            gameObject.transform.localPosition = new Vector3(0,4,0);
            gameObject.transform.localScale = new Vector3(98, 100, 100);
        }
        else if (eff != null)
        {
            UnityEngine.Object.Destroy(eff);
        }
    }

    public void SetEffRenderQueue()
    {
        for (int i = 0; i < effList.Count; i++)
        {
            GameObject go = effList[i];
            if (go != null)
            {
                if (UIManager.Instance.IsShowView("GiftDetailsView"))
                {
                    go.SetActive(false);
                }
                else
                    go.SetActive(true);
            }
        }
    }

    public void Clear()
    {
        if (gameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(gameObject);
        }

        for (int i = 0; i < effectList.Count; i++)
        {
            if (effectList[i] != null)
                UnityEngine.Object.DestroyImmediate(effectList[i].gameObject);
        }
        effectList.Clear();
    }

    public void SetEquipEft(GameObject grid,int num)
    {
        UIGrid tabs = grid.GetComponent<UIGrid>();
        GameObject libaoeftGo = Resources.Load("Prefabs/Effect/LibaoTishiEffect") as GameObject;
       
        for (int i=0; i<num;i++)
        {
            GameObject go = PoolManager.Instance.GetGameObject(libaoeftGo, tabs.transform);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = new Vector3(0,90,0);
            effectList.Add(go);
        }
        tabs.Reposition();
    }
}
