/*
 * Subscribes to message 9003 while visible and builds ScrollController data from MilitaryDatabase
 * entries. The bottom buttons switch to sibling tabs by showing the target view, hiding this one
 * and recording the target in crtSelectView. Enable subscribes before drawing and before
 * requesting fresh data, so the reply to that request reaches RecvMsg. Dormancy unsubscribes and
 * empties both the data list and the scroll rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Military tab of the information panel: every march, rally and attack that concerns the player
/// or the alliance, from MilitaryDatabase. Message 9003 redraws the list after a change.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class MilitaryInfoView : View, IMessage
{
    /// <summary>
    /// These keys register the two row prefabs with the scroll; ShowList picks one of them for each
    /// entry.
    /// </summary>
    private const string ITEM = "MilitaryItem";
    private const string BUILD_ITEM = "MilitaryMassBuildItem";

    private ScrollController mScroll;
    private UILabel mLabEmpty;
    private List<ScrollData> scrollDatas = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MILITARY");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mLabEmpty = GetChild("Center/Lab_Empty").GetComponent<UILabel>();
        mScroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        mScroll.AddPrefab(ITEM, ResourceManager.instance.GetABResource("View", ITEM));
        mScroll.AddPrefab(BUILD_ITEM, ResourceManager.instance.GetABResource("View", BUILD_ITEM));
        mScroll.SetParent(mScroll.gameObject);

        GetChild("Bottom/Grid/Btn_Info/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("INFO");
        GetChild("Bottom/Grid/Btn_WarInfo/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("WAR_INFO");
        GetChild("Bottom/Grid/Btn_Friend/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("FriendInfo");
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Info")).onClick = OnClickInfo;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_WarInfo")).onClick = OnClickWarInfo;
        UIEventListener.Get(GetChild("Bottom/Grid/Btn_Friend")).onClick = OnClickFriend;
    }

    /// <summary>
    /// Draws the cached list at once and asks the server for a fresh one, which arrives as 9003.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(9003, this);
        ShowList();
        DatabaseManager.MilitaryDatabase.RefrshMilitary();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9003, this);
        // The cached data and the scroll rows are both cleared, so the next Enable rebuilds only
        // from the database.
        scrollDatas.Clear();
        mScroll.Clear(true);
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Any other command is ignored.
        if (cmd == 9003)
        {
            ShowList();
        }
    }

    /// <summary>
    /// Alliance building events use the building row, every other event the march row; each row is
    /// as tall as its data says.
    /// </summary>
    private void ShowList()
    {
        // The dictionary values are copied into a new list, so sorting follows MilitaryData's own
        // ordering and leaves the dictionary as it is.
        List<MilitaryData> list = new List<MilitaryData>(DatabaseManager.MilitaryDatabase.MilitaryDic.Values);
        list.Sort();
        scrollDatas.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            string prefab = list[i].buildInfo != null ? BUILD_ITEM : ITEM;
            // Every row gets the same 602 and -301 arguments; only the prefab and the height vary
            // by entry.
            scrollDatas.Add(new ScrollData(prefab, 602, list[i].dataHeight, list[i], -301));
        }
        // When there are entries, the empty text hides the message; when there are none, the
        // NoMilitary text shows over an empty scroll.
        mLabEmpty.text = list.Count == 0 ? LanguageManager.Instance.GetLanguage("NoMilitary") : string.Empty;
        mScroll.SetData(scrollDatas, true);
        mScroll.Refresh();
    }

    private void OnClickInfo(GameObject go)
    {
        UIManager.Instance.ShowView("InformationView");
        UIManager.Instance.HideView("MilitaryInfoView");
        UIManager.Instance.crtSelectView = "InformationView";
    }

    private void OnClickWarInfo(GameObject go)
    {
        UIManager.Instance.ShowView("WarInfoView");
        UIManager.Instance.HideView("MilitaryInfoView");
        UIManager.Instance.crtSelectView = "WarInfoView";
    }

    private void OnClickFriend(GameObject go)
    {
        UIManager.Instance.ShowView("FriendView");
        UIManager.Instance.HideView("MilitaryInfoView");
        UIManager.Instance.crtSelectView = "FriendView";
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MilitaryInfoView");
        // Back goes to the cross-server screen when the world map is in cross-server mode, and to
        // the main UI otherwise. Unlike the tab buttons, it hides this view first and leaves
        // crtSelectView unchanged.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
