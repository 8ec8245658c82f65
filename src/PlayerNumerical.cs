/*
 * Works out the base and bonus figures for player stats: army rates, resource output, warehouse
 * protection, march capacity, training, march speed and load. SetArmyAdd and SetResOutputAll store
 * server lists in two dictionaries on the shared instance, and the getters read them back. The
 * other bonuses are summed from equipment, alliance technology and buildings, dragon buffs, VIP,
 * talents, and chain parameters that are read as strings from LanguageManager and parsed. Several
 * getters multiply a base by a summed rate, and several set isShowRed when a dragon buff is
 * negative.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class PlayerNumerical
{
	/// <summary>
	/// Shared instance for callers. The constructor is public, so any other instance would hold its
	/// own separate dictionaries.
	/// </summary>
	public static readonly PlayerNumerical instance = new PlayerNumerical();

	/// <summary>
	/// Maps a resource type number to the total output sent by the server. GetResOutputAll
	/// subtracts the building base from this total to get the bonus part.
	/// </summary>
	private readonly Dictionary<int, int> ResOutputAll = new Dictionary<int, int>();

	/// <summary>
	/// Maps an army job to a three-item list of rates. SetArmyAdd fixes the order, and GetArmyAdd
	/// reads the items by index.
	/// </summary>
	private readonly Dictionary<int, List<float>> armyAdd = new Dictionary<int, List<float>>();

	public PlayerNumerical()
	{
	}

	/// <summary>
	/// Replaces all army rates. The Clear stops repeated calls from colliding with old keys, but
	/// each job must still appear only once in the list, because Dictionary.Add throws on a
	/// duplicate key.
	/// </summary>
	public void SetArmyAdd(List<PlayerArmyProperty> list)
	{
		this.armyAdd.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			// Insertion order sets the indices: 0 is the attack rate, 1 the defence rate and 2 the
			// hp rate.
			List<float> list2 = new List<float>();
			list2.Add(list[i].atkrate);
			list2.Add(list[i].defrate);
			list2.Add(list[i].hprate);
			this.armyAdd.Add(list[i].job, list2);
		}
	}

	/// <summary>
	/// Returns the stored rate for armyType. It returns 0 when the job has no entry or when
	/// paramType is any other value. isShowRed is set from a negative fAtkAdd buff for Attack and a
	/// negative fDefAdd buff for Hp; Defrate never sets it.
	/// </summary>
	public float GetArmyAdd(eAddParam paramType, int armyType, out bool isShowRed)
	{
		isShowRed = false;
		List<float> list = null;
		float result = 0f;
		switch (paramType)
		{
		case eAddParam.Attack:
			this.armyAdd.TryGetValue(armyType, out list);
			if (list != null)
			{
				result = list[0];
			}
			if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAtkAdd) < 0f)
			{
				isShowRed = true;
			}
			break;
		case eAddParam.Hp:
			this.armyAdd.TryGetValue(armyType, out list);
			if (list != null)
			{
				result = list[2];
			}
			if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fDefAdd) < 0f)
			{
				isShowRed = true;
			}
			break;
		case eAddParam.Defrate:
			this.armyAdd.TryGetValue(armyType, out list);
			if (list != null)
			{
				result = list[1];
			}
			break;
		}
		return result;
	}

	/// <summary>
	/// Rebuilds the per-type output totals from the server list. As in SetArmyAdd, a repeated type
	/// throws from Dictionary.Add.
	/// </summary>
	public void SetResOutputAll(List<CheckPlayerResourceInfo> list)
	{
		this.ResOutputAll.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			this.ResOutputAll.Add(list[i].type, list[i].num);
		}
	}

	/// <summary>
	/// Splits one resource's output into a base and a bonus. The base is the rounded sum of
	/// parameter[0] over every building of the matching producer type, and the bonus is the server
	/// total minus that base. Example: two sawmills with 100.4 and 200.3 sum to 300.7, which rounds
	/// to 301; a server total of 350 then gives addValue 49. With no such buildings, both outputs
	/// are 0. A type missing from ResOutputAll reads as 0, so addValue becomes the negated base.
	/// </summary>
	public void GetResOutputAll(eProperty type, out int originalValue, out int addValue, out bool isShowRed)
	{
		isShowRed = false;
		eBuildingType buildType = this.GetBuildType(type);
		List<BuildingData> buildings = DatabaseManager.BuildingDatabase.GetBuildings(buildType);
		if (buildings == null || buildings.Count <= 0)
		{
			originalValue = 0;
			addValue = 0;
			isShowRed = false;
			return;
		}
		float num = 0f;
		for (int i = 0; i < buildings.Count; i++)
		{
			BuildingData buildingData = buildings[i];
			float num2 = buildingData.config.parameter[0];
			num += num2;
		}
		int num3;
		this.ResOutputAll.TryGetValue((int)type, out num3);
		originalValue = Mathf.RoundToInt(num);
		addValue = num3 - originalValue;
	}

	/// <summary>
	/// Computes one building's bonus output as floor(param * rate). The rate sums alliance
	/// technology, equipment, dragon buffs, VIP output and the alliance ResOutput parameter. It
	/// also adds the chain rate when 3 or more buildings share the type, and a full 1.0 while
	/// resLastTime is later than SysTime. Example: param 1000 with rates totalling 0.25 gives 250;
	/// if the time check also passes, the rate is 1.25 and the result is 1250.
	/// </summary>
	public int GetResOutputAdd(BuildingData buildingData, float param, out bool isShowRed)
	{
		isShowRed = false;
		BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
		float num = 0f;
		float num5 = 0f;
		int result;
		float num6 = this.GetAlliTechAddValue(buildingData);
		float num7 = this.GetEquipAddValue(buildingData);
		float num8 = this.GetDragonAddValue(buildingData);
		// Only the dragon part drives isShowRed; a negative alliance or equipment value does not
		// set it.
		if (num8 < 0f)
		{
			isShowRed = true;
		}
		float num9 = DatabaseManager.VIPDatabase.GetCurrentVipAdd(VipSkillType.Output);
		if (buildingData.resLastTime > DatabaseManager.SysTime)
		{
			num5 += 1f;
		}
		if (buildingDatabase.GetBuildingCount(buildingData.Type) >= 3)
		{
			// float.Parse throws if the parameter text is not a number in the current culture's
			// format.
			num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_3"));
		}
		float myAddParam = DatabaseManager.AllianceBuildDatabase.GetMyAddParam(eAlliBaseParamType.ResOutput);
		result = Mathf.FloorToInt(param * (num6 + num7 + num8 + num9 + num5 + num + myAddParam));
		// The ChainRes_11 amount is a flat integer added after the floor, so param does not scale
		// it.
		if (buildingDatabase.GetBuildingCount(buildingData.Type) >= 11)
		{
			result += int.Parse(LanguageManager.Instance.GetParameter("ChainRes_11"));
		}
		return result;
	}

	/// <summary>
	/// Applies only the 3-building chain bonus, and rounds instead of flooring. Example: param 1000
	/// and a ChainRes_3 of 0.05 give 50; fewer than 3 buildings give 0.
	/// </summary>
	public int GetResAdd(BuildingData buildingData, float param)
	{
		BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
		int result = 0;
		float num = 0f;
		if (buildingDatabase.GetBuildingCount(buildingData.Type) >= 3)
		{
			num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_3"));
		}
		result = Mathf.RoundToInt(param * num);
		return result;
	}

	/// <summary>
	/// Maps each of the four resource producers to its alliance technology. Any other building type
	/// gets 0.
	/// </summary>
	private float GetAlliTechAddValue(BuildingData buildingData)
	{
		float result = 0f;
		AllianceTechnologyDatabase allianceTechnologyDatabase = DatabaseManager.AllianceTechnologyDatabase;
		if (buildingData.Type == eBuildingType.GoldOre)
		{
			result = allianceTechnologyDatabase.GetTechParam(AllianceTechType.GoldProduction);
		}
		else if (buildingData.Type == eBuildingType.Sawmill)
		{
			result = allianceTechnologyDatabase.GetTechParam(AllianceTechType.WoodProduction);
		}
		else if (buildingData.Type == eBuildingType.Quarry)
		{
			result = allianceTechnologyDatabase.GetTechParam(AllianceTechType.StoneProduction);
		}
		else if (buildingData.Type == eBuildingType.IronOre)
		{
			result = allianceTechnologyDatabase.GetTechParam(AllianceTechType.SteelProduction);
		}
		return result;
	}

	/// <summary>
	/// Uses the same producer mapping, but to equipment parameters. Non-producers get 0.
	/// </summary>
	private float GetEquipAddValue(BuildingData buildingData)
	{
		float result = 0f;
		Player player = DatabaseManager.PlayerDatabase.Player;
		if (buildingData.Type == eBuildingType.GoldOre)
		{
			result = player.GetEquipParam(eEquipParam.Gold);
		}
		else if (buildingData.Type == eBuildingType.Sawmill)
		{
			result = player.GetEquipParam(eEquipParam.Wood);
		}
		else if (buildingData.Type == eBuildingType.Quarry)
		{
			result = player.GetEquipParam(eEquipParam.Stone);
		}
		else if (buildingData.Type == eBuildingType.IronOre)
		{
			result = player.GetEquipParam(eEquipParam.Iron);
		}
		return result;
	}

	/// <summary>
	/// Returns the per-resource dragon buff plus fAllAdd. fAllAdd is added for every building type,
	/// so a non-producer still returns it.
	/// </summary>
	private float GetDragonAddValue(BuildingData buildingData)
	{
		float result = 0f;
		DragonCliffDatabase dragonCliffDatabase = DatabaseManager.DragonCliffDatabase;
		if (buildingData.Type == eBuildingType.GoldOre)
		{
			result = dragonCliffDatabase.GetDragonBuffByType(DragonBuff.fGoldAdd);
		}
		else if (buildingData.Type == eBuildingType.Sawmill)
		{
			result = dragonCliffDatabase.GetDragonBuffByType(DragonBuff.fWoodAdd);
		}
		else if (buildingData.Type == eBuildingType.Quarry)
		{
			result = dragonCliffDatabase.GetDragonBuffByType(DragonBuff.fStoneAdd);
		}
		else if (buildingData.Type == eBuildingType.IronOre)
		{
			result = dragonCliffDatabase.GetDragonBuffByType(DragonBuff.fIronAdd);
		}
		result += dragonCliffDatabase.GetDragonBuffByType(DragonBuff.fAllAdd);
		return result;
	}

	/// <summary>
	/// Works out warehouse protection for one resource. The Storage building's parameter list holds
	/// the gold, wood, stone and iron bases at indices 0 to 3, and it is read directly, so a
	/// Storage building must exist. The rate is ChainRes_7 when 7 or more of that resource's
	/// producers exist, plus the alliance WarehouseVolume parameter. addValue rounds base times
	/// rate, while originalValue truncates the base. Example: base 5000.6 and rate 0.1 give
	/// addValue 500 and originalValue 5000.
	/// </summary>
	public void GetWarehouseProtcet(eProperty resType, out int originalValue, out int addValue)
	{
		BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
		BuildingData buildingData = buildingDatabase.GetBuilding(eBuildingType.Storage);
		List<float> parameter = buildingData.config.parameter;
		float myAddParam = DatabaseManager.AllianceBuildDatabase.GetMyAddParam(eAlliBaseParamType.WarehouseVolume);
		float num = 0f;
		if (resType == eProperty.Gold)
		{
			if (buildingDatabase.GetBuildingCount(eBuildingType.GoldOre) >= 7)
			{
				num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_7"));
			}
			num += myAddParam;
			addValue = Mathf.RoundToInt(parameter[0] * num);
			originalValue = (int)parameter[0];
		}
		else if (resType == eProperty.Wood)
		{
			if (buildingDatabase.GetBuildingCount(eBuildingType.Sawmill) >= 7)
			{
				num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_7"));
			}
			num += myAddParam;
			addValue = Mathf.RoundToInt(parameter[1] * num);
			originalValue = (int)parameter[1];
		}
		else if (resType == eProperty.Stone)
		{
			if (buildingDatabase.GetBuildingCount(eBuildingType.Quarry) >= 7)
			{
				num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_7"));
			}
			num += myAddParam;
			addValue = Mathf.RoundToInt(parameter[2] * num);
			originalValue = (int)parameter[2];
		}
		else if (resType == eProperty.IronOre)
		{
			if (buildingDatabase.GetBuildingCount(eBuildingType.IronOre) >= 7)
			{
				num += float.Parse(LanguageManager.Instance.GetParameter("ChainRes_7"));
			}
			num += myAddParam;
			addValue = Mathf.RoundToInt(parameter[3] * num);
			originalValue = (int)parameter[3];
		}
		else
		{
			// Any other resource type reports 0 for both values.
			originalValue = 0;
			addValue = 0;
		}
	}

	public void GetMaxMarchNum(out int original, out int addValue, out bool isShowRed)
	{
		isShowRed = false;
		// The highest-level DragonCamp supplies the base march count. If none exists or it is
		// still under construction, the NumberTroopDispatchFirst parameter is used instead.
		BuildingData superLevelBuilding = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.DragonCamp, false);
		if (superLevelBuilding != null && superLevelBuilding.State != eBuildingState.Construction)
		{
			original = (int)superLevelBuilding.config.parameter[0];
		}
		else
		{
			original = int.Parse(LanguageManager.Instance.GetParameter("NumberTroopDispatchFirst"));
		}
		// The rate sums equipment, the EnhanceArmy lord skill, the dragon troop buff and the
		// talent when it is active. Both dragon branches add the buff; only the negative branch
		// also sets isShowRed.
		float num = DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.Troop);
		num += DatabaseManager.TechnologyDatabase.GetSkillAddParam(LordSkillType.EnhanceArmy);
		if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fTroopAdd) >= 0f)
		{
			num += DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fTroopAdd);
		}
		else
		{
			num += DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fTroopAdd);
			isShowRed = true;
		}
		if (DatabaseManager.TalentDatabase.IsTalentActive(1080012))
		{
			num += DatabaseManager.TalentDatabase.GetTalentParameter(1080012, 0);
		}
		// Example: base 5 and rate 0.4 give 2, and a GoverningParam of 1 then makes addValue 3.
		addValue = Mathf.RoundToInt((float)original * num);
		addValue += DatabaseManager.PlayerDatabase.Player.GoverningParam;
	}

	/// <summary>
	/// Returns only the equipment Hospital parameter.
	/// </summary>
	public float GetCrueCut()
	{
		float equipParam = DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.Hospital);
		return equipParam;
	}

	/// <summary>
	/// Sums an additive rate: equipment train speed, the talent when active, and the military tent
	/// chain rate once 3 or more Wigwam buildings exist.
	/// </summary>
	public float GetTrainAddSpeed()
	{
		float num = 0f;
		num += DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.TrainSpeed);
		if (DatabaseManager.TalentDatabase.IsTalentActive(1080014))
		{
			num += DatabaseManager.TalentDatabase.GetTalentParameter(1080014, 0);
		}
		if (DatabaseManager.BuildingDatabase.GetBuildingCount(eBuildingType.Wigwam) >= 3)
		{
			num += float.Parse(LanguageManager.Instance.GetParameter("ChainMilitaryTent_3"));
		}
		return num;
	}

	/// <summary>
	/// Sums parameter[0] of the FlagRace, MilitaryCamp and FlagKingdom buildings. A missing
	/// building adds 0, so the result is 0 when none of them exist.
	/// </summary>
	public float GetTrainBasicSpeed()
	{
		float num = 0f;
		BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
		BuildingData building = buildingDatabase.GetBuilding(eBuildingType.FlagRace);
		BuildingData building2 = buildingDatabase.GetBuilding(eBuildingType.MilitaryCamp);
		BuildingData building3 = buildingDatabase.GetBuilding(eBuildingType.FlagKingdom);
		float num2 = (building != null) ? building.config.parameter[0] : 0f;
		float num3 = (building2 != null) ? building2.config.parameter[0] : 0f;
		float num4 = (building3 != null) ? building3.config.parameter[0] : 0f;
		num += num2 + num3 + num4;
		return num;
	}

	/// <summary>
	/// isShowRed depends on the dragon speed buff alone. The result adds equipment, the talent when
	/// active, that buff and VIP speed.
	/// </summary>
	public float GetMarchSpeed(out bool isShowRed)
	{
		isShowRed = false;
		float equipParam = DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.MoveSpeed);
		if (DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fSpeedAdd) < 0f)
		{
			isShowRed = true;
		}
		if (DatabaseManager.TalentDatabase.IsTalentActive(1080018))
		{
			equipParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080018, 0);
		}
		equipParam += DatabaseManager.DragonCliffDatabase.GetDragonBuffByType(DragonBuff.fSpeedAdd);
		equipParam += DatabaseManager.VIPDatabase.GetCurrentVipAdd(VipSkillType.Speed);
		return equipParam;
	}

	/// <summary>
	/// Returns equipment load plus two talents when they are active. The second talent reads
	/// parameter index 1 instead of 0.
	/// </summary>
	public float GetLoadAdd()
	{
		float equipParam = DatabaseManager.PlayerDatabase.Player.GetEquipParam(eEquipParam.Load);
		if (DatabaseManager.TalentDatabase.IsTalentActive(1080018))
		{
			equipParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080018, 0);
		}
		if (DatabaseManager.TalentDatabase.IsTalentActive(1080004))
		{
			equipParam += DatabaseManager.TalentDatabase.GetTalentParameter(1080004, 1);
		}
		return equipParam;
	}

	/// <summary>
	/// Maps a resource property to its producer building. Anything other than the four resources
	/// falls back to GoldOre.
	/// </summary>
	private eBuildingType GetBuildType(eProperty type)
	{
		eBuildingType result = eBuildingType.GoldOre;
		switch (type)
		{
		case eProperty.Gold:
			result = eBuildingType.GoldOre;
			break;
		case eProperty.Wood:
			result = eBuildingType.Sawmill;
			break;
		case eProperty.Stone:
			result = eBuildingType.Quarry;
			break;
		case eProperty.IronOre:
			result = eBuildingType.IronOre;
			break;
		}
		return result;
	}
}
