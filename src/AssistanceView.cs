/*
 * Shows a popup of up to five activity rows (march queue, recruiting, research, trading, tasks),
 * each with a current/max count and a go button, plus a help tip the player can page through.
 * Start binds six TipGroup rows and loads the tip strings, and Enable subscribes to message 8038.
 * When that message arrives, RecvMsg calls SetView, which closes every row and then fills them
 * from the top with a running index, so only the activities the player has unlocked appear, with
 * no gaps. Each go button hides the popup and leads to its activity, and Dormancy undoes what
 * Enable set.
 */
using Dragon;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One row of the popup, bound to a child object that has Lbl_Title, Lbl_Info, Lbl_Full and
/// Btn_Send/Lbl_Send. Because this is a struct, groupList holds copies of group1..group6, but the
/// copies share the same GameObject and UILabel references, so Close and SetValue on a list element
/// still change the visible row.
/// </summary>
public struct TipGroup
{
    public GameObject go;
    public UILabel Lbl_Title;
    public UILabel Lbl_Info;
    public UILabel Lbl_Full;
    public GameObject Btn_Send;
    public UILabel Lbl_Send;
    public string title;

    /// <summary>
    /// Each Find expects its child to exist under trans. The send button's caption is set once here
    /// and never changed later.
    /// </summary>
    public TipGroup(Transform trans)
    {
        go = trans.gameObject;
        Lbl_Title = trans.Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Info = trans.Find("Lbl_Info").GetComponent<UILabel>();
        Lbl_Full= trans.Find("Lbl_Full").GetComponent<UILabel>();
        Btn_Send = trans.Find("Btn_Send").gameObject;
        Lbl_Send = trans.Find("Btn_Send/Lbl_Send").GetComponent<UILabel>();
        Lbl_Send.text = LanguageManager.Instance.GetLanguage("AssistanceView_GoInto");
        title = string.Empty;
    }

    public void Close() { go.SetActive(false); }

    /// <summary>
    /// title is a format string, with {0} for current and {1} for max. For current 1 and max 1 the
    /// full label is shown and the send button is hidden. For current 0 and max 1 the full label is
    /// hidden and the button is shown. An empty full falls back to the localized
    /// AssistanceView_FullTitle text.
    /// </summary>
    public void SetValue(string title, string info, int current, int max, string full = "")
    {
        go.SetActive(true);
        this.title = title;
        Lbl_Info.text = info;
        Lbl_Title.text = string.Format(title, current, max);

        if (full == string.Empty)
        {
            Lbl_Full.text = LanguageManager.Instance.GetLanguage("AssistanceView_FullTitle");
        }
        else
        {
            Lbl_Full.text = full;
        }

        if (current >= max)
        {
            Lbl_Full.enabled = true;
            Btn_Send.SetActive(false);
        }
        else
        {
            Lbl_Full.enabled = false;
            Btn_Send.SetActive(true);
        }
    }
}
[UI(Layer = UILayer.Pupop)]
public class AssistanceView : View, IMessage
{
    /// <summary>
    /// Filled in Start with group1..group6, in that order. SetView uses positions 0 to 4 at most,
    /// so the sixth row stays closed.
    /// </summary>
    private List<TipGroup> groupList = new List<TipGroup>();
    private List<string> helpStrList = new List<string>();

    /// <summary>
    /// Number of help strings loaded, read from keys Suggest_1 to Suggest_13.
    /// </summary>
    private int SuggestNum = 13;

    private TipGroup group1;
    private TipGroup group2;
    private TipGroup group3;
    private TipGroup group4;
    private TipGroup group5;
    private TipGroup group6;

    private GameObject Img_Selected;

    private UILabel Lbl_HelpTitle;
    private UILabel Lbl_Help;
    /// <summary>
    /// Position of the tip shown in helpStrList. It is kept in 0..Count-1 by SetView and by the
    /// left and right buttons.
    /// </summary>
    private int helpIndex;

