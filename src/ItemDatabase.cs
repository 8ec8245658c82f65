/*
 * Keeps the player's held items in memory, keyed by item id, beside the item and buff config
 * tables read once in the constructor. Server payloads come in through InitPropItems, SetItems,
 * GainPropItems, UsedItems, ItemsUseRes and ItemCombineRes. These update itemDict, apply resources
 * through PlayerDatabase and raise alerts or messages. Read methods build names, icons, sprite
 * names, descriptions and gem levels from config. GetPropBarList regroups items into rows of four
 * and stores each item's row in scrollDataIndex, which UsedItem later sends out. Army stat bonuses
 * are summed over the unlocked levels of an army type.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using Dragon;

public class ItemDatabase
{
	/// <summary>
	/// Item configs keyed by config id; every lookup by item id goes through GetItemCfg, which
	/// yields null for an unknown id.
	/// </summary>
	private Dictionary<int,ItemConfig> itemCfgs = null;
	private Dictionary<int,Buff_config> buffCfgs = null;
	/// <summary>
	/// Held items keyed by item id, so one entry holds the whole stack; Dictionary.Add throws if an
	/// id is added twice.
	/// </summary>
	private Dictionary<int,ItemData> itemDict = null;//道具列表(用此itemDict维护）
	/// <summary>
	/// Rows of at most four items, rebuilt from scratch on each GetPropBarList call and emptied by
	/// Clear.
	/// </summary>
	private List<List<ItemData>> propbarList = null;
    private int newItemCount = 0;

	public ItemDatabase()
	{
        itemCfgs = ConfigManager.Instance.GetConfigs<ItemConfig>();
		buffCfgs = ConfigManager.Instance.GetConfigs<Buff_config>();
        itemDict = new Dictionary<int, ItemData>();
		propbarList = new List<List<ItemData>>();
	}

	public bool HasItem(int id)
	{
		ItemData item;
		if(itemDict.TryGetValue(id,out item))
		{
			// Counts only a positive stack that has no expiry (endTime of zero or less) or whose
			// endTime is still after SysTime; an endTime equal to SysTime counts as expired here.
			return (item.Number > 0) && (item.endTime > DatabaseManager.SysTime || !(item.endTime > 0));
		}
		return false;
	}

    public bool HasType(eItemType type) 
    {
        if (itemDict.Count <= 0) 
        {
            return false;
        }
        // Unlike GetItemsByType, this matches stacks whose Number is zero too.
        foreach (ItemData item in itemDict.Values) 
        {
            if (item.Type == type) 
            {
                return true;
            }
        }
        return false;
    }

	public ItemData GetItem(int id)
	{
		ItemData item;
		// Leaves item null when the id is absent, so callers get null rather than an exception.
		itemDict.TryGetValue(id,out item);
		return item;
	}

	public ItemConfig GetItemCfg(int id)
	{
		ItemConfig config = null;
		itemCfgs.TryGetValue(id, out config);
		return config;
	}

	public Buff_config GetBuff_config(int id)
	{
		Buff_config config = null;
		buffCfgs.TryGetValue(id, out config);
		return config;
	}

	/**
	 * 得到 所有单个兵种 的属性加成值
	 */
	public long GetBuffConfigOnArmy(int armyId, eAddParam addParam)
	{
		long value = 0;

		// The numeric id is cast straight to eArmyType to find the config.
		ArmyConfig armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)armyId);
		
		value = GetAllArmyParamValue(armyCfg, addParam);
		
		return value;
	}

	/**
	 * 得到 单个兵种 的属性加成
	 * 
	 * 兵种加成 值的计算包含2种情况:1.计算兵种升级属性加成，2.兵种同步加成
	 */
	public long GetAllArmyParamValue(ArmyConfig armyCfg, eAddParam addParam) 
	{
		long value = 0;
		// Each unlocked level's own buffId is looked up, so bonuses add up across levels; levels
		// with no buff config are skipped.
		List<ArmyConfig> unLockArmyList = DatabaseManager.ArmyDatabase.GetUnLockArmyByType(armyCfg.armyType);//得到当前兵种已解锁的等级等差数列
		for (int i = 0; i < unLockArmyList.Count; i++) 
		{
			Buff_config buffCfg = GetBuff_config(unLockArmyList[i].buffId);
			if (buffCfg == null) 
			{
				continue;
			}
			// Once a buff lists the requested stat, every attValue entry is added, with valueType
			// read at the same index; a valueType other than 1 or 2 adds nothing.
			if (isHaveParam(buffCfg, addParam)) 
			{
				List<int> attValue = buffCfg.attValue;					//属性加成
				List<int> valueType = buffCfg.valueType;				//属性加成类型
				for (int j = 0; j < attValue.Count; j++) 
				{
					// Each entry adds its own value, attValue[j], by its own value type.
					if (valueType[j] == 1) //绝对值
					{
						value += attValue[j];
					}
					else if (valueType[j] == 2) //百分比 
					{
						// The percent base is the stat of the passed armyCfg, not of the unlocked
						// level: base atk 200 with attValue 1500 gives 0.15, and CeilToInt(30.0)
						// adds 30.
						long baseValue = GetArmyParamValue(armyCfg, addParam);
						float percentVlue = attValue[j] / 10000f;//百分比
						value += Mathf.CeilToInt(baseValue * percentVlue);
					}
				}
             }
		}
		return value;
	}

	public long GetArmyParamValue(ArmyConfig armyCfg, eAddParam addParam)
	{
		// Only these three stats have a base value; any other eAddParam yields 0, so percent
		// entries add nothing for it.
		if (addParam == eAddParam.Attack) {
			return armyCfg.atk;
		} else if (addParam == eAddParam.Hp) {
			return armyCfg.hp;
        }
		else if (addParam == eAddParam.Defrate) 
		{
			return armyCfg.def;
        }
        return 0;
	}

	public bool isHaveParam(Buff_config cfg, eAddParam addParam) {
		List<int> type = cfg.attributeType;
		for (int i = 0; i < type.Count; i++) 
		{
			// attributeType codes map 1 to Hp, 2 to Defrate and 3 to Attack; any other code never
			// matches.
			if ((type[i] == 1) && addParam == eAddParam.Hp) 
			{
				return true;
			} 
			else if ((type[i] == 2) && addParam == eAddParam.Defrate) 
			{
				return true;
			}
			else if ((type[i] == 3) && addParam == eAddParam.Attack) 
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 获得 指定类型的ItemData
	/// </summary>
	/// <returns>The items by type.</returns>
	/// <param name="type">Type.</param>
	public List<ItemData> GetItemsByType(eItemType type)
	{
		List<ItemData> list = new List<ItemData> ();
		foreach(ItemData data in itemDict.Values)
		{
			// Stacks with zero or negative Number are left out.
			if(data.Type == type && data.Number > 0)
			{
				list.Add(data);
			}
		}
		return list;
	}
    public List<ItemData> GetAllGemStone() 
    {
        List<ItemData> list = new List<ItemData>();
        // The end bound is exclusive, so the types scanned are 31 to 33 and 61 to 75.
        this.GetItemlist(31, 34, list);
        this.GetItemlist(61, 76, list);
        return list;
    }

    private void GetItemlist(int start, int end, List<ItemData> tempList)
    {
        for (int i = start; i < end; i++)
        {
            // HasType may be true for zero-count stacks; GetItemsByType then filters those out, so
            // nothing empty is added.
            if (this.HasType((eItemType)((byte)i)))
            {
                List<ItemData> byte2itemlist = this.GetItemsByType((eItemType)((byte)i));
                for (int j = 0; j < byte2itemlist.Count; j++)
                {
                    tempList.Add(byte2itemlist[j]);
                }
            }
        }
    }

	public string GetItemName(int id)
	{
		ItemConfig cfg = GetItemCfg(id);
		if (null != cfg) 
        {
			// The localized text is used as a format string, with parameter4 run through
			// SetDiamondNum filling its placeholder.
			return string.Format(LanguageManager.Instance.GetLanguage(cfg.name.ToString()), MathUtil.SetDiamondNum(cfg.parameter4));
		}
		return string.Empty;
	}

	public string GetItemIcon(int id)
	{
		ItemConfig cfg = GetItemCfg(id);
        if (null != cfg)
        {
			// The icon field is a key into ArtsConfig; an empty string is returned when the item
			// or art config is absent.
			ArtsConfig iconCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
			if(null != iconCfg)
				return iconCfg.pathWithName;
        }
		return string.Empty;
	}

	public string GetItemDes(int id)
	{
		ItemConfig cfg = GetItemCfg(id);
		if 
            (null != cfg) 
        {
			// Built the same way as GetItemName, but from the description key.
			string bufferString = string.Format(LanguageManager.Instance.GetLanguage(cfg.description.ToString()), MathUtil.SetDiamondNum(cfg.parameter4));
            return bufferString;
		}
		return string.Empty;
	}

	public int GetItemStoneLv(int id, GameObject go)
	{
		ItemConfig cfg = GetItemCfg(id);
		int lv = 0;
        if (cfg != null)
        {
            // Gem types show the level marker and take the level from parameter2; any other type
            // hides it and returns 0. With no config, go is left untouched.
            switch ((eItemType)cfg.type)
            {
                case eItemType.GEM_STONE_NEW_WARRIOR_ATK:
                case eItemType.GEM_STONE_NEW_ARCHER_ATK:
                case eItemType.GEM_STONE_NEW_KNIGHT_ATK:
                case eItemType.GEM_STONE_NEW_DRAGON_ATK:
                case eItemType.GEM_STONE_NEW_ENCHANTER_ATK:
                case eItemType.GEM_STONE_NEW_WARRIOR_DEF:
                case eItemType.GEM_STONE_NEW_ARCHER_DEF:
                case eItemType.GEM_STONE_NEW_KNIGHT_DEF:
                case eItemType.GEM_STONE_NEW_DRAGON_DEF:
                case eItemType.GEM_STONE_NEW_ENCHANTER_DEF:
                case eItemType.GEM_STONE_NEW_WARRIOR_HP:
                case eItemType.GEM_STONE_NEW_ARCHER_HP:
                case eItemType.GEM_STONE_NEW_KNIGHT_HP:
                case eItemType.GEM_STONE_NEW_DRAGON_HP:
                case eItemType.GEM_STONE_NEW_ENCHANTER_HP:
                case eItemType.AttackGemStone:
                case eItemType.LiveGemStone:
                case eItemType.GoverningStone:
                    go.SetActive(true);
                    lv = (int)(cfg.parameter2);
                    break;
                default:
                    go.SetActive(false);
                    break;
            }
        }
		return lv;   
	}

	public string GetItemFrontSpr(int id)
	{
		string spr = string.Empty;
		ItemConfig cfg = GetItemCfg(id);
		if(null != cfg)
		{
			switch((eItemType)cfg.type)
			{
			case eItemType.UseTypeNum:
			case eItemType.BUFF:
				break;
			case eItemType.Gold:
			case eItemType.Wood:
			case eItemType.Stone:
			case eItemType.IronOre:
				// Resource items show their amount from parameter1, converted by
				// ResourceCountConversion and lowercased.
				spr = string.Format("front_{0}", MathUtil.ResourceCountConversion(cfg.parameter1).ToLower());
				break;
			case eItemType.CityDefense:
			case eItemType.CounterSpy:
			case eItemType.AlmightyAcc:
			case eItemType.BuildAcc:
			case eItemType.TechnologyAcc:
			case eItemType.ArmyAcc:
			case eItemType.DefenceHpAcc:
				spr = string.Format("front_{0}", MathUtil.ResourceTimeConversion(cfg.parameter3).ToLower());
				break;
			case eItemType.MoveArmyAcc:
				// A non-zero parameter3 gives "front_25%", zero gives "front_50%".
				spr = string.Format("front_{0}%", cfg.parameter3 != 0 ? 25 : 50);
				break;
			case eItemType.DwellingsVelocity:
			case eItemType.SawmillVelocity:
			case eItemType.QuarryVelocity:
			case eItemType.SmeltVelocity:
				// Velocity items show a multiplier, e.g. parameter4 of 2 gives "front_x2".
				spr = string.Format("front_x{0}", cfg.parameter4);
				break;
			case eItemType.VIPValue:
				spr = string.Format("front_vip{0}", cfg.parameter1);
				break;
			default:
				break;
			}
		}
		return spr;
	}

    public string GetItemBgSpr(int itemId) 
    {
        ItemConfig itemCfg = this.GetItemCfg(itemId);
        if (itemCfg != null) 
        {
            return this.GetItemBgSpr((eItemQuality)itemCfg.quality);
        }
        return string.Empty;
    }


    public string GetItemBgSpr(eItemQuality quality) {
        string bg = string.Empty;
        // Qualities not listed here fall through to an empty string.
        switch (quality) {
            case eItemQuality.White:
                bg = "good_bg_gry";
                break;
            case eItemQuality.Green:
                bg = "good_bg_grn";
                break;
            case eItemQuality.Blue:
                bg = "good_bg_blu";
                break;
            case eItemQuality.Violet:
                bg = "good_bg_pur";
                break;
            case eItemQuality.Orange:
                bg = "good_bg_org";
                break;
            case eItemQuality.Red:
                bg = "good_bg_red";
                break;
        }
        return bg;
    }

	#region 
	[NoToLua]
	public void UsedItems(List<Item> items)
	{
		for (int i = 0; i < items.Count; i++) 
		{
			// Entries are applied one at a time in list order, so repeated ids each reduce the
			// stack again.
			UsedItem(items[i].item_id, items[i].item_num);
		}
	}

	[NoToLua]
	public void UsedItem(int id, int num)
	{
		ItemData item = null;
		if(itemDict.TryGetValue(id, out item))
		{
			// Using the whole stack or more removes the entry; either way the message carries the
			// row index from the last GetPropBarList.
			if (num >= item.Number) 
			{
				itemDict.Remove (id);
                //设置 ItemListView 中对应的 scrollItemView 为空
                Message.instance.Send(9023, new object[] { item.scrollDataIndex });
            }
			else 
			{
				// The -1 argument is passed on a use, where GainPropItem passes 1 and RefeshMateri
				// passes 0.
				item.SetItemNum (num, -1);
				itemDict[id] = item;
                Message.instance.Send(9023, new object[] { item.scrollDataIndex });
            }
		}
	}
    [NoToLua]
    public void GainPropItems(List<Item> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            GainPropItem(items[i].item_id, items[i].item_num, items[i].item_time);
        }
        // Sent once after the whole batch, not per item.
        Message.instance.Send(9022);
    }
	[NoToLua]
	public void GainPropItem(int id, int num, int time = 0)
	{
		ItemData item;
		if(itemDict.TryGetValue(id, out item))
		{
			item.SetItemNum(num, 1);
		}
		else
		{
			item = new ItemData();
            // Items added through this overload are always created with the new flag set.
            item.SetItem(GetItemCfg(id), num, true, time);
			itemDict.Add(id, item);
		}
	}

    [NoToLua]
    public void GainPropItem(int id, int num, bool isNew, int time = 0) {
        ItemData item;
        if (itemDict.TryGetValue(id, out item)) {
            item.SetItemNum(num, 1);
        }
        else {
            item = new ItemData();
            // Same as the overload above, except the caller chooses whether a created entry is
            // marked new.
            item.SetItem(GetItemCfg(id), num, isNew, time);
            itemDict.Add(id, item);
        }
    }
 
    //刷新材料
    public void RefeshMateri(int id, int num, int time = 0) 
    {
        ItemData item;
        foreach(ItemConfig cfg in itemCfgs.Values)
        {
            // Configs are matched by their description value, not their id, so one call can touch
            // several items.
            if (cfg.description.Equals(id))
            {
                if (itemDict.TryGetValue(cfg.id, out item))
                {
                    // Existing stacks get mode 0 rather than the 1 used for gains.
                    item.SetItemNum(num, 0);
                }
                else
                {
                    item = new ItemData();
                    item.SetItem(GetItemCfg(cfg.id), num, false, time);
                    itemDict.Add(cfg.id, item);
                }
               
            }
           
        }

    }
	[NoToLua]
	public List<ItemData> GetItemList()
	{
		// A copy, so sorting never reorders itemDict; the order comes from ItemData's own
		// comparison.
		List<ItemData> tempList = new List<ItemData> (itemDict.Values);
		tempList.Sort ();
		return tempList;
	}

    public void SetItemsOld() 
    {
        foreach (ItemData item in this.itemDict.Values) 
        {
            item.isNew = false;
        }
        // Set through the property so the backpack track point is reset too.
        this.NewItemCount = 0;
    }

	/// <summary>
	/// 0为背包存在的所有道具，贴吧列表
	/// </summary>
	/// <returns>The prop bar list.</returns>
	[NoToLua]
    public List<List<ItemData>> GetPropBarList()
	{
		// The list object is reused, so any earlier returned reference sees the rebuilt rows.
		propbarList.Clear ();
        List<ItemData> itemList = GetItemList();
		int listIndex = 0;
        List<ItemData> temp = new List<ItemData>();
		// Row 0 is always present, even when no item qualifies.
		propbarList.Add(temp);
		for (int i = 0, cnt = itemList.Count; i < cnt; ++ i)
		{
			if (itemList[i].Number <= 0) 
            {
                continue;
            }
			//背包里除去过期的
			if (itemList[i].endTime > 0 && itemList[i].endTime < DatabaseManager.SysTime) 
            {
				continue;
			}
			// When the current row is full, a new row is opened and i is stepped back, so the same
			// item is placed on the next pass instead of being skipped.
			if (propbarList[listIndex].Count >= 4) 
            {
                temp = new List<ItemData>();
				propbarList.Add(temp);
				++listIndex;
				--i;
			}
			else
            {
                itemList[i].scrollDataIndex = listIndex;
				propbarList[listIndex].Add(itemList[i]);
			}
		}

		//补全道具背包item数量
		int beginCnt = propbarList.Count;
		// The result is padded to at least ten rows: nine items fill rows of 4, 4 and 1, and seven
		// empty rows are added.
		if (beginCnt < 10) 
		{
			for (int i = 0, cnt = 10 - beginCnt; i < cnt; ++ i) 
			{
				temp = new List<ItemData>();
				propbarList.Add(temp);
			}
		}
		return propbarList;
	}
	#endregion

    [NoToLua]
    public int NewItemCount {
        get { return newItemCount; }
        set { 
            newItemCount = value;
            // Every assignment also pushes the count to the backpack track point.
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Backage, newItemCount);
        }
    }


    [NoToLua]
    public void InitPropItems(List<Item> items)
    {
        ItemConfig itemConfig = null;
        for (int i = 0; i < items.Count; i++)
        {
            itemConfig = GetItemCfg(items[i].item_id);
            // Unknown ids are logged and dropped; zero or negative counts are dropped without a
            // log.
            if (itemConfig == null)
            {
                Debuger.LogError(items[i].item_id);
                continue;
            }
            if (items[i].item_num <= 0)
            {
                continue;
            }
            ItemData item = new ItemData();
            item.SetItem(itemConfig, items[i].item_num, false, items[i].item_time);
            // Uses Add, so an id already held or repeated in the list throws; this expects an
            // empty itemDict, as after Clear.
            itemDict.Add(item.config.id, item);
        }
    }

	[NoToLua]
	public void SetItems(List<Item> items, bool isAdd)
	{
		// An empty list returns early, so GainPropItems' batch message is not sent for it.
		if(items.Count <= 0) return;
		if(isAdd) GainPropItems(items);
		else UsedItems(items);
	}

	[NoToLua]
	public void ItemsUseRes(ItemsUseRes body)
	{
		if(body.cost.items.Count > 0)
		{
			//NOTE:因为 ItemsUseReq 一次只能使用一次道具，固 cost.集合里只有一个值
			Item cost = body.cost.items[0];
			ItemConfig itemCfg = GetItemCfg(cost.item_id);
			int useNum = cost.item_num;
			// The order matters: item-specific effects and the tip run before the cost is
			// deducted, and gains are applied after it.
			CheckUsedItem(itemCfg, body);
			UsedTip(itemCfg, useNum);
			DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
            
			// With VIP experience granted, only an alert is shown and body.add is not applied
			// here.
			if(body.vipExp > 0)
			{
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("AddVIPCount"));
			}
			else
			{
				// With materials, the gain is applied with its last flag false and shown in the
				// get-props view; without them, the flag is true and message 7122 is sent.
				if (body.add.materials.Count > 0) 
				{
					DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, false);
					UIManager.ShowGetPropsView(body.add);
				}
                else
                {
				    DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
					Message.instance.Send(7122);
                }
			}
		}

        // Sweep rewards are handled even when there is no cost entry.
        if (body.sweeping_reward.Count > 0)
        {
            UIManager.Instance.ShowView("GetPropsRaidView");            
            Message.instance.Send(7150, new object[] { body.sweeping_reward });          
        }
    }

	[NoToLua]
	private void CheckUsedItem(ItemConfig cfg, ItemsUseRes body)
	{
		int itemId = cfg.id;
		eItemType type = (eItemType)cfg.type;
		// These two item ids move the player to the position in the response and jump the map
		// there.
		if(cfg.id == 1031901 || cfg.id == 1032001)
		{
            Player p = DatabaseManager.PlayerDatabase.Player;
            p.posX = body.x;
            p.posY = body.y;
            Message.instance.Send(2008, new object[] { JumpType.MapPos, p.posX, p.posY });
            UIManager.Instance.ShowView("MainUIView");
		}
		else if(type == eItemType.CityDefense || type == eItemType.CounterSpy)
		{
			// City defense and counter-spy items refresh the player's timers from the response.
			DatabaseManager.PlayerDatabase.SetTime(body.attTime, body.spyTime, body.vipTime);
		}
	}

	private void UsedTip(ItemConfig cfg, int num)
	{
		eItemType type = (eItemType)cfg.type;
		string msg = string.Empty;
		switch(type)
		{
		case eItemType.Currency:
		case eItemType.Gold:
		case eItemType.Wood:
		case eItemType.Stone:
		case eItemType.IronOre:
			// Resource tips scale parameter1 by the count used: parameter1 1000 used 3 times
			// formats 3000.
			msg = string.Format(LanguageManager.Instance.GetLanguage(cfg.tip.ToString()), MathUtil.SetDiamondNum(cfg.parameter1 * num));
			break;
		default:
			//NOTE:活动中心的 城防符配置的 tip 值为 0
			if(cfg.id == 1032401)
			{
				msg = LanguageManager.Instance.GetLanguage("AddCityDefence");
			}
			else if(cfg.tip != 0)
			{
				msg = string.Format(LanguageManager.Instance.GetLanguage(cfg.tip.ToString()), MathUtil.SetDiamondNum(cfg.parameter1 * num));
			}
			break;
		}
		// No alert is shown when neither branch built a message.
		if(!string.IsNullOrEmpty(msg))
		{
			UIManager.AlertView(msg);
		}
	}

	[NoToLua]
	public void ItemCombineRes(ItemCombineRes body)
	{
		// Gains are applied before costs, and the tip names only the first added item.
		DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
		DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
		UIManager.Instance.HideView("CompoundView");
		UIManager.Instance.HideView("ItemDetailsView");
		CompoundTip(body.add.items[0].item_id);
	}

	private void CompoundTip(int itemId)
	{
		string name = GetItemName (itemId);
		UIManager.AlertView (string.Format(LanguageManager.Instance.GetLanguage("CompoundWinTip"), name));
	}

	[NoToLua]
	public void Clear()
	{
		// newItemCount is not reset here.
		itemDict.Clear();
		propbarList.Clear ();
	}
  //返回道具的类型--打开图集用的
    public eItemType GetGemTypeById(int id) 
    {
       ItemConfig cfg= GetItemCfg(id);
        if (cfg != null) {
            return (eItemType)cfg.type;
        }
        // Items with no config report eItemType.Unknown.
        return eItemType.Unknown;
        
    }

    public void ShowDetailsView(int id) 
    {
        int haveNum = 0;
        List<Dragon.Item> items = DatabaseManager.ActivityDatabase.awards;
        // The first award with a matching id gives the count shown; 0 when none matches.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].item_id == id)
            {
                haveNum = items[i].item_num;
                break;
            }
        }

        UIManager.Instance.ShowView("ItemDetailsView", id, haveNum, 2, 40, false);
    }
}
