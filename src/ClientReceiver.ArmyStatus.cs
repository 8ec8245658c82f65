using Dragon;

public partial class ClientReceiver
{
	/// <summary>
	/// The army overview (SendQueryArmyStatus, CS_MOVE_AWAY_ARMY): all, idle, wounded and marching
	/// troops; TroopDetailsView listens for it on message 9035, and the march count decides whether
	/// another march may go out.
	/// </summary>
	[Packet(1408)]
	public void QueryArmyStatusRes(short messageId, byte[] data)
	{
		QueryArmyStatusRes result = UnitySocket.Deserialize<QueryArmyStatusRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.ArmyDatabase.CheckUpIsBattle(result.march_num, result.march_all);
				Message.instance.Send(9035, result);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}
}
