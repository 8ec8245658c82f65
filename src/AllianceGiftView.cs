/*
 * Lists the alliance gift boxes from AllianceDatabase.GetGiftInfo as AllianceGiftItem rows, with a
 * count label and a delete-all button. Enable subscribes to message 7111 and fills the list, and
 * each 7111 message refills it. Refills reuse existing ScrollData objects and return to the
 * previously first visible row. The delete-all button requests deletion of every box that
 * GetdeteleInfo returns, and its sprite shows whether any exist. Dormancy empties the scroll
 * controller and the data list and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
using LuaInterface;

[UIAttribute(Layer=UILayer.Default,IsFull=true)]
public class AllianceGiftView : View,IMessage
{
    private GameObject Btn_Back;
    ScrollController scrollctr;
    UIPanel panel;
    private GameObject Btn_Delete;
    private UILabel Lab_delete;
    private UILabel lab_num;
    List<MsgAllianceBoxInfo> infoList;
    List<ScrollData> mScrollDataList;
    protected override void Adaptive()
    {
        int height = GameMain.deviceHeight - GameMain.designHeight;
        // The panel grows by the extra device height and its centre moves down by half of (extra +
        // height). For example, an extra of 200 and a height of 800 give y -500 and height 1000.
        panel.SetRect(0,-(height + panel.height)*0.5f, panel.width, height + panel.height);
        scrollctr.SetParent(scrollctr.gameObject);
        base.Adaptive();
    }
    protected override void Start()
    {
        Btn_Back = GetChild("Top/TitleInfo/Btn_Back").gameObject;
        Btn_Delete = GetChild("Bottom/Btn_delete").gameObject;
        UIEventListener.Get(Btn_Back).onClick = BackCallBack;
        UIEventListener.Get(Btn_Delete).onClick = DeleteCallBack;
        Lab_delete = GetChild("Bottom/Btn_delete/Lab_delete").GetComponent<UILabel>();
        
        var Lab_Title = GetChild("Top/TitleInfo/ViewTitle").GetComponent<UILabel>();
        lab_num= GetChild("Top/Lab_Num").GetComponent<UILabel>();
        
        Lab_Title.text = LanguageManager.Instance.GetLanguage("AllianceGift");
        Lab_delete.text = LanguageManager.Instance.GetLanguage("AllDelete");

        
            scrollctr = GetChild("Top/ScrollView").GetComponent<ScrollController>();
            panel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
            // The prefab is registered under the name used by the ScrollData entries built in
            // SetInfo.
            scrollctr.AddPrefab("AllianceGiftItem", ResourceManager.instance.GetABResource("View", "AllianceGiftItem"));
            mScrollDataList = new List<ScrollData>();
    
        base.Start();
    }
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7111, this);
        SetInfo();
        
    }
    protected override void Dormancy()
    {
        // The rows and the cached ScrollData list are both emptied, so the next Enable starts
        // building from an empty list.
        scrollctr.Clear(true);
        mScrollDataList.Clear();
        Message.instance.Remove(7111, this);
    }
    void BackCallBack(GameObject go)
    {
        UIManager.Instance.Back();
    }
    void DeleteCallBack(GameObject go)
    {
        // The uuids of the deletable boxes are gathered, and one request is sent only when at
        // least one box qualifies.
        List<MsgAllianceBoxInfo> delelist =DatabaseManager.AllianceDatabase.GetdeteleInfo();
        List<long> del = new List<long>();
        for (int i = 0; i < delelist.Count; i++)
        {
            del.Add(delelist[i].uuid);
        }
        if(delelist.Count>0)
            Client.Instance.ClientSender.AllianceBoxDelReq(del);
        del.Clear();
        delelist.Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7111)
        {
            SetInfo();
        }
    }
    void SetInfo()
    {
        ScrollData cell_temp;
        int i, j;
        // The first visible index is read before the data is replaced, so the view can scroll back
        // to the same position afterwards.
        int firstIndex = scrollctr.FirstIndex;
        infoList = DatabaseManager.AllianceDatabase.GetGiftInfo();
        // The localized format receives the current gift count and the fixed number 300.
        lab_num.text = string.Format(LanguageManager.Instance.GetLanguage("LastGift"), infoList.Count, 300);
        int num = infoList.Count;

        for (i = 0; i < num; i++)
        {
                // Existing ScrollData objects are reused for the first entries, and new ones are
                // appended only when the list is longer. For example, with 3 cached and 5 gifts, 3
                // are reused and 2 are added.
                if (i >= mScrollDataList.Count)
                {
                    cell_temp = new ScrollData("AllianceGiftItem", 602, 102, infoList[i], -300);
                    mScrollDataList.Add(cell_temp);
                }
                else
                {
                    cell_temp = mScrollDataList[i];
                }
                cell_temp.data = infoList[i];
            
        }
        // Surplus cached entries are trimmed. For example, with 5 cached and 3 gifts, the entries
        // at indexes 3 and 4 are removed.
        if (i < mScrollDataList.Count)
        {
            mScrollDataList.RemoveRange(i, mScrollDataList.Count - i);
        }
        scrollctr.SetData(mScrollDataList, false);
        // The scroll-back happens only when at least one row exists.
        if (mScrollDataList.Count > 0)
        {
            scrollctr.MoveTo(scrollctr.GetData(firstIndex), false, false, true);
        }
        RefreshBtn();
    }
    

    private void RefreshBtn()
    {
        // The button turns red when any deletable box exists and gray otherwise. A gray click
        // still runs DeleteCallBack, which then sends nothing.
        List<MsgAllianceBoxInfo> list = DatabaseManager.AllianceDatabase.GetdeteleInfo();
        if (list.Count > 0)
        {
            Btn_Delete.GetComponent<UISprite>().spriteName = "Btn_red";
        }
        else
        {
            Btn_Delete.GetComponent<UISprite>().spriteName = "Btn_gray";
        }
        
    }

}
