/*
 * Enable listens for 7125, 7127 and 7128, draws the board and starts a repeating timer that
 * updates every row's time. Dormancy undoes all three and returns the rows to the pool. Refresh
 * discards the rows and rebuilds one per entry of SixdayDatabase.taskList, after setting the score
 * and LastNum labels. The My task and Rank buttons send requests and open nothing themselves; an
 * unaccepted task shows an alert instead.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The alliance Sunday event's task board (ActivityTaskRes while the event runs): the alliance's
/// points, the tasks the player may still accept today and a row per board slot (AllianceSundayItem;
/// its prize opens SundayItemDetailsView). "My task" shows the accepted task (Alliance_MySunday),
/// "Rank" the alliances' ranking (AllianceSundayRankView). 7127 and 7128 redraw it, 7125 marks the
/// row tapped.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class Alliance_Sunday : View, IMessage
{
    private UIGrid grid;
    private UILabel labScore;
    private UILabel labLast;
    private readonly List<AllianceSundayItem> items = new List<AllianceSundayItem>();
    /// <summary>
    /// -1 means no timer is running. The handle is removed before any new one is added, so enabling
    /// again never leaves two timers ticking.
    /// </summary>
    private int timeCode = -1;

    protected override void Start()
    {
        grid = GetChild("Center/Grid").GetComponent<UIGrid>();
        labScore = GetChild("Top/Lab_Score").GetComponent<UILabel>();
        labLast = GetChild("Top/Lab_Last").GetComponent<UILabel>();
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSunday");
        GetChild("Bottom/Btn_MyTask/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSundayMyTask");
        GetChild("Bottom/Btn_Rank/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSundayRank");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("Alliance_Sunday");
        UIEventListener.Get(GetChild("Bottom/Btn_MyTask")).onClick = OnClickMyTask;
        // Rank only sends the ranking request for the current activity id; nothing opens from this
        // handler.
        UIEventListener.Get(GetChild("Bottom/Btn_Rank")).onClick = go => Client.Instance.ClientSender.ActivityRankReq(DatabaseManager.SixdayDatabase.activityId);
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7125, this);
        Message.instance.Add(7127, this);
        Message.instance.Add(7128, this);
        Refresh();
        TimerManager.instance.Remove(timeCode);
        // The callback walks items each time it fires, so rows rebuilt by Refresh are updated
        // without restarting the timer.
        timeCode = TimerManager.instance.Add(value => items.ForEach(item => item.SetTime()), 1, int.MaxValue);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7125, this);
        Message.instance.Remove(7127, this);
        Message.instance.Remove(7128, this);
        TimerManager.instance.Remove(timeCode);
        timeCode = -1;
        // The rows go back to the pool while the view is dormant; the next Enable builds them
        // again.
        Clear();
    }

    private void Refresh()
    {
        SixdayDatabase sunday = DatabaseManager.SixdayDatabase;
        labScore.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceSundayScore"), MathUtil.SetDiamondNum(sunday.sunday_score));
        labLast.text = string.Format(LanguageManager.Instance.GetLanguage("AllianceSundayLast"), sunday.LastNum);
        Clear();
        // A null taskList leaves the board empty instead of failing.
        for (int i = 0; sunday.taskList != null && i < sunday.taskList.Count; i++)
        {
            AllianceSundayItem item = new AllianceSundayItem(PoolManager.Instance.GetAtPool("View", "AllianceSundayItem", grid.transform));
            item.SetData(sunday.taskList[i]);
            items.Add(item);
        }
        grid.Reposition();
    }

    private void Clear()
    {
        // Each row is disposed before the list is emptied, so Refresh never stacks rows in the
        // grid.
        items.ForEach(item => item.Dispose());
        items.Clear();
    }

    private void OnClickMyTask(GameObject go)
    {
        // With an accepted task, its accept_id is sent along with the activity id; otherwise an
        // alert is shown, with 260 passed through unchanged.
        if (DatabaseManager.SixdayDatabase.isAccept)
        {
            Client.Instance.ClientSender.ActivityMyTaskReq(DatabaseManager.SixdayDatabase.activityId, DatabaseManager.SixdayDatabase.accept_id);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceSundayNoTask"), 260);
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7125)
        {
            // Only the row tapped keeps its mark.
            for (int i = 0; i < items.Count; i++)
            {
                // data[1] must be a boxed int holding the tapped row's index. With 4 rows and a
                // tap on index 2, rows 0, 1 and 3 have their mark cleared.
                if (i != (int)data[1]) items[i].SetColorClose();
            }
        }
        else
        {
            // 7127 and 7128 both rebuild the whole board from the database.
            Refresh();
        }
    }
}
