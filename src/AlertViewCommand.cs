/*
 * Forwards tip notifications to the AlertView held in View. It chooses between a plain tip, a tip
 * placed at a Vector3 through Tips, and one placed through UITips.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AlertViewCommand : SimpleCommand
{
    #region 命令

    public const string ALERTVIEW_TIPS = "AlertView_Tips";
    public const string ALERTVIEW_POSITIONTIPS = "AlertView_PositionTips";
    public const string ALERTVIEW_UIPOSITIONTIPS = "AlertView_UIPositionTips";


    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
            ALERTVIEW_TIPS,
            ALERTVIEW_POSITIONTIPS,
            ALERTVIEW_UIPOSITIONTIPS
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {
            case ALERTVIEW_TIPS:
                    (View as AlertView).Tips(args[0].ToString());
                break;

            // args[0] goes through ToString, so any object can serve as the text, but args[1] must
            // be a boxed Vector3 or the unboxing cast throws.
            case ALERTVIEW_POSITIONTIPS:
                    (View as AlertView).Tips(args[0].ToString(), (Vector3)args[1]);
                break;

            case ALERTVIEW_UIPOSITIONTIPS:
                    (View as AlertView).UITips(args[0].ToString(), (Vector3)args[1]);
                break;
        }
    }
}
