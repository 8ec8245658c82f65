/*
 * Shows a cross-server PVP event from an ActivityInfoRes. Its name and rewards come from the
 * event's config, and its time left and the player's points come from the answer itself. Enable
 * and every 7151 message call SetInfo, which stores the answer in info, rebuilds the reward rows
 * and repositions the table. The My rank button reads info.id, so it relies on Enable having run.
 * The 7151 listener exists only between Enable and Dormancy.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The cross-server PVP event (an activity of interfaceType 3, ActivityInfoRes; 7151 brings it again):
/// its time left, the player's points and the reward of each rank (AllianceSundayRankItem, the PVP
/// blocks); "My rank" asks for the cross-server ranking (PVPSelfRankView), "History" opens the ranks
/// of past rounds (ServerRankView).
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class PVPView : View, IMessage
{
    private UITable table;
    /// <summary>
    /// Reward rows currently in the table. SetInfo clears each one and empties the list before
    /// building new rows, so repeated messages never stack rows.
    /// </summary>
    private readonly List<AllianceSundayRankItem> items = new List<AllianceSundayRankItem>();
    private ActivityInfoRes info;

    protected override void Start()
    {
        table = GetChild("Center/ScrollView/Table").GetComponent<UITable>();
        GetChild("Bottom/Btn_MyRank/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("PVPMyRank");
        GetChild("Bottom/Btn_History/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("CrossRealmPersonalRank");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_MyRank")).onClick = go => Client.Instance.ClientSender.ActivityCrossRankReq(info.id);
        UIEventListener.Get(GetChild("Bottom/Btn_History")).onClick = go => UIManager.Instance.ShowView("ServerRankView");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7151, this);
        SetInfo((ActivityInfoRes)data[0]);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7151, this);
    }

    private void SetInfo(ActivityInfoRes body)
    {
        info = body;
        ActivityNewConfig cfg = DatabaseManager.SixdayDatabase.GetConfig(body.id);
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        // Seconds left are clamped at zero: an endtime of 1000 with a SysTime of 1200 gives Max(0,
        // -200) = 0 rather than a negative time.
        GetChild("Top/Lab_Time").GetComponent<UILabel>().text = TimerUtil.SecondsToFormatDayTime(Mathf.Max(0, body.endtime - DatabaseManager.SysTime));
        GetChild("Top/Lab_Score").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("PVPMyScore"), MathUtil.SetDiamondNum((long)body.selfscore));
        items.ForEach(item => item.Clear());
        items.Clear();
        // One row per rank reward, with index i as the rank; rankingTarget must hold at least as
        // many entries as rankingReward.
        for (int i = 0; i < cfg.rankingReward.Count; i++)
        {
            AllianceSundayRankItem item = new AllianceSundayRankItem(PoolManager.Instance.GetAtPool("View", "AllianceSundayRankItem", table.transform));
            item.SetData(new SundayData(i, cfg.rankingTarget[i], cfg.rankingReward[i], true));
            items.Add(item);
        }
        table.Reposition();
    }

    private void OnClickBack(GameObject go)
    {
        // Clears the database flag that marks the PVP screen as open before hiding the view.
        DatabaseManager.SixdayDatabase.isOpenPVPUI = false;
        UIManager.Instance.HideView("PVPView");
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        SetInfo((ActivityInfoRes)data[0]);
    }
}
