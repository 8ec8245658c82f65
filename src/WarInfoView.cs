/*
 * Builds the battle report hub: one summary row per report category, with the first spy report
 * before them and the first hospital report after them, plus tab buttons to the other information
 * views. Enable requests the category list and, when needed, spy and hospital data. Every response
 * message leads to SetWarInfoView, which rebuilds the scroll list from WarInfoDatabase and
 * InformationDatabase. WarInfoCommonConfig pairs a category's first entry with its sort type and
 * fills its names on creation. A repeating timer ages the summary rows' DurationTimer between
 * responses, and four track points mark the tab buttons while the view is active.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class WarInfoCommonConfig
{
    public WarInfoData data;
    public WarInfoSortType type;

    public WarInfoCommonConfig(WarInfoData data, WarInfoSortType type)
    {
        this.data = data;
        this.type = type;
        // Creating a config runs SetWarInfoNames on its entry, so each summary row built by
        // SetWarInfoView passes through it.
        DatabaseManager.WarInfoDatabase.SetWarInfoNames(data);
    }
}


/// <summary>
/// 战报视图
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class WarInfoView : View, IMessage
{

    UILabel lbl_Title;
    UILabel lbl_Info;
    UILabel lbl_MilitaryInfo;
    UILabel lbl_WarInfo;
    UILabel lbl_Friend;


    //sp_list
    UIPanel panel;
    ScrollController scController;

    List<ScrollData> list;
    /// <summary>
    /// Reference to WarInfoDatabase.listWarInfoSort, keyed by category.
    /// </summary>
    Dictionary<WarInfoSortType, List<WarInfoData>> listWarInfo;
    /// <summary>
    /// timeId is 0 while no timer runs; startTime is the SysTime of the last DurationTimer update.
    /// </summary>
    int timeId;
    int startTime;

    /// <summary>
    /// Created once in Init and reused. Each rebuild rewrites their InformationData in place and
    /// adds them only when their source list is non-empty.
    /// </summary>
    ScrollData hospitalData;
    ScrollData investigationData;

    protected override void Start()
    {
        Init();
    }


    protected override void Enable(params object[] data)
    {
        scController.SetParent(scController.gameObject);
        RequestWarInfoView();
        Message.instance.Add((int)MessageID.ACTIVITY_RESPONSE, this);
        Message.instance.Add((int)MessageID.INFORMATION_LIST, this);
        Message.instance.Add((int)MessageID.INFORMATION_NEW_MSG, this);
        Message.instance.Add((int)MessageID.MAINUI_ADD_NOTIFY, this);
        Message.instance.Add((int)MessageID.RefreshSpyInfo, this);
        Message.instance.Add((int)MessageID.RefreshHospitalInfo, this);
        
        // Spy and hospital data are requested again only when there is a pending point or nothing
        // is cached.
        ReqsSpyInfo();
        ReqsHospitalInfo();
        // Track points are enabled for the visit and disabled again in Dormancy.
        DatabaseManager.TrackPointDatabase.SetPointsEnable(mTrackPoints, true);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.ACTIVITY_RESPONSE, this);
        Message.instance.Remove((int)MessageID.INFORMATION_NEW_MSG, this);
        Message.instance.Remove((int)MessageID.INFORMATION_LIST, this);
        Message.instance.Remove((int)MessageID.MAINUI_ADD_NOTIFY, this);
        Message.instance.Remove((int)MessageID.RefreshSpyInfo, this);
        Message.instance.Remove((int)MessageID.RefreshHospitalInfo, this);
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
        DatabaseManager.TrackPointDatabase.SetPointsEnable(mTrackPoints, false);
    }

    public override void Destroy()
    {
        scController.Dispose();
        base.Destroy();
    }

    protected override void Adaptive()
    {
        // Same layout rule as WarInfoListView: an extra device height of 120 on a 900-high panel
        // gives a y argument of -510 and a height of 1020.
        int offset_y = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0, -(offset_y + panel.height) * 0.5f, panel.width, panel.height + offset_y);
    }
    /// <summary>
    /// Track points for the war info, friend, military and info tab buttons, in that index order.
    /// </summary>
    TrackPoint[] mTrackPoints = new TrackPoint[4];
    void Init()
    {
        panel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        scController = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        scController.AddPrefab("WarInfoCommon", ResourceManager.instance.GetABResource("View", "WarInfoCommon"));
        scController.AddPrefab("InformationItem", ResourceManager.instance.GetABResource("View", "InformationItem"));
        lbl_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        lbl_Info = GetChild("Bottom/Grid/Btn_Info/Lbl_Title").GetComponent<UILabel>();
        lbl_MilitaryInfo = GetChild("Bottom/Grid/Btn_MilitaryInfo/Lbl_Title").GetComponent<UILabel>();
        lbl_WarInfo = GetChild("Bottom/Grid/Btn_WarInfo/Lbl_Title").GetComponent<UILabel>();
        lbl_Friend = GetChild("Bottom/Grid/Btn_Friend/Lbl_Title").GetComponent<UILabel>();
        lbl_Title.text = LanguageManager.Instance.GetLanguage("WAR_INFO");
        lbl_Info.text = LanguageManager.Instance.GetLanguage("INFO");
        lbl_MilitaryInfo.text = LanguageManager.Instance.GetLanguage("MILITARY");
        lbl_WarInfo.text = LanguageManager.Instance.GetLanguage("WAR_INFO");
        lbl_Friend.text = LanguageManager.Instance.GetLanguage("FriendInfo");
        // Both information rows share one item prefab and its sizes; SetInvestigationInfo and
        // SetHospitalInfo fill in their content.
        hospitalData = new ScrollData("InformationItem", 602, 116, new InformationData(false, true), -298,2);
        investigationData = new ScrollData("InformationItem", 602, 116, new InformationData(false, true), -298, 2);
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Info")).onClick = OnclickToInfo;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Friend")).onClick = OnclickToFriend;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_MilitaryInfo")).onClick = OnclickToMilitaryInfo;
        var prefab = GetChild("Bottom/Grid/Btn_WarInfo/Spr_TrackPoint");
        this.mTrackPoints[0] = new TrackPoint(ePointType.WarInfo,prefab);

        prefab = GetChild("Bottom/Grid/Btn_Friend/Spr_TrackPoint");
        this.mTrackPoints[1] = new TrackPoint(ePointType.FriendInfo, prefab);

        prefab = GetChild("Bottom/Grid/Btn_MilitaryInfo/Spr_TrackPoint");
        this.mTrackPoints[2] = new TrackPoint(ePointType.Military, prefab);

        prefab = GetChild("Bottom/Grid/Btn_Info/Spr_TrackPoint");
        this.mTrackPoints[3] = new TrackPoint(ePointType.Info, prefab);

    }

    public void RequestWarInfoView()
    {
        Client.Instance.ClientSender.SendWarReportTypeReq();
    }

    void ReqsSpyInfo()
    {
        // Requests spy reports when the Investigation point count is above 0 or no spy info is
        // cached; otherwise the cached list is reused. ReqsHospitalInfo applies the same rule to
        // hospital data.
        var point = DatabaseManager.TrackPointDatabase.GetPoint(ePointType.Investigation);
        if (point > 0 || DatabaseManager.InformationDatabase.SpyInfos.Count <= 0)
        {
            Client.Instance.ClientSender.SpyInfoReq();
        } 
    }

    void ReqsHospitalInfo()
    {
        var point = DatabaseManager.TrackPointDatabase.GetPoint(ePointType.HospitalInfo);
        if (point > 0 || DatabaseManager.InformationDatabase.HospitalInfos.Count <= 0)
        {
            Client.Instance.ClientSender.HospDeadMsgReq();
        }
        
    }
    /// <summary>
    /// Rebuilds in a fixed order: spy row, one row per non-empty category using its first entry,
    /// then the hospital row. Keys are sorted because Dictionary enumeration order is not
    /// guaranteed, which gives ascending enum order. Example: categories holding 3 and 0 entries
    /// yield one summary row.
    /// </summary>
    public void SetWarInfoView()
    {
        listWarInfo = DatabaseManager.WarInfoDatabase.listWarInfoSort;

        list = new List<ScrollData>();
        //添加侦查报告
        SetInvestigationInfo();

        if (listWarInfo != null && listWarInfo.Count > 0)
        {
            List<WarInfoSortType> listSortKeys = new List<WarInfoSortType>(listWarInfo.Keys);
            listSortKeys.Sort();
            for (int i = 0; i < listSortKeys.Count; i++)
            {
                if (listWarInfo.ContainsKey(listSortKeys[i]))
                {
                    List<WarInfoData> data = listWarInfo[listSortKeys[i]];
                    if (data != null && data.Count > 0)
                    {
                        // The trailing 1, against 2 for the rows built in Init, marks summary
                        // rows; TimerCallBack advances only extraInfo 1 entries and casts them to
                        // WarInfoCommonConfig.
                        list.Add(new ScrollData("WarInfoCommon", 602, 116, new WarInfoCommonConfig(data[0], listSortKeys[i]), -298, 1));
                    }
                }
            }
        }

        //添加医院战报
        SetHospitalInfo();
        scController.SetData(list);
        // startTime restarts on each rebuild; the timer is created once and runs until Dormancy
        // removes it.
        startTime = DatabaseManager.SysTime;
        if (timeId == 0)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 60, int.MaxValue);
        }
    }
    /// <summary>
    /// Fills the shared spy row from the first SpyInfos entry. The target label depends on
    /// spy_type: a fixed text for Base, the map field name for Resource, the building name for
    /// Build (empty without a config) and a siege title for Siege. Build reports name the alliance;
    /// other reports use InvestigationMsg with the target's name when the player spied, or
    /// InvestigationMsg2 with the spy's name when the player was spied on.
    /// </summary>
    void SetInvestigationInfo() 
    {
        List<SpyInfoData> infos = DatabaseManager.InformationDatabase.SpyInfos;
        if (infos.Count > 0)
        {
            var iData = (InformationData)( (ScrollData)investigationData).data;
            SpyInfo info = infos[0].data;
            iData.type = InformationType.InvestigationInfo;
            iData.title = LanguageManager.Instance.GetLanguage("ReconTitle");
            iData.icon = "zhenchabaogao";
            string strType = string.Empty;
            if (info.spy_type == (int)eSpyType.Base)
            {
                strType = LanguageManager.Instance.GetLanguage("2010101"); ;
            }
            else if (info.spy_type == (int)eSpyType.Resource)
            {
                strType = DatabaseManager.MapDatabase.GetMapFieldName(info.resource_type);
            }
            else if (info.spy_type == (int)eSpyType.Build)
            {
                var config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(info.iBuildID);
                if (config != null)
                {
                    strType = LanguageManager.Instance.GetLanguage(config.name.ToString());
                }
            }else if (info.spy_type == (int)eSpyType.Siege)
            {
                strType = LanguageManager.Instance.GetLanguage("BattleSiegeScTitle");
            }

            if (info.spy_type == (int)eSpyType.Build)
            {
                iData.msg = string.Format(LanguageManager.Instance.GetLanguage("InvestigationMsg"),
                GameUtils.BytesToString(info.sAllianceName), strType);
            }
            else
            {
                var player = DatabaseManager.PlayerDatabase.Player;
                if (player.uid == info.spyer.uid)
                {
                    string targetPlayerName = DatabaseManager.BattleDatabase.GetWarPlayerName(info.spieder);
                    iData.msg = string.Format(LanguageManager.Instance.GetLanguage("InvestigationMsg"),
                        targetPlayerName, strType);
                }
                else if (player.uid == info.spieder.uid)
                {
                    string sourcePlayerName = DatabaseManager.BattleDatabase.GetWarPlayerName(info.spyer); 
                    iData.msg = string.Format(LanguageManager.Instance.GetLanguage("InvestigationMsg2"),
                        sourcePlayerName, strType);
                }
            }
            iData.time = info.time_stamp;
            list.Add(investigationData);
        }
        
    }

    /// <summary>
    /// Fills the shared hospital row from the first HospitalInfos entry: a red [SYS] tag in NGUI
    /// colour markup before the title, the army count in the message and the unread hospital count
    /// as num.
    /// </summary>
    void SetHospitalInfo()
    {
        List<HospitalInfoData> infos = DatabaseManager.InformationDatabase.HospitalInfos;
        if (infos.Count > 0)
        {
            var iData = (InformationData)((ScrollData)hospitalData).data;
            HospitalInfoData info = infos[0];
            iData.type = InformationType.HospitalInfo;
            iData.title = "[ff0000][SYS][-] " + LanguageManager.Instance.GetLanguage("1000");
            iData.icon = "ico_friend_newfriend";
            iData.msg = string.Format(LanguageManager.Instance.GetLanguage("HospitalInfoDesc"),info.GetArmyNum());
            iData.time = info.time;
            iData.num = DatabaseManager.InformationDatabase.UnReadHospitalInfoNum;
            list.Add(hospitalData);
        }
    }

    /// <summary>
    /// Adds the elapsed SysTime to each summary row's DurationTimer and moves startTime forward so
    /// no interval is counted twice. Example: 1000 to 1060 adds 60.
    /// </summary>
    void TimerCallBack(int value)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if ((int)list[i].extraInfo == 1)
            {
                WarInfoCommonConfig config = (WarInfoCommonConfig)list[i].data;
                config.data.DurationTimer += DatabaseManager.SysTime - startTime;
            }
        }       
        startTime = DatabaseManager.SysTime;
        scController.Refresh();
    }


    void OnclickToInfo(GameObject go)
    {
        // Each tab clears the list and cached war data before switching and records the new view
        // as crtSelectView.
        ClearData();
        UIManager.Instance.HideView("WarInfoView");
        UIManager.Instance.ShowView("InformationView");
        UIManager.Instance.crtSelectView = "InformationView";
    }

    void OnclickToMilitaryInfo(GameObject go)
    {
        ClearData();
        UIManager.Instance.HideView("WarInfoView");
        UIManager.Instance.ShowView("MilitaryInfoView");
        UIManager.Instance.crtSelectView = "MilitaryInfoView";
    }

    void OnclickToFriend(GameObject go)
    {
        ClearData();
        UIManager.Instance.HideView("WarInfoView");
        UIManager.Instance.ShowView("FriendView");
        UIManager.Instance.crtSelectView = "FriendView";
    }

    void OnClickBack(GameObject go)
    {
        ClearData();
        UIManager.Instance.HideView<WarInfoView>("WarInfoView");

        // Returns to CrossServerView while the world map is cross-server, otherwise to the main
        // UI.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            UIManager.Instance.ShowView("CrossServerView");
        }
        else
        {
            UIManager.Instance.ShowView<MainUIView>("MainUIView");
        }
    }

    void ClearData()
    {
        scController.Clear();
        // Also clears WarInfoDatabase's cached reports, which Enable requests again on the next
        // visit.
        DatabaseManager.WarInfoDatabase.ClearWarinfoData();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // All five list and refresh messages rebuild the whole view. MAINUI_ADD_NOTIFY carries a
        // point type in data[0]: Investigation or HospitalInfo runs the matching request check,
        // and other types are ignored.
        switch (cmd)
        {
            case (int)MessageID.INFORMATION_NEW_MSG:
            case (int)MessageID.ACTIVITY_RESPONSE:
            case (int)MessageID.RefreshSpyInfo:
            case (int)MessageID.RefreshHospitalInfo:
            case (int)MessageID.INFORMATION_LIST:
                SetWarInfoView();
                break;
            case (int)MessageID.MAINUI_ADD_NOTIFY:
                var type = (ePointType)data[0];
                if ( type== ePointType.Investigation)
                {
                    ReqsSpyInfo();
                }
                else if (type == ePointType.HospitalInfo)
                {
                    ReqsHospitalInfo();
                }
                break;
        }
    }
}
