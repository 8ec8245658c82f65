/// <summary>
/// The siege weapon's answers and pushes of the player's own server come on the main socket and are read
/// as the map server's are; a march home brings its soldiers back (2541).
/// </summary>
public partial class ClientReceiver
{
    [Packet(8520)]
    public void WeaponAtkCastleResMain(short messageId, byte[] data)
    {
        WeaponAtkCastleRes(messageId, data);
    }

    [Packet(8521)]
    public void StopWeaponAtkCastleResMain(short messageId, byte[] data)
    {
        StopWeaponAtkCastleRes(messageId, data);
    }

    /// <summary>A march is home: the soldiers held, as the server counts them.</summary>
    [Packet(2541)]
    public void ArmyStatusPush(short messageId, byte[] data)
    {
        Dragon.ArmyStatusPush result = UnitySocket.Deserialize<Dragon.ArmyStatusPush>(data);
        if (result != null)
        {
            DatabaseManager.ArmyDatabase.GobackBattle(result.soldiers, true);
        }
    }

    [Packet(2563)]
    public void MapWeaponUpdatePushMain(short messageId, byte[] data)
    {
        MapWeaponUpdatePush(messageId, data);
    }
}
