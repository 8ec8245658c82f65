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
}
