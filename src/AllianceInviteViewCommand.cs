/*
 * Hands invite-list notifications to the AllianceInviteView in View, passing on a list of
 * InviteUser and an int taken from args.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

public class AllianceInviteViewCommand : SimpleCommand
{
    #region 命令 

    public const string RECIEVE_INVITE_LIST = "RECIEVE_INVITE_LIST";
    public const string SEARCH_MEMBER_INFO = "Search_Member_Info";

    #endregion 

    public override IList<string> ListNotificationInterests()
	{
        return new List<string> {
			
            RECIEVE_INVITE_LIST,
            SEARCH_MEMBER_INFO
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            // args[0] must be a List<InviteUser> and args[1] a boxed int; a long or any other
            // numeric type fails the unboxing cast.
            case RECIEVE_INVITE_LIST:
                (View as AllianceInviteView).ReceiveiInviteList((List<InviteUser>)args[0],(int)args[1]);
                break;

            // The member-search name is registered, but it reaches this case, which does nothing.
            case SEARCH_MEMBER_INFO:
                break;
        }
    }
}
