/*
 * Holds the client's mission bar by turning the server's MissionbarInfoRes into MissionData
 * entries from MissionConfig lookups. The entries are sorted and broadcast with message 6007.
 * ReceiveMissionData replaces the list, ClomplateMission patches one slot and appends, and
 * MissionQualityUpdate edits mission IDs in the stored response before rebuilding. IsCanReward
 * sets the building database's isPubTask and isPubReward flags from each mission's condition.
 * Condition and reward lookups read entry "1" of the config dictionaries as type, id and count;
 * the remaining methods map item quality to sprite names and colours.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class MissionDatabase
{
	/// <summary>
	/// Copied from body.completetime on each ReceiveMissionData.
	/// </summary>
	public int refeshMissionTimer;
	/// <summary>
	/// Absolute time: the server's relative reftime plus DatabaseManager.SysTime.
	/// </summary>
	public int reftime;
	public Dictionary<int, MissionConfig> missionConfigs;
	public List< MissionData> MissionConfigsList;
	/// <summary>
	/// Replaced by SortList's result, which is the reused NewSortList instance, so an older
	/// reference sees later sorts.
	/// </summary>
	public List<MissionData> sortList =  new List<MissionData>();
	private Dictionary<int, ItemConfig> ItemCfgs;
	private Dictionary<int, ShopConfig> shopConfigs;
	private Dictionary<int, PropertyConfig> PropertyCfgs;
	private int finishCount;
	/// <summary>
	/// Last server response; ClomplateMission and MissionQualityUpdate edit it in place, so
	/// ReceiveMissionData must run before them.
	/// </summary>
	private MissionbarInfoRes body;
	/// <summary>
	/// Scratch values shared by IsCanReward and SortList rather than kept per mission.
	/// </summary>
	private long number;

	private int needNumber;
	/// <summary>
	/// Reused across SortList calls and cleared rather than reallocated.
	/// </summary>
	private List<MissionData> NewSortList;
	private List<MissionData> OldList;

	
	public MissionDatabase()
	{
		ItemCfgs = ConfigManager.Instance.GetConfigs<ItemConfig>();
		missionConfigs = ConfigManager.Instance.GetConfigs<MissionConfig>();
		shopConfigs = ConfigManager.Instance.GetConfigs<ShopConfig>();
		PropertyCfgs = ConfigManager.Instance.GetConfigs<PropertyConfig>();
		MissionConfigsList = new List<MissionData>();
		
		
		
	}
	
	public int FinishCount
	{
		get { return finishCount; }
		// Ignores the assigned value and copies body.completenum, so body must already be set.
		set { finishCount = body.completenum; }
	}
	
	/// <summary>
	/// Only edits MissionConfigsList; sortList is not rebuilt here.
	/// </summary>
	public void RemoveData(int id)
	{
		for(int i =0;i< MissionConfigsList.Count;i++)
		{
			if (MissionConfigsList[i].ID == id)
			{
				MissionConfigsList.Remove(MissionConfigsList[i]);
			}
		}
	}

	/// <summary>
	/// Below castle level 4 both flags are cleared; with no castle or an empty list they stay as
	/// they were. Otherwise missions are checked in list order. Type 1 compares a player property
	/// value, type 2 the held item count, and other types 0. The first mission reaching its needed
	/// count sets the reward flag and stops, while each unmet one before it sets the task flag.
	/// Example: need 10, hold 12 gives isPubReward true.
	/// </summary>
	public void IsCanReward()
	{
		BuildingData castleBuilding = DatabaseManager.BuildingDatabase.CastleBuilding;
		if (castleBuilding != null)
		{
			if (castleBuilding.Level < 4)
				
			{
				DatabaseManager.BuildingDatabase.isPubTask = false;
				DatabaseManager.BuildingDatabase.isPubReward = false;
				return;
				
			}
			for (int i = 0; i < MissionConfigsList.Count; i++)
			{
				int currId = MissionConfigsList[i].missionConfig.id;
				switch (
					DatabaseManager.MissionDatabase.GetConditionType(currId))
				{
					case 1:
					number = DatabaseManager.MissionDatabase.NeedItemNum(currId);
					break;
					case 2:
					ItemData itemProperty =
						DatabaseManager.ItemDatabase.GetItem(DatabaseManager.MissionDatabase.GetConditionid(currId));
					if (itemProperty == null)
					{
						number = 0;
					}
					else
					{
						number = itemProperty.Number;
					}
					
					break;
					default:
					number = 0;
					break;
				}
				needNumber = GetConditionCount(MissionConfigsList[i].missionConfig.id);
				if (number >= needNumber)
				{
					DatabaseManager.BuildingDatabase.isPubTask = false;
					DatabaseManager.BuildingDatabase.isPubReward = true;
					break;
					
				}
				if ( number < needNumber)
				{
					DatabaseManager.BuildingDatabase.isPubReward = false;
					DatabaseManager.BuildingDatabase.isPubTask = true;
				}

			}
		}
		
		
	}
	
	
	//任务条配置信息
	public MissionConfig GetMissionCfg(int id)
	{
		// Yields null for unknown IDs; the getters below dereference it, so they need a configured
		// ID.
		MissionConfig config = null;
		missionConfigs.TryGetValue(id, out config);
		return config;
	}
	
	//任务名称
	public string GetMissionName(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		// name is a numeric key, turned into a string for the language lookup.
		return LanguageManager.Instance.GetLanguage(config.name.ToString());
	}
	
	//任务的icon
	public string GetMissionIcon(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		return ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
	}
	
	//任务描述
	public string GetMissionDes(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		return LanguageManager.Instance.GetLanguage(config.description.ToString());
	}
	
	//大地图寻宝
	public string GoToBigMap(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		return LanguageManager.Instance.GetLanguage(config.goToBigMap.ToString());
	}
	//任务品质
	public int GetMissionQuality(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		return config.quality;
	}

	/// <summary>
	/// Raises mid by one for each slot whose mission quality is below 5, then rebuilds from the
	/// edited body. Example: a slot at quality 3 with mid 1203 becomes 1204.
	/// </summary>
	public void MissionQualityUpdate()
	{
		foreach (MissionbarOne info in body.missionbarOne)
		{
			if (GetMissionQuality(info.mid) < 5)
			{
				info.mid+=1;
			}
		}
		UpdataQuality(body);
	}
	//条件名称
	public string GetConditionName(int id)
	{
		// Type 1 reads the property config's name and type 2 the item config's; other types leave
		// 0, which is still looked up as "0".
		int itemId = GetConditionid(id);
		int type = GetConditionType(id);
		int configquality = 0;
		switch (type)
		{
			case 1:
			configquality = GetProCfg(itemId).name;
			break;
			case 2:
			configquality = GetItemCfg(itemId).name;
			break;
		}
		return LanguageManager.Instance.GetLanguage(configquality.ToString());
	}
	
	public ItemConfig GetItemCfg(int id)
	{
		ItemConfig config = null;
		ItemCfgs.TryGetValue(id, out config);
		return config;
	}
	
	//获取道具属性
	public PropertyConfig GetProCfg(int id)
	{
		PropertyConfig config = null;
		PropertyCfgs.TryGetValue(id, out config);
		return config;
	}
	
	//寻找物品的id
	public int GetConditionid(int id)
	{
		// condition["1"] is laid out as [type, id, count]; a missing key leaves ids null and
		// indexing then throws NullReferenceException.
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> condition = config.condition;
		List<int> ids = null;
		condition.TryGetValue("1", out ids);
		return ids[1];
	}
	
	public int GetConditionType(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> condition = config.condition;
		List<int> ids = null;
		condition.TryGetValue("1", out ids);
		// In this class, type 1 means a player property and type 2 an item.
		return ids[0];
	}
	
	//奖励的id
	public int GetRewardid(int id)
	{
		// reward["1"] uses the same [type, id, count] layout as the condition.
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> reward = config.reward;
		List<int> newids = null;
		reward.TryGetValue("1", out newids);
		return newids[1];
	}
	
	public int GetRewardidType(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> reward = config.reward;
		List<int> newids = null;
		reward.TryGetValue("1", out newids);
		return newids[0];
	}
	
	//条件的icon
	public string GetConditionIcon(int id)
	{
		int itemId = GetConditionid(id);
		int type = GetConditionType(id);
		int configquality = 0;
		switch (type)
		{
			case 1:
			configquality = GetProCfg(itemId).icon;
			break;
			case 2:
			configquality = GetItemCfg(itemId).icon;
			break;
		}
		
		if (ConfigManager.Instance.GetConfig<ArtsConfig>(configquality) != null)
		{
			return ConfigManager.Instance.GetConfig<ArtsConfig>(configquality).pathWithName;
		}
		return null;
		
	}
	
	//玩家当前拥有的条件属性数量
	public long NeedItemNum(int id)
	{
		// The condition id is cast to eProperty, so for type 1 missions it must be a property
		// value.
		return DatabaseManager.PlayerDatabase.Player.GetPropertyValue((eProperty)GetConditionid(id));
	}
	/// <summary>
	/// Treats the reward id as an equipment ID whatever the reward type.
	/// </summary>
	public string GetEquipRewardIcon(int id)
	{
		int itemId = GetRewardid(id);
		return DatabaseManager.EquipmentDatabase.GetEquipIconById(itemId);
	}
	
	//奖励的icon
	public string GetItemRewardIcon(int id)
	{
		int itemId = GetRewardid(id);
		int type = GetRewardidType(id);
		int configquality = 0;
		switch (type)
		{
			case 1:
			configquality = GetProCfg(itemId).icon;
			break;
			case 2:
			configquality = GetItemCfg(itemId).icon;
			break;
		}
		
		if (ConfigManager.Instance.GetConfig<ArtsConfig>(configquality) != null)
		{
			return ConfigManager.Instance.GetConfig<ArtsConfig>(configquality).pathWithName;
		}
		return null;
		
	}
	
	/// <summary>
	/// Looks up the reward's id, not the condition's.
	/// </summary>
	public ItemConfig GetItemConfig(int id)
	{
		int itemId = GetRewardid(id);
		ItemConfig config = null;
		ItemCfgs.TryGetValue(itemId, out config);
		return config;
	}
	
	public EquipmentConfig GetConfig(int id)
	{
		int propId = GetRewardid(id);
		return DatabaseManager.EquipmentDatabase.GetEquipmentConfig(propId);
	}

	
	//物品或属性的品质
	public int GetItemQuility(int id)
	{
		int itemId = GetConditionid(id);
		int type = GetConditionType(id);
		int configquality = 0;
		switch (type)
		{
			case 1:
			configquality = 4;
			break;
			case 2:
			configquality = GetItemCfg(itemId).quality;
			break;
		}
		return configquality;
	}
	
	//需要的数量
	public int GetConditionCount(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> condition = config.condition;
		List<int> ids = null;
		condition.TryGetValue("1", out ids);
		return ids[2];
		
	}
	
	//怪物的Id
	public int GetMonsterName(int id)
	{
		// monsterList needs at least three entries, since index 2 is read.
		MissionConfig config = GetMissionCfg(id);
		List<int> monsterlist = config.monsterList;
		return monsterlist[2];

	}
	
	public int GetRewardCount(int id)
	{
		MissionConfig config = GetMissionCfg(id);
		Dictionary<string, List<int>> reward = config.reward;
		List<int> newids = null;
		reward.TryGetValue("1", out newids);
		return newids[2];
		
	}
	
	/// <summary>
	/// Sprites run Spr_1 to Spr_6 from White to Red; an unlisted quality yields an empty string.
	/// </summary>
	public string GetItemBgSpr(eItemQuality quality)
	{
		string spr = string.Empty;
		switch (quality)
		{
				case eItemQuality.White:
				spr = "Spr_1";
				break;
				case eItemQuality.Green:
				spr = "Spr_2";
				break;
				case eItemQuality.Blue:
				spr = "Spr_3";
				break;
			case eItemQuality.Violet:
					spr = "Spr_4";
				break;
				case eItemQuality.Orange:
				spr = "Spr_5";
				break;
				case eItemQuality.Red:
				spr = "Spr_6";
				break;
		}
		return spr;
	}
	
	public string GetItemBg(eItemQuality quality)
	{
		string spr = string.Empty;
		switch (quality)
		{
				case eItemQuality.White:
				spr = "good_bg_gry";
				break;
				case eItemQuality.Green:
				spr = "good_bg_grn";
				break;
				case eItemQuality.Blue:
				spr = "good_bg_blu";
				break;
			case eItemQuality.Violet:
					// Violet reuses Blue's background.
					spr = "good_bg_blu";
				break;
				case eItemQuality.Orange:
				spr = "good_bg_org";
				break;
				case eItemQuality.Red:
				spr = "good_bg_red";
				break;
		}
		return spr;
	}
	
	/// <summary>
	/// Colour takes channels from 0 to 1, so byte values are divided by 255; Green's 110 becomes
	/// about 0.431. Unlisted qualities stay white.
	/// </summary>
	public Color GetNameColor(eItemQuality quality)
	{
		Color color = Color.white;
		switch (quality)
		{
				case eItemQuality.White:
				color = new Color(1, 1, 1);
				break;
				case eItemQuality.Green:
				color = new Color(18f / 255f, (float) 110 / 255, 40f / 255f);
				break;
				case eItemQuality.Blue:
				color = new Color(0, (float) 98 / 255, (float) 180 / 255);
				break;
				case eItemQuality.Violet:
				color = new Color((float) 108 / 255, (float) 25 / 255, (float) 186 / 255);
				break;
				case eItemQuality.Orange:
				color = new Color((float) 182 / 255, (float) 86 / 255, 0);
				break;
				case eItemQuality.Red:
				color = new Color((float) 138 / 255, (float) 20 / 255, (float) 33 / 255);
				break;
		}
		return color;
	}
	
	
	
	/// <summary>
	/// Second palette with the same white fallback for unlisted qualities.
	/// </summary>
	public Color GetSmithNameColor(eItemQuality quality)
	{
		Color color = Color.white;
		switch (quality)
		{
				case eItemQuality.White:
				color = new Color(1, 1, 1);
				break;
				case eItemQuality.Green:
				color = new Color((float) 60 / 255, (float) 189 / 255, (float) 91 / 255);
				break;
				case eItemQuality.Blue:
				color = new Color((float) 71 / 255, (float) 185 / 255, (float) 253 / 255);
				break;
				case eItemQuality.Violet:
				color = new Color((float) 197 / 255, (float) 120 / 255, 1);
				break;
				case eItemQuality.Orange:
				color = new Color(1, (float) 140 / 255, (float) 53 / 255);
				break;
				case eItemQuality.Red:
				color = new Color(1, (float) 54 / 255, (float) 67 / 255);
				break;
		}
		return color;
	}
	/// <summary>
	/// Flags are recomputed every time, but a fresh bar is requested only while RewardView is
	/// shown.
	/// </summary>
	public void Refresh()
	{
		IsCanReward();
		if (UIManager.Instance.IsShowView("RewardView"))
		{
			Client.Instance.ClientSender.SendMissionbar();
		}
	}
	
	public void ReceiveMissionData(object o)
	{
		// Lists are cleared before the cast, so a non-MissionbarInfoRes argument throws
		// InvalidCastException with the lists already empty.
		Clear();
		body = (MissionbarInfoRes) o;
		MissionConfig config = null;
		MissionData data = null;
		refeshMissionTimer = body.completetime;
		for (int i = 0, count = body.missionbarOne.Count; i < count; i++)
		{
			int mid = body.missionbarOne[i].mid;
			config = GetMissionCfg(mid);
			data = new MissionData(body.missionbarOne[i].mindex,config);
			MissionConfigsList.Add(data);
		}
		finishCount = body.completenum;
		// Written back into body, so UpdataQuality later reads an absolute time without adding
		// SysTime again.
		body.reftime = body.reftime + DatabaseManager.SysTime;
		reftime = body.reftime;

		sortList = SortList(MissionConfigsList);
		Message.instance.Send(6007, sortList);
		IsCanReward();
	}

	/// <summary>
	/// Rebuilds like ReceiveMissionData but leaves finishCount and the flags alone and adds no time
	/// offset.
	/// </summary>
	private void UpdataQuality(MissionbarInfoRes body)
	{
		this.body = body;
		MissionConfigsList.Clear();
		MissionConfig config = null;
		MissionData data = null;
		for (int i = 0, count = body.missionbarOne.Count; i < count; i++)
		{
			config = GetMissionCfg(body.missionbarOne[i].mid);
			data = new MissionData(body.missionbarOne[i].mindex, config);
			MissionConfigsList.Add(data);
		}
		reftime = body.reftime;
		sortList = SortList(MissionConfigsList);
		Message.instance.Send(6007, sortList);
	}
	/// <summary>
	/// Finds the slot by mindex, stores the new mid in the kept response, counts the finish and
	/// appends the new mission; any earlier entry for that slot stays in MissionConfigsList.
	/// </summary>
	public void ClomplateMission(MissionbarOne body)
	{
		for (int i = 0; i < this.body.missionbarOne.Count; i++)
		{
			if (body.mindex == this.body.missionbarOne[i].mindex)
			{
				this.body.missionbarOne[i].mid = body.mid;
				break;
			}
		}
		finishCount++;
		MissionConfig config = GetMissionCfg(body.mid);
		MissionData data = new MissionData(body.mindex,config);
		MissionConfigsList.Add(data);
		sortList = SortList(MissionConfigsList);
		Message.instance.Send(6007, sortList);
		IsCanReward();
	}
	
	
	private void Clear()
	{
		MissionConfigsList.Clear();
		sortList.Clear();
	}

	
	/// <summary>
	/// Missions whose held condition item reaches the needed count go first, unmet ones after. Only
	/// ItemDatabase counts are checked here, whereas IsCanReward reads property values for type 1.
	/// </summary>
	public List<MissionData> SortList(List<MissionData> list)
	{
		if (NewSortList == null)
		{
			NewSortList = new List<MissionData>();
		}else
		{
			NewSortList.Clear();
		}
		if(OldList == null)
		{
			OldList = new List<MissionData>();
		}else
		{
			OldList.Clear();
		}

		for (int i = 0; i < list.Count; i++)
		{ 
			int currId = list[i].missionConfig.id;
			int Id = GetConditionid(currId);
			if (DatabaseManager.ItemDatabase.HasItem(Id))
			{
				number = DatabaseManager.ItemDatabase.GetItem(Id).Number;
				
			}
			needNumber = GetConditionCount(list[i].missionConfig.id);
			if (number >= needNumber)
			{
				NewSortList.Add(list[i]);
			}else
			{
				OldList.Add(list[i]);
			}
		}
		for (int i = 0; i < OldList.Count;i++)
		{
			NewSortList.Add(OldList[i]);
		}
	
		// The final Sort reorders everything by owned count, descending, which overrides the
		// met/unmet split made above. The comparer returns 0 for equal counts.
		NewSortList.Sort(Sort);
		return NewSortList;
	}

	public bool isSend;
	/// <summary>
	/// Stores the flag in the public field, then requests the bar.
	/// </summary>
	public void SendBarRequest(bool isSend = true)
	{
		this.isSend = isSend;
		Client.Instance.ClientSender.SendMissionbar();
	}
	
	/// <summary>
	/// Sorts descending by held count of each mission's condition item, with a missing item
	/// counting 0. Example: 5 against 2 returns -1, so data1 comes first. List.Sort is unstable, so
	/// ties may swap.
	/// </summary>
	private int Sort(MissionData data1, MissionData data2)
	{
		long num1 = 0;
		long num2 = 0;
		int currId1 = GetConditionid(data1.missionConfig.id);
		if (DatabaseManager.ItemDatabase.HasItem(currId1))
		{
			num1 = DatabaseManager.ItemDatabase.GetItem(currId1).Number;
		}
		
		int currId2 = GetConditionid(data2.missionConfig.id);
		if (DatabaseManager.ItemDatabase.HasItem(currId2))
		{
			num2 = DatabaseManager.ItemDatabase.GetItem(currId2).Number;
		}
		if (num1 > num2)
		{
			return -1;
		}
		return num1 < num2 ? 1 : 0;
	}
	
	
	
	
}
