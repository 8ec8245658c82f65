/*
 * Lists all system messages from InformationDatabase in a recycled scroll list and offers a
 * selection mode for claiming or deleting several at once. Enable registers for messages 2207 and
 * 9008 and fills the list. A 2207 message rebuilds it, while a 9008 for SystemInfo or a drag-down
 * asks for the list again, and a repeating timer refreshes the rows while the view is enabled. The
 * More button toggles a bottom panel, shrinking the scroll by 120 and putting every row into
 * selection mode; the selected ids live in the shared selectedIdList that the rows also update.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class SystemInfoView : View, IMessage
{
    /// <summary>
    /// Id of the refresh timer; -1 means none is running, and SetData only starts one while it is
    /// -1.
    /// </summary>
    int timeId = -1;

    private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    private List<ScrollData> scrollDatas;
    private GameObject Panel;

    /// <summary>
    /// Current scroll height before screen adaptation: orignalPanelHeight normally, and 120 less
    /// while the selection panel is open.
    /// </summary>
    private float panelHeight;
    private float orignalPanelHeight;
    /// <summary>
    /// Whether the last All press selected everything; the next press clears instead.
    /// </summary>
    private bool isAllSelect;

    protected override  void Start ()
    {
        UILabel title = GetChild("Top/Title/Label").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("SystemInfoTitle");
        Object res = ResourceManager.instance.GetABResource("View", "SystemInfoItem");
        GameObject scroll = GetChild("Top/Scroll");
        this.scrollPanel = scroll.GetComponent<UIPanel>();
        this.scrollCtl = scroll.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("SystemInfoItem", res);

        GameObject btn = GetChild("Top/Btn_Back");
        UIEventListener.Get(btn).onClick = OnClickBack;

        scrollDatas = new List<ScrollData>();

        Panel = this.GetChild("Bottom/Panel");
        UIEventListener.Get(GetChild("Top/Btn_More")).onClick = this.OnClickMore;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_All")).onClick = this.OnClickAll;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_Get")).onClick = this.OnClickGet;
        UIEventListener.Get(GetChild("Bottom/Panel/Btn_Delete")).onClick = this.OnClickDelete;


        // The scroll's starting height is captured once here, and every later size is derived from
        // it.
        panelHeight = scrollPanel.height;
        orignalPanelHeight = panelHeight;

        // Dragging the list down requests the mail list with the flag true; the 9008 refresh uses
        // false.
        scrollCtl.DragDownRequestCallBack = DragDownRequestCallBack;
    }


    private void DragDownRequestCallBack()
    {
        Client.Instance.ClientSender.UserMailListReq(true);
    }


    protected override void Enable(params object[] data)
    {
        Message.instance.Add(2207, this);
        Message.instance.Add(9008, this);

        Panel.SetActive(false);
        SetData();
    }


    /// <summary>
    /// Stops the timer and resets timeId to -1 so the next SetData can start a new one, then
    /// unregisters and empties both the list data and the scroll controller.
    /// </summary>
    protected override void Dormancy()
    {

        TimerManager.instance.Remove(timeId);
        timeId = -1;
        Message.instance.Remove(2207, this);
        Message.instance.Remove(9008, this);


        scrollDatas.Clear();
        scrollCtl.Clear(true);
    }

    /// <summary>
    /// Disposes the scroll controller before the base class tears down the view.
    /// </summary>
    public override void Destroy()
    {
        scrollCtl.Dispose();

        base.Destroy();
    }


    /// <summary>
    /// The scroll grows by the spare screen height and is centred by moving it down half its total
    /// height. Example: panelHeight 800, device height 1334, design height 1280 gives height 854 at
    /// y = -427.
    /// </summary>
    protected override void Adaptive()
    {
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        scrollPanel.SetRect(0, -(offset + panelHeight) * 0.5f, scrollPanel.width, panelHeight + offset);
    }


    /// <summary>
    /// A 2207 message rebuilds the rows and, if its first value is true, jumps to the bottom; a
    /// 9008 message for SystemInfo requests the list with false.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2207)
        {
            SetData();
            if (data.Length > 0 && (bool)data[0])
                scrollCtl.MoveToBottom(false);
        }
        else if (cmd == 9008)
        {
            ePointType type = (ePointType)data[0];
            if (type == ePointType.SystemInfo)
            {
                Client.Instance.ClientSender.UserMailListReq(false);
            }
        }
    }

    private void SetData()
    {
        // Any open selection mode is closed first: the height is restored, the panel hidden and
        // all selections dropped, matching the rows rebuilt below with nothing selected.
        if (Panel.activeSelf || scrollPanel.height != orignalPanelHeight)
        {
            panelHeight = orignalPanelHeight;
            Adaptive();
            Panel.SetActive(false);
            isAllSelect = false;
            DatabaseManager.InformationDatabase.selectedIdList.Clear();
        }

        scrollCtl.SetParent(scrollCtl.gameObject);

        List<SystemInfoData> infos = DatabaseManager.InformationDatabase.SystemInfos;
        if (infos != null)
        {
            int i, count = infos.Count, next;
            ScrollData temp;
            for (i = 0; i < count; i++)
            {
                // Existing ScrollData objects are reused in order, and new ones are appended only
                // past the old count.
                if (i < scrollDatas.Count)
                {
                    temp = scrollDatas[i];
                }
                else
                {
                    temp = new ScrollData("SystemInfoItem", 602, 108, null, -301);
                    scrollDatas.Add(temp);
                }
                // Every row gets a fresh config, not selected and draggable, with its index as id.
                temp.data = new SystemItemConfig(infos[i], false, true);
                temp.id = i;
            }

            // Leftover entries beyond the new count are removed. Example: 5 old entries and 3
            // messages leave i = 3, so next = 2 and entries 3 and 4 go.
            next = scrollDatas.Count - i;
            if (next > 0)
                scrollDatas.RemoveRange(i, next);

            // The timer starts once there is at least one row and keeps running until Dormancy
            // removes it.
            if (timeId == -1 && scrollDatas.Count > 0)
                timeId = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue, false);
        }
        else
        {
            scrollCtl.Clear(true);
        }

        scrollCtl.SetData(scrollDatas, true);
    }

    /// <summary>
    /// Redraws the list on each tick of the timer started in SetData.
    /// </summary>
    private void TimerCallBack(int value)
    {
        scrollCtl.Refresh();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SystemInfoView");
        UIManager.Instance.ShowView("InformationView");
    }

    /// <summary>
    /// Closing restores the full height and turns drag back on for every row. Opening happens only
    /// when there are rows: it shrinks the height by 120, turns drag off, and clears every
    /// selection and the shared id list. Both paths end with Adaptive and a refresh, so the rows
    /// apply the new flags.
    /// </summary>
    private void OnClickMore(GameObject go)
    {
        if (Panel.activeSelf)
        {
            panelHeight = orignalPanelHeight;
            if (scrollDatas != null && scrollDatas.Count > 0)
            {
                for (int i = 0; i < scrollDatas.Count; i++)
                {
                    SystemItemConfig systemItem = scrollDatas[i].data as SystemItemConfig;
                    systemItem.isCanDrag = true;
                }
            }
            Panel.SetActive(false);
        }
        else
        {
            if (scrollDatas != null && scrollDatas.Count > 0)
            {
                isAllSelect = false;
                panelHeight = orignalPanelHeight - 120;
                for (int i = 0; i < scrollDatas.Count; i++)
                {
                    SystemItemConfig systemItem = scrollDatas[i].data as SystemItemConfig;
                    systemItem.isCanDrag = false;
                    systemItem.isSelected = false;
                }

                if (DatabaseManager.InformationDatabase.selectedIdList.Count > 0)
                    DatabaseManager.InformationDatabase.selectedIdList.Clear();
                Panel.SetActive(true);
            }
        }
        Adaptive();
        scrollCtl.SetParent(scrollCtl.gameObject);
        scrollCtl.Refresh();
    }

    /// <summary>
    /// Toggles all rows between selected and not selected. When selecting, every message id not yet
    /// in selectedIdList is added; that loop is skipped when the list is already at least as long
    /// as the message list. Deselecting clears the list.
    /// </summary>
    private void OnClickAll(GameObject go)
    {
        if (scrollDatas != null && scrollDatas.Count > 0)
        {
            isAllSelect = !isAllSelect;
            for (int i = 0; i < scrollDatas.Count; i++)
            {
                SystemItemConfig systemItem = scrollDatas[i].data as SystemItemConfig;
                if (isAllSelect)
                {
                    systemItem.isSelected = true;
                }
                else
                {
                    systemItem.isSelected = false;
                }
            }
            if (isAllSelect)
            {
                List<SystemInfoData> infos = DatabaseManager.InformationDatabase.SystemInfos;
                if (infos.Count > DatabaseManager.InformationDatabase.selectedIdList.Count)
                    for (int i = 0; i < infos.Count; i++)
                    {
                        if (!DatabaseManager.InformationDatabase.selectedIdList.Contains(infos[i].id))
                            DatabaseManager.InformationDatabase.selectedIdList.Add(infos[i].id);
                    }
            }
            else
                if (DatabaseManager.InformationDatabase.selectedIdList.Count > 0)
                    DatabaseManager.InformationDatabase.selectedIdList.Clear();
            scrollCtl.Refresh();
        }
    }

    /// <summary>
    /// Sends one claim request for the selected messages whose reward exists and is unclaimed;
    /// selected ids not found in DictSystemInfos are skipped. Each id is looked up by its string
    /// form and converted back to bytes for the request. Afterwards every selection is cleared,
    /// while selection mode stays open.
    /// </summary>
    private void OnClickGet(GameObject go)
    {
        if (DatabaseManager.InformationDatabase.selectedIdList.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectEmptyTip"), 260);
        }
        else
        {
            if (DatabaseManager.InformationDatabase.SystemInfos.Count > 0)
            {
                Dictionary<string, SystemInfoData> dicInfos = DatabaseManager.InformationDatabase.DictSystemInfos;
                List<byte[]> ids = new List<byte[]>();
                for (int i = 0; i < DatabaseManager.InformationDatabase.selectedIdList.Count; i++)
                {
                    if (dicInfos.ContainsKey(GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])))
                    {
                        SystemInfoData systemInfo = dicInfos[GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])];
                        if (systemInfo.reward != null && !systemInfo.isRecv)
                        {
                            ids.Add(GameUtils.StringToBytes(GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])));
                        }
                    }
                }
                Client.Instance.ClientSender.UserGiveMailRewardReq(ids);
                DatabaseManager.InformationDatabase.selectedIdList.Clear();
                isAllSelect = false;
                if (scrollDatas != null && scrollDatas.Count > 0)
                {
                    for (int i = 0; i < scrollDatas.Count; i++)
                    {
                        SystemItemConfig systemItem = scrollDatas[i].data as SystemItemConfig;
                        systemItem.isSelected = false;
                    }
                }
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectTip"), 260);
            }
        }
    }

    /// <summary>
    /// Deletion is all or nothing: if any selected message still holds an unclaimed reward, nothing
    /// is sent and an alert is shown. Otherwise the whole selectedIdList is sent and all selections
    /// are cleared.
    /// </summary>
    private void OnClickDelete(GameObject go)
    {
        if (DatabaseManager.InformationDatabase.selectedIdList.Count == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectEmptyTip"), 260);
        }
        else
        {
            if (DatabaseManager.InformationDatabase.SystemInfos.Count > 0)
            {
                Dictionary<string, SystemInfoData> dicInfos = DatabaseManager.InformationDatabase.DictSystemInfos;
                bool isCanDel = true;
                for (int i = 0; i < DatabaseManager.InformationDatabase.selectedIdList.Count; i++)
                {
                    if (dicInfos.ContainsKey(GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])))
                    {
                        SystemInfoData systemInfo = dicInfos[GameUtils.BytesToString(DatabaseManager.InformationDatabase.selectedIdList[i])];
                        if (systemInfo.reward != null && !systemInfo.isRecv)
                        {
                            isCanDel = false;
                            break;
                        }
                    }
                }

                if (isCanDel)
                {
                    Client.Instance.ClientSender.UserDelMailReq(DatabaseManager.InformationDatabase.selectedIdList, null, null);
                    DatabaseManager.InformationDatabase.selectedIdList.Clear();
                    isAllSelect = false;
                    if (scrollDatas != null && scrollDatas.Count > 0)
                    {
                        for (int i = 0; i < scrollDatas.Count; i++)
                        {
                            SystemItemConfig systemItem = scrollDatas[i].data as SystemItemConfig;
                            systemItem.isSelected = false;
                        }
                    }
                }
                else
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectDeleteTip"), 260);
                }
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SelectTip"), 260);
            }
        }
    }
}
