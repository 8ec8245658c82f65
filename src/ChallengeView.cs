/*
 * Enable only starts listening for 7155, so the view draws nothing until that message arrives.
 * RecvMsg then sets the title, remaining time and score from the ActivityInfoRes. It rebuilds the
 * table with the goal blocks first and the ranking-reward blocks after them, all from pooled
 * AllianceSundayRankItem objects.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// A challenge event (an activity of interfaceType 4; 7155 brings its ActivityInfoRes): the player's
/// points, a block per points goal (individualTarget / indivAward, marked once reached) and the reward
/// of each rank (rankingTarget / rankingReward), as AllianceSundayRankItem lays them out.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class ChallengeView : View, IMessage
{
    private UITable table;
    private readonly List<AllianceSundayRankItem> items = new List<AllianceSundayRankItem>();

    protected override void Start()
    {
        table = GetChild("Center/ScrollView/Table").GetComponent<UITable>();
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("ChallengeView");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7155, this);
    }

    protected override void Dormancy()
    {
        // The blocks are kept while dormant; the next 7155 clears them before redrawing.
        Message.instance.Remove(7155, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // data[0] must be an ActivityInfoRes. The config comes from the body's id, not from
        // SixdayDatabase.activityId.
        ActivityInfoRes body = (ActivityInfoRes)data[0];
        ActivityNewConfig cfg = DatabaseManager.SixdayDatabase.GetConfig(body.id);
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        // The remaining time is clamped at zero. An endtime of 1000 with SysTime 1300 shows 0
        // rather than -300.
        GetChild("Top/Lab_Time").GetComponent<UILabel>().text = TimerUtil.SecondsToFormatDayTime(Mathf.Max(0, body.endtime - DatabaseManager.SysTime));
        GetChild("Top/Lab_Score").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("PVPMyScore"), MathUtil.SetDiamondNum(body.score));
        // Old blocks are cleared first, so each message fully replaces the table.
        items.ForEach(item => item.Clear());
        items.Clear();
        for (int i = 0; i < cfg.individualTarget.Count; i++)
        {
            AllianceSundayRankItem item = new AllianceSundayRankItem(PoolManager.Instance.GetAtPool("View", "AllianceSundayRankItem", table.transform));
            item.SetChallenge(body.score, i, cfg.individualTarget[i], cfg.indivAward[i]);
            items.Add(item);
        }
        // This loop's length comes from rankingReward, and it indexes rankingTarget with the same
        // i.
        for (int i = 0; i < cfg.rankingReward.Count; i++)
        {
            AllianceSundayRankItem item = new AllianceSundayRankItem(PoolManager.Instance.GetAtPool("View", "AllianceSundayRankItem", table.transform));
            item.SetChallengeReward(i, cfg.rankingTarget[i], cfg.rankingReward[i]);
            items.Add(item);
        }
        table.Reposition();
    }
}
