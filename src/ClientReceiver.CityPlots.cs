using Dragon;

public partial class ClientReceiver
{
	/// <summary>
	/// A plot group unlocked (SendUnlockGrid, CS_AREALIMIT_GET): the cost is taken, the reward
	/// given, the group counts as unlocked and the city shows its plots (2012).
	/// </summary>
	[Packet(1103)]
	public void UnlockAreaRes(short messageId, byte[] data)
	{
		UnlockAreaRes result = UnitySocket.Deserialize<UnlockAreaRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.PlayerDatabase.SetResourceData(result.add, true, true);
				DatabaseManager.BuildingDatabase.SetUnlockId(result.areaID);
				UIManager.Instance.HideView("UnlockGridView");
				Message.instance.Send(2012);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>
	/// Two buildings traded places (SendBuildChangePos, CS_CHANGE_BUILD): the cost is taken and
	/// BuildingDatabase swaps the plots.
	/// </summary>
	[Packet(1105)]
	public void BuildExchangeRes(short messageId, byte[] data)
	{
		BuildExchangeRes result = UnitySocket.Deserialize<BuildExchangeRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.BuildingDatabase.ReciveChangePos(result);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}
}
