/*
 * When the modify-name notification arrives, opens the ModifyDeclarationView in View in the mode
 * given by the GameConstans.eModifySettingViewType in args[0], which must be boxed as that enum
 * type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ModifyDeclarationViewCommand : SimpleCommand
{
    #region 命令

    public const string MODIFY_NAME = "Modify_Name";
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            MODIFY_NAME,
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case MODIFY_NAME:
                (View as ModifyDeclarationView).ShowView((GameConstans.eModifySettingViewType)args[0]);
                break;

        }
    }
}
