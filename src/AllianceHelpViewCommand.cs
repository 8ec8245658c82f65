/*
 * Listens only for the alliance help-list notification and then tells the AllianceHelpView in View
 * to read its help info; the notification's args are not used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceHelpViewCommand : SimpleCommand
{
    #region 命令 

    public const string ALLIANCE_HELP_LIST = "Alliance_Help_List";
    
    #endregion 

    public override IList<string> ListNotificationInterests()
	{
        return new List<string> { 
            ALLIANCE_HELP_LIST,

		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case ALLIANCE_HELP_LIST:
                (View as AllianceHelpView).ReceiveHelpInfo();
              break;
        }
    }
}
