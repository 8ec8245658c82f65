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

	/// <summary>The hospital's state (HospitalState, sent when HospitalView opens).</summary>
	[Packet(1901)]
	public void HospitalRes(short messageId, byte[] data)
	{
		HospitalRes result = UnitySocket.Deserialize<HospitalRes>(data);
		if (result != null && result.result.no == 0)
		{
			DatabaseManager.HospitalDatabase.RefreshHospital(result.status);
		}
	}

	/// <summary>Wounded of one kind healed at once (CureSolider): paid, back in the army.</summary>
	[Packet(1902)]
	public void CureSoldierRes(short messageId, byte[] data)
	{
		CureSoldierRes result = UnitySocket.Deserialize<CureSoldierRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.HospitalDatabase.GetCuredSoldier(result.soldier, result.status, result.battle);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>Every wounded soldier healed at once (CureAllSolider).</summary>
	[Packet(1903)]
	public void CureAllSoldierRes(short messageId, byte[] data)
	{
		CureAllSoldierRes result = UnitySocket.Deserialize<CureAllSoldierRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.HospitalDatabase.GetCuredSoldier(result.soldiers, result.status, result.battle);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>The soldiers the hospital has healed, collected from its bubble (GetAutoCureCompleteSolider).</summary>
	[Packet(1904)]
	public void DrawCureSoldierRes(short messageId, byte[] data)
	{
		DrawCureSoldierRes result = UnitySocket.Deserialize<DrawCureSoldierRes>(data);
		if (result != null && result.result.no == 0)
		{
			DatabaseManager.HospitalDatabase.GetCuredSoldierBack(result.soldiers, result.status, result.battle);
		}
	}

	/// <summary>The kind the hospital heals first, changed (HospitalChangeType).</summary>
	[Packet(1906)]
	public void HospitalChangeTypeRes(short messageId, byte[] data)
	{
		HospitalChangeTypeRes result = UnitySocket.Deserialize<HospitalChangeTypeRes>(data);
		if (result != null && result.result.no == 0)
		{
			DatabaseManager.HospitalDatabase.RefreshHospital(result.status);
		}
	}

	/// <summary>The arsenal's bolts refilled (SendAddArrow), paid in gold.</summary>
	[Packet(1801)]
	public void AddBoltRes(short messageId, byte[] data)
	{
		AddBoltRes result = UnitySocket.Deserialize<AddBoltRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.GuardDatabase.SetFullArrow(result.bolt.current, result.bolt.limit);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>A quick-shop item bought for diamonds and used at once (SendFastShopBuyReq, FastShopView).</summary>
	[Packet(5001)]
	public void ShopQuickBuyRes(short messageId, byte[] data)
	{
		ShopQuickBuyRes result = UnitySocket.Deserialize<ShopQuickBuyRes>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false, true);
				DatabaseManager.PlayerDatabase.SetResourceData(result.add, true, true);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}

	/// <summary>
	/// The alliance asked for help on a timer (RequestSendAllianceHelp, from the help bubble): the
	/// jobs already asked for, by kind (1 building, 2 technology, 3 skill, 4 wall technology), whose
	/// bubbles then go.
	/// </summary>
	[Packet(2030)]
	public void SendAllianceHelpResponse(short messageId, byte[] data)
	{
		SendAllianceHelpResponse result = UnitySocket.Deserialize<SendAllianceHelpResponse>(data);
		if (result != null)
		{
			if (result.result.no == 0)
			{
				DatabaseManager.AllianceDatabase.SetHelp(1, result.a_build_helps);
				DatabaseManager.AllianceDatabase.SetHelp(2, result.a_tech_helps);
				DatabaseManager.AllianceDatabase.SetHelp(3, result.a_skill_helps);
				DatabaseManager.AllianceDatabase.SetHelp(4, result.a_build_tech_helps);
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceHelpSent"), 260);
			}
			else
			{
				ErrorCode(result.result.no);
			}
		}
	}
}
