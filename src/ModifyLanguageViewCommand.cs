/*
 * Passes the alliance language string in args[0] to setLanguage on the ModifyLanguageView in View;
 * a null args[0] is passed on as null, since the string cast accepts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

public class ModifyLanguageViewCommand : SimpleCommand
{
    #region 命令 

    public const string SET_ALLIANCE_LANGUAGE = "SET_ALLIANCE_LANGUAGE";
    
    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {

            SET_ALLIANCE_LANGUAGE,
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {  
            case SET_ALLIANCE_LANGUAGE:
                (View as ModifyLanguageView).setLanguage((string)args[0]);
                break;
        }
    }
}
