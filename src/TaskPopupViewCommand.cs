/*
 * Resets the TaskPopupView in View with the TaskData carried in args[0] when the quest popup reset
 * notification arrives; View must be a TaskPopupView, since the as cast otherwise gives null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using Dragon;

public class TaskPopupViewCommand : SimpleCommand
{
    #region 命令

    public const string QUESTPOPUP_RESETDATA = "QuestPopup_ResetData";
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
             QUESTPOPUP_RESETDATA
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case QUESTPOPUP_RESETDATA:
                (View as TaskPopupView).ResetData((TaskData)args[0]);
                break;
        }
    }
}
