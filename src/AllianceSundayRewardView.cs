/*
 * Enable listens for 7130 and redraws, and Dormancy stops listening. Refresh reads the current
 * activity's config from SixdayDatabase. It rebuilds one pooled block per alliance goal and, in
 * the same pass, collects the goals the score meets. That list is what Claim sends, and any 7130
 * triggers another Refresh, which updates the button text once the award is marked as received.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The Sunday event's rewards once it is over: the alliance's points and a block per points goal of
/// the activity (ActivityNewConfig allianceTarget / allianceAward, AllianceSundayRankItem.SetChallenge);
/// "Claim" receives the rewards of the goals reached (ActivityReceiveAwardReq), once (7130).
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceSundayRewardView : View, IMessage
{
    private UITable table;
    private UILabel labClaim;
    private readonly List<AllianceSundayRankItem> items = new List<AllianceSundayRankItem>();
    /// <summary>
    /// Rebuilt from scratch on every Refresh, so it always matches the score last drawn.
    /// </summary>
    private readonly List<ActivityAward> reached = new List<ActivityAward>();

    protected override void Start()
    {
        table = GetChild("Center/ScrollView/Table").GetComponent<UITable>();
        labClaim = GetChild("Bottom/Btn_Claim/Label").GetComponent<UILabel>();
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSunday");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("AllianceSundayRewardView");
        UIEventListener.Get(GetChild("Bottom/Btn_Claim")).onClick = OnClickClaim;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7130, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7130, this);
    }

    private void Refresh()
    {
        SixdayDatabase sunday = DatabaseManager.SixdayDatabase;
        ActivityNewConfig cfg = sunday.GetConfig(sunday.activityId);
        GetChild("Top/Lab_Score").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("AllianceSundayScore"), MathUtil.SetDiamondNum(sunday.sunday_score));
        // Old blocks are cleared before new ones come from the pool, so repeated refreshes don't
        // stack rows in the table.
        items.ForEach(item => item.Clear());
        items.Clear();
        reached.Clear();
        for (int i = 0; i < cfg.allianceTarget.Count; i++)
        {
            AllianceSundayRankItem item = new AllianceSundayRankItem(PoolManager.Instance.GetAtPool("View", "AllianceSundayRankItem", table.transform));
            item.SetChallenge(sunday.sunday_score, i, cfg.allianceTarget[i], cfg.allianceAward[i]);
            items.Add(item);
            // The goal counts as reached when the score equals it. A score of 1200 against targets
            // [500, 1000, 2000] adds indexes 0 and 1 with their award ids.
            if (sunday.sunday_score >= cfg.allianceTarget[i])
            {
                reached.Add(new ActivityAward { index = i, id = cfg.allianceAward[i] });
            }
        }
        table.Reposition();
        // The button reads as already received once isAcceptAward is set, but it stays clickable.
        labClaim.text = LanguageManager.Instance.GetLanguage(sunday.isAcceptAward ? "RESISTREWARD_GOTIT" : "AllianceSundayClaim");
    }

    private void OnClickClaim(GameObject go)
    {
        // Nothing is sent when the award was already received or no goal is reached, so an early
        // tap does nothing.
        if (DatabaseManager.SixdayDatabase.isAcceptAward || reached.Count == 0)
        {
            return;
        }
        Client.Instance.ClientSender.ActivityReceiveAwardReq(reached, DatabaseManager.SixdayDatabase.activityId);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        Refresh();
    }
}
