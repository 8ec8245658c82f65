/*
 * Routes three account-settings notifications to the AccountSettingsView held in View. A nickname
 * change refreshes the setting info and an account-status reply triggers ReceiveAccountStatus. A
 * server-time reply arrives as raw bytes, which GameUtils.BytesToString turns into the string that
 * SetServerTime shows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

public class AccountSettingsViewCommand : SimpleCommand
{
    #region 命令 

    public const string RECEIVE_SERVER_TIME = "RECEIVE_SERVER_TIME";
    public const string RECEIVE_ACCOUNT_STATUS = "RECEIVE_ACCOUNT_STATUS";
    public const string CHANGE_NICKNAME = "CHANGE_NICKNAME";
    
    
    
    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
            CHANGE_NICKNAME,
            RECEIVE_ACCOUNT_STATUS,
            RECEIVE_SERVER_TIME
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case CHANGE_NICKNAME:
                (View as AccountSettingsView).SetSettingInfo();
                break;

            case RECEIVE_ACCOUNT_STATUS:
                (View as AccountSettingsView).ReceiveAccountStatus();
                break;

            case RECEIVE_SERVER_TIME:
                (View as AccountSettingsView).SetServerTime(GameUtils.BytesToString((byte[])args[0]));
                break;

        }
    }
}
