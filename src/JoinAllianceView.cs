using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Alliance finder for a player without an alliance: the recommended list, a search by name and a
/// way to found one. JoinAllianceViewCommand feeds it the server's lists. A row's apply to an
/// alliance open by application only (7125, the row's AllianceInfo) is sent from here as the application.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true, CommandType = typeof(JoinAllianceViewCommand))]
public class JoinAllianceView : View, IMessage
{
    private const string ITEM = "JoinAllianceItem";

    private ScrollController mScroll;
    private UIInput mInput;
    private UILabel mLabTitle;
    private UILabel mLabEmpty;
    private List<ScrollData> scrollDatas = new List<ScrollData>();
    private List<AllianceInfo> infos = new List<AllianceInfo>();

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        mLabTitle.text = LanguageManager.Instance.GetLanguage("JOIN_ALLIANCE");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mInput = GetChild("Top/Search/Input").GetComponent<UIInput>();
        UIEventListener.Get(GetChild("Top/Search/Btn_Search")).onClick = OnClickSearch;
        UIEventListener.Get(GetChild("Bottom/Btn_Create")).onClick = OnClickCreate;
        GetChild("Bottom/Btn_Create/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE");
        mLabEmpty = GetChild("Center/Lab_Empty").GetComponent<UILabel>();
        mScroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        mScroll.AddPrefab(ITEM, ResourceManager.instance.GetABResource("View", ITEM));
        mScroll.SetParent(mScroll.gameObject);
    }

    /// <summary>
    /// Each opening asks for the first page of recommended alliances; data[0], when given, tells
    /// where the view was opened from and is not needed here.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        mInput.value = string.Empty;
        Message.instance.Add(7125, this);
        Client.Instance.ClientSender.RecommendAlliance(0);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7125, this);
        scrollDatas.Clear();
        infos.Clear();
        mScroll.Clear(true);
        base.Dormancy();
    }

    public void ReceiveRecommendInfo(List<AllianceInfo> list)
    {
        ShowList(list);
    }

    public void ReceiveSearchInfo(List<AllianceInfo> list)
    {
        ShowList(list);
    }

    /// <summary>
    /// Replaces the entry of the same alliance, so its apply button shows the new state.
    /// </summary>
    public void RefreshApplyState(AllianceInfo info)
    {
        string id = GameUtils.BytesToString(info.a_id);
        for (int i = 0; i < infos.Count; i++)
        {
            if (GameUtils.BytesToString(infos[i].a_id) == id)
            {
                infos[i] = info;
                scrollDatas[i].data = info;
            }
        }
        mScroll.Refresh();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        Client.Instance.ClientSender.JoinAlliance(GameUtils.BytesToString(((AllianceInfo)data[0]).a_id), string.Empty, false);
    }

    private void ShowList(List<AllianceInfo> list)
    {
        infos.Clear();
        scrollDatas.Clear();
        if (list != null)
        {
            infos.AddRange(list);
        }
        for (int i = 0; i < infos.Count; i++)
        {
            scrollDatas.Add(new ScrollData(ITEM, 602, 150, infos[i], -301, 0));
        }
        mLabEmpty.text = infos.Count == 0 ? LanguageManager.Instance.GetLanguage("NoAllianceFound") : string.Empty;
        mScroll.SetData(scrollDatas, true);
        mScroll.Refresh();
    }

    private void OnClickSearch(GameObject go)
    {
        string input = mInput.value;
        if (string.IsNullOrEmpty(input))
        {
            Client.Instance.ClientSender.RecommendAlliance(0);
            return;
        }
        Client.Instance.ClientSender.SearchAlliance(input);
    }

    private void OnClickCreate(GameObject go)
    {
        UIManager.Instance.ShowView("CreateAllianceView");
        UIManager.Instance.SendNotification(CreateAllianceViewCommand.SHOW_SET_INFO);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("JoinAllianceView");
        // Back to the heads-up view it was opened from: another server's map has its own.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
