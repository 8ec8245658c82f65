/*
 * Turns task progress into list rows. ResetTask records the type, progress and status, then looks
 * up the main, daily or achievement config by id to fill ID, Name and Description. For daily tasks
 * it also narrows IsOpen by whether the player owns a building. The two static comparers order
 * TaskData lists. DailyRewordTask is a separate row type whose completion is judged against a
 * shared score.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 任务列表使用的数据Data
/// </summary>
public class TaskData : Inventory
{
    public eTaskType TaskType;//任务类型
    public eTaskStatus Status;//任务状态 可领取/可提交/已完成
    public int Current;//当前数值
    public int Limit;//完成数值
    public bool IsOpen;//是否开启(跳转用)==true全部开启 为了对应日常任务的跳转
    public DailyConfig dailyCfg;
    public TaskConfig mainTaskCfg;
    public AchievementConfig achievementCfg;


    public TaskData() { }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="ID">任务的ID</param>
    /// <param name="status">任务状态</param>
    /// <param name="current">当前条件数量</param>
    public void ResetTask(eTaskType type ,int taskID, eTaskStatus status, int current,int limit, int isOpen)
    {
        TaskType = type;
        Current = current;
        Limit = limit;
        // Any non-zero isOpen gives true. This must come before the switch, because SetDailyIsOpen
        // can only turn the flag off.
        IsOpen = System.Convert.ToBoolean(isOpen);
        // Reaching the limit overrides the passed status: current 5 with limit 5 gives Complete,
        // while current 3 with limit 5 keeps the passed status.
        Status = current >= limit ? eTaskStatus.Complete : status;
        // A Claimed status that was passed in beats the computed Complete, so a claimed task with
        // current 5 and limit 5 stays Claimed.
        Status = status == eTaskStatus.Claimed ? status : Status;//已领取由服务器下发

        switch (type)
        {
            case eTaskType.Main:
                TaskConfig mainDb = DatabaseManager.TaskDataBase.GetMainCfg(taskID);
                // If the config is missing, only an error is logged, and ID, Name and the config
                // field keep their previous values.
                if (mainDb != null)
                {
                    mainTaskCfg = mainDb;
                    ID = mainDb.id;
                    Name = LanguageManager.Instance.GetLanguage(mainDb.name.ToString());
                }
                else Debuger.LogError("Didn't find the main task =>id:" + taskID);
                break;
            case eTaskType.Daily:
                DailyConfig dailyDb = DatabaseManager.TaskDataBase.GetDailyCfg(taskID);
                if (dailyDb != null)
                {
                    dailyCfg = dailyDb;
                    SetDailyIsOpen((eTaskSkip)dailyDb.type);
                    ID = dailyDb.id;
                    Name = LanguageManager.Instance.GetLanguage(dailyDb.name.ToString());
                    Description = LanguageManager.Instance.GetLanguage(dailyDb.desc.ToString());
                }
                else Debuger.LogError("Didn't find the daily task =>id:" + taskID);
                break;
            case eTaskType.Achievement:
                AchievementConfig achievementDb = DatabaseManager.TaskDataBase.GetAchievementCfg(taskID);
                if (achievementDb != null)
                {
                    achievementCfg = achievementDb;
                    ID = achievementDb.id;
                    Name = LanguageManager.Instance.GetLanguage(achievementDb.name.ToString());
                    Description = LanguageManager.Instance.GetLanguage(achievementDb.desc.ToString());
                }
                else Debuger.LogError("Didn't find the achievement task =>id:" + taskID);
                break;
        }
    }

    /// <summary>
    /// 配置日常任务的跳转
    /// </summary>
    /// <param name="skip"></param>
    private void SetDailyIsOpen(eTaskSkip skip)
    {
        // Only ever narrows IsOpen: a task that is already closed stays closed.
        if (!IsOpen) return;
        eBuildingType id = TaskSkipLogic.Instance.GetSkipBuildType(skip);

        // A skip that maps to no building leaves the task open; otherwise the task stays open only
        // if that building already exists.
        if(id != eBuildingType.Null && !DatabaseManager.BuildingDatabase.HasBuilding(id))
        {
            IsOpen = false;
        }
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="task1"></param>
    /// <param name="task2"></param>
    /// <returns></returns>
    public static int SortByStatusAndID(TaskData task1, TaskData task2)
    {
        // Null entries sort before non-null ones.
        if (task1 == null && task2 == null) return 0;
        else if (task1 != null && task2 == null) return 1;
        else if (task1 == null && task2 != null) return -1;

        int current = 0;

        int isOpen1 = System.Convert.ToInt32(task1.IsOpen);
        int isOpen2 = System.Convert.ToInt32(task2.IsOpen);

        // Open tasks come first. Between tasks with the same open state, the lower Status value
        // comes first, and equal statuses fall back to ascending ID. For example, two open tasks
        // whose statuses have byte values 1 and 2 give -1.
        if (isOpen1 > isOpen2) current = -1;
        else if (isOpen1 == isOpen2)
        {
            //领取 > 提交 > 未领取 > 已完成
            if ((byte)task1.Status > (byte)task2.Status) current = 1;
            else if (task1.Status == task2.Status) return task1.ID.CompareTo(task2.ID);
            else current = -1;
        }
        else current = 1;

        return current;
    }

    public static int SortByID(TaskData task1, TaskData task2)
    {
        if (task1 == null && task2 == null) return 0;
        else if (task1 != null && task2 == null) return 1;
        else if (task1 == null && task2 != null) return -1;
        return task1.ID.CompareTo(task2.ID);
    }
}




/// <summary>
/// Row for a daily score reward. Its ID doubles as the score threshold, and instances sort by
/// ascending ID through CompareTo.
/// </summary>
public class DailyRewordTask: System.IComparable<DailyRewordTask>
{
    public int ID;
    public eTaskType TaskType;
    public eTaskStatus Status;

    public List<List<int>> Reward; 

    public DailyRewordTask() { }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="taskID">任务的ID</param>
    /// <param name="status">任务状态</param>
    public void ResetTask(eTaskType type, int taskID, eTaskStatus status)
    {
        TaskType = type;
        ID = taskID;
        // Complete once the shared currentScore reaches the ID: a score of 60 with ID 50 gives
        // Complete, while a score of 40 keeps the passed status; a passed Claimed still wins on
        // the next line.
        Status = DatabaseManager.TaskDataBase.currentScore >= taskID ? eTaskStatus.Complete : status;
        Status = status == eTaskStatus.Claimed ? status : Status;//已领取由服务器下发     
    }

    public int CompareTo(DailyRewordTask other)
    {
        // A null other counts as smaller, so nulls sort first.
        if (other == null)
            return 1;
        return ID.CompareTo(other.ID);
    }
}
