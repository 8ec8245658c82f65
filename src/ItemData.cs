/*
 * Inventory entry for one item: SetItem fills the display text, icon, type and quality from an
 * ItemConfig, and SetItemNum later adjusts the stored count. Number is that count minus useNum.
 * Marking an item new goes through SetNew, which also bumps the item database's shared new-item
 * counter. Every caller checks isNew first, so each item adds to the counter at most once while
 * isNew stays true.
 */
using System;
using LuaInterface;
using UnityEngine;
using System.Collections.Generic;
using Dragon;
using Logger = UnityEngine.Debug;

public class ItemData : IComparable<ItemData>
{
    public int index;
	public string Name;
    [NoToLua] public string Description;
	public ItemConfig config;
	public string Icon;
    [NoToLua] public eItemType Type;
	public eItemQuality Quality;
    [NoToLua] public bool isNew = false;
    [NoToLua] public eItemAccess Access;
    [NoToLua] public int scrollDataIndex = 0;
    public int endTime = 0;
    [NoToLua] private int number = 0;
    [NoToLua] public int useNum = 0;


    /// <summary>
    /// Example: stored 10 and useNum 3 give 7; the result goes negative if useNum exceeds the
    /// count.
    /// </summary>
    public int Number { get { return number - useNum; } }

    [NoToLua]
    public void SetItem(ItemConfig cfg, int num, bool isNew = false, int endTime = 0)
    {
        // A null config logs and returns, leaving every field as it was.
        if (cfg == null)
        {
            Debuger.LogError("道具数据为空！！！");
            return;
        }
        config = cfg;
        // Both the name and description templates receive parameter4, formatted by
        // MathUtil.SetDiamondNum, as argument {0}.
        Name = string.Format(LanguageManager.Instance.GetLanguage(cfg.name.ToString()), MathUtil.SetDiamondNum(cfg.parameter4));
        Description = string.Format(LanguageManager.Instance.GetLanguage(cfg.description.ToString()), MathUtil.SetDiamondNum(cfg.parameter4));
        ArtsConfig icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (icon != null) Icon = icon.pathWithName;
        Type = (eItemType)(byte)cfg.type;
	    // For equipment materials, the description becomes a source line built from the material's
	    // getPlace list. An empty list keeps the text, a first id of 0 uses the store text, and
	    // any other first id names that monster. Only the first id is used.
	    if (Type == eItemType.EquipMaterial)
	    {
	        var mc = DatabaseManager.EquipmentDatabase.GetMaterialConfig(cfg.description);
            List<int> idlist = GetMaterialSource(mc.getPlace);
            if (idlist == null) { /* no source listed; keep the description */ }
            else if (idlist[0] == 0) Description = LanguageManager.Instance.GetLanguage("MaterialSourceStore");
            else
            {
                var monsterConfig = DatabaseManager.MapDatabase.GetMonsterConfig(idlist[0]);
                var monsterName = LanguageManager.Instance.GetLanguage(monsterConfig.initname.ToString());
                Description = string.Format("[521900]" + LanguageManager.Instance.GetLanguage("MaterialSourceMonster"), string.Format("[335e1f]" + monsterName + "[521900]",""));
            }
	    }
        Quality = (eItemQuality)(byte)cfg.quality;
	    Access = (eItemAccess)(byte)cfg.usage;
	    this.number = num;
        // Flags new only when asked and not already new, so the shared counter is not bumped
        // twice.
        if (isNew && !this.isNew)
        {
            SetNew();   
        }
        this.endTime = endTime;
    }

    [NoToLua]
    public void SetItemNum(int num, int state = 0)
    {
        // State 0 sets the count and flags new only on an increase (5 to 8 flags, 8 to 5 does
        // not). State 1 adds and flags, -1 subtracts with no floor, and any other state logs an
        // error.
        if (state == 0)
        {
            if (num > this.number && !isNew) { SetNew(); }
            this.number = num;
        }
        else if (state == 1)
        {
            if (!isNew) { SetNew();}
            this.number += num;
        }
        else if (state == -1) { this.number -= num; }
        else { Debuger.LogError(string.Format("设置道具数量时，状态错误state==>{0}", state)); }
    }

    private void SetNew()
    {
        DatabaseManager.ItemDatabase.NewItemCount++;
        isNew = true;
    }

    [NoToLua]
    public int CompareTo(ItemData other)
    {
        if (other == null) { return 1; }
        return this.config.rank.CompareTo(other.config.rank);
    }

    /// <summary>
    /// Strips brackets and splits on commas: "[0,12]" gives [0, 12], and "[]" gives null; an empty
    /// piece, as in "1,,2", makes int.Parse throw.
    /// </summary>
    private List<int> GetMaterialSource(string str)
    {
        str = str.Replace("[", string.Empty);
        str = str.Replace("]", string.Empty);
        if (str.Equals(string.Empty)) { return null; }
        var newStr = str.Split(',');
        List<int> list = new List<int>();
        foreach (var item in newStr)
        {
            list.Add(int.Parse(item));
        }
        return list;
    }
}
