/*
 * On its single flag notification, asks the AllianceModifyFlagView in View to show itself. No
 * arguments are read, so senders may pass none; View must be an AllianceModifyFlagView, since the
 * as cast gives null for any other type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceModifyFlagViewCommand : SimpleCommand
{
    #region 命令 

    public const string SHOW_ALLIANCE_FLAG = "Show_Alliance_Flag";

    #endregion 

    public override IList<string> ListNotificationInterests()
	{
        return new List<string> {
			
            SHOW_ALLIANCE_FLAG
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SHOW_ALLIANCE_FLAG:
                (View as AllianceModifyFlagView).ShowView();
                break;
        }
    }
}
