/*
 * Plain holder for one activity entry. SetData stores the task id, config, personal and alliance
 * targets, ranks, lastTime, score and status, keeping the caller's lists by reference; index is
 * not written by SetData.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class SixdayData
{
    public int index;
    public int taskId;
    public int lastTime;
    public int score;
    public int status;
    public ActivityNewConfig activityNewConfig;
    public List<ActivityRank> ranks;
    public List<ActivityTarget> usertarget;
    public List<ActivityTarget> alliancetarget;
    public SixdayData() { }

    public void SetData(int id, ActivityNewConfig Config, List<ActivityTarget> usertarget, List<ActivityTarget> alliancetarget,List<ActivityRank> ranks, int lastTime, int score, int status)
    {
        taskId = id;
        this.lastTime = lastTime;
        this.score = score;
        activityNewConfig = Config;
        this.usertarget = usertarget;
        this.alliancetarget = alliancetarget;
        this.ranks = ranks;
        this.status = status;
    }
}
