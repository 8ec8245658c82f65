/*
 * Drives the AllianceManageView in View. One notification opens it with an alliance status and
 * three settings values; another updates the shown alliance language from a string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceManageViewCommand : SimpleCommand
{
    #region 命令 

    public const string SHOW_ALLIANCE_SET = "Show_Alliance_Set";
    public const string ALLIANCE_LANGUAGE_SETTING = "ALLIANCE_LANGUAGE_SETTING";

    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            SHOW_ALLIANCE_SET,
            ALLIANCE_LANGUAGE_SETTING
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            // args must hold, in order, an eAllianceStatus, a bool and two ints, each boxed as
            // exactly that type, or the casts throw.
            case SHOW_ALLIANCE_SET:
                (View as AllianceManageView).ShowView((eAllianceStatus)args[0], (bool)args[1], (int)args[2], (int)args[3]);
                break;

            case ALLIANCE_LANGUAGE_SETTING:
                (View as AllianceManageView).UpdateLanguageSet((string)args[0]);
                break;
        }
    }
}
