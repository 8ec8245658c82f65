/*
 * Shows one war report in detail: a header with the win or loss state, a scroll list of rows
 * chosen by report type, and buttons to view the battle process, delete the report and share it to
 * chat. Start caches widgets, wires the clicks and registers the row prefabs. Enable reads whether
 * the view came from chat and who sent the report, then subscribes to four server messages. The
 * detail message calls InitDetailInfo, which rebuilds the row list, lays out the buttons and hands
 * the rows to the scroll controller. It then reruns the chat handler to decide whether delete is
 * shown. Dormancy unsubscribes and empties the lists so the instance can show another report
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(IsFull = true, Layer = UILayer.Default)]
public class WarInfoDetailView : View, IMessage
{
    private UILabel Lbl_Title;
    private UILabel Lbl_Little;
    private GameObject btn_Detail;
    private GameObject btn_Delete;
    private UILabel lbl_Detail;
    private WarInfoData warData;
    private UILabel Lab_allsoldierDis;//士兵总数

    private UIPanel panel;
    private ScrollController scController;
    private List<ScrollData> list;

    //士兵图标加载
    private UIPanel battlePanel;
    private List<ScrollData> battleList;

    private UISprite Img_Title;
    private GameObject mBtnShare;
    private GameObject mSharePanel;
    private GameObject mBtnAll;
    private GameObject mBtnWorld;

    /// <summary>
    /// Open state of the share sub-panel. Enable and each share action reset it to false, and the
    /// share button flips it.
    /// </summary>
    private bool isShowShare = false;

    /// <summary>
    /// Category derived from the report in SetWarSortType. The back button uses it to clear unread
    /// counts and reopen the list on that category.
    /// </summary>
    private WarInfoSortType sortType = WarInfoSortType.None;

    bool isMy = false;
    bool isAllSoldierDie = false;

    /// <summary>
    /// Copy of the database flag taken in Enable. It decides where back and chat deletion lead,
    /// which delete rule applies, and whether ownership is checked.
    /// </summary>
    bool isOpenFromChat = false;
    /// <summary>
    /// True for reports opened from the list, or from chat when the sender uid equals the local
    /// player's uid. It controls the share button and the delete button when the view is opened
    /// from chat.
    /// </summary>
    bool isSelfWar = false;
    /// <summary>
    /// Uid of the chat sender, passed as the second Enable argument. It keeps its previous value
    /// when Enable gets fewer arguments.
    /// </summary>
    long sendUid = 0;
    Transform bottom;

    protected override void Start()
    {
        mBtnShare = GetChild("Bottom/Btn_ShareWarInfoDetail").gameObject;
        mBtnShare.transform.Find("Lbl_Title").GetComponent<UILabel>().text = 
            LanguageManager.Instance.GetLanguage("ShareWarInfo");
        mSharePanel = GetChild("Bottom/Btn_ShareWarInfoDetail/ShareBtn").gameObject;

        mBtnAll = GetChild("Bottom/Btn_ShareWarInfoDetail/ShareBtn/Btn_All").gameObject;
        bottom = GetChild("Bottom/Sprite").transform;
        mBtnAll.transform.Find("Lbl_Title").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("ShareAllWarInfo");
        mBtnWorld = GetChild("Bottom/Btn_ShareWarInfoDetail/ShareBtn/Btn_World").gameObject;
        mBtnWorld.transform.Find("Lbl_Title").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("ShareWorldWarInfo");

        UIEventListener.Get(mBtnShare).onClick = OnClickShareBtn;
        UIEventListener.Get(mBtnAll).onClick = OnClickShareAllBtn;
        UIEventListener.Get(mBtnWorld).onClick = OnClickShareWorldBtn;

        mSharePanel.SetActive(false);

        Lbl_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        Lab_allsoldierDis = GetChild("Top/Lab_allsoldierDis").GetComponent<UILabel>();
        Lbl_Little = GetChild("Top/ImgLittleTitle/Lbl_Little").GetComponent<UILabel>();
        lbl_Detail = GetChild("Bottom/Btn_WarInfoDetail/Lbl_Title").GetComponent<UILabel>();
        Img_Title = GetChild("Top/Img_Title").GetComponent<UISprite>();
        lbl_Detail.text = LanguageManager.Instance.GetLanguage("WarinfoProcessTip");
        btn_Detail = GetChild("Bottom/Btn_WarInfoDetail");
        btn_Delete = GetChild("Top/Btn_Delete");

        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnclickBackToWarInfoView;
        UIEventListener.Get(btn_Detail).onClick = OnclickToBattleDetail;
        UIEventListener.Get(btn_Delete).onClick = OnclickDelete;

        panel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        scController = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        // Keys must match the names used by the ScrollData rows built below. Every row name this
        // view creates is registered in this block.
        scController.AddPrefab("WarInfoDetailView_PlayerInfo", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_PlayerInfo") as GameObject);
        scController.AddPrefab("WarInfoDetailView_ResourceInfo", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_ResourceInfo") as GameObject);
        scController.AddPrefab("WarInfoDetailView_ResistRewardInfo", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_ResistRewardInfo") as GameObject);
        scController.AddPrefab("WarInfoDetailView_ResourceCollection", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_ResourceCollection") as GameObject);
        scController.AddPrefab("WarInfoDetailViewRewardItem", ResourceManager.instance.GetABResource("View", "WarInfoDetailViewRewardItem") as GameObject);

        scController.AddPrefab("WarInfoDetailView_TradeResource", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_TradeResource") as GameObject);
        scController.AddPrefab("WarInfoDetailView_Title", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_Title") as GameObject);
        scController.AddPrefab("WarInfoDetailView_TradeInfo", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_TradeInfo") as GameObject);

        scController.AddPrefab("WarInfoDetailView_SiegeInfo", ResourceManager.instance.GetABResource("View", "WarInfoDetailView_SiegeInfo") as GameObject);

        scController.MoveCallBack = MoveCallBack;
    }

    protected override void Enable(params object[] data)
    {
        // The flag is stored in the database rather than only in the field, so an Enable call with
        // no arguments reuses the last value.
        if (data.Length > 0)
            DatabaseManager.WarInfoDatabase.isOpenFromChat = (bool)data[0];
        if (data.Length > 1)
            sendUid = (long)data[1];
        this.isOpenFromChat = DatabaseManager.WarInfoDatabase.isOpenFromChat;

        scController.SetParent(scController.gameObject);
        // Each subscription here has a matching Remove in Dormancy.
        Message.instance.Add((int)global::Command.WarReport_Detail_SC, this);
        Message.instance.Add((int)global::Command.War_Report_Del_SC, this);
        Message.instance.Add((int)global::Command.Chat_SC, this);
        Message.instance.Add((int)global::Command.Chat_View_Del_SC, this);
        Lab_allsoldierDis.text = string.Empty;

        isShowShare = false;
        mSharePanel.SetActive(isShowShare);
    }

    protected override void Adaptive()
    {
        // The list panel grows by the extra device height and stays centred on it. For example, 60
        // extra pixels give a 570-high panel centred at y -285.
        int subY = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0, -(subY + 510) * 0.5f, panel.width, 510 + subY);
    }
    protected void NewAdaptive()
    {
        // Adds 100 to the current height and recentres, so the result depends on Adaptive having
        // reset the size first. With no extra device height this gives 610, centred at y -305.
        panel.SetRect(0, -(panel.height + 100) * 0.5f, panel.width, panel.height + 100);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)global::Command.WarReport_Detail_SC, this);
        Message.instance.Remove((int)global::Command.War_Report_Del_SC, this);
        Message.instance.Remove((int)global::Command.Chat_SC, this);
        Message.instance.Remove((int)global::Command.Chat_View_Del_SC, this);
        // list is only created in InitDetailInfo, so it is still null if the view goes dormant
        // before any detail arrives.
        if (list != null)
        {
            list.Clear();
        }

        if (battleList != null)
        {
            battleList.Clear();
        }
        warData = null;
    }

    public override void Destroy()
    {
        scController.Dispose();
        base.Destroy();
    }

    private void MoveCallBack()
    {
        panel.Invalidate(true);
    }

    private void SetBtnShow(bool isSelf)
    {
        // The detail button moves left to -160 only when the share button is visible beside it;
        // otherwise it sits centred at 0.
        bottom.localPosition = new Vector3(0, 100, 0);
        mBtnShare.SetActive(isSelf);
        if (isSelf)
        {
            btn_Detail.transform.localPosition = new Vector2(-160, 55);
        }
        else
        {
            btn_Detail.transform.localPosition = new Vector2(0, 55);
        }
    }

    public void InitDetailInfo(WarInfoData data)
    {
        isSelfWar = false;
        long playerUid = DatabaseManager.PlayerDatabase.Player.uid;
        warData = data;
        SetWarSortType(warData);
        // A new list per report, so rows from a previous report never mix in. The Set methods
        // append to it before calling SetData.
        this.list = new List<ScrollData>();
        if (isOpenFromChat)
        {
            isSelfWar = playerUid == sendUid;
        }
        else
        {
            isSelfWar = true;
        }
        SetBtnShow(isSelfWar);
        // Hidden by default. The combat, monster and dragon branches show it again, so collection
        // and trade reports have no process button.
        btn_Detail.SetActive(false);
        // Must run before the switch because SetTrade's NewAdaptive grows the panel from its
        // current size.
        Adaptive();

        // Types not listed here, such as resource transport, add no rows and never call SetData.
        switch (data.Type)
        {
            case WarInfoType.PVPPlayerCombat:
            case WarInfoType.PVPResourceCombat:
            case WarInfoType.AllianceBaseCombat:
            case WarInfoType.MonsterRevenge:
            case WarInfoType.PVPSiegePlayer:
            case WarInfoType.PVPArmyAtkSiege:
                SetPVPDetail();
                break;
            case WarInfoType.ResourceCollection:
                SetResourceCollection();
                break;
            case WarInfoType.MonsterCombat:
                SetMonster();
                break;
            case WarInfoType.Trade:
                SetTrade();
                break;
            case WarInfoType.FightDragon:
                SetFightDragon();
                break;
        }

        // Revenge reports hide the share button and recentre the detail button even when the
        // report is the player's own.
        if (data.Type == WarInfoType.MonsterRevenge)
        {
            SetBtnShow(false);
        }

        // Siege reports get a grey process button; its click handler also returns early for that
        // type.
        if (data.Type == WarInfoType.PVPSiegePlayer)
            btn_Detail.GetComponent<UISprite>().spriteName = "Btn_gray";
        else
            btn_Detail.GetComponent<UISprite>().spriteName = "Btn_blue";

        if (data.Type == WarInfoType.MonsterRevenge)
        {
            mBtnShare.GetComponent<UISprite>().spriteName = "Btn_gray";
            mBtnShare.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            mBtnShare.GetComponent<UISprite>().spriteName = "Btn_blue";
            mBtnShare.GetComponent<BoxCollider>().enabled = true;
        }
    }

    private void SetWarSortType(WarInfoData data)
    {
        // The attacking or defending side is set first, then collection, transport and trade
        // override it regardless of side.
        if (data.IsAttacker)
        {
            this.sortType = WarInfoSortType.Attacker;
        }
        else
        {
            this.sortType = WarInfoSortType.Defender;
        }

        if (data.Type == WarInfoType.ResourceCollection)
        {
            this.sortType = WarInfoSortType.Collection;
        }
        else if (data.Type == WarInfoType.ResourceTransport)
        {
            this.sortType = WarInfoSortType.ResourceTransport;
        }
        else if (data.Type == WarInfoType.Trade)
        {
            this.sortType = WarInfoSortType.Trade;
        }
    }

    private void SetPVPDetail()
    {
        btn_Detail.SetActive(true);
        isAllSoldierDie = false;

        Lbl_Title.text = warData.WarInfoName;

        if (warData.Type == WarInfoType.MonsterRevenge)
        {
            if (warData.IsWinner)
            {
                Lbl_Little.text = LanguageManager.Instance.GetLanguage("Win");
                Img_Title.spriteName = "banner_longchao";
            }
            else
            {
                Lbl_Little.text = LanguageManager.Instance.GetLanguage("Lose");
                Img_Title.spriteName = "banner_longchao";
            }
        }
        else if (warData.Type == WarInfoType.PVPSiegePlayer)
        {
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Win");
            Img_Title.spriteName = "pic_win";
        }
        else if (warData.IsWinner)
        {
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Win");
            Img_Title.spriteName = "pic_win";
        }
        else
        {
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Lose");
            Img_Title.spriteName = "pic_lose";
        }

        // The siege info row appears only when titleNum ends at 0. Siege starts at 0 and stays
        // there unless a resource row adds 1. Other types start at -2 and can reach at most -1, so
        // they never show it.
        int titleNum = -2;
        if (warData.Type == WarInfoType.PVPSiegePlayer)
        {
            titleNum = 0;
        }

        // At most one resource row is added: the loop stops at the first positive value. The inner
        // Count check is always true once a value has been found.
        List<int> list = new List<int>(warData.ResourceAdd.Values);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] > 0)
            {
                if (warData.ResourceAdd.Count > 0)
                {
                    this.list.Add(new ScrollData("WarInfoDetailView_ResourceInfo", 500, 180, warData, 0));
                    ++titleNum;
                }
                break;
            }
        }

        // The resist reward row is only offered when the view is opened from the report list.
        if (!isOpenFromChat && warData.IsResistReward)
        {
            this.list.Add(new ScrollData("WarInfoDetailView_ResistRewardInfo", 500, 165, warData, 0));
        }

        if (titleNum == 0)
        {
            this.list.Add(new ScrollData("WarInfoDetailView_SiegeInfo", 500, 40, warData, 0));
        }

        // Direct player and army-versus-siege combats use defencerList; the other combat types
        // read ArmyDefencerList. If the chosen list is null, no player rows are built.
        List<PlayerInfo> defenerList = warData.ArmyDefencerList;
        if (warData.Type == WarInfoType.PVPPlayerCombat || warData.Type == WarInfoType.PVPArmyAtkSiege)
        {
            defenerList = warData.defencerList;
        }

        if (defenerList != null)
        {
            Lab_allsoldierDis.text = string.Empty;
            // One row per index up to the longer side. For revenge, only the defender count is
            // used, so attacking entries beyond it get no row.
            int count = warData.AttackerList.Count > defenerList.Count ? warData.AttackerList.Count : defenerList.Count;
            if (warData.Type == WarInfoType.MonsterRevenge)
            {
                count = defenerList.Count;
            }
            float height, attUiHeight, defUiHeight;
            bool isMonster;
            for (int i = 0; i < count; i++)
            {
                isMonster = false;
                // Rows are at least 340 high and grow to the taller side. For example, 420 and 300
                // give 420, while 200 and 250 keep 340.
                height = 340;
                attUiHeight = 0;
                defUiHeight = 0;
                if (i < warData.AttackerList.Count)
                    attUiHeight = warData.AttackerList[i].Height;
                if (i < defenerList.Count)
                {
                    defUiHeight = defenerList[i].Height;
                    if(defenerList[i].isMonster)
                    {
                        isMonster = true;
                    }
                }

                if (attUiHeight > height || defUiHeight > height)
                {
                    height = attUiHeight > defUiHeight ? attUiHeight : defUiHeight;
                }
                this.list.Add(new ScrollData("WarInfoDetailView_PlayerInfo", 500, height, new WarInfoConfig(warData, false, i, isMonster), 0));
            }
        }

        scController.SetData(this.list, true);
    }

    void SetResourceCollection()
    {
        Lbl_Little.text = LanguageManager.Instance.GetLanguage("RESOURCE_COLLECTION_SUCCEED");
        Lbl_Title.text = warData.WarInfoName;
        Img_Title.spriteName = "pic_collect";
        this.list.Add(new ScrollData("WarInfoDetailView_ResourceCollection", 500, 385, warData, 0));
        scController.SetData(this.list, true);
    }

    void SetMonster()
    {
        btn_Detail.SetActive(true);

        Lbl_Title.text = warData.WarInfoName;
        if (warData.IsWinner)
        {
            Img_Title.spriteName = "pic_win";
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Win");
        }
        else
        {
            Img_Title.spriteName = "pic_lose";
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Lose");
        }
        // A first kill gets a taller reward row, 280 instead of 200.
        if (warData.isFirstKill)
        {
            this.list.Add(new ScrollData("WarInfoDetailViewRewardItem", 542, 280, warData, 0));
        }
        else
            this.list.Add(new ScrollData("WarInfoDetailViewRewardItem", 542, 200, warData, 0));

        // Same row layout as the combat case but with a 350 minimum, and defender entries are
        // never flagged as monsters.
        int count = warData.AttackerList.Count > warData.ArmyDefencerList.Count ? warData.AttackerList.Count : warData.ArmyDefencerList.Count;
        float height, attUiHeight, defUiHeight;
        for (int i = 0; i < count; ++i)
        {
            height = 350;
            attUiHeight = 0;
            defUiHeight = 0;
            if (i < warData.AttackerList.Count)
                attUiHeight = warData.AttackerList[i].Height;
            if (i < warData.ArmyDefencerList.Count)
                defUiHeight = warData.ArmyDefencerList[i].Height;

            if (attUiHeight > height || defUiHeight > height)
                height = attUiHeight > defUiHeight ? attUiHeight : defUiHeight;

            list.Add(new ScrollData("WarInfoDetailView_PlayerInfo", 500, height, new WarInfoConfig(warData, false, i, false), 0));
        }
        scController.SetData(this.list, true);

    }

    private void SetTrade()
    {
        Lbl_Title.text = warData.WarInfoName;
        Lbl_Little.text = warData.WarInfoListName;
        Img_Title.spriteName = "pic_maoyi";

        // Row order: base gold, then resource additions when any is positive, then the heading,
        // then one row per trade entry.
        if (warData.baseNum > 0)
            this.list.Add(new ScrollData("WarInfoDetailView_TradeResource", 500, 180, new TradeInfoConfig(warData.baseNum), 0));
        if (warData.addGoldNum > 0 || warData.addWoodNum > 0 || warData.addStoneNum > 0 || warData.addSteelNum > 0)
            this.list.Add(new ScrollData("WarInfoDetailView_TradeResource", 500, 180, new TradeInfoConfig(warData.addGoldNum, warData.addWoodNum, warData.addStoneNum, warData.addSteelNum), 0));

        //标题
        this.list.Add(new ScrollData("WarInfoDetailView_Title", 500, 42, LanguageManager.Instance.GetLanguage("TradeInfo_DetailTitle"), 0));
        //排行列表
        for (int i = 0; i < warData.tradeInfoList.Count; i++)
        {
            // Counts the positive resources in the entry. For example, gold and stone give 2, so
            // the row is 42 + 66 = 108 high; with none it stays 42.
            int curHeight = 0;
            if (warData.tradeInfoList[i].gold > 0)
            {
                curHeight++;
            }
            if (warData.tradeInfoList[i].wood > 0)
            {
                curHeight++;
            }
            if (warData.tradeInfoList[i].stone > 0)
            {
                curHeight++;
            }
            if (warData.tradeInfoList[i].steel > 0)
            {
                curHeight++;
            }
            if (curHeight > 0)
                this.list.Add(new ScrollData("WarInfoDetailView_TradeInfo", 500, 42 + (curHeight * 33), new TradeInfoConfig(warData.tradeInfoList[i], 42 + (curHeight * 33)), 0));
            else
                this.list.Add(new ScrollData("WarInfoDetailView_TradeInfo", 500, 42, new TradeInfoConfig(warData.tradeInfoList[i], 42), 0));
        }

        scController.SetData(this.list, true);

        // Trade reports never offer sharing. The bottom bar drops to y 5, overriding SetBtnShow's
        // y 100, and the panel grows by 100 to use the space.
        mBtnShare.SetActive(false);
        bottom.localPosition = new Vector3(0, 5, 0);
        NewAdaptive();
    }

    void SetFightDragon()
    {
        btn_Detail.SetActive(true);

        Lbl_Title.text = warData.WarInfoName;
        if (warData.IsWinner)
        {
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Win");
            Img_Title.spriteName = "pic_win";
        }
        else
        {
            Lbl_Little.text = LanguageManager.Instance.GetLanguage("Lose");
            Img_Title.spriteName = "pic_lose";
        }

        // Dragon rows follow the attacking list only, and isMonster is always false here.
        int count = warData.AttackerList.Count;     //多龙战报中，防御方是龙，防御方单位为0，所以攻击方，防御方单位相同
        float height, attUiHeight;
        bool isMonster;
        for (int i = 0; i < count; ++i)
        {    
            isMonster = false;
            height = 340;
            attUiHeight = 0;
            if (i < this.warData.AttackerList.Count)
                attUiHeight = this.warData.AttackerList[i].Height;
            // Multi-player dragon reports keep every row at 340.
            if (!warData.isMultiPlayer && attUiHeight > height)
            {   //单龙战力highest为0，防止算错
                height = attUiHeight;
            }
            this.list.Add(new ScrollData("WarInfoDetailView_PlayerInfo", 500, height, new WarInfoConfig(warData, false, i, isMonster), 0));
        }
        scController.SetData(this.list, true);
    }

    /// <summary>
    /// 返回战报列表
    /// </summary>
    private void OnclickBackToWarInfoView(GameObject go)
    {
        // Returns to the chat view when opened from chat. Otherwise it clears this category's
        // unread count, records it as the current sort type and reopens the list on it.
        UIManager.Instance.HideView("WarInfoDetailView");
        if (isOpenFromChat)
        {
            UIManager.Instance.ShowView("ChatView");
        }
        else
        {
            if (DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[sortType] > 0)
            {
                int num = DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[sortType];
                DatabaseManager.TrackPointDatabase.SetPoint(ePointType.WarInfo, num, -1);
                DatabaseManager.WarInfoDatabase.UnReadNumsDictionary[sortType] = 0;
            }
            DatabaseManager.WarInfoDatabase.currentSortType = sortType;

            string temp = LanguageManager.Instance.GetLanguage("WAR_INFO");
            UIManager.Instance.ShowView("WarInfoListView", temp, DatabaseManager.WarInfoDatabase.currentSortType);
        }
    }

    /// <summary>
    /// 进入战报详情
    /// </summary>
    private void OnclickToBattleDetail(GameObject go)
    {
        //战报详情暂时竟不能打开
        if (warData.Type == WarInfoType.PVPSiegePlayer)
            return;

        // Only the request is sent from here, keyed by the report's battle id.
        Client.Instance.ClientSender.WarReportBattleDetailReq(warData.Battle_id);
    }

    //对士兵排序
    int SortArmy(int a1, int a2)
    {
        int i = 0;

        int g1 = DatabaseManager.ArmyDatabase.GetArmyClassById(a1);
        int g2 = DatabaseManager.ArmyDatabase.GetArmyClassById(a2);

        int t1 = DatabaseManager.ArmyDatabase.GetArmyTypeById(a1);
        int t2 = DatabaseManager.ArmyDatabase.GetArmyTypeById(a2);
        //防炮兵，防御塔排到最后
        if (DatabaseManager.ArmyDatabase.GetArmyCfg(a1).armyType > 300)
            g1 = -1;
        if (DatabaseManager.ArmyDatabase.GetArmyCfg(a2).armyType > 300)
            g2 = -1;
        //先比较兵种，步骑射术
        if (t1 > t2)
        {
            i = 1;
        }
        else if (t1 < t2)
        {
            i = -1;
        }
        else
            i = 0;
        //再比较类型：步骑射术
        if (g1 > g2)
        {
            i = -1;
        }
        else if (g1 < g2)
        {
            i = 1;
        }
        return i;
    }

    private void OnclickDelete(GameObject go)
    {
        // The "from chat" rule asks the database about reward info with the flag set to true. The
        // list rule only checks IsResistReward. In both cases a blocked delete shows an alert and
        // sends nothing.
        bool isCollection = true;
        bool hasRewardInfo = DatabaseManager.WarInfoDatabase.ReturnInfo(warData, isCollection);
        List<long> idList = new List<long>();
        idList.Add(warData.LongId);
        if (isOpenFromChat)
        {
            if (hasRewardInfo)//如果包含，就不处理
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("CANNOT_DELETE_WARINFO_WITH_REWARD"), 260);
                return;
            }
        }
        else
        {
            if (warData.IsResistReward)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("CANNOT_DELETE_WARINFO_WITH_REWARD"), 260);
                return;
            }
        }
        // The request carries a one-element list holding this report's id.
        Client.Instance.ClientSender.SendWarReportDel(idList);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)global::Command.WarReport_Detail_SC:
                // Rebuilds the view, then reruns the Chat_SC branch with no payload to refresh the
                // delete button. That branch reads no payload, so the empty argument array is not
                // indexed.
                InitDetailInfo((WarInfoData)data[0]);
                RecvMsg((int)global::Command.Chat_SC);
                break;

            case (int)global::Command.War_Report_Del_SC:
                // Only replaces the stored report; closing the view happens in the
                // Chat_View_Del_SC branch.
                warData = (WarInfoData)data[0];
                break;

            case (int)global::Command.Chat_SC:
                // Runs for every chat message while subscribed. When opened from chat, delete
                // shows only for the player's own report without reward info; from the list it
                // always shows.
                bool hasRewardInfo1 = DatabaseManager.WarInfoDatabase.ReturnInfo(warData, false);
                if (isOpenFromChat)
                {
                    btn_Delete.SetActive(!hasRewardInfo1 && isSelfWar);
                }
                else
                {
                        btn_Delete.SetActive(true);
                }
                break;

            case (int)global::Command.Chat_View_Del_SC:
                // Closes the detail and returns to wherever it was opened from, using the recorded
                // sort type for the list.
                UIManager.Instance.HideView("WarInfoDetailView");
                if (isOpenFromChat == true)
                {
                    UIManager.Instance.ShowView("ChatView");
                }
                else
                {
                    string temp = LanguageManager.Instance.GetLanguage("WAR_INFO");
                    UIManager.Instance.ShowView("WarInfoListView", temp, DatabaseManager.WarInfoDatabase.currentSortType);
                }
                break;

        }
    }

    private void OnClickShareBtn(GameObject go)
    {
        // Opens or closes the channel choice under the share button.
        isShowShare = !isShowShare;
        mSharePanel.SetActive(isShowShare);
    }

    private void OnClickShareAllBtn(GameObject go)
    {
        // Alliance sharing needs a non-empty alliance id; otherwise only an alert is shown. The
        // panel closes either way.
        if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("HasnoAlliance"), 260);
        }
        else
        {
            SendWarInfoByType(ChatType.Alliance);
        }

        mSharePanel.SetActive(false);
        isShowShare = false;
    }

    private void OnClickShareWorldBtn(GameObject go)
    {
        SendWarInfoByType(ChatType.World);
        mSharePanel.SetActive(false);
        isShowShare = false;
    }

    void SendWarInfoByType(ChatType type)
    {
        if (warData != null)
        {
            // The whole report is serialized into the chat payload, tagged as a war info message.
            // Nothing is sent before a report has arrived.
            byte[] idByte = GameUtils.Serialize(warData);
            Client.Instance.ClientSender.SendChat(type, idByte, 0L, ChatExtType.WarInfo);
        }
    }
}
