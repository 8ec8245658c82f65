using Dragon;

/// <summary>
/// The answers of the castle's move, exile and rebuild on the world map, and the market's trade
/// routes and caravans.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>The castle moved (MoveCityTipView): MapDatabase puts it on its new tile.</summary>
    [Packet(2540)]
    public void MoveCityRes(short messageId, byte[] data)
    {
        MoveCityRes result = UnitySocket.Deserialize<MoveCityRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MapDatabase.MoveCity(result);
    }

    /// <summary>The exiled castle stands again (MapDatabase.Exile's dialog asked for it).</summary>
    [Packet(2542)]
    public void RebuildCityRes(short messageId, byte[] data)
    {
        RebuildCityRes result = UnitySocket.Deserialize<RebuildCityRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MapDatabase.RebuildCity(result);
    }

    /// <summary>
    /// A castle on the map was exiled (a push): where it is the player's own, MapDatabase.Exile asks
    /// to rebuild it; another lord's leaves the map.
    /// </summary>
    [Packet(2511)]
    public void OtherExilePush(short messageId, byte[] data)
    {
        OtherExilePush result = UnitySocket.Deserialize<OtherExilePush>(data);
        if (result == null)
        {
            return;
        }
        Player player = DatabaseManager.PlayerDatabase.Player;
        if (result.x == player.posX && result.y == player.posY)
        {
            DatabaseManager.MapDatabase.Exile();
        }
        else
        {
            DatabaseManager.MapDatabase.RemoveMapData(result.x, result.y);
        }
    }

    /// <summary>The market's state (the market building, MarketView's refresh): MarketDatabase keeps it and shows MarketView.</summary>
    [Packet(7401)]
    public void UserMarketInfoRes(short messageId, byte[] data)
    {
        UserMarketInfoRes result = UnitySocket.Deserialize<UserMarketInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MarketDatabase.MarketData = result;
        Message.instance.Send((int)global::Command.MarketInfoRsp);
    }

    /// <summary>The cities a route may take (a route slot of MarketView): MarketSelectCityView shows them.</summary>
    [Packet(7402)]
    public void AllianceUserListMakectInfoRes(short messageId, byte[] data)
    {
        AllianceUserListMakectInfoRes result = UnitySocket.Deserialize<AllianceUserListMakectInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MarketDatabase.SetCityData(result.list);
    }

    /// <summary>The route is kept: MarketDatabase takes it and goes back to MarketView.</summary>
    [Packet(7403)]
    public void UserAddMakectObjListRes(short messageId, byte[] data)
    {
        UserAddMakectObjListRes result = UnitySocket.Deserialize<UserAddMakectObjListRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MarketDatabase.SetSaveCityData(result.list, result.alli);
    }

    /// <summary>The caravan left: its times, then the market again for the route under way.</summary>
    [Packet(7404)]
    public void UserStartMarketRes(short messageId, byte[] data)
    {
        UserStartMarketRes result = UnitySocket.Deserialize<UserStartMarketRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MarketDatabase.StartTrade(result.nBeginTime, result.nEndTime, false);
        Client.Instance.ClientSender.UserMarketInfoReq();
    }

    /// <summary>Where the caravan is (MarketView's button while a run is under way): the map opens on it.</summary>
    [Packet(7405)]
    public void UserLookMarketRes(short messageId, byte[] data)
    {
        UserLookMarketRes result = UnitySocket.Deserialize<UserLookMarketRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MapDatabase.LookBusinessManPos(result);
    }

    /// <summary>A trader is hired (MarketBusinessManView): the diamonds go, MarketDatabase adds the trader.</summary>
    [Packet(7407)]
    public void UserBuyMarketTraderRes(short messageId, byte[] data)
    {
        UserBuyMarketTraderRes result = UnitySocket.Deserialize<UserBuyMarketTraderRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
        DatabaseManager.MarketDatabase.BuyBusinessMan(result.trader);
    }

    /// <summary>A caravan's trade details (its march-queue row, its menu on the map): MarketDetailsView shows them.</summary>
    [Packet(7408)]
    public void UserLookMarketMoreRes(short messageId, byte[] data)
    {
        UserLookMarketMoreRes result = UnitySocket.Deserialize<UserLookMarketMoreRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        UIManager.Instance.ShowView("MarketDetailsView", result);
    }

    /// <summary>The run is sped up: the items go, its new end.</summary>
    [Packet(7409)]
    public void UserMarketAddSpeedRes(short messageId, byte[] data)
    {
        UserMarketAddSpeedRes result = UnitySocket.Deserialize<UserMarketAddSpeedRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
        DatabaseManager.MarketDatabase.AccTrade(result.nEndTime);
    }

    /// <summary>The traders and their times (MarketView's more button): MarketBusinessManView lists them (2312).</summary>
    [Packet(7411)]
    public void UserMarketTraderInfoRes(short messageId, byte[] data)
    {
        UserMarketTraderInfoRes result = UnitySocket.Deserialize<UserMarketTraderInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MarketDatabase.SetBussinessManTimer(result.list);
        UIManager.Instance.ShowView("MarketBusinessManView");
        Message.instance.Send(2312);
    }

    /// <summary>The ledger of the route: MarketView shows it.</summary>
    [Packet(7412)]
    public void UserMarketBookInfoRes(short messageId, byte[] data)
    {
        UserMarketBookInfoRes result = UnitySocket.Deserialize<UserMarketBookInfoRes>(data);
        if (result != null)
        {
            Message.instance.Send((int)global::Command.UserMarketBookInfo, result);
        }
    }

    /// <summary>The caravan is home (a push): what it brought is the player's, the market (and MarketView) is free again.</summary>
    [Packet(7406)]
    public void UserFinishMarketRes(short messageId, byte[] data)
    {
        UserFinishMarketRes result = UnitySocket.Deserialize<UserFinishMarketRes>(data);
        if (result == null || (result.result != null && result.result.no != 0))
        {
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.oGet, true);
        DatabaseManager.MarketDatabase.TradeFinish();
        Message.instance.Send((int)global::Command.MarketInfoRsp);
    }
}
