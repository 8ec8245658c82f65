/*
 * Passes one string from args[0] to the GuideView in View on the SET_INFO notification, whose
 * value is the same "SET_INFO" that FindBindAccountViewCommand uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

public class GuideViewCommand : SimpleCommand
{
    #region 命令 

    public const string SET_INFO = "SET_INFO";

    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
             SET_INFO
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case SET_INFO:
                (View as GuideView).SetInfo((string)args[0]);
                break;
        }
    }
}
