using Dragon;

/// <summary>
/// The answers of the castle's move and rebuild on the world map, the market's trade routes and the
/// siege weapons on the map.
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
}
