using Dragon;

/// <summary>
/// War situation, friends, and the world map's answers of the mail, report, march, market and
/// dragon screens.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The attacks and rallies on the player and the alliance buildings (MilitaryDatabase.RefrshMilitary
    /// asks for them at login and from the military screen): the whole list replaces MilitaryDatabase's.
    /// </summary>
    [Packet(2503)]
    public void WarSituationRes(short messageId, byte[] data)
    {
        WarSituationPush result = UnitySocket.Deserialize<WarSituationPush>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MilitaryDatabase.WarSituation(result.sit, result.buildSituationInfo);
    }

    /// <summary>
    /// The friends, the requests sent and received and the recommended players (FriendView asks on
    /// Enable) replace what FriendDatabase held; each list tells the friend screens (6057).
    /// </summary>
    [Packet(7101)]
    public void UserFriendInfoRes(short messageId, byte[] data)
    {
        UserFriendInfoRes result = UnitySocket.Deserialize<UserFriendInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        FriendDatabase friends = DatabaseManager.FriendDatabase;
        friends.SetPlayerFriend(result.friendList, true);
        friends.SetApplySendList(result.applySendList, true);
        friends.SetApplyGetList(result.applyGetList, true);
        friends.SetRecommendList(result.recommendList, true);
    }

    /// <summary>
    /// A friend request went out: it joins the requests sent.
    /// </summary>
    [Packet(7102)]
    public void FriendApplySendRes(short messageId, byte[] data)
    {
        FriendApplySendRes result = UnitySocket.Deserialize<FriendApplySendRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.FriendDatabase.SetAddFriend(result.applySendList);
    }
}
