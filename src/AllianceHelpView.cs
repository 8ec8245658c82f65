/*
 * Shows the alliance help requests from AllianceDatabase.AllianceHelpInfo as pooled HelpItem rows,
 * with a help-all button and a daily contribution bar. Enable clears the rows, refreshes the bar,
 * requests the help list and subscribes to messages 3000 and 5005. ReceiveHelpInfo rebuilds the
 * rows with the player's own requests first, followed by other players' unfinished ones, and picks
 * between the active and grey help-all buttons. Message 5005 refreshes only the bar. Message 3000
 * hides this view and opens MainUIView. Help-all clears the rows and sends a help request with an
 * empty string.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;
using LuaInterface;

[UIAttribute(Layer=UILayer.Secondary,CommandType=typeof(AllianceHelpViewCommand),IsFull=true)]
public class AllianceHelpView : View,IMessage
{
    private GameObject _BtnReturn = null;
    private GameObject _BtnHelpAll = null; 
    private GameObject _BtnHelpAllGrey = null;
    private UILabel _LabHelpAllN = null;
    private UILabel _LabHelpAllG = null;
    private UILabel _LabHelpDevote = null;
    private UILabel _TitleLab = null;
    private UISprite _DevoteProgress = null;
    private UILabel _LabProgressValue = null;
    private UIGrid _Grid = null;
    private UIPanel _scrollviewPanel;
    private UIScrollView _ScrollView=null;
    private List<GameObject> _MemberItems = new List<GameObject>();
    public AllianceHelpView()
    {
        
    }
   protected  override void Start()
    {

       _LabHelpAllG = GetChild("Bottom/Btn_HelpAll_Grey/LabHelpAllG").GetComponent<UILabel>();
       _LabHelpAllN = GetChild("Bottom/Btn_HelpAll/LabHelpAllN").GetComponent<UILabel>();
       _Grid = GetChild("Top/ScrollView/Grid").GetComponent<UIGrid>();
       _ScrollView = GetChild("Top/ScrollView").GetComponent<UIScrollView>();
       _scrollviewPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
       _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
       _BtnHelpAll = GetChild("Bottom/Btn_HelpAll");
       _BtnHelpAllGrey = GetChild("Bottom/Btn_HelpAll_Grey");
       _TitleLab = GetChild<UILabel>("ViewTitle");
       _LabHelpDevote = GetChild("Top/Devote/Lab_DevoteValue").GetComponent<UILabel>();
       _DevoteProgress = GetChild("Top/Devote/Progress/Foreground").GetComponent<UISprite>();
       _LabProgressValue = GetChild("Top/Devote/Lab_ProgressValue").GetComponent<UILabel>();
       UIEventListener.Get(_BtnReturn).onClick += OnClickReturn; 
       UIEventListener.Get(_BtnHelpAll).onClick += OnClickHelpAll;
       UIEventListener.Get(_BtnHelpAllGrey).onClick += OnClickHelpAllGrey;
        Init();
        // The grey button is the default until ReceiveHelpInfo finds at least one request that can
        // be helped.
        _BtnHelpAllGrey.SetActive(true);
        _BtnHelpAll.SetActive(false);
    }

    private void OnClickHelpAllGrey(GameObject go)
    {
        // The grey button only shows a localized alert, and 260 is passed to AlertView unchanged.
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_ERROR"), 260);
    }

    /// <summary>
    /// Returns true when any other player's request has help_times below max_times, and false for
    /// an empty list. For example, another player's request at 2 of 5 returns true, while the
    /// player's own request at 0 of 5 does not count.
    /// </summary>
    private bool IsNeedHelp()
    {
        List<AllianceHelpInfo> helpInfos = DatabaseManager.AllianceDatabase.AllianceHelpInfo;
        if (helpInfos.Count < 1)
        {
            return false;
        }

        for (int i = 0; i < helpInfos.Count; i++)
        {
            if (helpInfos[i].uid != DatabaseManager.PlayerDatabase.Player.uid && helpInfos[i].help_times < helpInfos[i].max_times)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 接收帮助信息
    /// </summary>
    public void ReceiveHelpInfo()
    {
        List<AllianceHelpInfo> helpInfos = DatabaseManager.AllianceDatabase.AllianceHelpInfo;
        if (IsNeedHelp())
        {
            _BtnHelpAllGrey.SetActive(false);
            _BtnHelpAll.SetActive(true);
        }
        else
        {
            _BtnHelpAllGrey.SetActive(true);
            _BtnHelpAll.SetActive(false);
        }
        // Rows are ordered with the player's own requests first, whatever their counts, followed
        // by other players' requests whose help_times differs from max_times.
        List<AllianceHelpInfo> tempTable = new List<AllianceHelpInfo>();
        for (int i = 0; i < helpInfos.Count; i++)
        {
            if (helpInfos[i].uid == DatabaseManager.PlayerDatabase.Player.uid)
            {
                tempTable.Add(helpInfos[i]);
            }
        }
        for (int i = 0; i < helpInfos.Count; i++)
        {
            if (helpInfos[i].uid != DatabaseManager.PlayerDatabase.Player.uid && helpInfos[i].help_times != helpInfos[i].max_times)
            {
                tempTable.Add(helpInfos[i]);
            }
        }
        helpInfos = tempTable;
        // Pooled rows are returned before new ones are taken, so the grid holds only the current
        // list.
        ClearMemebers();
        for (int i = 0; i < helpInfos.Count; i++)
        {
            AllianceHelpInfo helpInfo = helpInfos[i];
            GameObject helpItemObj = PoolManager.Instance.GetAtPool("View", "HelpItem", _Grid.transform);
            UIHelpItem helpItem = helpItemObj.GetComponent<UIHelpItem>();
            // If SetData throws, the object goes back to the pool untracked and the remaining rows
            // are still built.
            try
            {
                helpItem.SetData(GameUtils.BytesToString(helpInfo.hid), helpInfo.uid, GameUtils.BytesToString(helpInfo.name), helpInfo.help_id, helpInfo.help_type, helpInfo.help_times, 
                    helpInfo.bid, helpInfo.help_level, helpInfo.max_times, helpInfo.icon);
                _MemberItems.Add(helpItemObj);
            }
            catch
            {
                Debugger.LogError("UIHelpItem error");
                PoolManager.Instance.AddToPool("HelpItem", helpItemObj);
               
            }
        }

        // The grid is repositioned at once, without smooth animation, and kept inside the panel,
        // then the scroll view resets to its start.
        _Grid.repositionNow = true;
        _Grid.Reposition();
        _Grid.animateSmoothly = false;
        _Grid.ConstrainWithinPanel();
        _ScrollView.ResetPosition();
        SetHelpDevoteProgress();
    }

    /// <summary>
    /// 清空列表
    /// </summary>
    private void ClearMemebers()
    {
        for (int i = 0; i < _MemberItems.Count; i++)
        {
            PoolManager.Instance.AddToPool("HelpItem",_MemberItems[i]);
        }
        _MemberItems.Clear();
        // Clearing rows also refreshes the contribution bar, so callers of ClearMemebers get an
        // updated bar as well.
        SetHelpDevoteProgress();
    }

    /// <summary>
    /// 设置帮助进度
    /// </summary>
    private void SetHelpDevoteProgress()
    {
        _LabHelpDevote.text = LanguageManager.Instance.GetLanguage("DayDevote");
        int maxValue = LanguageManager.Instance.GetParameter("AllianceHelpRewardDailyMax").ToInt();
        int currValue = DatabaseManager.AllianceDatabase.MyAllianceData.contribution;
        // The fill is the current contribution over the daily maximum from the parameter table.
        // For example, 150 of 300 gives a fill of 0.5 and the label "150/300".
        _DevoteProgress.fillAmount = currValue*1.0f/maxValue;
        _LabProgressValue.text = currValue+"/"+maxValue;
    }

    private void Init()
    {
        _LabHelpAllG.text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_ALL");
        _LabHelpAllN.text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP_ALL");
        _TitleLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP");
    }
    void Update()
    {

        
    }
    private void OnClickReturn(GameObject go)
    {
        UIManager.Instance.HideView("AllianceHelpView");
        UIManager.Instance.ShowView("AllianceManageView");
    }
    //一键帮助
    private void OnClickHelpAll(GameObject go)
    {
        // The rows are cleared before the request goes out, so they stay empty until
        // ReceiveHelpInfo rebuilds them.
        ClearMemebers();
        Client.Instance.ClientSender.RequestHelpAlliancePlayer("");
    }
 

    protected override void Enable(params object[] data)
    {
        ClearMemebers();
        SetHelpDevoteProgress();
        Client.Instance.ClientSender.RequestAllianceHelpList();
        // Both subscriptions are removed again in Dormancy.
        Message.instance.Add(3000, this);
        Message.instance.Add(5005, this);
    }
    protected override void Dormancy()
    {
        ClearMemebers();
        Message.instance.Remove(3000, this);
        Message.instance.Remove(5005, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 5005)
        {
            SetHelpDevoteProgress();
        }
        else if (cmd == 3000)
        {
            // On message 3000 the view hides itself and switches to the main UI.
            Hiding();
            UIManager.Instance.ShowView<MainUIView>("MainUIView");   
        }
    }

    protected override void Adaptive()
    {
        base.Adaptive();
        int heightDis = GameMain.deviceHeight - GameMain.designHeight;
        // Unlike the other views, the panel's y offset here is only half the extra height. For
        // example, an extra of 200 gives y -100 and a height increased by 200.
        _scrollviewPanel.SetRect(0, -heightDis*0.5f, _scrollviewPanel.width, _scrollviewPanel.height + heightDis);
        
    }
}
