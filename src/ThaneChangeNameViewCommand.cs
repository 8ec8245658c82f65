/*
 * Relays name-change steps to the ThaneChangeNameView in View: a legality check result, a
 * confirmed change, the rankboard entry point and a request to show the keyboard. Only the check
 * reads args, and it expects a boxed bool in args[0].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;


public class ThaneChangeNameViewCommand : SimpleCommand
{
    #region 命令 
     
     public const string FROM_RANKBOARD = "FROM_RANKBOARD";
     /// <summary>
     /// Several of these values differ from their names, such as "Checking" for CHECKING, so
     /// senders have to use the constants.
     /// </summary>
     public const string CHECKING = "Checking";
     public const string CHANGENAME = "ChangeName";
    public const string SHOW_KEYBOARD = "ShowKeyboard";

    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            CHECKING,
            CHANGENAME,
            FROM_RANKBOARD,
            SHOW_KEYBOARD
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case CHECKING:
                (View as ThaneChangeNameView).ReceiveLegalInfo((bool)args[0]);
                break;

            case CHANGENAME:
                (View as ThaneChangeNameView).ChangeNameSucceed();
                break;

            case FROM_RANKBOARD:
                (View as ThaneChangeNameView).SetFromRank();
                break;

            case SHOW_KEYBOARD:
                (View as ThaneChangeNameView).ShowKeyboard();
                break;
        }
    }
}
