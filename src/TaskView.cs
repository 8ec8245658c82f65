/*
 * Draws the quest board from TaskDataBase: the main quest's text, the daily score with its bar and
 * five chests, up to eight daily quests in fixed rows, and a scroll list of achievements. Refresh
 * redraws everything at once from the database; it runs on Enable and on each of the three
 * messages while the view is active. Clicks hand work elsewhere: a finished main quest is claimed,
 * a daily row opens TaskPopupView with its quest, and a chest opens DailyTaskAwardView with its
 * reward task.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quest board: the main quest, the daily quests, the five activity chests of the daily score and the
/// achievements (an AchievementItem row per group, its first unclaimed tier).
/// Message 9021 redraws after a quest changes, 9000 after a chest and 9002 after an achievement was claimed.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class TaskView : View, IMessage
{
    /// <summary>
    /// The five chests of the daily activity score; a chest's DailyRewordTask.ID is the score that
    /// opens it (tier n at n * 20 points).
    /// </summary>
    public enum eIntegralType
    {
        One = 20,
        Two = 40,
        Three = 60,
        Four = 80,
        Five = 100
    }

    /// <summary>
    /// Fixed count of daily rows in the layout; quests beyond the eighth are never shown.
    /// </summary>
    private const int MAX_DAILY = 8;
    /// <summary>
    /// Chest i, counting from 0, belongs to score (i + 1) * 20, the same values as eIntegralType.
    /// </summary>
    private const int CHEST_NUM = 5;

    private UILabel mLabMain;
    private UILabel mLabScore;
    private UISlider mScoreBar;
    private GameObject[] dailyRows = new GameObject[MAX_DAILY];
    private UILabel[] dailyLabs = new UILabel[MAX_DAILY];
    private GameObject[] chests = new GameObject[CHEST_NUM];
    private UISprite[] chestSprs = new UISprite[CHEST_NUM];
    /// <summary>
    /// The daily list from the last Refresh. OnClickDaily maps a clicked row's index into it, so it
    /// must stay in step with what the rows show.
    /// </summary>
    private List<TaskData> dailyList = new List<TaskData>();
    private ScrollController mAchievements;
    private List<ScrollData> achievementRows = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Task");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mLabMain = GetChild("Main/Lbl_MainTask").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Main/Btn_Main")).onClick = OnClickMain;
        mLabScore = GetChild("Daily/Lbl_Score").GetComponent<UILabel>();
        mScoreBar = GetChild("Daily/ScoreBar").GetComponent<UISlider>();
        for (int i = 0; i < CHEST_NUM; i++)
        {
            chests[i] = GetChild("Daily/Chest" + (i + 1));
            chestSprs[i] = chests[i].GetComponent<UISprite>();
            UIEventListener.Get(chests[i]).onClick = OnClickChest;
        }
        for (int i = 0; i < MAX_DAILY; i++)
        {
            dailyRows[i] = GetChild("Daily/Grid/Task" + i);
            dailyLabs[i] = GetChild("Daily/Grid/Task" + i + "/Label").GetComponent<UILabel>();
            UIEventListener.Get(dailyRows[i]).onClick = OnClickDaily;
        }
        mAchievements = GetChild("Achievement/Scroll").GetComponent<ScrollController>();
        mAchievements.AddPrefab("AchievementItem", ResourceManager.instance.GetABResource("View", "AchievementItem"));
        mAchievements.SetParent(mAchievements.gameObject);
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(9021, this);
        Message.instance.Add(9000, this);
        Message.instance.Add(9002, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9021, this);
        Message.instance.Remove(9000, this);
        Message.instance.Remove(9002, this);
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9021 || cmd == 9000 || cmd == 9002)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        TaskDataBase database = DatabaseManager.TaskDataBase;
        TaskData mainTask = database.mainTask;
        if (mainTask != null && mainTask.mainTaskCfg != null)
        {
            string des = LanguageManager.Instance.GetLanguage(mainTask.mainTaskCfg.desc + "");
            // The quest's Name acts as the format string, with the described goal as {0} and the
            // target count as {1}.
            mLabMain.text = string.Format(mainTask.Name, des, mainTask.mainTaskCfg.num);
        }
        else
        {
            mLabMain.text = string.Empty;
        }

        mLabScore.text = string.Format("{0}/{1}", database.currentScore, database.MaxScore);
        // The fill is score over max, guarded against a zero max: 30 of 100 gives 0.3, and a max
        // of 0 gives an empty bar.
        mScoreBar.value = database.MaxScore > 0 ? (float)database.currentScore / database.MaxScore : 0f;
        for (int i = 0; i < CHEST_NUM; i++)
        {
            DailyRewordTask chest = GetChest((i + 1) * 20);
            // A chest shows as open only once its reward task is Claimed; a missing task shows as
            // closed.
            chestSprs[i].spriteName = chest != null && chest.Status == eTaskStatus.Claimed ? "box_open" : "box_close";
        }

        dailyList = database.GetDailyTaskList();
        for (int i = 0; i < MAX_DAILY; i++)
        {
            bool show = i < dailyList.Count;
            // Rows past the end of the list are hidden, so with 5 quests rows 5 to 7 go inactive.
            dailyRows[i].SetActive(show);
            if (show)
            {
                TaskData task = dailyList[i];
                dailyLabs[i].text = string.Format("{0} {1}/{2}", task.Name, task.Current, task.Limit);
            }
        }

        achievementRows.Clear();
        foreach (TaskData achievement in database.GetAchievementList())
        {
            achievementRows.Add(new ScrollData("AchievementItem", 600f, 120f, achievement));
        }
        // The list is rebuilt from scratch on each Refresh, so a claimed tier is replaced by
        // whatever the database now returns.
        mAchievements.SetData(achievementRows, false);
    }

    private DailyRewordTask GetChest(int score)
    {
        // Linear search by score; returns null when the list is missing or has no task with that
        // ID.
        List<DailyRewordTask> tasks = DatabaseManager.TaskDataBase.dailRewordTasks;
        if (tasks != null)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                if (tasks[i].ID == score)
                    return tasks[i];
            }
        }
        return null;
    }

    /// <summary>
    /// A finished main quest is claimed; otherwise the quest's place is shown.
    /// </summary>
    private void OnClickMain(GameObject go)
    {
        TaskData mainTask = DatabaseManager.TaskDataBase.mainTask;
        // Without a main quest or its config, the click does nothing.
        if (mainTask == null || mainTask.mainTaskCfg == null)
            return;
        if (mainTask.Status == eTaskStatus.Complete)
        {
            Client.Instance.ClientSender.SendTaskDraw(mainTask.ID, (byte)mainTask.TaskType);
        }
        else
        {
            // The board is hidden before TaskSkipLogic moves the player to the quest's place.
            UIManager.Instance.HideView("TaskView");
            TaskSkipLogic.Instance.TaskSkip(mainTask.mainTaskCfg);
        }
    }

    private void OnClickDaily(GameObject go)
    {
        for (int i = 0; i < MAX_DAILY; i++)
        {
            // The count check stops a click on a row beyond the current list from reading past its
            // end.
            if (dailyRows[i] == go && i < dailyList.Count)
            {
                // The popup is shown before its quest is sent to it by notification.
                UIManager.Instance.ShowView("TaskPopupView");
                UIManager.Instance.SendNotification(TaskPopupViewCommand.QUESTPOPUP_RESETDATA, dailyList[i]);
                return;
            }
        }
    }

    private void OnClickChest(GameObject go)
    {
        for (int i = 0; i < CHEST_NUM; i++)
        {
            if (chests[i] == go)
            {
                DailyRewordTask chest = GetChest((i + 1) * 20);
                // A chest with no matching reward task opens nothing.
                if (chest != null)
                {
                    UIManager.Instance.ShowView("DailyTaskAwardView");
                    UIManager.Instance.SendNotification(DailyTaskAwardViewCommand.OPEN_DAILY_REWARD_TASK, chest);
                }
                return;
            }
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("TaskView");
        // Returns to the cross-server screen during cross-server play, and to the main screen
        // otherwise.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
