/*
 * Builds one row of the recon detail list, showing the scouted target's title, map position and
 * one stat line, with an extra army line for some alliance bases. SetData resets the row, then
 * picks one of four helpers by recon type. Each helper fills the labels and stores tarPos, and
 * most also set zoneId. Clicking the position label later reads those two fields to move the map,
 * so a click always uses the values from the latest SetData. Awake caches the labels and wires
 * that click.
 */
using Dragon;
using UnityEngine;

public class ReconInfoDetailView_CastleInfo : ScrollItem
{
	private Transform trans;
	private UIWidget widget;
	private UILabel Lbl_Title;
	private UILabel Lbl_PosTitle;
	private UILabel Lbl_Pos;
	private UILabel Lbl_ProtectionTitle;
	private UILabel Lbl_Protection;
	private UILabel Lbl_ArmyTitle;
	private UILabel Lbl_Army;

	/// <summary>
	/// Map coordinates that OnclickToTargetPos jumps to; each SetData branch overwrites them.
	/// </summary>
	private Vector2 tarPos;
	/// <summary>
	/// Stays -1 until a SetData branch assigns a zone.
	/// </summary>
	private int zoneId = -1;

	private string resourceTitle;
	private string resourceName;

	void Awake()
	{
		trans = base.transform;
		widget = base.GetComponent<UIWidget>();
		Lbl_Title = trans.Find("BgTitle").Find("Lbl_Title").GetComponent<UILabel>();
		Lbl_PosTitle = trans.Find("Lbl_PosTitle").GetComponent<UILabel>();
		Lbl_Pos = trans.Find("Lbl_Pos").GetComponent<UILabel>();
		Lbl_ProtectionTitle = trans.Find("Lbl_ProtectionTitle").GetComponent<UILabel>();
		Lbl_Protection = trans.Find("Lbl_Protection").GetComponent<UILabel>();
		Lbl_ArmyTitle = trans.Find("Lbl_ArmyTitle").GetComponent<UILabel>();
		Lbl_Army = trans.Find("Lbl_Army").GetComponent<UILabel>();

		Lbl_PosTitle.text = LanguageManager.Instance.GetLanguage("ReconPosition");
		UIEventListener.Get(Lbl_Pos.gameObject).onClick = OnclickToTargetPos;
    }

