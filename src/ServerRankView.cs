/*
 * Shows the cross-realm personal ranking history. On Enable, ServerRankView registers for message
 * 7152 and requests the history from the server. The reply list is sorted, with the newest
 * ranktime first and then ascending rank, and each entry is wrapped in a ScrollData for the
 * ServerRankItem prefab. The ScrollController then creates the ServerRankItem rows and calls their
 * SetData, and each row shows the rank, zone and name, avatar, and the time elapsed since that
 * ranking.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
public class ServerRankItem : ScrollItem
{
    UILabel mNameLab;
    UILabel mRankLab;
    UILabel mDataLab;
    GameObject _headIcon;
    ActivityRank item;
    private void Awake()
    {
        mNameLab = transform.Find("namebg/NameLab").GetComponent<UILabel>();
        mRankLab = transform.Find("Sprite/RankLab").GetComponent<UILabel>();
        mDataLab = transform.Find("DataLab").GetComponent<UILabel>();
        _headIcon = transform.Find("Icon").gameObject;
    }
    public override void SetData(ScrollData data)
    {
        // The row's payload is expected to be an ActivityRank.
        item = data.data as ActivityRank;
        mRankLab.text =item.rank.ToString();
        // The zone id appears in parentheses in front of the name, which arrives as bytes and is
        // converted to text.
        mNameLab.text = "(" + item.zoneid + ")" + GameUtils.BytesToString(item.name as byte[]);
        // The elapsed time between the current system time and the ranking time, formatted as
        // days, hours and minutes.
        mDataLab.text =  TimerUtil.GetDurationTimeOnDHM(DatabaseManager.SysTime - item.ranktime);
        GameUtils.SetHead(item.icon, item.uid, _headIcon, 75);
        gameObject.SetActive(true);
    }
    public override void Clear()
    {
        // Rows are hidden on Clear and shown again by SetData when the controller reuses them.
        gameObject.SetActive(false);
        base.Clear();
    }
}
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class ServerRankView : View, IMessage
{
    GameObject mBtnBack;
    GameObject mBtnHelp;
    GameObject mGameObj;
    ScrollController _ScrollView;
    UIPanel _ScrollViewPanel;
    UILabel mLabTitle;
    List<ServerRankItem> itemList;
    List<ScrollData> scrollDatas = new List<ScrollData>();
    List<ActivityRank> list;
    protected override void Start()
    {
        itemList = new List<ServerRankItem>();
        list = new List<ActivityRank>();
        mBtnBack = GetChild("Top/Btn_Back");
        mBtnHelp = GetChild("Top/Btn_Help");
        _ScrollView = GetChild("Top/ScrollView").GetComponent<ScrollController>();
        _ScrollViewPanel = _ScrollView.GetComponent<UIPanel>();
        mLabTitle = GetChild("Top/Title").GetComponent<UILabel>();
        // Registers the prefab under the same key that every ScrollData in SetData names.
        _ScrollView.AddPrefab("ServerRankItem", ResourceManager.instance.GetABResource("View", "ServerRankItem"));
        mLabTitle.text = LanguageManager.Instance.GetLanguage("CrossRealmPersonalRank");
        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnHelp).onClick = OnClickHelp;
    }
    protected override void Enable(params object[] data)
    {
        base.Enable(data);
        Message.instance.Add(7152, this);
        _ScrollView.SetParent(_ScrollView.gameObject);
        // The request is sent on every Enable; the answer comes back later through RecvMsg as
        // 7152.
        Client.Instance.ClientSender.ActivityCrossHistoryRankReq();
    }
    protected override void Adaptive()
    {
        int difHeight = GameMain.deviceHeight - GameMain.designHeight;
        _ScrollViewPanel.SetRect(0, -(difHeight + _ScrollViewPanel.height) * 0.5f,
            _ScrollViewPanel.width, _ScrollViewPanel.height + difHeight);
    }
    protected override void Dormancy()
    {
        Message.instance.Remove(7152, this);
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 7152:
                list = (List<ActivityRank>)data[0];
                // Sorts the received list in place before it is turned into rows.
                list.Sort(CheckDatainfo);
                SetData();
                break;
            default:
                break;
        }
    }
    int CheckDatainfo(ActivityRank x, ActivityRank y) //比较两个玩家的名次，从时间排序
    {
        // A later ranktime comes first, and ties fall back to ascending rank. Example: ranktimes
        // 200 and 100 put the 200 entry first; equal ranktimes with ranks 3 and 1 put rank 1
        // first.
        if (x.ranktime > y.ranktime) { return -1; }
        else if (x.ranktime < y.ranktime) { return 1; }
        else
        {
            if (x.rank > y.rank)
            {
                return 1;
            }
            else if (x.rank < y.rank)
            {
                return -1;
            }
        }
        return 0;
    }
    void SetData()
    {
        // Rebuilds the whole data list from the sorted ranks each time a reply arrives.
        scrollDatas.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            // Every row uses the same prefab key and the same layout numbers, with only the
            // ActivityRank changing.
            scrollDatas.Add(new ScrollData( "ServerRankItem", 602, 90, list[i], (-315)));
        }
        _ScrollView.SetData(scrollDatas, true);  
        _ScrollView.Refresh(); 
    }
    void OnClickBack(GameObject go)
    {
        // Hides only this view; it does not open another one.
        UIManager.Instance.HideView("ServerRankView");
    }
    void OnClickHelp(GameObject go)
    {
        string titlecontent = LanguageManager.Instance.GetLanguage("CrossRealmPersonalRank");
        string context = LanguageManager.Instance.GetLanguage("CrossRealmRankTip");
        UIManager.Instance.ShowView("SixDayHelpView",titlecontent,context);
    }
}
