/// <summary>
/// World map and lord answers of the player's own server (the main socket).
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// Another lord's profile: SendQueryLordInfo asks on the main socket when the map is the
    /// player's own server, so the answer comes back there and is read as the map server's is
    /// (OtherThaneDetailView).
    /// </summary>
    [Packet(2512)]
    public void QueryLordInfoMain(short messageId, byte[] data)
    {
        FriendSearchAck(messageId, data);
    }
}
