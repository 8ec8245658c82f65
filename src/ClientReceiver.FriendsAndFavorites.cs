using System.Collections.Generic;
using Dragon;

/// <summary>
/// War situation, friends and the collection folder; also a march sent out, the resources the
/// server pushes and the leaving of a map looked at.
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
    /// Enable) replace what FriendDatabase held; each list tells the friend screens (6057). A request
    /// agreed or refused (7103) and a friend deleted (7106) are answered with the lists as they now are.
    /// </summary>
    [Packet(7101)]
    [Packet(7103)]
    [Packet(7106)]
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
    /// A friend request went out: it joins the requests sent, and the lord's open profile keeps it
    /// waiting (6050).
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
        Message.instance.Send(6050);
    }

    /// <summary>
    /// The alliance's members (AddFriendView's Alliance), each with his rank and friend state, for the add-friend list.
    /// </summary>
    [Packet(7105)]
    public void FriendAllianceRes(short messageId, byte[] data)
    {
        FriendAllianceRes result = UnitySocket.Deserialize<FriendAllianceRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.FriendDatabase.SetAllianceList(result.allianceList);
    }

    /// <summary>
    /// A march went out (BattleView, SpyView): the soldiers sent leave the idle army, the march is kept
    /// in BattleDatabase and what it cost is paid.
    /// </summary>
    [Packet(2502)]
    public void GoForBattleRes(short messageId, byte[] data)
    {
        GoForBattleRes result = UnitySocket.Deserialize<GoForBattleRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        if (result.info != null)
        {
            DatabaseManager.ArmyDatabase.GotoBattle(result.info.gather.soldier);
            DatabaseManager.BattleDatabase.SetBattleData(result.info);
        }
        // The siege weapon's set-up closes on the answer, as BattleView does when it sends.
        if (UIManager.Instance.IsShowView("BattleSiegeView"))
        {
            UIManager.Instance.HideView("BattleSiegeView");
            UIManager.Instance.ShowView("MainUIView");
        }
        if (result.cost != null)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
        }
    }

    /// <summary>
    /// The server's amounts of the player's resources after it changed them (a mail's attachment
    /// claimed, a march home with what it gathered).
    /// </summary>
    [Packet(2516)]
    public void FinanceInfoPush(short messageId, byte[] data)
    {
        FinanceInfoPush result = UnitySocket.Deserialize<FinanceInfoPush>(data);
        if (result != null)
        {
            DatabaseManager.PlayerDatabase.SetPropertys(result.finance);
        }
    }

    /// <summary>
    /// The collection folder's page (0 the places kept, 1 the enemies), newest first, kept in PlayerDatabase
    /// and shown by CollectionFolderView (FarorateDataResponse).
    /// </summary>
    [Packet(7107)]
    public void FaroriteListRes(short messageId, byte[] data)
    {
        FaroriteListRes result = UnitySocket.Deserialize<FaroriteListRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        PlayerDatabase player = DatabaseManager.PlayerDatabase;
        List<PBFarorite> page = result.type == 0 ? player.collectionFolderPos : player.collectionFolderEnemy;
        player.SetCollectionFolderPos(page, result.list);
        Message.instance.Send((int)MessageID.FarorateDataResponse, result.type, page);
    }

    /// <summary>
    /// A tile went into the collection folder: MapOperateView switches its favourite buttons (8030).
    /// </summary>
    [Packet(7108)]
    public void FaroriteRes(short messageId, byte[] data)
    {
        FaroriteRes result = UnitySocket.Deserialize<FaroriteRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.UpdateCollectionFolderPos(DatabaseManager.PlayerDatabase.collectionFolderPos, result.info);
        Message.instance.Send(8030, true);
    }

    /// <summary>
    /// A tile left the collection folder (type 0, the positions; otherwise the enemies).
    /// </summary>
    [Packet(7109)]
    public void FaroriteRemoveRes(short messageId, byte[] data)
    {
        FaroriteRemoveRes result = UnitySocket.Deserialize<FaroriteRemoveRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        PlayerDatabase player = DatabaseManager.PlayerDatabase;
        List<PBFarorite> page = result.type == 0 ? player.collectionFolderPos : player.collectionFolderEnemy;
        player.UpdateCollectionFolderPos(page, null, false, result.x, result.y);
        Message.instance.Send(8030, false);
        Message.instance.Send((int)MessageID.FarorateDataResponse, result.type, page);
    }

    /// <summary>
    /// The server took the leaving of the map looked at (sent as the map changes server): its answer ends the wait.
    /// </summary>
    [Packet(2531)]
    public void LeaveMapRes(short messageId, byte[] data)
    {
    }
}
