using Dragon;

public partial class ClientReceiver
{
	/// <summary>
	/// A troop set saved (SendSetFormation): ArmyDatabase keeps it and sends RecvFormationSoldiers,
	/// on which SetTroopView closes.
	/// </summary>
	[Packet(1406)]
	public void SetFormationRes(short messageId, byte[] data)
	{
		SetFormationRes result = UnitySocket.Deserialize<SetFormationRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.ArmyDatabase.SetFormation(result);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>The troop sets (SendQueryFormation, sent with the army status).</summary>
	[Packet(1407)]
	public void QueryFormationRes(short messageId, byte[] data)
	{
		QueryFormationRes result = UnitySocket.Deserialize<QueryFormationRes>(data);
		if (result != null && result.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.QueryFormationRes(result.army);
		}
	}
}
