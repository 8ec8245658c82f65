/*
 * Fills the two side panels at the top of a war report, choosing layouts by WarInfoType: normal
 * PvP/PvE, siege, dragon fight and monster revenge. PlayerLabelConfig gathers the name, position,
 * power and four statistic labels of one panel. SetData reads the current participant by
 * config.currentIndex and hands each side to a display method, passing that side's coordinate and
 * zone fields by reference. OnclickToTarget later reads those fields to jump the map. SetProperty
 * lists per-army attack and HP bonuses and grows the backgrounds and the row height.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One bonus row: the row's transform plus its title label and value label.
/// </summary>
public struct ArmyPlusConfig{
	public Transform plusTrans;
	public UILabel plusTitle;
	public UILabel plusInfo;
	
	public ArmyPlusConfig(Transform plusTrans, UILabel plusTitle, UILabel plusInfo)
	{
		this.plusTrans = plusTrans;
		this.plusTitle = plusTitle;
		this.plusInfo = plusInfo;
	}
}


/// <summary>
/// A value type whose fields are references to labels, so copies passed to methods still change the
/// same labels.
/// </summary>
public struct PlayerLabelConfig{
	
	public GameObject playerInfoGo;
	public UILabel Lbl_PlayerName;
	public UILabel Lbl_PlayerCastlePos;
	public UILabel Lbl_PlayerFight;
	
	public UILabel Lbl_DispatchTitle;
	public UILabel Lbl_DieTitle;
	public UILabel Lbl_HurtTitle;
	public UILabel Lbl_RevivalTitle;
	public UILabel Lbl_DispatchValue;
	public UILabel Lbl_DieValue;
	public UILabel Lbl_HurtValue;
	public UILabel Lbl_RevivalValue;
    public UILabel Lbl_ZoneId;
	
	public PlayerLabelConfig (Transform trans) {
		playerInfoGo = trans.gameObject;
		Lbl_PlayerName = trans.Find("Lbl_PlayerName").GetComponent<UILabel>();
		Lbl_PlayerCastlePos = trans.Find("Lbl_PlayerCastlePos").GetComponent<UILabel>();
        Lbl_PlayerFight = trans.Find("Lbl_PlayerFight").GetComponent<UILabel>();

		Lbl_DispatchTitle = trans.Find("Lbl_DispatchTitle").GetComponent<UILabel>();
		Lbl_DieTitle = trans.Find("Lbl_DieTitle").GetComponent<UILabel>();
		Lbl_HurtTitle = trans.Find("Lbl_HurtTitle").GetComponent<UILabel>();
		Lbl_RevivalTitle = trans.Find("Lbl_RevivalTitle").GetComponent<UILabel>();
		Lbl_DispatchValue = trans.Find("Lbl_DispatchValue").GetComponent<UILabel>();
		Lbl_DieValue = trans.Find("Lbl_DieValue").GetComponent<UILabel>();
		Lbl_HurtValue = trans.Find("Lbl_HurtValue").GetComponent<UILabel>();
		Lbl_RevivalValue = trans.Find("Lbl_RevivalValue").GetComponent<UILabel>();

        Lbl_ZoneId = trans.Find("Lbl_PlayerZoneId").GetComponent<UILabel>();

	    // The titles are localized once at construction; SetConfig and SetAllInfo only switch them
	    // on and off, apart from the dispatch title, which SetAllInfo rewrites.
	    Lbl_DispatchTitle.text = LanguageManager.Instance.GetLanguage("Dispatch");
		Lbl_DieTitle.text = LanguageManager.Instance.GetLanguage("Die");
		Lbl_HurtTitle.text = LanguageManager.Instance.GetLanguage("Hurt");
        Lbl_RevivalTitle.text = LanguageManager.Instance.GetLanguage("Revival");
	}
	
	/// <summary>
	/// A dragon fight hides all eight statistic labels; every other type shows them again, because
	/// a reused row may have hidden them before.
	/// </summary>
	public void SetConfig(WarInfoType type)
	{
		if (type == WarInfoType.FightDragon)
		{
			Lbl_DispatchTitle.enabled = false;
			Lbl_DieTitle.enabled = false;
			Lbl_HurtTitle.enabled = false;
			Lbl_RevivalTitle.enabled = false;
			Lbl_DispatchValue.enabled = false;
			Lbl_DieValue.enabled = false;
			Lbl_HurtValue.enabled = false;
			Lbl_RevivalValue.enabled = false;
		}
		else
		{
			Lbl_DispatchTitle.enabled = true;
			Lbl_DieTitle.enabled = true;
			Lbl_HurtTitle.enabled = true;
			Lbl_RevivalTitle.enabled = true;
			Lbl_DispatchValue.enabled = true;
			Lbl_DieValue.enabled = true;
			Lbl_HurtValue.enabled = true;
			Lbl_RevivalValue.enabled = true;
		}
	}
}

public partial class WarInfoDetailView_PlayerInfo : ScrollItem {
	
	private Transform trans;
	
	/// <summary>
	/// The two side panels; side 1 and side 2 are not tied to attacker or defender, the layout
	/// methods decide which role goes where.
	/// </summary>
	[HideInInspector]
	public GameObject playerInfo1;
	[HideInInspector]
	public GameObject playerInfo2;

	private Transform playerInfo1Trans;
    private Transform playerInfo2Trans;
	
	public PlayerLabelConfig playerLabel1;
	public PlayerLabelConfig playerLabel2;
	
	[HideInInspector]
	public GameObject player1Pos;
	[HideInInspector]
	public GameObject player2Pos;

    private GameObject img_Player1;
    private GameObject img_Player2;
    private UISprite icon_Monster2;
    private UISprite icon_Monster1;

	/// <summary>
	/// The map coordinate and zone id of each side, read by OnclickToTarget when that side's
	/// position label is clicked.
	/// </summary>
	[HideInInspector]
	public Vector2 player1XY;
    [HideInInspector]
    public int player1ZoneId;

    [HideInInspector]
    public Vector2 player2XY;
    [HideInInspector]
    public int player2ZoneId;
	[HideInInspector]
	public Transform PlayerArmyInfo1Trans;
	[HideInInspector]
	public Transform PlayerArmyInfo2Trans;

    private UILabel Lbl_DragonHPTitle;
    private UILabel Lbl_DragonHPValue;

    /// <summary>
    /// The row's own widget; SetProperty sets its height from maxHeight.
    /// </summary>
    private UIWidget playerInfo;
    /// <summary>
    /// The largest list height any SetProperty call has measured. It is kept between calls, so the
    /// row height only grows to fit the taller list.
    /// </summary>
    int maxHeight;

	
	/// <summary>
	/// Vertical distance between two bonus rows.
	/// </summary>
	float itemGap = 26;
    /// <summary>
    /// How much a bonus background grows for each bonus row after the first.
    /// </summary>
    int propertyBgGap = 25;
	
	/// <summary>
	/// How much the measured list height grows for each bonus row after the first.
	/// </summary>
	public static int areaGap = 26;

    WarInfoConfig config;

	// Use this for initialization
	void Awake () {
		// Child paths are resolved once here; a missing child would throw. Both position labels
		// share one click handler, which tells the two sides apart by the object clicked.
		trans = transform;

		playerInfo1Trans = trans.Find("PlayerInfo1");
		playerInfo2Trans = trans.Find("PlayerInfo2");
    
		playerInfo1 = playerInfo1Trans.gameObject;
		playerInfo2 = playerInfo2Trans.gameObject;

        playerInfo = GetComponent<UIWidget>();

        img_Player1 = playerInfo1Trans.Find("Img_Icon").gameObject;
        icon_Monster1 = playerInfo1Trans.Find("Img_Monster").GetComponent<UISprite>();
        img_Player2 = playerInfo2Trans.Find("Img_Icon").gameObject;
        icon_Monster2 = playerInfo2Trans.Find("Img_Monster").GetComponent<UISprite>();

		player1Pos = playerInfo1.transform.Find("Lbl_PlayerCastlePos").gameObject;
		player2Pos = playerInfo2.transform.Find("Lbl_PlayerCastlePos").gameObject;

        Lbl_DragonHPTitle = playerInfo2Trans.Find("Lbl_DragonHPTitle").GetComponent<UILabel>();
        Lbl_DragonHPValue = playerInfo2Trans.Find("Lbl_DragonHPValue").GetComponent<UILabel>();
		
		playerLabel1 = new PlayerLabelConfig(playerInfo1Trans);
		playerLabel2 = new PlayerLabelConfig(playerInfo2Trans);

        Lbl_DragonHPTitle.text = LanguageManager.Instance.GetLanguage("FightDragonHpTitle");

        UIEventListener.Get(player1Pos).onClick = OnclickToTarget;
        UIEventListener.Get(player2Pos).onClick = OnclickToTarget;
	}

	/// <summary>
	/// Expects data.data to be a WarInfoConfig. Only side 2 gets the per-type label setup, and the
	/// dragon HP labels start hidden each time before the type-specific layout runs.
	/// </summary>
	public override void SetData(ScrollData data)
	{
        gameObject.SetActive(true);
        config = data.data as WarInfoConfig;
        playerLabel2.SetConfig(config.data.Type);

		Lbl_DragonHPTitle.enabled = false;
		Lbl_DragonHPValue.enabled = false;
        
        icon_Monster2.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        switch (config.data.Type)
        {
            case WarInfoType.FightDragon:
                FightDragon();
                break;
            case WarInfoType.MonsterRevenge:
                MonsterRevenge();
                break;
            default:
                PVPandPVENormal();
                break;
        }
	}

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
    void OnclickToTarget(GameObject go)
    {
        // Side 1 is the default target; only a click on side 2's label switches to side 2's
        // coordinates and zone.
        Vector2 pos = player1XY;
        int serverId = player1ZoneId;
        if (go == player2Pos)
        {
            pos = player2XY;
            serverId = player2ZoneId;
        }

        // Coordinates are cut to integers. The jump is requested before both report views are
        // hidden, and then either the cross-server view or the main UI is shown, depending on the
        // world map's cross-server flag.
        DatabaseManager.MapDatabase.JumpOtherServerMap(serverId, (int)pos.x, (int)pos.y);

            UIManager.Instance.HideView<WarInfoDetailView>("WarInfoDetailView");
            UIManager.Instance.HideView<WarInfoView>("WarInfoView");
            if (DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                UIManager.Instance.ShowView("CrossServerView");
            }
            else
            {
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
            }
    }

    /// <summary>
    /// Picks the participant at currentIndex from each list; an index past the end gives null for
    /// that side. The two PvP types in the first test take defenders from defencerList, all other
    /// types from ArmyDefencerList.
    /// </summary>
    void PVPandPVENormal()
    {
        PlayerInfo attackerInfo = null;
        int index = config.currentIndex;
        if (index < config.data.AttackerList.Count)
        {
            attackerInfo = config.data.AttackerList[index];
        }

        PlayerInfo defenceInfo = null;
        if (config.data.Type == WarInfoType.PVPPlayerCombat || config.data.Type == WarInfoType.PVPArmyAtkSiege)
        {
            if (index < config.data.defencerList.Count)
            {
                defenceInfo = config.data.defencerList[index];
            }
        }
        else
        {
            if (index < config.data.ArmyDefencerList.Count)
            {
                defenceInfo = config.data.ArmyDefencerList[index];
            }
        }
        
        // Siege against a player: the attacker is drawn with SetDefSiegeInfo and the defender with
        // SetPlayerSiegeInfo. IsAttacker only decides which side each one goes on.
        if (config.data.Type == WarInfoType.PVPSiegePlayer)
        {
            if (config.data.IsAttacker)
            {
                SetDefSiegeInfo(attackerInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1,ref player1ZoneId);
                SetPlayerSiegeInfo(defenceInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
            }
            else
            {
                if (!config.data.IsAttacker)
                {
                    SetDefSiegeInfo(attackerInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
                    SetPlayerSiegeInfo(defenceInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
                }
            }
        }
        else if (config.data.Type == WarInfoType.PVPArmyAtkSiege)
        {
            if (config.data.IsAttacker)
            {
                SetPlayerSiegeInfo(attackerInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
                SetDefSiegeInfo(defenceInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
            }
            else
            {
                if (!config.data.IsAttacker)
                {
                    SetPlayerSiegeInfo(attackerInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
                    SetDefSiegeInfo(defenceInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
                }
            }

        } 
        else
        {
            // Any other type: when IsAttacker is false the defender takes side 1. A monster
            // defender (config.isMonster) uses the monster display, which gets no zone id.
            if (!config.data.IsAttacker)
            {
                if (!config.isMonster)
                {
                    SetPlayerInfoShow(defenceInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
                }
                else
                {
                    SetMonsterInfoShow(defenceInfo, playerLabel1,  playerInfo1, img_Player1,ref player1XY);
                }
                SetPlayerInfoShow(attackerInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
            }
            else
            {
                SetPlayerInfoShow(attackerInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
                if (!config.isMonster)
                {
                    SetPlayerInfoShow(defenceInfo, playerLabel2, ref player2XY, playerInfo2, img_Player2, ref player2ZoneId);
                }
                else
                {
                    SetMonsterInfoShow(defenceInfo, playerLabel2, playerInfo2, img_Player2, ref player2XY);
                }
            }
        }
    }

    /// <summary>
    /// The attacker at currentIndex goes on side 1 and the dragon on side 2. The dragon display
    /// gets only side 2's coordinates by reference, not a zone id.
    /// </summary>
    void FightDragon()
    {
        PlayerInfo attackerInfo = null;
        int index = config.currentIndex;
        if (index < config.data.AttackerList.Count)
        {
            attackerInfo = config.data.AttackerList[index];
        }

        SetPlayerInfoShow(attackerInfo, playerLabel1, ref player1XY, playerInfo1, img_Player1, ref player1ZoneId);
        SetDragonInfoShow(playerLabel2,  ref player2XY);
    }

    /// <summary>
    /// The displayed participant comes from defencerList, not AttackerList. Side 2 is shown only at
    /// index 0, with AttackerList[0] as the monster, so AttackerList must hold at least one entry
    /// then.
    /// </summary>
    void MonsterRevenge()
    {
        PlayerInfo attcker = null;
        int index = config.currentIndex;
        if (index < config.data.defencerList.Count)
        {
            attcker = config.data.defencerList[index];
        }
        SetPlayerInfoShow(attcker, playerLabel1, ref player1XY, playerInfo1, img_Player1,ref player1ZoneId);

        playerInfo2.SetActive(false);
        if (index == 0)
        {
            PlayerInfo defencer = null;
            defencer = config.data.AttackerList[0];
            playerInfo2.SetActive(true);
            SetMonsterInfoShow(defencer, playerLabel2, playerInfo2, img_Player2, ref player2XY);
        }
    }

	/// <summary>
	/// Builds one bonus row from the child at pathName, which must hold Lbl_ArmyTitle and
	/// Lbl_ArmyPlus.
	/// </summary>
	private ArmyPlusConfig GetPlusConfig(Transform trans , string pathName)
	{
		Transform test = trans.Find(pathName);
		return new ArmyPlusConfig(test,
		                          test.Find("Lbl_ArmyTitle").GetComponent<UILabel>(),
		                          test.Find("Lbl_ArmyPlus").GetComponent<UILabel>());
	}

	/// <summary>
	/// The area is hidden first and shown again only if at least one row was filled; null info
	/// leaves it hidden. Each army gives up to two rows, from valueList[4] (attack) and
	/// valueList[5] (HP), and a value of 0 gives no row.
	/// </summary>
	private void SetProperty(PlayerInfo info,GameObject showArea,List<ArmyPlusConfig> configList,UISprite showBg)
	{
		showArea.SetActive(false);
        if (info == null) return;
		int startListHeight = 367;
		List<int> armyTypelist = new List<int>(info.ArmyList.Keys);
		List<float> valueList = new List<float>();
		ArmyConfig config = null;
		int countArmy = 0;
		for (int i =0;i<armyTypelist.Count;i++)
		{
            // Skips army ids with no config and ids strictly between 1030000 and 1030400.
            if (!DatabaseManager.ArmyDatabase.ArmyConfigs.ContainsKey(armyTypelist[i]) || (armyTypelist[i] > 1030000 && armyTypelist[i] < 1030400)) continue;
            config = DatabaseManager.ArmyDatabase.ArmyConfigs[armyTypelist[i]];
			valueList = info.ArmyList[armyTypelist[i]];
			// This tests the key position i, counted over all keys including skipped ones, while
			// rows are filled by countArmy.
			if (i<= configList.Count-1)
			{
                if (countArmy <= configList.Count-1 && valueList[4] != 0)
                {
					configList[countArmy].plusTrans.gameObject.SetActive(true);
					configList[countArmy].plusTitle.text = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)config.armyType) + " " +LanguageManager.Instance.GetLanguage("ATK");
                    if (valueList[4] > 0)
                    {
                        // Rounded to 2 decimals, with a "+" added to positive values: 12.5 shows
                        // as "+12.5%", and -3 shows as "-3%", keeping its own minus sign.
                        configList[countArmy].plusInfo.text = "+" + System.Math.Round(valueList[4], 2) + "%";
                    }
                    else
                    {
                        configList[countArmy].plusInfo.text = System.Math.Round(valueList[4], 2) + "%";
                    }
					if (countArmy > 0)
					{
						// Each row after the first is placed itemGap below the previous row, and
						// both the background and the measured height grow with it.
						configList[countArmy].plusTrans.localPosition = configList[countArmy-1].plusTrans.localPosition + Vector3.down * itemGap;
                        showBg.height += propertyBgGap;
						startListHeight += (int)areaGap;
					}
					countArmy++;
				}
				if (countArmy <= configList.Count-1 && valueList[5] != 0)
				{
					configList[countArmy].plusTrans.gameObject.SetActive(true);
					configList[countArmy].plusTitle.text = DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)config.armyType) + " " + LanguageManager.Instance.GetLanguage("HP");
					configList[countArmy].plusInfo.text = System.Math.Round(valueList[5] , 2)+ "%";
                    if (valueList[5] > 0)
                    {
                        configList[countArmy].plusInfo.text = "+" + System.Math.Round(valueList[5], 2) + "%";
                    }
					if (countArmy > 0)
					{
						configList[countArmy].plusTrans.localPosition = configList[countArmy-1].plusTrans.localPosition + Vector3.down * itemGap;
                        showBg.height += propertyBgGap;
						startListHeight += (int)areaGap;
					}
					countArmy++;
				}
			}
		}
		// Example: three rows add 2 × 25 = 50 to the background and raise the height from 367 to
		// 367 + 52 = 419. The background then gets 10 more, and with maxHeight at 419 the row
		// height becomes 429.
		if (countArmy > 0)
		{
			showArea.SetActive(true);
			playerInfo.height = 367;
            if (startListHeight > maxHeight)
            {
                maxHeight = startListHeight;
            }
            showBg.height += 10;

            playerInfo.height = maxHeight + 10;
		}
	}

	/// <summary>
	/// Does what SetConfig does for non-dragon types, and also rewrites the dispatch title. The
	/// struct copy still reaches the real labels.
	/// </summary>
	private void SetAllInfo(PlayerLabelConfig labelConfig)
	{
        labelConfig.Lbl_DispatchTitle.text = LanguageManager.Instance.GetLanguage("Dispatch");

		labelConfig.Lbl_DispatchTitle.enabled = true;
		labelConfig.Lbl_DieTitle.enabled = true;
		labelConfig.Lbl_HurtTitle.enabled = true;
		labelConfig.Lbl_RevivalTitle.enabled = true;
		labelConfig.Lbl_DispatchValue.enabled = true;
		labelConfig.Lbl_DieValue.enabled = true;
		labelConfig.Lbl_HurtValue.enabled = true;
		labelConfig.Lbl_RevivalValue.enabled = true;
	}
}
