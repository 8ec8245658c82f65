/*
 * Shows one category of battle reports as a scrollable list, pages in older reports and lets the
 * player delete them. Enable clears cached reports and requests the first page for the category
 * passed in. Each WAR_LISTINFO message then rebuilds the list from WarInfoDatabase.listWarInfoSort
 * through SetWarInfoListView. Ordinary categories use scController with per-item selection and a
 * delete panel, while the resource transport category uses resourceTransport and a clear-all
 * button. A repeating timer ages each entry's DurationTimer, and messageid holds the last
 * requested page cursor so that a repeated drag-down does not send the same request twice.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

/// <summary>
/// 战报排序视图
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class WarInfoListView : View, IMessage
{
    UILabel lbl_Title;
    GameObject Tip_DamondTop;
    GameObject Tip_DamondBottom;
    GameObject Spr_Top;
    GameObject MoreBtn;
    GameObject DeleteBtn;
    /// <summary>
    /// Indexes into listWarInfo of the nearest IsResistReward entry above and below the visible
    /// range, found by MoveEndCallBack and used by the two tip buttons.
    /// </summary>
    int nearTopDamond;
    int nearBottomDamond;
    UIPanel _panel;
    UIPanel _panelnew;
    ScrollController scController;
    ScrollController resourceTransport;
    GameObject Panel;
    /// <summary>
    /// panelHeight starts at the scroll panel's height and drops by 120 while the delete panel is
    /// open; orignalPanelHeight keeps the starting value so it can be restored.
    /// </summary>
    float panelHeight;
    float orignalPanelHeight;
    bool isAllSelect;
    /// <summary>
    /// After a rebuild, list holds one ScrollData per listWarInfo entry in the same order, so an
    /// index into one also indexes the other.
    /// </summary>
    List<ScrollData> list;
    List<WarInfoData> listWarInfo;

    /// <summary>
    /// timeId is 0 while no refresh timer runs; startTime is the SysTime of the last DurationTimer
    /// update.
    /// </summary>
    int timeId;
    int startTime;

    /// <summary>
    /// Cursor of the last page request. -1 means none, so the first request for id 0 always passes
    /// the check in RequestWarInfoView.
    /// </summary>
    long messageid = -1;
    protected override void Start()
    {
        Init();
    }

    protected override void Enable(params object[] data)
    {
        // Every visit starts out of delete mode, with both tips and the delete panel hidden.
        messageid = -1;
        MoreBtn.SetActive(true);
        DeleteBtn.SetActive(false);
        Spr_Top.SetActive(false);
        Tip_DamondTop.SetActive(false);
        Tip_DamondBottom.SetActive(false);
        Panel.SetActive(false);
        scController.SetParent(scController.gameObject);

        resourceTransport.SetParent(resourceTransport.gameObject);

        Message.instance.Add((int)MessageID.WAR_TYPEINFOS, this);
        DatabaseManager.WarInfoDatabase.ClearWarinfoData();
        // data[1] is the category to show, and id 0 asks for its first page.
        if (data.Length > 1)
        {
            RequestWarInfoView((int)data[1], 0);
        }

        Message.instance.Add((int)MessageID.WAR_LISTINFO, this);
        // data[0] replaces the title only when a category was also passed and the string is
        // non-empty; ShowResourceTransportInfo sets its own title.
        if (data.Length > 1 && ((string)data[0] != null) && ((string)data[0] != string.Empty))
        {
            lbl_Title.text = (string)data[0];
        }
    }

    public void RequestWarInfoView()
    {
        Client.Instance.ClientSender.SendWarReportTypeReq();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.WAR_LISTINFO, this);
        Message.instance.Remove((int)MessageID.WAR_TYPEINFOS, this);
        // Removing the timer and resetting timeId to 0 lets the next SetWarInfoListView start a
        // new one.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
        // Leaves delete mode in the database so the flag does not carry into the next visit.
        DatabaseManager.WarInfoDatabase.isOpenDeleteView = false;
    }

    public override void Destroy()
    {
        scController.Dispose();
        resourceTransport.Dispose();
        base.Destroy();
    }

    protected override void Adaptive()
    {
        // Grows both scroll panels by the extra device height and shifts them down by half of the
        // new height. Example: design height 1280, device height 1400 and panel height 900 give
        // offset 120, a y argument of -510 and a height of 1020.
        int offset_y = GameMain.deviceHeight - GameMain.designHeight;
        _panel.SetRect(0, -(offset_y + _panel.height) * 0.5f, _panel.width, _panel.height + offset_y);
        _panelnew.SetRect(0, -(offset_y + _panelnew.height) * 0.5f, _panelnew.width, _panelnew.height + offset_y);
    }

    void Init()
    {
        _panel = GetChild("Top/Scroll View").GetComponent<UIPanel>();
        _panelnew = GetChild("Top/ScrollViews").GetComponent<UIPanel>();
        scController = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        resourceTransport = GetChild("Top/ScrollViews").GetComponent<ScrollController>();
        // These prefab names must match the item names that SetAllListData is given, and
        // GetCurEnableItemNum counts children named WarInfo_Item.
        scController.AddPrefab("WarInfo_Item", ResourceManager.instance.GetABResource("View", "WarInfo_Item"));
        resourceTransport.AddPrefab("WarInfo_ResourcesItem", ResourceManager.instance.GetABResource("View", "WarInfo_ResourcesItem"));
        lbl_Title = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        Tip_DamondTop = GetChild("Top/Img_DamondTipTop");
        Tip_DamondBottom = GetChild("Bottom/Img_DamondTipBottom");
        Spr_Top = GetChild("Top/Spr_Top").gameObject;
        UIEventListener.Get(Tip_DamondTop).onClick = OncilckToTopDemand;
        UIEventListener.Get(Tip_DamondBottom).onClick = OncilckToBottomDemand;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;

        MoreBtn = GetChild("Top/Btn_More").gameObject;
        DeleteBtn = GetChild("Top/Btn_DeteleMsg").gameObject;
        UIEventListener.Get(MoreBtn).onClick = OnClickMore;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_All")).onClick = OnClickAll;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_Delete")).onClick = OnClickDelete;
        UIEventListener.Get(DeleteBtn).onClick = DeleteCallback;
        scController.MoveCallBack = MoveEndCallBack;
        // Both scrollers page in older reports through the same handler, which reads the current
        // category from the database.
        scController.DragDownRequestCallBack = DragDownRequestCallBack;
        resourceTransport.DragDownRequestCallBack = DragDownRequestCallBack;
        Panel = GetChild("Bottom/Panel");
        // Captured once, so OnClickMore can restore the height after leaving delete mode.
        panelHeight = _panel.height;
        orignalPanelHeight = panelHeight;
    }

    void DragDownRequestCallBack()
    {
        // Uses the LongId of the category's last entry as the cursor for the next page.
        List<WarInfoData> list = DatabaseManager.WarInfoDatabase.listWarInfoSort[DatabaseManager.WarInfoDatabase.currentSortType];
        RequestWarInfoView((int)DatabaseManager.WarInfoDatabase.currentSortType, list[list.Count - 1].LongId);
    }

    public void RequestWarInfoView(int type, long id)
    {
        // Skips a request for the cursor just sent. Example: with messageid 0, a second request
        // for id 0 is ignored, while a request for id 57 is sent and becomes the new messageid.
        if (messageid == id) { return; }

        Client.Instance.ClientSender.SendBattleResultNew(type, id);
        messageid = id;
    }

    public void SetWarInfoListView()
    {
        WarInfoDatabase database = DatabaseManager.WarInfoDatabase;

        // With no category selected, or no list for it, the view goes back to WarInfoView, which
        // rebuilds its rows on ACTIVITY_RESPONSE.
        if (database.currentSortType == WarInfoSortType.None || !database.listWarInfoSort.ContainsKey(database.currentSortType))
        {
            ClearData();
            UIManager.Instance.HideView("WarInfoListView");
            UIManager.Instance.ShowView("WarInfoView");
            Message.instance.Send((int)MessageID.ACTIVITY_RESPONSE);
            return;
        }

        // Resource transport reports use their own scroller and a clear-all button instead of the
        // More button and per-item selection.
        if (database.currentSortType == WarInfoSortType.ResourceTransport)
        {
            Spr_Top.SetActive(true);
            MoreBtn.SetActive(false);
            DeleteBtn.SetActive(true);
            scController.gameObject.SetActive(false);
            resourceTransport.gameObject.SetActive(true);


            ShowResourceTransportInfo();

        }
        else
        {
            scController.gameObject.SetActive(true);
            resourceTransport.gameObject.SetActive(false);

            if (database.listWarInfoSort.TryGetValue(database.currentSortType, out listWarInfo))
            {
                listWarInfo = database.listWarInfoSort[database.currentSortType];

                list = new List<ScrollData>();

                // Sorts ascending by DurationTimer, then builds items whose selected and draggable
                // flags follow whether the delete panel is open.
                listWarInfo.Sort((WarInfoData x, WarInfoData y) => { return x.DurationTimer.CompareTo(y.DurationTimer); });
                SetAllListData(listWarInfo, scController, "WarInfo_Item", 602, 116, -298, Panel.activeSelf, !Panel.activeSelf);

                // startTime restarts on every rebuild so the timer only adds time passed since
                // this build; the timer itself is created once and kept until Dormancy.
                startTime = DatabaseManager.SysTime;
                if (timeId == 0)
                {
                    timeId = TimerManager.instance.Add(TimerCallBack, 60, int.MaxValue);
                }

                // Scrolls to MessageNum entries from the end, using 10 when MessageNum is below
                // the active item count. Example: 30 entries, MessageNum 5 and 8 active items give
                // id 10 and MoveTo(20); MessageNum 12 gives MoveTo(18). No move happens when id
                // exceeds the entry count.
                int id = DatabaseManager.WarInfoDatabase.MessageNum;
                id = id < GetCurEnableItemNum() ? 10 : id;
                if ((listWarInfo.Count - id) >= 0)
                {
                    scController.MoveTo((listWarInfo.Count - id));
                }

                // When the last entry's LongId equals the last requested cursor, the list jumps to
                // the bottom.
                if (messageid == listWarInfo[listWarInfo.Count - 1].LongId)
                {
                    scController.MoveToBottom();
                }

                // OnClickDelete sets this flag after every selected report was deleted; it is
                // consumed here and one more page is requested.
                if (DatabaseManager.WarInfoDatabase.isRequireWarInfo)
                {
                    DatabaseManager.WarInfoDatabase.isRequireWarInfo = false;
                    DragDownRequestCallBack();
                }
            }
        }
    }

    /// <summary>
    /// Counts objects under scController that are named exactly WarInfo_Item and are active in the
    /// hierarchy.
    /// </summary>
    int GetCurEnableItemNum()
    {
        int num = 0;

        Transform[] trans = scController.GetComponentsInChildren<Transform>();
        for (int i = 0; i < trans.Length; i++)
        {
            if (trans[i].gameObject.activeInHierarchy && trans[i].name.Equals("WarInfo_Item"))
            {
                num += 1;
            }
        }

        return num;
    }

    /// <summary>
    /// Runs when scrolling ends. At each edge of the visible range whose own entry lacks
    /// IsResistReward, it scans outward for the nearest entry that has it and shows the matching
    /// tip. Example: visible 5 to 9 with only entries 2 and 12 flagged gives nearTopDamond 2 and
    /// nearBottomDamond 12.
    /// </summary>
    void MoveEndCallBack()
    {
        int indexMin = scController.FirstIndex;
        int indexMax = scController.LastIndex;
        Tip_DamondTop.SetActive(false);
        Tip_DamondBottom.SetActive(false);

        if (indexMin != 0)
        {
            if (!listWarInfo[indexMin].IsResistReward)
            {
                for (int i = indexMin - 1; i >= 0; i--)
                {
                    if (listWarInfo[i].IsResistReward)
                    {
                        nearTopDamond = i;
                        Tip_DamondTop.SetActive(true);
                        break;
                    }
                }
            }
        }

        // No bottom tip when the last visible item is already the final entry, or when LastIndex
        // is 0 or -1.
        if (indexMax != listWarInfo.Count - 1 && indexMax != 0 && indexMax != -1)
        {
            if (!listWarInfo[indexMax].IsResistReward)
            {
                for (int i = indexMax + 1; i < listWarInfo.Count; i++)
                {
                    if (listWarInfo[i].IsResistReward)
                    {
                        nearBottomDamond = i;
                        Tip_DamondBottom.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds the SysTime elapsed since the last update to every item's DurationTimer, then moves
    /// startTime forward so no interval is counted twice. Example: startTime 1000 and SysTime 1060
    /// add 60 to each entry, and the next tick counts from 1060.
    /// </summary>
    void TimerCallBack(int value)
    {
        for (int i = 0; i < list.Count; i++)
        {
            ((WarInfoItemConfig)list[i].data).data.DurationTimer += (DatabaseManager.SysTime - startTime);
        }
        startTime = DatabaseManager.SysTime;
        scController.Refresh();
    }

    void OncilckToTopDemand(GameObject go)
    {
        // nearTopDamond also indexes the scroller's data, because list is built in listWarInfo
        // order.
        scController.MoveTo(scController.GetData(nearTopDamond));
    }

    void OncilckToBottomDemand(GameObject go)
    {
        scController.MoveTo(scController.GetData(nearBottomDamond));
    }

    void OnClickBack(GameObject go)
    {
        ClearData();
        UIManager.Instance.HideView("WarInfoListView");
        UIManager.Instance.RemoveLinkContentByName("InformationView");
        UIManager.Instance.ShowView("WarInfoView");
        // WarInfoView.RecvMsg rebuilds its summary rows on this message.
        Message.instance.Send((int)MessageID.ACTIVITY_RESPONSE);
    }

    void ClearData()
    {
        scController.Clear();
        resourceTransport.Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case (int)MessageID.WAR_LISTINFO:
                SetWarInfoListView();
                // When data[0] is 0, the list is scrolled to the top after the rebuild, overriding
                // the position SetWarInfoListView chose.
                if (data.Length > 0 && (long)data[0] == 0)
                {
                    scController.MoveToTop();
                }
                break;
        }
    }

    /// <summary>
    /// Toggles delete mode. Closing restores the height and makes items draggable; opening happens
    /// only when items exist and shrinks the height by 120, locks and deselects every item and
    /// clears selectedIdList. The trailing ChangeAll flips isAllSelect, so opening from false ends
    /// with every item selected.
    /// </summary>
    void OnClickMore(GameObject go)
    {
        if (Panel.activeSelf)
        {
            panelHeight = orignalPanelHeight;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    WarInfoItemConfig config = list[i].data as WarInfoItemConfig;
                    config.isCanDrag = true;
                }
            }
            DatabaseManager.WarInfoDatabase.isOpenDeleteView = false;
            Panel.SetActive(false);
        }
        else
        {
            if (list != null && list.Count > 0)
            {
                isAllSelect = false;
                panelHeight = orignalPanelHeight - 120;
                for (int i = 0; i < list.Count; i++)
                {
                    WarInfoItemConfig config = list[i].data as WarInfoItemConfig;
                    config.isCanDrag = false;
                    config.isSelected = false;
                }
                if (DatabaseManager.WarInfoDatabase.selectedIdList.Count > 0)
                {
                    DatabaseManager.WarInfoDatabase.selectedIdList.Clear();
                }
                DatabaseManager.WarInfoDatabase.isOpenDeleteView = true;
                Panel.SetActive(true);
            }
        }
        scController.SetParent(scController.gameObject);
        scController.Refresh();
        ChangeAll();
    }

    /// <summary>
    /// Flips isAllSelect and applies it to every item. Selecting adds each LongId from the
    /// database's listWarInfo that selectedIdList lacks, skipped when the selection is already at
    /// least that long; deselecting empties the selection.
    /// </summary>
    void ChangeAll()
    {
        if (list != null && list.Count > 0)
        {
            isAllSelect = !isAllSelect;
            for (int i = 0; i < list.Count; i++)
            {
                WarInfoItemConfig config = list[i].data as WarInfoItemConfig;
                if (isAllSelect)
                {
                    config.isSelected = true;
                }
                else
                {
                    config.isSelected = false;
                }
            }
            if (isAllSelect)
            {
                List<WarInfoData> listWar = DatabaseManager.WarInfoDatabase.listWarInfo;
                if (listWar.Count > DatabaseManager.WarInfoDatabase.selectedIdList.Count)
                {
                    for (int i = 0; i < listWar.Count; i++)
                    {
                        if (!DatabaseManager.WarInfoDatabase.selectedIdList.Contains(listWar[i].LongId))
                        {
                            DatabaseManager.WarInfoDatabase.selectedIdList.Add(listWar[i].LongId);
                        }
                    }
                }
            }
            else
            {
                if (DatabaseManager.WarInfoDatabase.selectedIdList.Count > 0)
                {
                    DatabaseManager.WarInfoDatabase.selectedIdList.Clear();
                }
            }
            scController.Refresh();
        }
    }


    void OnClickAll(GameObject go)
    {
        ChangeAll();
    }

    /// <summary>
    /// Deletes the selected reports except those with IsResistReward. Example: 5 selected with 2
    /// flagged sends the other 3. With none flagged, all 5 are sent and isRequireWarInfo makes
    /// SetWarInfoListView fetch another page. With all flagged, nothing is sent and the selection
    /// stays.
    /// </summary>
    void OnClickDelete(GameObject go)
    {
        if (DatabaseManager.WarInfoDatabase.selectedIdList.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectEmptyTip"), 260);
            return;
        }
        List<long> ids = DatabaseManager.WarInfoDatabase.selectedIdList;
        List<long> counteds = new List<long>();
        for (int i = 0; i < list.Count; i++)
        {
            WarInfoItemConfig config = list[i].data as WarInfoItemConfig;
            for (int j = 0; j < ids.Count; j++)
            {
                if (config.data.LongId == ids[j])
                {
                    if (config.isSelected)
                    {
                        if (!config.data.IsResistReward)
                        {
                            counteds.Add(config.data.LongId);
                        }
                    }
                }
            }
        }
        if (counteds.Count > 0 && counteds.Count == ids.Count)
        {
            DatabaseManager.WarInfoDatabase.isRequireWarInfo = true;
            Client.Instance.ClientSender.SendWarReportDel(ids);
        }
        else if (counteds.Count > 0)
        {
            Client.Instance.ClientSender.SendWarReportDel(counteds);
        }
        else
        {
            return;
        }
        // After a send, the selection is cleared both in the database and on each item config.
        DatabaseManager.WarInfoDatabase.selectedIdList.Clear();
        isAllSelect = false;
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                WarInfoItemConfig config = list[i].data as WarInfoItemConfig;
                config.isSelected = false;
            }
        }
    }


    /// <summary>
    /// Items are built unselected and draggable, since the More button is hidden for this category.
    /// </summary>
    void ShowResourceTransportInfo()
    {
        lbl_Title.text = LanguageManager.Instance.GetLanguage("ResourceTransport");
        WarInfoDatabase database = DatabaseManager.WarInfoDatabase;
        listWarInfo = database.listWarInfoSort[database.currentSortType];

        list = new List<ScrollData>();
        listWarInfo.Sort((WarInfoData x, WarInfoData y) => { return x.DurationTimer.CompareTo(y.DurationTimer); });
        SetAllListData(listWarInfo, resourceTransport, "WarInfo_ResourcesItem", 602, 116, -298, false, true);
    }


    /// <summary>
    /// Rebuilds list to hold one ScrollData per warlist entry. Entries already at an index are
    /// kept; new ones get a WarInfoItemConfig; surplus entries are trimmed. FirstIndex is read
    /// before SetData and passed to MoveTo to keep the scroll position. Example: an empty list and
    /// 12 reports give 12 new entries and no trimming.
    /// </summary>
    void SetAllListData(List<WarInfoData> warlist, ScrollController scroller, string itemName, int item_Width, int item_Height, int offset, bool isSelected, bool isCanDrag)
    {
        ScrollData scData;
        int index = scroller.FirstIndex; ;

        int totalNum = warlist.Count;

        int i;
        for (i = 0; i < totalNum; i++)
        {
            if (i >= list.Count)
            {
                scData = new ScrollData(itemName, item_Width, item_Height, null, offset);
                list.Add(scData);
                scData.data = new WarInfoItemConfig(warlist[i], isSelected, isCanDrag);
            }
            else
            {
                scData = list[i];
            }
        }

        if (i < list.Count)//删除多余数据
        {
            list.RemoveRange(i, list.Count - i);
        }

        scroller.SetData(list, false);
        scroller.MoveTo(scroller.GetData(index), false);
    }



    /// <summary>
    /// Asks the server to clear every report of the current category; this is the resource
    /// transport clear-all button.
    /// </summary>
    void DeleteCallback(GameObject go)
    {
        WarInfoDatabase database = DatabaseManager.WarInfoDatabase;
        Client.Instance.ClientSender.WarReportClearReq((int)database.currentSortType);
    }
}
