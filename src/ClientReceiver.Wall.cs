/*
 * Two packet handlers deserialize their answer. On result 0 they pass its status and cost to
 * BuildingDatabase.CastleOutFire, and any other result goes to ErrorCode. An answer that
 * deserializes to null is dropped, and putting out the fire and repairing the wall update the
 * castle through the same call.
 */
using Dragon;

/// <summary>The wall's fire put out and its durability repaired (CastleDefenceView).</summary>
public partial class ClientReceiver
{
    [Packet(2514)]
    public void OutFireRes(short messageId, byte[] data)
    {
        OutFireRes ack = UnitySocket.Deserialize<OutFireRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
                DatabaseManager.BuildingDatabase.CastleOutFire(ack.status, ack.cost);
            else
                ErrorCode(ack.result.no);
        }
    }

    [Packet(2515)]
    public void ModifyWallRes(short messageId, byte[] data)
    {
        ModifyWallRes ack = UnitySocket.Deserialize<ModifyWallRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
                DatabaseManager.BuildingDatabase.CastleOutFire(ack.status, ack.cost);
            else
                ErrorCode(ack.result.no);
        }
    }
}
