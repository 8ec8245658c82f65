/*
 * Drives the invite rewards screen. Start localizes labels and reads two threshold lists from
 * parameter JSON. Enable builds an Up row against the best invite count and a Down row against the
 * best level from the latest UserInviteInfoAck, then subscribes to message 9071. Clicking a reward
 * either requests the claim or opens a details view, and the 9071 reply marks that reward opened
 * on the matching row. Dormancy unsubscribes and returns both rows to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using Dragon;
using System;
using Facebook.Unity;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class FBInviteView : View, IMessage
{
	private UIScrollView mScroll;
	private UIGrid mGrid;

    private FBInviteItem upItem;
    private FBInviteItem downItem;

    private List<int> upNums;
    private List<int> downLevels;

    /// <summary>
    /// Holds the last ack received, so Enable can rebuild the rows when the view is reopened with
    /// no data.
    /// </summary>
    private UserInviteInfoAck bodyTemp;
    protected override void Start()
    {
        mScroll = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mGrid = GetChild("Top/UIScrollView/UIGrid").GetComponent<UIGrid>();

        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Invite")).onClick = OnClickInvite;
        // Both bottom buttons share OnClickInvite, which tells them apart by object name.
        UIEventListener.Get(GetChild("Bottom/Btn_InviteRecord")).onClick = OnClickInvite;
        UILabel lab_title= GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("FBInviteTitle");
        lab_title = GetChild("Bottom/Btn_Invite/Label").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("FBInvite");
        lab_title = GetChild("Bottom/Btn_InviteRecord/Label").GetComponent<UILabel>();
        lab_title.text = LanguageManager.Instance.GetLanguage("FBInviteRecord");
        SetAwardList();
    }
    private void SetAwardList()
    {
        upNums = new List<int>();
        downLevels = new List<int>();
        string str = LanguageManager.Instance.GetParameter("invatationNum");
        // Each parameter must be a JSON array, otherwise the cast yields null and obj.Count
        // throws. Elements go through ToString before int.Parse because the parser returns boxed
        // numeric objects rather than int.
        List<object> obj = MiniJSON.Json.Deserialize(str) as List<object>;
        for (int i = 0; i < obj.Count; i++)
        {
            upNums.Add(int.Parse(obj[i].ToString()));
        }
        str = LanguageManager.Instance.GetParameter("invatationLevel");
        obj = MiniJSON.Json.Deserialize(str) as List<object>;
        for (int i = 0; i < obj.Count; i++)
        {
            downLevels.Add(int.Parse(obj[i].ToString()));
        }
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        // data[0] is the row type (1 for Up, 2 for Down, as FBRewardsItem sends it) and data[1] is
        // the gift id.
        if (cmd == 9071)
        {
            DrawComplete((int)data[0], (int)data[1]);
        }
    }
    protected override void Adaptive()
    {
        int offset = GameMain.deviceHeight - GameMain.designHeight;
        UIPanel panel = mScroll.GetComponent<UIPanel>();
        panel.SetRect(0, -offset * 0.5f, panel.width, panel.height + offset);
        // On taller screens the panel also drops by 0.4 of the extra height and the rows spread by
        // 0.3 of it. For example, 100 extra pixels moves the panel down 40 and adds 30 to
        // cellHeight.
        if (offset > 0)
        {
            Expand.SetLocalPositionY(panel.transform, panel.transform.localPosition.y - offset * 0.4f);
            mGrid.cellHeight += offset * 0.3f;
        }

    }
    protected override void Enable(params object[] data)
    {
        UserInviteInfoAck body = null;
        if (data.Length > 0)
        {
            body = data[0] as UserInviteInfoAck;
            bodyTemp = body;
        }
        // With no data the previous ack is reused. With data, a first element that is not an ack
        // leaves bodyTemp null, and the next line throws.
        bodyTemp = data.Length == 0 ? bodyTemp : body;
        SetItem(ref upItem, FBInviteItem.eOperate.Up, bodyTemp.iMaxNum, upNums, bodyTemp.numGift);
        SetItem(ref downItem, FBInviteItem.eOperate.Down, bodyTemp.iMaxLevel, downLevels, bodyTemp.levelGift);
        mGrid.Reposition();
        mScroll.ResetPosition();
        // The subscription is removed in Dormancy, so claim replies only reach the view while it
        // is shown.
        Message.instance.Add(9071, this);
    }
    protected override void Dormancy()
    {
        Message.instance.Remove(9071, this);
        upItem.Dispose();
        upItem = null;
        downItem.Dispose();
        downItem = null;
    }

    private void SetItem(ref FBInviteItem item,FBInviteItem.eOperate operate, int current, List<int> shows, List<InviteGift> gifts)
    {
        GameObject upGo = PoolManager.Instance.GetAtPool("View", "FBInviteItem", mGrid.transform);
        item = upGo.GetComponent<FBInviteItem>();
        if (item == null)
        {
            item = upGo.AddComponent<FBInviteItem>();
        }
        item.SetData(operate, current, shows, gifts, ClickReward);
    }
    /// <summary>
    /// A giftGet of 0 sends a claim request and -1 opens the details view. Any other value,
    /// including 1 for opened, does nothing.
    /// </summary>
    private void ClickReward(int type,int showNum,InviteGift gift)
    {
        int id = gift.giftID;
        int state = gift.giftGet;
        if (state == 0)
        {
            Client.Instance.ClientSender.UserInviteGetReq(type, id);
        }
        else if (state == -1)
        {
            UIManager.Instance.ShowView("FBInviteDestailsView", type, showNum, gift.giftID);
        }
    }
    private void DrawComplete(int type,int id)
    {
        // Any type other than 1 goes to the Down row.
        FBInviteItem item = type == 1 ? upItem : downItem;
        item.DrawComplete(id);
    }
    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("FBInviteView");
        UIManager.Instance.ShowView("MainUIView");
    }
    private void OnClickInvite(GameObject go)
    {
        // The record button asks for the full invite list instead of opening the invite dialog.
        if (go.name == "Btn_InviteRecord")
        {
            Client.Instance.ClientSender.UserInviteAllReq();
            return;
        }
        Invite();
    }

    private void Invite()
    {
        // The Facebook request dialog opens only for a bound account; otherwise an alert is shown.
        if (DatabaseManager.PlayerDatabase.IsAccountBind())
        {
            FB.AppRequest("The War", null, null, null, null, string.Empty, string.Empty, HandleResult);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("FBInviteTip"), 260);
        }
        
    }
    private void HandleResult(IResult result)
    {
        // The result is only logged. The branches are checked in order: error, cancel, non-empty
        // raw result, then empty.
        if (result == null)
        {
            return;
        }

        string message;
        if (!String.IsNullOrEmpty(result.Error))
        {
            message = "Error Response:\n" + result.Error;
        }
        else if (result.Cancelled)
        {
            message = "Cancelled Response:\n" + result.RawResult;
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            message = "Success Response:\n" + result.RawResult;
        }
        else
        {
            message = "Empty Response\n";
        }
        Debuger.Log(message);

    }

    private void GetInviteInfo(string jsonStr)
    {
    }
}
