/*
 * Keeps the client's copy of the main task, daily tasks, daily activity reward tiers and
 * achievements, and keeps it in step with server messages. TaskListRes loads a full snapshot.
 * TaskStatus merges partial updates, and TaskDrawRes applies a claim result. The Reset methods
 * send message 9021 with the task type so views refresh, and SetTaskTrackPoint recounts the
 * reminder points afterwards. Config tables are read once in the constructor, so ConfigManager
 * must be loaded before this object is built, and any daily or achievement task whose id has no
 * config is ignored.
 */
using System.Collections.Generic;
using Dragon;

public class TaskDataBase
{
    //主线任务
    public TaskData mainTask { get; private set; }
    //每日任务
    private Dictionary<int, TaskData> dailyTasks;
    //每日活跃度奖励
    public List<DailyRewordTask> dailRewordTasks;
    //成就
    private Dictionary<int, TaskData> achievementTasks;

    private Dictionary<int, TaskConfig> MainTaskCfgs;
    private Dictionary<int, DailyConfig> DailyCfgs;
    private Dictionary<int, AchievementConfig> AchievementCfgs;

    public int MaxScore = 120;

    /// <summary>
    /// 当前活跃度条数
    /// </summary>
    public int currentScore
    {
        // Set from the server's task score; ResetRewordTask compares it with each reward tier's
        // ID, which acts as the score threshold.
        get; set;
    }

    public TaskDataBase()
    {
        mainTask = new TaskData();
        dailyTasks = new Dictionary<int, TaskData>();
        dailRewordTasks = new List<DailyRewordTask>();
        achievementTasks = new Dictionary<int, TaskData>();
        // These dictionaries are captured once; later config reloads are not seen here.
        MainTaskCfgs = ConfigManager.Instance.GetConfigs<TaskConfig>();
        DailyCfgs = ConfigManager.Instance.GetConfigs<DailyConfig>();
        AchievementCfgs = ConfigManager.Instance.GetConfigs<AchievementConfig>();
    }

    /// <summary>
    /// Like the two lookups below, returns null for an unknown id instead of throwing.
    /// </summary>
    public TaskConfig GetMainCfg(int id)
    {
        TaskConfig config = null;
        MainTaskCfgs.TryGetValue(id, out config);
        return config;
    }
    public DailyConfig GetDailyCfg(int id)
    {
        DailyConfig config = null;
        DailyCfgs.TryGetValue(id, out config);
        return config;
    }

    public AchievementConfig GetAchievementCfg(int id)
    {
        AchievementConfig config = null;
        AchievementCfgs.TryGetValue(id, out config);
        return config;
    }

    /// <summary>
    /// 获取每日任务列表
    /// </summary>
    /// <returns></returns>
    public List<TaskData> GetDailyTaskList()
    {
        // Copies the values before sorting, so callers get a fresh list and the dictionary is left
        // unchanged.
        var list = new List<TaskData>(dailyTasks.Values);
        list.Sort(TaskData.SortByStatusAndID);
        return list;
    }

    /// <summary>
    /// 获取成就列表
    /// </summary>
    /// <returns></returns>
    public List<TaskData> GetAchievementList()
    {
        // Builds one entry per achievement group, with groups numbered from 1 upward. The loop
        // ends at the first group number that has no tasks, so any group after a gap is not
        // listed.
        var list = new List<TaskData>();
        var tmpList = new List<TaskData>(achievementTasks.Values);
        tmpList.Sort(TaskData.SortByID);

        int group = 1;
        var tmpQueue = new Queue<TaskData>();
        while (true)
        {
            TaskData temp = null;
            // Takes at most the first three tasks of the group in ID order.
            for (int i = 0; i < tmpList.Count; i++)
            {
                if (tmpList[i].achievementCfg.group == group)
                {
                    tmpQueue.Enqueue(tmpList[i]);
                    if (tmpQueue.Count >= 3)
                    {
                        break;
                    }
                }
            }
            if (tmpQueue.Count <= 0)
            {
                break;
            }
            while (tmpQueue.Count > 0)
            {
                temp = tmpQueue.Dequeue();
                // Shows the first unclaimed task in the group, or the last queued one if all are
                // claimed. For example, with 101 Claimed, 102 Complete and 103 Incomplete, 102 is
                // shown; if all three are Claimed, 103 is shown.
                if (temp.Status != eTaskStatus.Claimed || tmpQueue.Count == 0)
                {
                    list.Add(temp);
                    break;
                }
            }
            tmpQueue.Clear();
            group += 1;
        }
        return list;
    }

    /// <summary>
    /// 领取成就
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private TaskData ClaimeAchievement(TaskData data)
    {
        // Finds the next tier to show after a claim: an unclaimed task in the same group with star
        // level one higher. Star level 3 is the top tier, so the claimed task itself is returned.
        // If no matching tier is found, null is returned.
        var tempCfg = data.achievementCfg;
        var starLv = tempCfg.starlv;
        if (starLv == 3)
        {
            return data;
        }
        foreach (var item in achievementTasks.Values)
        {
            if (item.achievementCfg.group == tempCfg.group
                && item.achievementCfg.starlv == (starLv + 1)
                && item.Status != eTaskStatus.Claimed)
            {
                return item;
            }
        }
        return null;
    }

