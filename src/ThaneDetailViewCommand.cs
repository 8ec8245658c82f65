/*
 * On a change-succeeded notification, tells the ThaneDetailView in View that the figure change
 * succeeded; on an update notification, refreshes the view. Neither case reads args.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;

public class ThaneDetailViewCommand : SimpleCommand
{
    #region 命令
     /// <summary>
     /// The value is "ChangeSucceed", so senders must use the constant rather than its name.
     /// </summary>
     public const string CHANGE_SUCCEED = "ChangeSucceed";
     public const string UPDATE_INFO = "UPDATE_INFO";
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            CHANGE_SUCCEED,
            UPDATE_INFO
		};
    }

    public override void Execute(string notificationName, params System.Object[] args)
    {
        switch (notificationName)
        {                
            case CHANGE_SUCCEED:
                (View as ThaneDetailView).ChangeFigureSuc();
                break;

            case UPDATE_INFO:
                (View as ThaneDetailView).UpdateView();
                break;

        }
    }
}
