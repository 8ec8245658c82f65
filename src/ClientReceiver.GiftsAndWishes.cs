using Dragon;

/// <summary>
/// Answers for a month card's daily reward, the wishing well, the bounty board, the time-limited
/// recharge gifts and the lord's protection.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A month card's daily reward: the card's days and claimed flag into RechargeDatabase, the reward
    /// into the purse; 9054 refreshes the recharge screens.
    /// </summary>
    [Packet(7502)]
    public void UserGiveMonthCardReward(short messageId, byte[] data)
    {
        UserGiveMonthCardRewardRes res = UnitySocket.Deserialize<UserGiveMonthCardRewardRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.RechargeDatabase.SetRechargeData(res.card.id, res.card.last, res.card.max, res.card.give != 0);
        DatabaseManager.PlayerDatabase.SetResourceData(res.add, true);
        Message.instance.Send(9054, new object[] { false });
    }

    /// <summary>
    /// The wishing well's state: whether a free wish is left (the well's bubble); when the player asked
    /// from the well's menu (ActivityDatabase.isShowWish) WishPoolView opens and draws it.
    /// </summary>
    [Packet(6008)]
    public void WishPollFreshRes(short messageId, byte[] data)
    {
        WishPollFreshRes res = UnitySocket.Deserialize<WishPollFreshRes>(data);
        if (res == null || res.info == null)
        {
            return;
        }
        DatabaseManager.BuildingDatabase.isFreeWish = res.info.freetimes + res.info.itemtimes > 0;
        if (DatabaseManager.ActivityDatabase.isShowWish)
        {
            DatabaseManager.ActivityDatabase.isShowWish = false;
            UIManager.Instance.ShowView("WishPoolView");
            Message.instance.Send(MessageID.WishPoolWindow, res.info, false, eProperty.Gold);
        }
    }

    /// <summary>
    /// A wish: the resource it brought into the purse (and the diamonds it cost out of it), then
    /// WishPoolView plays the reward for the resource type wished for (101 gold .. 104 iron).
    /// </summary>
    [Packet(6009)]
    public void WishRes(short messageId, byte[] data)
    {
        WishRes res = UnitySocket.Deserialize<WishRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, false);
        DatabaseManager.PlayerDatabase.SetResourceData(res.add, true);
        DatabaseManager.BuildingDatabase.isFreeWish = res.info.freetimes + res.info.itemtimes > 0;
        Message.instance.Send(MessageID.WishPoolWindow, res.info, true, (eProperty)(res.type - 100));
    }

    /// <summary>
    /// The bounty board into MissionDatabase; when the player asked at the pub (SendBarRequest(true))
    /// the bounty screen opens on it.
    /// </summary>
    [Packet(4001)]
    public void MissionbarInfoRes(short messageId, byte[] data)
    {
        MissionbarInfoRes res = UnitySocket.Deserialize<MissionbarInfoRes>(data);
        if (res == null)
        {
            return;
        }
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        // The screen opens first, so that it hears the board (6007).
        if (DatabaseManager.MissionDatabase.isSend)
        {
            DatabaseManager.MissionDatabase.isSend = false;
            UIManager.Instance.ShowView("RewardView");
        }
        DatabaseManager.MissionDatabase.ReceiveMissionData(res);
    }

    /// <summary>The time-limited recharge gifts on offer, and the one shown now.</summary>
    [Packet(7601)]
    public void UserRechargeGiftInfoRes(short messageId, byte[] data)
    {
        UserRechargeGiftInfoRes res = UnitySocket.Deserialize<UserRechargeGiftInfoRes>(data);
        if (res != null && res.result.no == 0)
        {
            DatabaseManager.GiftDatabase.SetGiftList(res.list);
            if (res.show != 0)
            {
                DatabaseManager.GiftDatabase.SetNowShowGift(res.show);
                // The gift shown pops up once the main screen is up (GiftDatabase.ChackOpenGift).
                DatabaseManager.GiftDatabase.ChackOpenGift();
            }
        }
    }

    /// <summary>The gift the main screen shows and the seconds it stays.</summary>
    [Packet(7602)]
    public void UserShowGiftRes(short messageId, byte[] data)
    {
        UserShowGiftRes res = UnitySocket.Deserialize<UserShowGiftRes>(data);
        if (res != null && res.result.no == 0)
        {
            DatabaseManager.GiftDatabase.SetNowShowGift(res.show, res.time);
        }
    }

    /// <summary>
    /// The lord's protection: the new-player flag, and the seconds left of the attack and scout
    /// protection, into PlayerDatabase (the VIP time stays as it is), shown at once by ProtectTowerView
    /// (a protection bought is pushed); the map's Protection opens ProtectTowerView.
    /// </summary>
    [Packet(4101)]
    public void ProtectInfoRes(short messageId, byte[] data)
    {
        ProtectInfoRes res = UnitySocket.Deserialize<ProtectInfoRes>(data);
        if (res != null)
        {
            PlayerDatabase player = DatabaseManager.PlayerDatabase;
            int vipLeft = player.vipTIme > 0 ? player.vipTIme - DatabaseManager.SysTime : 0;
            player.SetTime(res.attTime, res.spyTime, vipLeft, res.createTime, res.isProtectNew);
            Message.instance.Send(MessageID.PLAYER_INFO_CHANGE);
            // Asked for by the map's Protection (SendFastShopRequest(true)), not by the login.
            if (DatabaseManager.ShopItemDataBase.isSend)
            {
                DatabaseManager.ShopItemDataBase.isSend = false;
                UIManager.Instance.ShowView("ProtectTowerView");
            }
        }
    }
}
