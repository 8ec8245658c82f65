/*
 * Passes a DailyRewordTask from args[0] to the DailyTaskAwardView in View when the daily reward
 * task notification arrives. A missing argument throws IndexOutOfRangeException, and a different
 * type fails the cast.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DailyTaskAwardViewCommand : SimpleCommand
{
    #region 命令

    public const string OPEN_DAILY_REWARD_TASK = "Open_DailyRewardTask";
    
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
            OPEN_DAILY_REWARD_TASK
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case OPEN_DAILY_REWARD_TASK:
                (View as DailyTaskAwardView).SetData((DailyRewordTask)args[0]);
                break;
        }
    }
}
