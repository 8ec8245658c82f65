/*
 * Shows the alliance news entries whose new_type is not 1 as a timeline sorted newest first. It
 * mirrors the apply view but keeps its entries in its own appList instead of the database. Enable
 * requests alliance news, subscribes to 3002 and 7131, and re-attaches the scroll parent. A 3002
 * message appends one non-type-1 entry. A 7131 message replaces appList with the non-type-1
 * entries of the supplied list. After either message ShowItem sorts the list and rebuilds every
 * row.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UIAttribute(Layer=UILayer.Secondary,IsFull=true)]
public class AllianceDynamicsView : View, IMessage
{
    private GameObject _BtnBack = null;
    public AllianceDynamicsView()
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

        // The prefab name must match the one used in ShowItem's ScrollData entries.
        _ScrollView.AddPrefab("AllianceDynamicsItem", ResourceManager.instance.GetABResource("View", "AllianceDynamicsItem"));
        mLabTitle.text = LanguageManager.Instance.GetLanguage("AllianceDynamics");
        UIEventListener.Get(_BtnBack).onClick += OnClickBack;

    }

    protected override void Enable(params object[] data)
    {
        Client.Instance.ClientSender.RequestAllianceNews();
        _ScrollView.ResetPosition();
        Message.instance.Add(3002, this);
        Message.instance.Add(7131, this);
        // Unlike Start, this runs on every Enable, so the scroll parent is set again each time the
        // view is shown.
        _ScrollView.SetParent(_ScrollView.gameObject);
    }

    protected override void Adaptive()
    {
        int heightDis = GameMain.deviceHeight - GameMain.designHeight;
        _ScrollViewPanel.SetRect(0, -(heightDis + _ScrollViewPanel.height) * 0.5f, _ScrollViewPanel.width, _ScrollViewPanel.height + heightDis);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(3002, this);
        Message.instance.Remove(7131, this);
    }

    void ShowItem()
    {
        scrollDatas.Clear();
        // Sorting happens before rows are built, so entries that arrive out of order through 3002
        // still end up in time order.
        appList.Sort(SortByTime);
        for (int i = 0; i < appList.Count; i++)
        {
            // Rows are 602 by 130, and -308 is passed through to the scroll controller unchanged.
            scrollDatas.Add(new ScrollData("AllianceDynamicsItem", 602, 130, appList[i], -308));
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
            // AddApplyInfoList does not redraw by itself, so this call is the only one that shows
            // the replaced list.
            ShowItem();
        }
    }
    /// <summary>
    /// This comparer puts larger time values first, and equal times compare as 0. For example,
    /// times 5, 9 and 7 sort to 9, 7, 5.
    /// </summary>
    int SortByTime(AllianceNewsInfo x, AllianceNewsInfo y)
    {
        if (x.time > y.time)
        {
            return -1;
        }
        else if (x.time == y.time)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
    void ReceiveNewNews(AllianceNewsInfo info)
    {
        // Type-1 entries are skipped here because the apply view lists them, yet a redraw still
        // happens for every message.
        if (info.new_type != 1)
        {
            appList.Add(info);
        }
        ShowItem();
    }
    void AddApplyInfoList(List<AllianceNewsInfo> news)
    {
        // Entries appended earlier by 3002 messages are discarded, and the new list's non-type-1
        // entries take their place.
        appList.Clear();
        for (int i = 0; i < news.Count; i++)
        {
            if (news[i].new_type != 1)
            {
                appList.Add(news[i]);
            }
        }
    }
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceDynamicsView");
        UIManager.Instance.ShowView("AllianceManageView");
    }
}
