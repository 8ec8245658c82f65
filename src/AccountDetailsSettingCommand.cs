/*
 * Answers the single notification it lists, SET_BIND_BTN_STATUS, by having the
 * AccountDetailsSetting view reload its data; any other name passed to Execute does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AccountDetailsSettingCommand :  SimpleCommand
{
	public const string SET_BIND_BTN_STATUS = "SET_BIND_BTN_STATUS";
	public AccountDetailsSettingCommand ()
	{
	}
	
	public override System.Collections.Generic.IList<string> ListNotificationInterests ()
	{
		return new List<string>(new string[]{SET_BIND_BTN_STATUS});
	}

	/// <summary>
	/// 这些通知的主体是View对象，Mediator的间接引用。
	/// </summary>
	/// <param name="notificationName">Notification name.</param>
	/// <param name="args">Arguments.</param>
	public override void  Execute (string notificationName, params object[] args)
	{
		switch (notificationName) {
		case SET_BIND_BTN_STATUS:
			(View as AccountDetailsSetting).SetViewData ();
			break;
		}
	}
}
