/*
 * Display wrapper for one equipment piece, filled by one of two SetItem overloads. One takes the
 * older config and PB record, the other the newer pair. The name and description go through
 * language lookup, and the icon path comes from the art config. Sorting compares config ids.
 */
using System;
using LuaInterface;
using Dragon;

public class EquipData : IComparable<EquipData>
{  
    public string Name;
    public string Description;
    public EquipmentConfig config;
    public PBEquipment PBEquipment;
    public EquipmentNewConfig newConfig;
    public PBNewEquipment PBNewEquipment;
    public string Icon;
    public eItemType Type;
    public eItemQuality Quality;
    public bool IsNew = false;
    public int scrollDataIndex = 0;
    public int level = 0;
    public eItemAccess Access;

    /// <summary>
    /// num becomes level; Icon is replaced only when the art config is found, otherwise it keeps
    /// its previous value.
    /// </summary>
    public void SetItem(EquipmentConfig cfg, int num, PBEquipment PBEquipment, bool isNew = false)
    {
        config = cfg;
        this.PBEquipment = PBEquipment;
        Name = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(cfg.desc.ToString());
        ArtsConfig icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (icon != null) Icon = icon.pathWithName;
        // cfg.type is narrowed to byte before the enum cast, so only its low eight bits pick the
        // value.
        Type = (eItemType)(byte)cfg.type;
        Quality = (eItemQuality)(byte)cfg.color;
        level = num;
        IsNew = isNew;
    }

    /// <summary>
    /// Resets level to 0 and leaves config untouched; CompareTo reads config, which only the other
    /// overload sets.
    /// </summary>
    public void SetItem(EquipmentNewConfig cfg, Dragon.PBNewEquipment pbNewEquipment, bool isNew = false)
    {
        newConfig = cfg;
        PBNewEquipment = pbNewEquipment;
        Name = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(cfg.desc.ToString());
        Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
        Type = (eItemType)(byte)cfg.type;
        Quality = (eItemQuality)(byte)cfg.color;
        level = 0;
        IsNew = isNew;
    }

    #region IComparable<EquipData>
    public int CompareTo(EquipData other)
    {
        // A null other sorts this item after it by returning 1.
        if (other == null) { return 1; }

        return config.id.CompareTo(other.config.id);
    }
    #endregion

}
