/*
 * Feeds five alliance notifications into the AllianceView in View. The same ShowView opens the
 * player's own alliance (false, with no info) or another alliance (true, with the AllianceInfo
 * from args). News lists, settings responses and apply replies go to their own view methods, each
 * cast from args[0].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AllianceViewCommand : SimpleCommand
{
    #region 命令 

    public const string ALLIANCE_INFO = "Alliance_Info";
    public const string ALLIANCE_NEWS = "Alliance_News";
    /// <summary>
    /// The value of this constant is "Apply_Info", not its name, so senders have to use the
    /// constant rather than spell the name out.
    /// </summary>
    public const string OTHER_ALLIANCE_INFO = "Apply_Info";
    public const string ALLIANCE_SETTING = "Alliance_Setting";
    public const string ALLIANCE_APPLY_RESPONSE = "Alliance_Apply_Response";

    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            ALLIANCE_INFO,
            ALLIANCE_NEWS,
            OTHER_ALLIANCE_INFO,
            ALLIANCE_SETTING,
            ALLIANCE_APPLY_RESPONSE

		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case ALLIANCE_INFO:
                (View as AllianceView).ShowView(false, null);
                break;

            case ALLIANCE_NEWS:
                (View as AllianceView).ReceiveNews((List<Dragon.AllianceNewsInfo>)args[0]);
                break;

            case OTHER_ALLIANCE_INFO:
                (View as AllianceView).ShowView(true, (Dragon.AllianceInfo)args[0]);
                break;

            case ALLIANCE_SETTING:
                (View as AllianceView).ShowSettingInfo((Dragon.AllianceSettingResponse)args[0]);
                break;

            case ALLIANCE_APPLY_RESPONSE:
                (View as AllianceView).RefreshApplyBtn((Dragon.AllianceInfo)args[0]);
                break;
        }
    }
}
