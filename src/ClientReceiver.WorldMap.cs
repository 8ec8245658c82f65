using Dragon;

/// <summary>
/// The world map's answers of the mini map, the search and the rally.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The whole world's alliance markers (MiniMapSceneLogic asks as the mini map opens): the mini map
    /// hears them as MINIMAP_INFO_ACK.
    /// </summary>
    [Packet(2505)]
    public void BigMapInfoAck(short messageId, byte[] data)
    {
        BigMapInfoAck result = UnitySocket.Deserialize<BigMapInfoAck>(data);
        if (result == null)
        {
            return;
        }
        Message.instance.Send((int)MessageID.MINIMAP_INFO_ACK, result);
    }

    /// <summary>
    /// A rally's state (asked from the war situation's rally row, the rally's chat line or its march):
    /// MassDatabase keeps it and opens MassView.
    /// </summary>
    [Packet(3013)]
    public void GatherStatusRes(short messageId, byte[] data)
    {
        GatherStatusRes result = UnitySocket.Deserialize<GatherStatusRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MassDatabase.RequsetAssistance(result);
    }

    /// <summary>
    /// The leader's rally is dismissed: MassDatabase says so and closes the rally's screen.
    /// </summary>
    [Packet(3014)]
    public void GatherDissolveRes(short messageId, byte[] data)
    {
        GatherDissolveRes result = UnitySocket.Deserialize<GatherDissolveRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MassDatabase.Dissolve();
    }

    /// <summary>
    /// The leader sent a troop of the rally home: MassDatabase takes it out of the rally.
    /// </summary>
    [Packet(3012)]
    public void RepatriateUserRes(short messageId, byte[] data)
    {
        RepatriateUserRes result = UnitySocket.Deserialize<RepatriateUserRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.MassDatabase.RepatriateAssistance(result.part);
    }

    /// <summary>
    /// The map searches left (asked, or one more bought): SearchView opens with them, or, already open,
    /// shows them.
    /// </summary>
    [Packet(2533)]
    [Packet(2534)]
    public void MapSearchTimeRes(short messageId, byte[] data)
    {
        MapSearchTimeRes result = UnitySocket.Deserialize<MapSearchTimeRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        if (UIManager.Instance.IsShowView("SearchView"))
        {
            Message.instance.Send((int)MessageID.MAP_SEARCH_FREE_NUM, result.num);
        }
        else
        {
            UIManager.Instance.ShowView("SearchView", result.num);
        }
    }

    /// <summary>
    /// The tile the map search found: the searches left are shown, SearchView closes and the map
    /// goes to the tile.
    /// </summary>
    [Packet(2532)]
    public void SearchMapRes(short messageId, byte[] data)
    {
        SearchMapRes result = UnitySocket.Deserialize<SearchMapRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        Message.instance.Send((int)MessageID.MAP_SEARCH_FREE_NUM, result.num);
        UIManager.Instance.HideView("SearchView");
        Message.instance.Send((int)MessageID.JumpTo, JumpType.MapPos, result.x, result.y);
    }

    /// <summary>
    /// The player's troop joined the rally: its state is asked again, so the rally's screen shows the troop.
    /// </summary>
    [Packet(3011)]
    public void UserToGatherRes(short messageId, byte[] data)
    {
        UserToGatherRes result = UnitySocket.Deserialize<UserToGatherRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        Client.Instance.ClientSender.GatherStatusReq(result.uid, result.ekey);
    }
}
