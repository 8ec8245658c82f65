/*
 * Hands alliance lists and apply-state updates to the JoinAllianceView in View. Recommended and
 * searched alliances each arrive as a List<AllianceInfo> in args[0] and go to separate receive
 * methods, while a single AllianceInfo refreshes one alliance's apply state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Dragon;

public class JoinAllianceViewCommand : SimpleCommand
{
    #region 命令 

    public const string RECOMMEND_ALLIANCE_INFO = "Recommend_Alliance_Info";
    public const string SEARCH_ALLIANCE_INFO = "Search_Alliance_Info";
    public const string REFRESH_APPLY_STATE = "Refresh_Apply_State";
     
    #endregion 

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			
             RECOMMEND_ALLIANCE_INFO,
             SEARCH_ALLIANCE_INFO,
             REFRESH_APPLY_STATE
		};
    }

    public override void Execute(string notificationName, params object[] args)
    {
        switch (notificationName)
        {               
            case RECOMMEND_ALLIANCE_INFO:
                (View as JoinAllianceView).ReceiveRecommendInfo((List<AllianceInfo>)args[0]);
                break;

            case SEARCH_ALLIANCE_INFO:
                (View as JoinAllianceView).ReceiveSearchInfo((List<AllianceInfo>)args[0]);
                break;

            // Here args[0] is one AllianceInfo, not a list as in the two cases above; passing a
            // list fails the cast.
            case REFRESH_APPLY_STATE:
                (View as JoinAllianceView).RefreshApplyState((AllianceInfo)args[0]);
                break;
        }
    }
}
