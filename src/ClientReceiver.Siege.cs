/// <summary>
/// A march home brings its soldiers back (2541).
/// </summary>
public partial class ClientReceiver
{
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
}