    private void SetTaskTrackPoint()
    {
        // The MainTask point is 1 if the main task is Complete, plus one for each Complete reward
        // tier. Daily tasks themselves are not counted.
        int num = 0;
        num = mainTask.Status == eTaskStatus.Complete ? 1 : 0;
        for (int i = 0, imax = dailRewordTasks.Count; i < imax; i++)
        {
            if (dailRewordTasks[i].Status == eTaskStatus.Complete)
            {
                num++;
            }
        }
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.MainTask, num);

        num = 0;
        // Counts only the entries shown by GetAchievementList, so each group adds at most one
        // point.
        var list = GetAchievementList();
        for (int i = 0, imax = list.Count; i < imax; i++)
        {
            if (list[i].Status == eTaskStatus.Complete)
            {
                num++;
            }
        }
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AchievementTask, num);
    }

    #region 接收到消息后的处理
    /// <summary>
    /// 获取每日任务列表
    /// </summary>
    /// <param name="tasks"></param>
    public void ResetDailyTask(List<Dragon.Task> tasks)
    {
        // Merges the incoming tasks by tid. Tasks not in the message stay as they were, and
        // nothing is ever removed here.
        TaskData temp = null;
        for (int i = 0; i < tasks.Count; i++)
        {
            /// 增量更新 未存在key则创建并添加
            if (!dailyTasks.ContainsKey(tasks[i].tid))
            {
                /// 判断是否有该类型的任务配置
                if (DailyCfgs.ContainsKey(tasks[i].tid))
                {
                    temp = new TaskData();
                    temp.ResetTask(eTaskType.Daily, tasks[i].tid,
                    (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
                    dailyTasks.Add(temp.ID, temp); //需要增加 新增的数据
                }
            }
            else /// 存在 直接重置
            {
                // 重置已存在的key值
                dailyTasks[tasks[i].tid].ResetTask(eTaskType.Daily, tasks[i].tid,
                    (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
            }
        }
        /// 发消息更新,传每日任务类型
        Message.instance.Send(9021, eTaskType.Daily);
    }

    /// <summary>
    /// 接收主线任务
    /// </summary>
    /// <param name="task"></param>
    public void ResetMainTask(Dragon.Task task)
    {
        // Overwrites the one shared mainTask in place, so views holding a reference see the new
        // values.
        mainTask.ResetTask(eTaskType.Main, task.tid,
            (eTaskStatus)task.status, task.current, task.limit, task.open);
        /// 发消息更新,传主线任务类型
        Message.instance.Send(9021, eTaskType.Main);
    }

    /// <summary>
    /// 获取成就任务列表
    /// </summary>
    /// <param name="tasks"></param>
    public void ResetAchievementTask(List<Dragon.Task> tasks)
    {
        // Uses the same merge rules as ResetDailyTask: tids without a config are skipped, and
        // existing entries are reset in place.
        TaskData temp = null;
        for (int i = 0; i < tasks.Count; i++)
        {
            if (!achievementTasks.ContainsKey(tasks[i].tid))
            {
                if (AchievementCfgs.ContainsKey(tasks[i].tid))
                {
                    temp = new TaskData();
                    temp.ResetTask(eTaskType.Achievement, tasks[i].tid,
                        (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
                    achievementTasks.Add(temp.ID, temp);
                }
            }
            else
            {
                // 重置已存在的key值
                achievementTasks[tasks[i].tid].ResetTask(eTaskType.Achievement, tasks[i].tid,
                    (eTaskStatus)tasks[i].status, tasks[i].current, tasks[i].limit, tasks[i].open);
            }
        }
        /// 发消息更新,传成就任务类型
        Message.instance.Send(9021, eTaskType.Achievement);
    }

    /// <summary>
    /// 获取每日活跃任务列表
    /// </summary>
    /// <param name="tasks"></param>
    public void ResetDailyRewardTask(List<Dragon.TaskScore> tasks)
    {
        DailyRewordTask temp = null;
        // Once the list is filled, entries are updated by position, not by tid. The server must
        // therefore send the tiers in the same order and no more of them than are already held.
        if (dailRewordTasks.Count > 0)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                dailRewordTasks[i].ResetTask(eTaskType.DailyReword, tasks[i].tid, (eTaskStatus)tasks[i].status);
            }
        }
        else
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                temp = new DailyRewordTask();
                temp.ResetTask(eTaskType.DailyReword, tasks[i].tid, (eTaskStatus)tasks[i].status);
                dailRewordTasks.Add(temp);
            }
        }
        /// 发消息更新,传活跃度奖励类型
        Message.instance.Send(9021, eTaskType.DailyReword);
        // Recounts the points after the reward tiers change. This is why TaskListRes calls this
        // reset last.
        SetTaskTrackPoint();
    }

    /// <summary>
    /// 重置每日活跃度奖励
    /// </summary>
    private void ResetRewordTask(int score)
    {
        // When the score changes, every Incomplete tier whose ID is at or below the new score
        // becomes Complete. For example, with score 60 and tiers 30, 60 and 90 all Incomplete, 30
        // and 60 become Complete and 90 stays Incomplete. Claimed tiers are never touched.
        if (currentScore != score)
        {
            currentScore = score;
            for (int i = 0, imax = dailRewordTasks.Count; i < imax; i++)
            {
                if (currentScore >= dailRewordTasks[i].ID && dailRewordTasks[i].Status == eTaskStatus.Incomplete)
                {
                    dailRewordTasks[i].Status = eTaskStatus.Complete;
                }
            }
        }
        /// 发消息更新,传活跃度奖励类型
        Message.instance.Send(9021, eTaskType.DailyReword);
    }
    #endregion

    /*---------------------------------   网络回调操作  ---------------------------------------------*/
    /// <summary>
    /// 任务列表
    /// </summary>
    public void TaskListRes(TaskListRes body)
    {
        // main_task[0] requires the snapshot to hold at least one main task.
        currentScore = body.task_score;
        ResetMainTask(body.main_task[0]);
        ResetDailyTask(body.daily);
        ResetAchievementTask(body.achievement);
        ResetDailyRewardTask(body.daily_score_status);
    }

    public void TaskDrawRes(TaskDrawRes body)
    {
        // Only the first finance entry of the reward is used for the alert's resource name and
        // amount.
        eTaskType type = (eTaskType)body.type;
        string resourceName = string.Empty;
        string resourceValue = string.Empty;
        string alertMsg = string.Empty;
        if (body.add != null)
        {
            var list = body.add.finance;
            if (list != null && list.Count > 0)
            {
                resourceName = LanguageManager.Instance.GetPropertyName(list[0].type);
                resourceValue = MathUtil.SetDiamondNum(list[0].value);
            }
        }
        // A missing reward is logged only for main and achievement claims; daily reward claims
        // carry no resource text.
        if (string.IsNullOrEmpty(resourceName))
        {
            if (type == eTaskType.Main || type == eTaskType.Achievement)
            {
                Debuger.LogError(string.Format("领取{0}任务时，获得的资源奖励为空", type == eTaskType.Main ? "主线" : "成就"));
            }
        }

        switch (type)
        {
            case eTaskType.Main:
                alertMsg = string.Format(LanguageManager.Instance.GetLanguage("ClaimedMainTask"), resourceName, resourceValue);
                // Sends 9024 with no payload after a main task claim.
                Message.instance.Send(9024);
                break;
            case eTaskType.DailyReword:
                // The claimed tier is matched by body.tid against the tier ID. The first match
                // becomes Claimed.
                for (int i = 0; i < dailRewordTasks.Count; i++)
                {
                    if (dailRewordTasks[i].ID == body.tid)
                    {
                        dailRewordTasks[i].Status = eTaskStatus.Claimed;
                        break;
                    }
                }
                UIManager.Instance.HideView("DailyTaskAwardView");
                Message.instance.Send(9000, body.tid);
                alertMsg = LanguageManager.Instance.GetLanguage("ClaimedDailyTask");
                break;
            case eTaskType.Achievement:
                TaskData tempData;
                if (achievementTasks.TryGetValue(body.tid, out tempData))
                {
                    tempData.Status = eTaskStatus.Claimed;
                    // Marks the claimed tier and sends on the task to show next, which may be null
                    // when no higher star level is left unclaimed; the tier's gift popup (9009) closes.
                    achievementTasks[body.tid] = tempData;
                    var tempTask = ClaimeAchievement(tempData);
                    Message.instance.Send(9002, tempTask);
                    Message.instance.Send(9009);
                }
                // Achievements reuse the main task's claim text, which takes the resource name and
                // amount.
                alertMsg = string.Format(LanguageManager.Instance.GetLanguage("ClaimedMainTask"), resourceName, resourceValue);
                break;
        }

        // Resources are applied after the task state has been updated.
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
        UIManager.AlertView(alertMsg, 260);
        SoundManager.instance.Play(22, null);
        // Recounts the reminder points so that claimed tiers and the next shown achievement are
        // taken into account.
        SetTaskTrackPoint();
    }

    public void TaskStatus(TaskStatus body)
    {
        // The score is applied first, so reward tiers are marked Complete before the other lists
        // merge. Empty lists are skipped, so no 9021 message is sent for those types.
        ResetRewordTask(body.score);
        if (body.main_task.Count > 0)
        {
            ResetMainTask(body.main_task[0]);
        }
        if (body.daily.Count > 0)
        {
            ResetDailyTask(body.daily);
        }
        if (body.achieve.Count > 0)
        {
            ResetAchievementTask(body.achieve);
        }

        // ResetRewordTask does not recount points, so they are recounted once here after all the
        // merges.
        SetTaskTrackPoint();

    }
    public void Clear()
    {
        // Empties the three collections only. mainTask, currentScore and the config tables stay as
        // they are.
        dailyTasks.Clear();
        dailRewordTasks.Clear();
        achievementTasks.Clear();
    }
}
