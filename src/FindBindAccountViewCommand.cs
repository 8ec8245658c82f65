/*
 * Delivers bound-account details to the FindBindAccountView in View: four strings and an int, read
 * from args in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

public class FindBindAccountViewCommand : SimpleCommand
{
    #region 命令 

    /// <summary>
    /// Holds the same string as GuideViewCommand.SET_INFO, so the two names are equal by value.
    /// </summary>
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
                (View as FindBindAccountView).SetInfo((string)args[0],(string)args[1], (string)args[2], (string)args[3], (int)args[4]);
                break;
            default:
                break;
        }
    }
}
