/*
 * Shows the alliance news entries whose new_type is 1 in a scroll list, and keeps them in the
 * shared AllianceDatabase.ApplyList. Enable asks the server for alliance news and subscribes to
 * messages 3002 and 7131, and Dormancy unsubscribes from both. A 3002 message carries one news
 * item, which is appended if it is type 1. A 7131 message carries a whole list, which replaces
 * ApplyList with its type-1 entries. Both paths then rebuild every row through ShowItem from the
 * database list.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UIAttribute(Layer=UILayer.Secondary,IsFull=true)]
public class AllianceApplyView : View, IMessage
{
    private GameObject _BtnBack = null;
    public AllianceApplyView()
    {
        
    }

    private GameObject mGameObj;
    List<ScrollData> scrollDatas = new List<ScrollData>();
    private ScrollController _ScrollView = null;
    private UIPanel _ScrollViewPanel = null;
    private UILabel mLabTitle;
    private UIGrid _Grid;
    private TweenPosition _tweenPos;

    List<AllianceNewsInfo> appList = null;

    protected override void Start()
    {
        appList = new List<AllianceNewsInfo>();
        _BtnBack = GetChild("Top/Btn_Back");
        _ScrollView = GetChild("Top/ScrollView").GetComponent<ScrollController>();
        _ScrollViewPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
        mLabTitle = GetChild("Top/Title").GetComponent<UILabel>();
        
        // Registers the row prefab under the same name that ShowItem's ScrollData entries use, so
        // the two strings must stay identical.
        _ScrollView.AddPrefab("AllianceNewsScrollItem", ResourceManager.instance.GetABResource("View", "AllianceNewsScrollItem"));
        mLabTitle.text = LanguageManager.Instance.GetLanguage("ALLIANCE_APPLY");
        _ScrollView.SetParent(_ScrollView.gameObject);
        UIEventListener.Get(_BtnBack).onClick += OnClickBack;

    }
    
    protected override void Enable ( params object[] data )
    {
        Client.Instance.ClientSender.RequestAllianceNews();
        _ScrollView.ResetPosition();
        // Subscriptions are added here and removed in Dormancy, so news messages reach this view
        // only while it is enabled.
        Message.instance.Add(3002, this);
        Message.instance.Add(7131, this);
    }

    protected override void Adaptive()
    {
        int heightDis = GameMain.deviceHeight - GameMain.designHeight;
        // The panel grows by the extra device height and is re-centred. For example, with design
        // 1280, device 1480 and panel height 800, heightDis is 200, y becomes -500 and the new
        // height is 1000.
        _ScrollViewPanel.SetRect(0, -(heightDis + _ScrollViewPanel.height) * 0.5f, _ScrollViewPanel.width, _ScrollViewPanel.height +heightDis);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(3002, this);
        Message.instance.Remove(7131, this);
    }
    void ShowItem()
    {
        // Rows are rebuilt from scratch each time. appList now refers to the database list itself,
        // so it sees every later Add or Clear made on that list.
        scrollDatas.Clear();
        appList = DatabaseManager.AllianceDatabase.ApplyList;
        for (int i = 0; i < appList.Count; i++)
        {
            // Each row is 602 by 160 and wraps one news entry.
            scrollDatas.Add(new ScrollData("AllianceNewsScrollItem", 602, 160, appList[i], 0));
        }
        _ScrollView.SetData(scrollDatas, true);
        _ScrollView.Refresh(); 
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 3002)
        {
            ReceiveNewNews((AllianceNewsInfo)data[0]);
        }
        if (cmd == 7131)
        {
            AddApplyInfoList((List<AllianceNewsInfo>)data[0]);
            ShowItem();
        }
    }
    void ReceiveNewNews(AllianceNewsInfo info)
    {
        // Only type-1 entries are stored, but any other type still triggers a redraw.
        if (info.new_type == 1)
        {
            DatabaseManager.AllianceDatabase.ApplyList.Add(info);
        }
        ShowItem();
    }
    void AddApplyInfoList(List<AllianceNewsInfo> news)
    {
        // Clearing first means entries added earlier by 3002 messages are dropped, and only the
        // full list's type-1 entries remain.
        DatabaseManager.AllianceDatabase.ApplyList.Clear();
        for (int i = 0; i < news.Count; i++)
        {
            if (news[i].new_type == 1)
            {
                DatabaseManager.AllianceDatabase.ApplyList.Add(news[i]);
            }
        }
        ShowItem();
    }
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceApplyView");
        UIManager.Instance.ShowView("AllianceManageView");
        // Message 7131 is sent with no payload after the views are switched.
        Message.instance.Send(7131);
    }
}
