/*
 * On its one notification, tells the CreateAllianceView in View to fill in its view info. The
 * notification's args are ignored, and View must be a CreateAllianceView for the as cast to give a
 * usable reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

public class CreateAllianceViewCommand : SimpleCommand
{
    #region 命令 

    public const string SHOW_SET_INFO = "SHOW_SET_INFO";
    
    
    
    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
             SHOW_SET_INFO
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case SHOW_SET_INFO:
                (View as CreateAllianceView).SetViewInfo();
                break;
        }
    }
}
