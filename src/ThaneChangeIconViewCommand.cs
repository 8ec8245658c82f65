/*
 * Registers an empty notification list. Execute has a case only for the literal "1", and that case
 * does nothing; the constructor is empty too.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ThaneChangeIconViewCommand : SimpleCommand
{
    #region 命令

    public ThaneChangeIconViewCommand()
    {
       
    }
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case "1":
                break;
        }
    }
}
