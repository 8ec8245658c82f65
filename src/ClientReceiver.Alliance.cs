using System.Collections.Generic;
using Dragon;

/// <summary>
/// Alliance answers: finding, joining, founding and leaving an alliance, its info and settings,
/// its shop and donation ranking.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The own alliance. Without one the player's alliance fields are cleared, and where the player
    /// had one the open alliance screens close (MSG_SC_GET_ALLIANCE_INFO_RESULT).
    /// </summary>
    [Packet(2001)]
    public void GetAllianceResponse(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null)
        {
            return;
        }
        bool hadAlliance = DatabaseManager.AllianceDatabase.MyAllianceData != null;
        SetMyAlliance(result);
        if (result.have_or_not)
        {
            UIManager.Instance.SendNotification(AllianceViewCommand.ALLIANCE_INFO);
            DatabaseManager.AllianceDatabase.CheckOpenView();
        }
        else if (hadAlliance)
        {
            Message.instance.Send(MessageCode.MSG_SC_GET_ALLIANCE_INFO_RESULT);
        }
    }

    /// <summary>
    /// The new alliance: the finder and the create form close and the alliance screen opens; below the
    /// castle level of free founding its price is paid in diamonds, as the server does.
    /// </summary>
    [Packet(2002)]
    public void CreateAllianceResponse(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null || !result.have_or_not)
        {
            return;
        }
        SetMyAlliance(result);
        // Below the castle level of free founding the alliance cost its price in diamonds.
        if (DatabaseManager.BuildingDatabase.CastleBuilding.Level < DatabaseManager.AllianceDatabase.getFreeCreateLimit())
        {
            PlayerDatabase players = DatabaseManager.PlayerDatabase;
            players.SetProperty_Ext(eProperty.Currency, players.Player.GetPropertyValue(eProperty.Currency) - DatabaseManager.AllianceDatabase.getCreateConsum());
        }
        UIManager.Instance.HideView("CreateAllianceView");
        UIManager.Instance.HideView("JoinAllianceView");
        DatabaseManager.AllianceDatabase.isOpenAllianceView = true;
        DatabaseManager.AllianceDatabase.CheckOpenView();
    }

    /// <summary>
    /// The recommended alliances, shown in the finder.
    /// </summary>
    [Packet(2003)]
    public void RecommendAllianceResponse(short messageId, byte[] data)
    {
        AllianceListResponse result = UnitySocket.Deserialize<AllianceListResponse>(data);
        if (result == null)
        {
            return;
        }
        UIManager.Instance.SendNotification(JoinAllianceViewCommand.RECOMMEND_ALLIANCE_INFO, result.alliance_info);
    }

    /// <summary>
    /// The alliances found: kept as the search results (AllianceView reads their apply state) and
    /// shown in the finder.
    /// </summary>
    [Packet(2004)]
    public void SearchAllianceResponse(short messageId, byte[] data)
    {
        AllianceListResponse result = UnitySocket.Deserialize<AllianceListResponse>(data);
        if (result == null)
        {
            return;
        }
        // A look-up from another screen (a lord's profile, the chat...: allianceInviteView) shows the
        // alliance on its own screen, as a finder row's look-up does (isScOpenAlView).
        if (!string.IsNullOrEmpty(DatabaseManager.AllianceDatabase.allianceInviteView))
        {
            DatabaseManager.AllianceDatabase.isScOpenAlView = true;
            UIManager.Instance.ShowView("OtherAllianceView");
        }
        // A finder row's look-up (JoinAllianceItem) opened the other alliance's screen: the answer is for it.
        if (DatabaseManager.AllianceDatabase.isScOpenAlView)
        {
            DatabaseManager.AllianceDatabase.isScOpenAlView = false;
            if (result.alliance_info.Count > 0)
            {
                UIManager.Instance.SendNotification(OtherAllianceViewCommand.SHOW_OTHER_ALLIANCE, result.alliance_info[0]);
            }
            return;
        }
        DatabaseManager.AllianceDatabase.SearchAllianceData = result.alliance_info;
        UIManager.Instance.SendNotification(JoinAllianceViewCommand.SEARCH_ALLIANCE_INFO, result.alliance_info);
    }

    /// <summary>
    /// Joined an open alliance: the finder closes and the alliance screen opens, as after an
    /// accepted invitation; the first join is behind the player (no more first-join popup). An
    /// application (no alliance yet) sends back the alliance applied to, whose finder row shows it.
    /// </summary>
    [Packet(2005)]
    public void JoinAllianceResponse(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null || !result.have_or_not)
        {
            if (result != null && result.info != null)
            {
                UIManager.Instance.SendNotification(JoinAllianceViewCommand.REFRESH_APPLY_STATE, result.info);
            }
            return;
        }
        SetMyAlliance(result);
        DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance = 1;
        UIManager.Instance.HideView("JoinAllianceView");
        DatabaseManager.AllianceDatabase.isOpenAllianceView = true;
        DatabaseManager.AllianceDatabase.CheckOpenView();
    }

    /// <summary>
    /// After leaving: the own alliance is gone, and with it its help and application lists.
    /// </summary>
    [Packet(2010)]
    public void QuitAllianceResponse(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null)
        {
            return;
        }
        SetMyAlliance(result);
        DatabaseManager.AllianceDatabase.Clear();
        Message.instance.Send(MessageCode.MSG_SC_GET_ALLIANCE_INFO_RESULT);
    }

    /// <summary>
    /// The alliance's settings after a change: kept in the own alliance data and the player's
    /// alliance name and flag, then shown on the alliance screen.
    /// </summary>
    [Packet(2015)]
    public void AllianceSettingResponse(short messageId, byte[] data)
    {
        AllianceSettingResponse result = UnitySocket.Deserialize<AllianceSettingResponse>(data);
        if (result == null)
        {
            return;
        }
        GetAllianceResponse mine = DatabaseManager.AllianceDatabase.MyAllianceData;
        if (mine != null && mine.info != null)
        {
            mine.info.a_name = result.a_name;
            mine.info.short_name = result.a_short_name;
            mine.info.declaration = result.declaration;
            mine.info.allianceLanguage = result.languageType;
            mine.info.is_public_apply = result.is_public_apply;
            mine.info.flag = result.flag;
            mine.info.apply_power = result.apply_power;
        }
        DatabaseManager.AllianceDatabase.SetIsOpen(result.is_public_apply);
        DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(result.a_name));
        DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(result.flag);
        if (UIManager.Instance.IsShowView("AllianceView"))
        {
            UIManager.Instance.SendNotification(AllianceViewCommand.ALLIANCE_SETTING, result);
        }
    }

    /// <summary>
    /// The alliance shop: the player's contribution, the purchase limit and what was bought of each
    /// entry, handed to the shop as its three opening arguments.
    /// </summary>
    [Packet(2041)]
    public void AllianceShopInfoRes(short messageId, byte[] data)
    {
        AllianceShopInfoRes result = UnitySocket.Deserialize<AllianceShopInfoRes>(data);
        if (result == null)
        {
            return;
        }
        UIManager.Instance.ShowView("AllianceShopView", result.devote, result.buyMax, result.allianceShopOne);
    }

    /// <summary>
    /// The members' donations, shown in the ranking when it is open.
    /// </summary>
    [Packet(2092)]
    public void ContributeRankRes(short messageId, byte[] data)
    {
        ContributeRankRes result = UnitySocket.Deserialize<ContributeRankRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        if (UIManager.Instance.IsShowView("AllianceDonateView"))
        {
            UIManager.Instance.ShowView("AllianceDonateView", result.contributeinfolist);
        }
    }

    private void SetMyAlliance(GetAllianceResponse result)
    {
        if (result.have_or_not && result.info != null)
        {
            DatabaseManager.AllianceDatabase.MyAllianceData = result;
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(GameUtils.BytesToString(result.info.a_id));
            DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(result.info.a_name));
            DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(result.info.flag);
            DatabaseManager.PlayerDatabase.Player.alliancePos = DatabaseManager.AllianceDatabase.getMyAlliancePosition();
        }
        else
        {
            DatabaseManager.AllianceDatabase.MyAllianceData = null;
            DatabaseManager.PlayerDatabase.SetPlayerAllianceId(string.Empty);
            DatabaseManager.PlayerDatabase.SetPlayerAllianceName(string.Empty);
            DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(0);
            DatabaseManager.PlayerDatabase.Player.alliancePos = 0;
        }
    }
}
