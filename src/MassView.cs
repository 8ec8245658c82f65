/*
 * Full-screen view of a gather in progress: a captain header, plus one MassTroopItem per member
 * entry and one MassJoinItem per free slot inside a scrollable UITable. While enabled, it listens
 * for message 8014, whose MassData payload is cached and rebuilt into the list. Enable without
 * arguments redraws from the cached MassData. Dormancy unregisters, stops the captain timer and
 * returns all rows to the pool. Only the captain gets the dismiss button, whose dialog sends a
 * dissolve request for the current gather id.
 */
using UnityEngine;
using System.Collections.Generic;

// 集结队伍的主界面
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class MassView : View, IMessage
{
    private MassData data;
    private MassCaptian caption;
    private UIScrollView mScroll;
    private UITable mTable;
    private UISprite sprite;
    private GameObject btn_Dismiss;
    private bool isOpenMainui=false;
    private MassData massData;
    
    private List<MassTroopItem> itemList = new List<MassTroopItem>();
    private List<MassJoinItem> joinList = new List<MassJoinItem>();

    protected override void Start()
    {
        GameObject captailGo = GetChild("Top/CaptainGroup");
        caption = new MassCaptian(captailGo);
        GameObject btnBack = GetChild("Top/Btn_Back");
        UIEventListener.Get(btnBack).onClick = OnClickBack;
        mScroll = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mTable = GetChild("Top/UIScrollView/UITable").GetComponent<UITable>();
        UIEventListener.Get(GetChild("Bottom/Btn_Dismiss").gameObject).onClick = OnClickDismissBtn;
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Mass");
        GetChild("Bottom/Btn_Dismiss/Label").GetComponent<UILabel>().text=LanguageManager.Instance.GetLanguage("ALLIANCE_QUIT_MSG_1");
        sprite = GetChild("Bottom/Btn_Dismiss").GetComponent<UISprite>();
        btn_Dismiss = GetChild("Bottom/Btn_Dismiss");
        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        // Registering on each Enable pairs with the removal in Dormancy, so updates arrive only
        // while the view is active.
        Message.instance.Add(8014, this);
        // A passed argument is only stored. The list is redrawn from cache only when no arguments
        // are passed and a message has already arrived.
        if (data.Length > 0)
        {
            isOpenMainui = (bool)data[0];

        }
        else
        {
            if (massData != null)
                SetData(massData);
        }
        
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8014, this);
        // Removing the captain's timer and zeroing timeId lets the next SetData register a fresh
        // one.
        if (caption.timeId != 0)
        {
            TimerManager.instance.Remove(caption.timeId);
            caption.timeId = 0;
        }
        ClearItem();
    }

    private void SetData(MassData data)
    {
        // ClearItem sets data to null, so data must be assigned after this call, not before.
        ClearItem();
        this.data = data;
        caption.SetData(data);
        byte[] massId = data.MassId;

        // Captains get the dismiss button at 238x78; everyone else gets it zero-sized and
        // inactive.
        if (data.IsCaptain)
        {
            sprite.width = 238;
            sprite.height = 78;
            btn_Dismiss.SetActive(true);
        }
        else
        {
            sprite.width = 0;
            sprite.height = 0;
            btn_Dismiss.SetActive(false);
        }

        for (int i = 0; i < data.AssistanceList.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "MassTroopItem", mTable.transform);
            MassTroopItem item = new MassTroopItem(go);
            // The loop index is passed so that the first entry hides its recall button.
            item.SetData(data.IsCaptain, mTable, data.AssistanceList[i], i, massId);
            itemList.Add(item);
        }
        //显示加入按钮
        if (data.MemberNum < data.TeamLimit)
        {
            // One join row is made per free slot: TeamLimit 5 and MemberNum 3 give two rows, each
            // told that 2 slots remain.
            int page = (data.TeamLimit - data.MemberNum);

            for (int i = 1; i <= page; i++)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "MassJoinItem", mTable.transform);
                MassJoinItem joinItem = go.GetComponent<MassJoinItem>();
                // Every join row receives the same remaining counts, each computed as limit minus
                // current; MaxMachine 4 and SiegeNum 1 give siegeLimit 3.
                joinItem.SetItem(massId, data.Uid, data.castlePosX, data.castlePosY, data.ArmyLimit-data.ArmyCurrent,
                    data.TeamLimit - data.MemberNum, data.SendTeamLimit - data.SendTeamNum, data.IsCaptain, data.GathType, 
                    data.MaxMachine,data.MaxMachine-data.SiegeNum);
                joinList.Add(joinItem);
            }
        }
        mTable.Reposition();
    }

    private void OnClickDismissBtn(GameObject go)
    {
        UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MassDissolveTip"),
            LanguageManager.Instance.GetLanguage("ALLIANCE_QUIT_MSG_1"), DismissCallback, true);
    }

    private void DismissCallback()
    {
        // Reads data.MassId, so it relies on SetData having run since the last ClearItem.
        Client.Instance.ClientSender.GatherDissolveReq(data.MassId);
    }

    private void OnClickBack(GameObject go)
    {
        // Clears currentData before navigating back, dropping the stored gather selection.
        DatabaseManager.MassDatabase.currentData = null;
        UIManager.Instance.Back();
        UIManager.Instance.RemoveLinkContentByName("MassView");
    }

    private void ClearItem()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Each row returns itself to the pool; the lists are emptied afterwards.
            itemList[i].Dispose();
        }
        for (int i = 0; i < joinList.Count; i++)
        {
            joinList[i].Dispose();
        }
        itemList.Clear();
        joinList.Clear();
        data = null;
        mTable.Reposition();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 8014:// 队伍信息
                // The payload is cached so that a later Enable without arguments can redraw it.
                massData = (MassData) data[0];
                SetData(massData);
                break;
        }
    }
}
