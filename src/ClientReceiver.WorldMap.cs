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
}
