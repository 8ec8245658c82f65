/*
 * Holds another player's profile for friend and alliance lists and extends Inventory. The
 * SetPlayerInfo overloads fill it from each kind of server list record. The two static comparison
 * methods order players for display: active VIPs first, then higher VIP level, then name, with one
 * of them grouping by alliance status before all of that.
 */
using System;
using Dragon;

public class OtherPlayerData : Inventory
{
    //账号信息
    public int platformId;//账号类型 0：官方、1：facebook、2：vk
    public long friendId;
    public int VIPLevel;
    public int playerIcon;
    public int playerExp;
    public bool isActivaVIP;
    //联盟信息
    public string allianceID;
    public eAllianceStatus AllianceStatus;
    public eFriendState FriendState;

    //请求addfriend时回复的信息
    public string newFriendDesc;

    public string playerName;
    public eFromWhere fromWhere;

    //玩家留言
    public string sMessage;

    /// <summary>
    /// Comparison for List.Sort. A null entry sorts before a non-null one. An active VIP comes
    /// before a player who is not active.
    /// </summary>
    public static int SortByVIPLevelAndName(OtherPlayerData friend1, OtherPlayerData friend2)
    {
        int retVal = 0;

        if (friend1 == null && friend2 == null)
            return 0;

        if (friend1 != null && friend2 == null)
            return 1;

        if (friend1 == null && friend2 != null)
            return -1;


        // Convert.ToInt32 maps true to 1 and false to 0, so a larger value means an active VIP.
        int friend1IsActivaVIP = Convert.ToInt32(friend1.isActivaVIP);
        int friend2IsActivaVIP = Convert.ToInt32(friend2.isActivaVIP);

        if (friend1IsActivaVIP > friend2IsActivaVIP)
            retVal = -1;
        else if (friend1IsActivaVIP == friend2IsActivaVIP)
        {
            // When both players are active, the higher VIPLevel comes first and equal levels fall
            // back to name order. Example: levels 5 and 3 give -1, so the level-5 player sorts
            // first.
            if (friend1.isActivaVIP)
            {
                if (friend1.VIPLevel > friend2.VIPLevel)
                    retVal = -1;
                else if (friend1.VIPLevel == friend2.VIPLevel)
                    return friend1.playerName.CompareTo(friend2.playerName);
                else
                    retVal = 1;
            }
            else
            {
                // When neither player is active, VIP level is ignored and only the names decide,
                // using culture-sensitive string comparison.
                return friend1.playerName.CompareTo(friend2.playerName);
            }
        }
        else
            retVal = 1;

        return retVal;
    }

    /// <summary>
    /// Copies the fields that every list record shares; this overload leaves FriendState unchanged.
    /// </summary>
    public void SetPlayerInfo(FriendInfoList list)
    {
        friendId = list.iUID;
        playerName = GameUtils.BytesToString(list.sName);
        playerIcon = list.iIcon;
        VIPLevel = list.iVipLevel;
        platformId = list.iPlan;
        fromWhere = (eFromWhere)list.iFrom;
    }
    public void SetPlayerInfo(FriendRecommendList list)
    {
        friendId = list.iUID;
        playerName = GameUtils.BytesToString(list.sName);
        playerIcon = list.iIcon;
        VIPLevel = list.iVipLevel;
        platformId = list.iPlan;
        fromWhere = (eFromWhere)list.iFrom;
        FriendState = (eFriendState)list.iState;
    }
    public void SetPlayerInfo(FriendApplySendList list)
    {
        friendId = list.iUID;
        playerName = GameUtils.BytesToString(list.sName);
        playerIcon = list.iIcon;
        VIPLevel = list.iVipLevel;
        platformId = list.iPlan;
        fromWhere = (eFromWhere)list.iFrom;
        FriendState = (eFriendState)list.iState;
    }
    public void SetPlayerInfo(FriendApplyGetList list)
    {
        friendId = list.iUID;
        playerName = GameUtils.BytesToString(list.sName);
        playerIcon = list.iIcon;
        VIPLevel = list.iVipLevel;
        platformId = list.iPlan;
        fromWhere = (eFromWhere)list.iFrom;
        FriendState = (eFriendState)list.iState;
    }
    /// <summary>
    /// Besides the shared fields and FriendState, also takes AllianceStatus from the record's iJob
    /// value.
    /// </summary>
    public void SetPlayerInfo(FriendAllianceList list)
    {
        friendId = list.iUID;
        playerName = GameUtils.BytesToString(list.sName);
        playerIcon = list.iIcon;
        VIPLevel = list.iVipLevel;
        platformId = list.iPlan;
        fromWhere = (eFromWhere)list.iFrom;
        FriendState = (eFriendState)list.iState;
        AllianceStatus = (eAllianceStatus)list.iJob;
    }

    /// <summary>
    /// Sorts a higher AllianceStatus value first. Players with equal status follow the same VIP and
    /// name rules as SortByVIPLevelAndName. Example: statuses 3 and 1 give -1 before VIP status is
    /// looked at.
    /// </summary>
    public static int SortByAllianceStatusVIPLevelAndName(OtherPlayerData friend1, OtherPlayerData friend2)
    {
        int retVal = 0;

        if (friend1 == null && friend2 == null)
            return 0;

        if (friend1 != null && friend2 == null)
            return 1;

        if (friend1 == null && friend2 != null)
            return -1;

        if (friend1.AllianceStatus > friend2.AllianceStatus)
            return -1;
        else if (friend1.AllianceStatus < friend2.AllianceStatus)
            return 1;
        else if (friend1.AllianceStatus == friend2.AllianceStatus)
        {
            int friend1IsActivaVIP = Convert.ToInt32(friend1.isActivaVIP);
            int friend2IsActivaVIP = Convert.ToInt32(friend2.isActivaVIP);
            if (friend1IsActivaVIP > friend2IsActivaVIP)
                retVal = -1;
            else if (friend1IsActivaVIP == friend2IsActivaVIP)
            {
                if (friend1.isActivaVIP)
                {
                    if (friend1.VIPLevel > friend2.VIPLevel)
                        retVal = -1;
                    else if (friend1.VIPLevel == friend2.VIPLevel)
                        return friend1.playerName.CompareTo(friend2.playerName);
                    else
                        retVal = 1;
                }
                else
                {
                    return friend1.playerName.CompareTo(friend2.playerName);
                }
            }
            else
                retVal = 1;
        }

        return retVal;
    }
}