    protected override void Start()
    {
        GetChild("Center/BackGround/Lbl_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AssistanceView_QuitTip");
        Img_Selected = GetChild("Center/BackGround/Btn_Tip/Img_Selected");
        group1 = new TipGroup(GetChild("Center/BackGround/TipGroup1").transform);
        group2 = new TipGroup(GetChild("Center/BackGround/TipGroup2").transform);
        group3 = new TipGroup(GetChild("Center/BackGround/TipGroup3").transform);
        group4 = new TipGroup(GetChild("Center/BackGround/TipGroup4").transform);
        group5 = new TipGroup(GetChild("Center/BackGround/TipGroup5").transform);
        group6 = new TipGroup(GetChild("Center/BackGround/TipGroup6").transform);
        groupList.Add(group1);
        groupList.Add(group2);
        groupList.Add(group3);
        groupList.Add(group4);
        groupList.Add(group5);
        groupList.Add(group6);

        for (int i = 1; i <= SuggestNum; i++)
        {
            helpStrList.Add(LanguageManager.Instance.GetLanguage("Suggest_" + i));
        }

        Lbl_HelpTitle = GetChild("Center/BackGround/Lbl_HelpTitle").GetComponent<UILabel>();
        Lbl_Help = GetChild("Center/BackGround/Lbl_Help").GetComponent<UILabel>();
        Lbl_HelpTitle.text = LanguageManager.Instance.GetLanguage("AssistanceView_HelpTitle");

        UIEventListener.Get(GetChild("Center/BackGround/Btn_Back")).onClick = BackOnclick;
        UIEventListener.Get(GetChild("Center/BackGround/Btn_Tip")).onClick = TipOnclick;
        UIEventListener.Get(GetChild("Center/BackGround/Btn_Left")).onClick = LeftOnclick;
        UIEventListener.Get(GetChild("Center/BackGround/Btn_Right")).onClick = RightOnclick;
    }

    protected override void Enable(params object[] data)
    {
        // SetView runs only when message 8038 is received. Opening the view alone shows no rows
        // until that message arrives.
        Message.instance.Add(8038, this);
        UIManager.Instance.HideView("BuildingView");

        // Set back to false in Dormancy.
        TaskSkipLogic.Instance.IsCloseHand = true;
    }

    protected override void Dormancy()
    {
        // Undoes the subscription from Enable, so a hidden view stops rebuilding.
        Message.instance.Remove(8038, this);

        UIManager.Instance.RemoveLinkContentByName("AssistanceView");

        TaskSkipLogic.Instance.IsCloseHand = false;
    }

