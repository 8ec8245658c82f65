/*
 * Builds a recon detail row that shows one defending army count. SetData takes the precomputed
 * armyCount from the config, and SetDefenceArmyInfo titles the row with the DefenceArmy caption
 * for a player, or with the given name otherwise.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

public class ReconInfoDetailView_DefenceArmyInfo : ScrollItem
{
	private Transform trans;
	private UILabel Lbl_ArmyTitle;
	private UILabel Lbl_Army;

	void Awake()
	{
		trans = base.transform;
		Lbl_ArmyTitle = trans.Find("BgTitle").Find("Lbl_ArmyTitle").GetComponent<UILabel>();
		Lbl_Army = trans.Find("BgTitle").Find("Lbl_Army").GetComponent<UILabel>();
		// Set once here and then reset on every SetData, either to this caption or to a name.
		Lbl_ArmyTitle.text = LanguageManager.Instance.GetLanguage("DefenceArmy"); 
	}

	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;
		int armyAmount = config.armyCount;

		SetDefenceArmyInfo(config.isPlayer, armyAmount, config.playerName);
	}

	private int GetAllArmy(List<SoldierDetail> soldier)
    {
		int allArmyCount = 0;
		for (int i = 0; i < soldier.Count; i++)
		{
			// Counts only soldiers whose config armyType is under 400; entries of type 101 with 50
			// soldiers and type 401 with 10 give 50.
			if (soldier[i].config.armyType < 400)
			{
				allArmyCount += soldier[i].armyCount;
			}
		}
		return allArmyCount;
    }

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	private void SetDefenceArmyInfo(bool isPlayer,int armyAmount,string playerName)
	{
		if (isPlayer)
		{
			Lbl_ArmyTitle.text = LanguageManager.Instance.GetLanguage("DefenceArmy");
		}
		else
		{
			Lbl_ArmyTitle.text = playerName;
		}
		Lbl_Army.text = MathUtil.SetDiamondNum(armyAmount);
	}
}
