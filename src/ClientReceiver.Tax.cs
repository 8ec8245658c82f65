using Dragon;

public partial class ClientReceiver
{
	/// <summary>
	/// The daily city tax (SendDrawTax, CS_DRAW_TAX): the answer holds the seconds to the next
	/// collection and the player's resources after it; ActivityDatabase restarts the countdown,
	/// sets the resources and shows the revenue view.
	/// </summary>
	[Packet(3005)]
	public void DrawTax(short messageId, byte[] data)
	{
		DrawTaxRes result = UnitySocket.Deserialize<DrawTaxRes>(data);
		if (result != null)
		{
			DatabaseManager.ActivityDatabase.DrawTaxRes(result);
		}
	}
}