    private void SetView()
    {
        // The checkmark starts cleared on every refresh. Only TipOnclick sets it again.
        Img_Selected.SetActive(false);

        // Index of the next free row. Each row shown increments it, so hidden activities leave no
        // empty slot.
        int index = 0;

        // 关闭所有tip
        for (int i = 0; i < groupList.Count; i++)
        {
            groupList[i].Close();
        }

        int nowNum;

        #region 行军队列
        nowNum = DatabaseManager.ArmyDatabase.currentTeam;
        // The march row is always shown, at position 0, and compares the current team count with
        // the battle queue maximum.
        UIEventListener.Get(groupList[index].Btn_Send).onClick = MarchTeamOnclick;
        groupList[index].SetValue(LanguageManager.Instance.GetLanguage("AssistanceView_MarchTitle"), LanguageManager.Instance.GetLanguage("AssistanceView_MarchInfo"),
            nowNum , DatabaseManager.BattleDatabase.GetMaxQueue());
        index++;
        #endregion

        #region 兵营
        if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Barrack))
        {
            // The maximum is the number of built training buildings among barrack, stable and
            // hunting, from 0 to 3. For example, barrack and stable built with one training entry
            // gives 1/2, and the button stays visible.
            nowNum = 0;
            int maxNum = 0;
            BuildingData barrack = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Barrack);
            BuildingData stable = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Stable);
            BuildingData hunting = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Hunting);
            int isOpenBarrack = barrack != null ? 1 : 0;
            int isOpenStable = stable != null ? 1 : 0;
            int isOpenHunting = hunting != null ? 1 : 0;
            maxNum = isOpenBarrack + isOpenStable + isOpenHunting;
            if (DatabaseManager.ArmyDatabase.trainingArmyList.Count > 0)
            {
                nowNum = DatabaseManager.ArmyDatabase.trainingArmyList.Count;
            }
            UIEventListener.Get(groupList[index].Btn_Send).onClick = RecruitOnclick;
            groupList[index].SetValue(LanguageManager.Instance.GetLanguage("AssistanceView_RecruitTitle"), LanguageManager.Instance.GetLanguage("AssistanceView_RecruitInfo"),
                nowNum , maxNum);
            index++;
        }
        #endregion

        #region 研究院
        if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.ResearchRoom))
        {
            // Research allows a single slot, so the row reads 1/1 (full, no button) while a
            // technology is upgrading, and 0/1 otherwise.
            nowNum = 0;
            if (DatabaseManager.TechnologyDatabase.IsLevelUpTechnology)
            {
                nowNum = 1;
            }
            UIEventListener.Get(groupList[index].Btn_Send).onClick = TechOnclick;
            groupList[index].SetValue(LanguageManager.Instance.GetLanguage("AssistanceView_TechTitle"), LanguageManager.Instance.GetLanguage("AssistanceView_TechInfo"), nowNum , 1);
            index++;
        }
        #endregion

        #region 交易所

        // Shown only when the building exists and the player belongs to an alliance. It reads 1/1
        // while a trade is running.
        if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.HdDiplomacy)
            && !string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
        {
            nowNum = 0;
            if (DatabaseManager.MarketDatabase.IsTrading())
            {
                nowNum = 1;
            }
            UIEventListener.Get(groupList[index].Btn_Send).onClick = TradeOnclick;
            groupList[index].SetValue(LanguageManager.Instance.GetLanguage("AssistanceView_TradeTitle"), LanguageManager.Instance.GetLanguage("AssistanceView_TradeInfo"),
                nowNum, 1);
            index++;
        }

        #endregion

        #region 任务
        int taskNeedLv = 0;
        // If the parameter does not parse as an int, the task row is skipped entirely.
        if (int.TryParse(LanguageManager.Instance.GetParameter("BarUnlockLevel"), out taskNeedLv))
        {
            // The pub has no level of its own (OtherBuildingConfig); the castle's opens it, as in IsOpenPub.
            if (DatabaseManager.BuildingDatabase.CastleBuilding.Level >= taskNeedLv)
            {
                // The task row compares FinishCount with a fixed 10 and uses the HasBeenComplete
                // text as its full label. It is the last row, so index is not advanced.
                UIEventListener.Get(groupList[index].Btn_Send).onClick = TaskOnclick;
                groupList[index].SetValue(LanguageManager.Instance.GetLanguage("AssistanceView_TaskTitle"), LanguageManager.Instance.GetLanguage("AssistanceView_TaskInfo"),
                    DatabaseManager.MissionDatabase.FinishCount, 10, LanguageManager.Instance.GetLanguage("HasBeenComplete"));
            }
        }
        #endregion 
        // The int overload of Random.Range excludes the upper bound, so with 13 strings the start
        // tip is one of 0..12.
        helpIndex = UnityEngine.Random.Range(0, helpStrList.Count);
        Lbl_Help.text = helpStrList[helpIndex];
    }


    /// <summary>
    /// 点击xx按钮的响应
    /// </summary>
    /// <param name="go"></param>
    private void BackOnclick(GameObject go)
    {
        // Sends message 8037 before leaving. The confirm path in TipOnclick sends the same
        // message.
        Message.instance.Send(8037);
        UIManager.Instance.Back();
        UIManager.Instance.HideView("AssistanceView");

    }

    /// <summary>
    /// 点击显示开启按钮
    /// </summary>
    /// <param name="go"></param>
    private void TipOnclick(GameObject go)
    {
        // Unchecking is immediate. Checking needs confirmation, and only the dialog callback
        // stores 1 and closes the popup.
        if (Img_Selected.activeSelf)
        {
            DatabaseManager.PlayerDatabase.IsOpenAssistance = 0;
            Img_Selected.SetActive(false);
        }
        else
        {
            UIManager.DialogCallBack callBack = () =>
            {
                DatabaseManager.PlayerDatabase.IsOpenAssistance = 1;
                Img_Selected.SetActive(true);
                Message.instance.Send(8037);
                UIManager.Instance.HideView("AssistanceView");
            };
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"), LanguageManager.Instance.GetLanguage("Assistanceview_CloseTip"), LanguageManager.Instance.GetLanguage("OK"), callBack, true);
        }
    }

    private void LeftOnclick(GameObject go)
    {
        // Steps backwards, wrapping from the first tip to the last.
        helpIndex--;
        if (helpIndex < 0)
        {
            helpIndex = helpStrList.Count - 1;
        }
        Lbl_Help.text = helpStrList[helpIndex];
    }

    private void RightOnclick(GameObject go)
    {
        // Steps forwards, wrapping from the last tip to the first.
        helpIndex++;
        if (helpIndex > (helpStrList.Count - 1))
        {
            helpIndex = 0;
        }
        Lbl_Help.text = helpStrList[helpIndex];
    }

    private void ConstructionOnclick(GameObject go)
    {
        UIManager.Instance.HideView("AssistanceView");
        Debug.Log("点击建筑队列。。。。。");
    }

    private void MarchTeamOnclick(GameObject go)
    {
        UIManager.Instance.HideView("AssistanceView");
        // Switching the game state to Map leaves the town, which is why the leave sound is played
        // afterwards.
        GameMain.instance.fsm.State = GameState.Map;
        TaskSkipLogic.Instance.CloseFinger(true);
        //退出关闭音效
        SoundManager.instance.Play(SoundIdType.Voice_ui_town_leave);
    }

    private void RecruitOnclick(GameObject go)
    {
        eBuildingType type = eBuildingType.Training;
        // Candidate buildings, in priority order. Every building that already has an entry in the
        // training list is removed, and the first remaining one is opened. For example, if only
        // the barrack is training, the stable is sent with message 2006.
        List<eBuildingType> types = new List<eBuildingType>() { eBuildingType.Barrack, eBuildingType.Stable, eBuildingType.Hunting };
        UIManager.Instance.HideView("AssistanceView");
        for (int i = 0; i < DatabaseManager.ArmyDatabase.trainingArmyList.Count; i++)
        {
            BuildingConfig bc = DatabaseManager.BuildingDatabase.GetBuildingConfig(DatabaseManager.ArmyDatabase.trainingArmyList[i].bid);
            if (bc != null)
            {
                types.Remove((eBuildingType)bc.buildingType);
            }
        }
        type = types[0];
        Message.instance.Send(2006, type, false);
    }
    private void TechOnclick(GameObject go)
    {
        UIManager.Instance.HideView("AssistanceView");
        // Message 2006 with a building type and false is also used by RecruitOnclick and
        // TradeOnclick to open that building.
        Message.instance.Send(2006, eBuildingType.Laboratory, false);
    }

    private void TradeOnclick(GameObject go)
    {
        UIManager.Instance.HideView("AssistanceView");
        Message.instance.Send(2006, eBuildingType.Market, false);
    }

    private void TaskOnclick(GameObject go)
    {
        UIManager.Instance.HideView("AssistanceView");
        // The return value of IsOpenPub is not used here.
        DatabaseManager.BuildingDatabase.IsOpenPub();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 8038:
                SetView();
                break;
        }
    }
}