	public override void SetData(ScrollData data)
	{
		// Activating the row makes Unity run Awake first if it has not run yet, so the cached
		// labels exist before they are used below.
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;

		// Defaults for every type: height 100 with the army line hidden. A reused row that last
		// showed a base at tower level 6 or higher would otherwise keep height 130 and the army
		// labels.
		widget.height = 100;
		Lbl_ArmyTitle.enabled = false;
		Lbl_Army.enabled = false;

		if (config.baseInfo.reconType == ReconType.CastleType)     //侦查玩家王城
        {
            SetReconTargetPos(config.mData.spieder, config.mData.protect_rate);
        }
		else if (config.baseInfo.reconType == ReconType.ResourceMineType)  //侦查玩家资源田
		{
			SetReconTargetPos(config.mData.spieder, config.mData.resource_level, config.mData.resource_type, config.mData.resource_num);
        }
		else if (config.baseInfo.reconType == ReconType.AllianceBase)      //侦查联盟建筑
		{
			// Only tower level 6 or higher reveals the army line and grows the row to 130 to fit
			// it; level 5 keeps the default 100 with the line hidden.
			if(config.towerLevel >= 6)
            {
				widget.height = 130;
				Lbl_ArmyTitle.enabled = true;
				Lbl_Army.enabled = true;
			}
			// Sums iNum over every soldier of every scouted army, casting each to int; two armies
			// holding 300 and 200 soldiers give 500.
			int armyAmount = 0;
			for(int i = 0; i < config.mData.spyArmyInfo.Count; i++)
            {
				for(int j = 0; j < config.mData.spyArmyInfo[i].spySoilder.Count; j++)
                {
					armyAmount += (int)config.mData.spyArmyInfo[i].spySoilder[j].iNum;
                }
            }
			AllianceBuildingConfig allianceconfig = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(config.mData.iBuildID);
			// Max HP depends on building ID and status, and current HP is worked out from the
			// ownership flag, begin and end times, stored HP, that max and the timestamp.
			int maxHp = DatabaseManager.AllianceBuildDatabase.GetMaxHp(config.mData.iBuildID, config.mData.iBuildStatus);
			int curHp = DatabaseManager.AllianceBuildDatabase.GetCurrentHp(config.mData.iIsHave, config.mData.iBeginTime, config.mData.iEndTime, config.mData.iBuildHPNow, maxHp, config.mData.time_stamp);
			// Alliance bases pass raw coordinates; zoneId is taken from the scouted target's data,
			// or is 0 (the own server) without it.
			WarPlayer baseOwner = config.mData.spieder;
			// A nonzero door_zoneid wins over zoneid; for example, door_zoneid 0 and zoneid 12
			// give 12.
			zoneId = baseOwner == null ? 0 : (baseOwner.door_zoneid == 0 ? baseOwner.zoneid : baseOwner.door_zoneid);
			SetBaseReconTargetPos((int)config.mData.iBuildX, (int)config.mData.iBuildY, curHp, maxHp, armyAmount);
		}
		else if (config.baseInfo.reconType == ReconType.WeaponSiege)                      //侦查联盟攻城器械
		{
			SetWeaponSiegeInfo(config.mData.spieder);
        }
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	/// <summary>
	/// Siege weapons have no second stat, so both protection labels are blanked. The position text
	/// comes from MilitaryDatabase.GetPos, as it does for castles and mines.
	/// </summary>
	private void SetWeaponSiegeInfo(WarPlayer playerInfo)
	{
		Lbl_Title.text = LanguageManager.Instance.GetLanguage("BattleSiegeArmyScTitle");

		Lbl_ProtectionTitle.text = string.Empty;
		Lbl_Protection.text = string.Empty;
		zoneId = playerInfo.door_zoneid == 0 ? playerInfo.zoneid : playerInfo.door_zoneid;
		tarPos = new Vector2(playerInfo.pos.x, playerInfo.pos.y);
		string Pos = DatabaseManager.MilitaryDatabase.GetPos(playerInfo);
		Lbl_Pos.text = Pos;
	}

	/// <summary>
	/// Castle variant: the protection rate is shown as a percent, so 30 becomes "30%".
	/// </summary>
	private void SetReconTargetPos(WarPlayer playerInfo, int protectionIndex)
	{
		Lbl_Title.text = LanguageManager.Instance.GetLanguage("CastleInfoTitle");
		Lbl_ProtectionTitle.text = LanguageManager.Instance.GetLanguage("ResourceProtectionIndex");
		tarPos = new Vector2(playerInfo.pos.x, playerInfo.pos.y);

		zoneId = playerInfo.door_zoneid == 0 ? playerInfo.zoneid : playerInfo.door_zoneid;
		string Pos = DatabaseManager.MilitaryDatabase.GetPos(playerInfo);
		Lbl_Pos.text = Pos;
		Lbl_Protection.text = protectionIndex + "%";
	}

	private void SetReconTargetPos(WarPlayer playerInfo, int level, int type, int num)
	{
		// Must run before the two format calls, because it sets resourceTitle and resourceName,
		// which both of them read.
		GetResourceInfo(type);

        // The title is the resource title followed by "Lv." and the level, for example level 3
        // gives "...Lv.3", inserted into the OfInformation format.
        Lbl_Title.text = string.Format(LanguageManager.Instance.GetLanguage("OfInformation"), resourceTitle + "Lv." + level);
		Lbl_ProtectionTitle.text = string.Format(LanguageManager.Instance.GetLanguage("ResourceMineCount"), resourceName);
		tarPos = new Vector2(playerInfo.pos.x, playerInfo.pos.y);

		zoneId = playerInfo.door_zoneid == 0 ? playerInfo.zoneid : playerInfo.door_zoneid;
		string Pos = DatabaseManager.MilitaryDatabase.GetPos(playerInfo);
		Lbl_Pos.text = Pos;
		Lbl_Protection.text = MathUtil.SetDiamondNum(num);
	}

	/// <summary>
	/// Alliance bases get their position text built here instead of through GetPos, and they leave
	/// zoneId to the caller.
	/// </summary>
	private void SetBaseReconTargetPos(int x, int y, int curBaseHP, int amountBaseHP,int amountArmyCount)
	{
		Lbl_Title.text = LanguageManager.Instance.GetLanguage("InvestigationBaseInfo");
		tarPos = new Vector2(x, y);
		// NGUI underline markup around "x,y"; x 120 and y 45 give "[u](120,45)[/u]".
		string Pos = string.Format("[u]({0})[/u]", x + "," + y);
		Lbl_Pos.text = Pos;

		Lbl_ProtectionTitle.text = LanguageManager.Instance.GetLanguage("InvestigationBaseHPTitle");
		// HP shows as current over max, each formatted by SetDiamondNum.
		Lbl_Protection.text = MathUtil.SetDiamondNum(curBaseHP) + "/" + MathUtil.SetDiamondNum(amountBaseHP);

		Lbl_ArmyTitle.text = LanguageManager.Instance.GetLanguage("InvestigationBaseArmyTitle");
		Lbl_Army.text = MathUtil.SetDiamondNum(amountArmyCount);
	}

	/// <summary>
	/// Moves the map to the stored zone and truncated coordinates, closes both report views, then
	/// reopens the cross-server view or the main UI depending on isCrossServer.
	/// </summary>
	private void OnclickToTargetPos(GameObject go)
	{
		DatabaseManager.MapDatabase.JumpOtherServerMap(zoneId, (int)tarPos.x, (int)tarPos.y);
        UIManager.Instance.HideView("ReconInfoDetailView");
        UIManager.Instance.HideView("InformationView");
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            UIManager.Instance.ShowView("CrossServerView");
        }
        else
        {
            UIManager.Instance.ShowView("MainUIView");
        }
    }

	/// <summary>
	/// Maps a resource type to the title and name used by the resource-mine variant. Any type
	/// outside the four cases leaves both strings as the previous call left them.
	/// </summary>
	private void GetResourceInfo(int type)
	{
		switch (type)
		{
			case (int)eProperty.Gold:
				resourceTitle = LanguageManager.Instance.GetLanguage("2040101");
				resourceName = LanguageManager.Instance.GetLanguage("GOLD");
				break;
			case (int)eProperty.Wood:
				resourceTitle = LanguageManager.Instance.GetLanguage("2011601");
				resourceName = LanguageManager.Instance.GetLanguage("WOOD");
				break;
			case (int)eProperty.Stone:
				resourceTitle = LanguageManager.Instance.GetLanguage("2011801");
				resourceName = LanguageManager.Instance.GetLanguage("STONE");
				break;
			case (int)eProperty.IronOre:
				resourceTitle = LanguageManager.Instance.GetLanguage("2011901");
				resourceName = LanguageManager.Instance.GetLanguage("IRON");
				break;
		}
	}
}
