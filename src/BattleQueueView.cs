/*
 * Shows the player's active battle queues as a full-screen scroll list. Start resolves the title,
 * scroll panel and buttons, and registers the BattleQueueItem prefab with the scroll controller.
 * Enable subscribes to SEND_ALLBATTLE, sends BattleNumInfoReq, and draws the queues cached in
 * BattleDatabase at once; RecvMsg redraws by the same path when that message arrives. Both paths
 * drop expired entries before display. Dormancy removes the subscription and clears the scroll
 * items, and Back or the map button return to MainUIView or CrossServerView.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[UI(Layer = UILayer.Default, IsFull = true)]
public class BattleQueueView : View, IMessage
{
    UILabel mtitle;
    private ScrollController scrollController;
    private UIPanel panel;

    private GameObject BackBtn;
    private List<ScrollData> mScrollDataList;
    private GameObject Btn_GoToMap;
    private UILabel mGotoMapLabel;

    protected override void Adaptive()
    {
        // Stretches the scroll panel by the gap between device and design heights. Example: panel
        // height 800 and delta 200 give a rect height of 1000 with y at -(200 + 800) / 2 = -500.
        int deltaHeight = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0f, -(deltaHeight + panel.height) / 2f, panel.width, panel.height + deltaHeight);
        scrollController.SetParent(scrollController.gameObject);

        base.Adaptive();
    }

    protected override void Start()
    {
        mtitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        mtitle.text = LanguageManager.Instance.GetLanguage("Vip_Team");
        this.scrollController = this.GetChild("Top/Scroll View").GetComponent<ScrollController>();
        this.panel = this.GetChild("Top/Scroll View").GetComponent<UIPanel>();
        this.BackBtn = this.GetChild("Top/Btn_Back").gameObject;
        this.Btn_GoToMap = this.GetChild("Bottom/Btn_GoToMap").gameObject;
        this.mGotoMapLabel = GetChild("Bottom/Btn_GoToMap/Label").GetComponent<UILabel>();
        this.mGotoMapLabel.text = LanguageManager.Instance.GetLanguage("GotoMap");

        UIEventListener.Get(this.BackBtn).onClick = BackCallBack;
        UIEventListener.Get(this.Btn_GoToMap).onClick = GoToMapCallBack;

        this.scrollController.AddPrefab("BattleQueueItem", ResourceManager.instance.GetABResource("View", "BattleQueueItem"));
        this.mScrollDataList = new List<ScrollData>();
        base.Start();
    }
    /// <summary>
    /// In SELECT_TROOP state this view is swapped for MainUIView first, but in every state the map
    /// then jumps to the player's position on their own server.
    /// </summary>
    private void GoToMapCallBack(GameObject go)
    {
        
        if (GameMain.instance.fsm.State==GameState.SELECT_TROOP)
        {
            UIManager.Instance.HideView("BattleQueueView");
            UIManager.Instance.ShowView("MainUIView");
        }

        Player player = DatabaseManager.PlayerDatabase.Player;
        DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, player.posX, player.posY);
    }
    protected override void Enable(params object[] data)
    {
        // Registering here lets RecvMsg redraw whenever SEND_ALLBATTLE arrives, and the cached
        // queues are drawn right away so the list shows before any reply.
        Message.instance.Add(MessageID.SEND_ALLBATTLE, this);
        Client.Instance.ClientSender.BattleNumInfoReq();
        base.Enable(data);

        List<BattleData> battles = DatabaseManager.BattleDatabase.GetQueues();
        SetBattleDate(battles);
        ShowInfo(scrollController, battles);
        Message.instance.Send(MessageID.SEND_MAP_INFO_REMOVE);    //发送取消地图物件更新
    }

    /// <summary>
    /// Removes in place every entry whose last is zero or negative; the i-- after a removal
    /// re-checks the element that shifted into index i. Example: last values [5, 0, 0, 3] become
    /// [5, 3], with both zeros caught.
    /// </summary>
    private void SetBattleDate(List<BattleData> battles)
    {
        for (int i = 0; i < battles.Count; i++)
        {
            if (battles[i].last <= 0)
            {
                battles.Remove(battles[i]);
                i--;
            }
        }
    }

    void ShowInfo(ScrollController scrollController, List<BattleData> infoList)
    {
        // The go-to-map button appears only when there is no battle to list.
        this.Btn_GoToMap.SetActive(infoList.Count == 0);
        // Because the list is emptied here, the loop creates one new 602x185 BattleQueueItem entry
        // per battle.
        this.mScrollDataList.Clear();
        ScrollData data;
        int i = 0;
        // The first visible index is read before SetData replaces the data, so the view can scroll
        // back to the same position afterwards.
        int startIndex = scrollController.FirstIndex;
        int count = infoList.Count;
        for (; i < count; i++)
        {
            if (i >= this.mScrollDataList.Count)
            {
                data = new ScrollData("BattleQueueItem", 602f, 185f, infoList[i], -300f);
                this.mScrollDataList.Add(data);
            }
            else
                data = this.mScrollDataList[i];
            data.data = infoList[i];
        }
        if (i < this.mScrollDataList.Count)
            this.mScrollDataList.RemoveRange(i, this.mScrollDataList.Count - i);
        if (this.mScrollDataList.Count == 0)
        {
            this.mScrollDataList.Clear();
        }
        scrollController.SetData(mScrollDataList, false);


        // The scroll returns to the saved position only when at least one entry exists.
        if (this.mScrollDataList.Count > 0)
            scrollController.MoveTo(scrollController.GetData(startIndex), false, false, true);

        UIManager.Instance.ReDraw(UILayer.Default);
    }
    /// <summary>
    /// Undoes the subscription made in Enable, so a hidden view stops redrawing.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.SEND_ALLBATTLE, this);
        this.scrollController.Clear(true);
        base.Dormancy();
    }
    void BackCallBack(GameObject go)
    {
        Back();
    }

    /// <summary>
    /// Both branches hide this view and show CrossServerView or MainUIView according to
    /// isCrossServer; only the SELECT_TROOP branch also sends SEND_MAP_BATTLE_RESUME, pairing with
    /// the message sent in Enable.
    /// </summary>
    public override void Back()
    {
        if (GameMain.instance.fsm.State == GameState.SELECT_TROOP)
        {
            UIManager.Instance.HideView("BattleQueueView");
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                UIManager.Instance.ShowView("CrossServerView");
            }
            else {
                UIManager.Instance.ShowView("MainUIView");
            }
            Message.instance.Send(MessageID.SEND_MAP_BATTLE_RESUME);    //发送地图更新
        }
        else
        {
            UIManager.Instance.HideView("BattleQueueView");
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                UIManager.Instance.ShowView("CrossServerView");
            }
            else {
                UIManager.Instance.ShowView("MainUIView");
            }
        }
    }

    /// <summary>
    /// Runs the same filter-and-draw path as Enable, reading the queues again from BattleDatabase.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case(MessageID.SEND_ALLBATTLE):
                List<BattleData> battles = DatabaseManager.BattleDatabase.GetQueues();
                SetBattleDate(battles);
                ShowInfo(scrollController, battles);
                break;  
        }
    }
}
