/*
 * Holds the client's equipment state: config tables read once at construction, the player's old
 * (PBEquipment) and new (PBNewEquipment) equipment lists, a map from equipment id to inlaid
 * gemstones, and the smithy offer and forging state. SetEquipmentData replaces both equipment
 * lists from a server payload and then rebuilds the gemstone map. AddEquipment, AddNewEquipment
 * and the forge response handlers edit those same lists in place and refresh the gems again. Query
 * methods filter the lists by wear flag, status or type and map config ids to icons, background
 * sprites and localized text. Forging progress is mirrored into the building database's forge
 * queue entry, and a repeating timer raises the player's forgingValues while a smithy exists.
 */
using System;
using System.Collections.Generic;
using Dragon;
using LuaInterface;

public class EquipmentDatabase
{

    /// <summary>
    /// 是否更新了服务器数据至database，第一次更新时执行添加新装备的操作，以后经过装备界面刷新则不再添加新装备
    /// </summary>
    [NoToLua]
    public bool isFrist = true;
    [NoToLua]
    public Dictionary<int, EquipmentConfig> EquipmentConfigs;
    [NoToLua]
    public Dictionary<int, EquipmentNewConfig> EquipmentNewConfigs;
    [NoToLua]
    public Dictionary<int, EquipmentNewConfig> FristEquipmentNewConfigs;
    [NoToLua]
    public Dictionary<int, MaterialConfig> MaterialConfigs;
    Dictionary<int, PropertyConfig> propertyDic;

    [NoToLua]
    public Dictionary<int, SuitConfig> SuitConfigs;
    [NoToLua]
	public Dictionary<int, string> EquipProDic;


    [NoToLua]
    public Dictionary<int, SmithyConfig> SmithyConfigs;

    [NoToLua]
    public List<int> DecomposeEquipList;

    [NoToLua]
    /// <summary>
    ///  新 旧 分离  8-17
    /// </summary>
    UserWearEquipment _EquipmentList = null;
    /// <summary>
    /// 旧装备 
    /// </summary>
    [NoToLua]
    List<PBEquipment> _EquipOldList = new List<PBEquipment>();
    /// <summary>
    /// 新装备
    /// </summary>
    [NoToLua]
    List<PBNewEquipment> _EquipNewList = new List<PBNewEquipment>();
    [NoToLua]
    public int TimeCode = -1;

    [NoToLua]
    public EquipmentDatabase()
    {
        // The order below matters: EquipProDic and FristEquipmentNewConfigs must exist before they
        // are filled, and EquipmentConfigs and expDictionary must exist before SetDict runs last.
        EquipmentConfigs = ConfigManager.Instance.GetConfigs<EquipmentConfig>();
        EquipmentNewConfigs = ConfigManager.Instance.GetConfigs<EquipmentNewConfig>();
        FristEquipmentNewConfigs = new Dictionary<int, EquipmentNewConfig>();
        oldEquipList = new List<EquipmentConfig>();
        newEquipList = new List<EquipmentNewConfig>();
        MaterialConfigs = ConfigManager.Instance.GetConfigs<MaterialConfig>();
        propertyDic = ConfigManager.Instance.GetConfigs<PropertyConfig>();
        mMaterial = new List<Material>();
        EquipProDic = new Dictionary<int, string>();
        DecomposeEquipList = new List<int>();
        AddInfoToEquipproDic();
        SuitConfigs = ConfigManager.Instance.GetConfigs<SuitConfig>();
        SmithyConfigs = ConfigManager.Instance.GetConfigs<SmithyConfig>();
        dic = new Dictionary<int, int>();
        // Gem map keyed by equipment id; SetEquipmentData, AddEquipment and AddNewEquipment fill
        // it through SetGemStoneForEqwuipData.
        PbGemStone = new Dictionary<long, List<PBGemstone>>();
        PbNewGemStone = new Dictionary<long, List<PBGemstone>>();
        list = new List<PBSmithyEquipment>();
        pblist = new List<int>();
        equipBarList = new List<List<EquipData>>();
        newList = new List<PBEquipment>();
        expDictionary = new Dictionary<int, int>();
        addNewEquipments = new List<PBEquipment>();
        SetNewEquipmentFirstInfo();
        SetDict();
    }

    
    #region 新装备
    /// <summary>
    /// Rebuilds the colour-1 table from scratch; Dictionary.Add throws ArgumentException if two
    /// colour-1 configs share the same equipId.
    /// </summary>
    public void SetNewEquipmentFirstInfo()
    {
        FristEquipmentNewConfigs.Clear();
        foreach (var item in EquipmentNewConfigs.Values)
        {
            if (item.color.Equals(1))
            {
                FristEquipmentNewConfigs.Add(item.equipId,item);
            }
        }
    }

    /// <summary>
    /// Fills keys 0 to 37 with their text keys; Dictionary.Add throws on a repeated key, so this
    /// runs only once, from the constructor.
    /// </summary>
    public void AddInfoToEquipproDic()
    {
        EquipProDic.Add(37, "Equip_mSpeed");
        EquipProDic.Add(36, "Equip_tSpeed");
        EquipProDic.Add(35, "Equip_hospital");
        EquipProDic.Add(34, "Equip_njAtk");
        EquipProDic.Add(33, "Equip_load");
        EquipProDic.Add(32, "Equip_troop");
        EquipProDic.Add(31, "Equip_resource");
        EquipProDic.Add(30, "Equip_iron");
        EquipProDic.Add(29, "Equip_stone");
        EquipProDic.Add(28, "Equip_wood");
        EquipProDic.Add(27, "Equip_gold");
        EquipProDic.Add(26, "Equip_fsHp");
        EquipProDic.Add(25, "Equip_fsAtk");
        EquipProDic.Add(24, "Equip_flHp");
        EquipProDic.Add(23, "Equip_flAtk");
        EquipProDic.Add(22, "Equip_qbHp");
        EquipProDic.Add(21, "Equip_qbAtk");
        EquipProDic.Add(20, "Equip_gsHp");
        EquipProDic.Add(19, "Equip_gsAtk");
        EquipProDic.Add(18, "Equip_zsHp");
        EquipProDic.Add(17, "Equip_zsAtk");
        EquipProDic.Add(16, "7711");
        EquipProDic.Add(15, "7710");
        EquipProDic.Add(14, "7709");
        EquipProDic.Add(13, "Equip_def");
        EquipProDic.Add(12, "Equip_atk");
        EquipProDic.Add(11, "7708");
        EquipProDic.Add(10, "7707");
        EquipProDic.Add(9, "7706");
        EquipProDic.Add(8, "7705");
        EquipProDic.Add(7, "7704");
        EquipProDic.Add(6, "7703");
        EquipProDic.Add(5, "DefenceCut");
        EquipProDic.Add(4, "CastleHp");
        EquipProDic.Add(3, "Vip_Collect");
        EquipProDic.Add(2, "7702");
        EquipProDic.Add(1, "7701");
        EquipProDic.Add(0, "NoSelectText");
    }

    /// <returns>OLD new</returns>
    public object[] GetAllNowEquipment()
    {
        // Returns a two-element array: index 0 holds the worn old equipment (iswear 1), index 1
        // the new equipment with status 1. The lists are new, but their elements are the stored
        // objects.
        List<PBEquipment> old = new List<PBEquipment>();
        List<PBNewEquipment> newEquip = new List<PBNewEquipment>();
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].status.Equals(1))
            {
                newEquip.Add(_EquipNewList[i]);
            }
        }
        for (int i = 0; i < _EquipOldList.Count; i++)
        {
            if(_EquipOldList[i].iswear.Equals(1))
            {
                old.Add(_EquipOldList[i]);
            }
        }
        return new object[] {old,newEquip };
    }

    /// <param name="type">0-所有装备 null-什么都没有</param>
    public List<PBNewEquipment > GetNewEquipmentInfo(int  type)
    {
        // Type 0 returns the live list itself, so a caller that adds or removes entries changes
        // this database; any other type returns null.
        if (type == 0)
        {
            return _EquipNewList;
        }
        else
        {
            return null;
        }
    }


    #region //通过id获得列表中的新装备
    /// <summary>
    /// 通过id获得列表中的新装备
    /// </summary>
    public PBNewEquipment GetNewEquipmentInfoByID(long id)
    {
        // Linear search on the per-item id; the first match wins and null means the id is not
        // owned.
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].id.Equals(id))
            {
                return _EquipNewList[i];
            }
        }
        return null;
    }
    #endregion
    //通过id找关联的装备过来
    [NoToLua]
    List<PBNewEquipment> costList = new List<PBNewEquipment>();
    /// <summary>
    /// costList is a shared field cleared on every call, so the list returned by one call is
    /// emptied and refilled by the next; callers that keep it must copy it. Only entries with
    /// status 0 and the given id are collected.
    /// </summary>
    public List<PBNewEquipment> GetEquipmentInfoListByID(long id)
    {
        costList.Clear();
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].id.Equals(id) && _EquipNewList[i].status == 0)
            {
                costList.Add(_EquipNewList[i]);
            }
        }
        return costList;
    }

    /// <summary>
    /// The id must be in the new list; otherwise pb is null and reading cigid throws.
    /// </summary>
    public EquipmentNewConfig GetNewEquipmentInfoCfgBtID(long id)
    {
        PBNewEquipment pb = GetNewEquipmentInfoByID(id);
        return GetEquipmentNewConfig(pb.cigid);
    }
    #endregion

    /// <summary>
    /// Returns null for a property type not registered in AddInfoToEquipproDic.
    /// </summary>
    public string GetEquipProDic(int id)
    {
        string value;
        if (EquipProDic.TryGetValue(id,out value))
        {
            return value;
        }
        return null;
    }
    /// <summary>
    /// 是否有这个属性
    /// </summary>
    public bool IsHavePro(int id,int pro)
    {
        // parameterType and parameter are read as parallel lists: the property counts only where
        // its value is nonzero. With parameterType [12, 13] and parameter [0, 50], pro 13 gives
        // true and pro 12 gives false. The config for id must exist.
        EquipmentNewConfig equipmentNewConfig = GetEquipmentNewConfig(id);
        for (int i = 0; i < equipmentNewConfig.parameterType.Count; i++)
        {
            if (pro.Equals(equipmentNewConfig.parameterType[i]))
            {
                
                if (!equipmentNewConfig.parameter[i].Equals(0))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns null rather than throwing when the config id is unknown; most old-equipment helpers
    /// below rely on that null check.
    /// </summary>
    public EquipmentConfig GetEquipmentConfig(int id)
    {
        EquipmentConfig equipmentConfig;
        if (EquipmentConfigs.TryGetValue(id, out equipmentConfig))
            return equipmentConfig;
        return null;
    }

    /// <summary>
    /// Looks up the same table as GetEquipmentNewConfig, by config id, returning null when absent.
    /// </summary>
    public EquipmentNewConfig GetNewEquipmentConfig(int id)
    {
        EquipmentNewConfig equipmentConfig;
        if (EquipmentNewConfigs.TryGetValue(id, out equipmentConfig))
        {
            return equipmentConfig;
        }
        return null;
    }
    /// <summary>
    /// 装备等级是否达到最大
    /// </summary>
    /// <param name="cfgId"></param>
    /// <returns>true 满级 false 未满级</returns>
    public bool IfEquipmentLevelIsFull(int cfgId)
    {
        // Compares the config's playerLevel with the player's current level: with playerLevel 20
        // and a level-15 player the result is true, and with a level-20 or higher player it is
        // false. The config must exist.
        EquipmentNewConfig equipmentConfig = GetEquipmentNewConfig(cfgId);
        if (equipmentConfig.playerLevel <= DatabaseManager.PlayerDatabase.Player.level)
        {
            return false;
        }
        return true;
    }

    public EquipmentNewConfig GetEquipmentNewConfig(int cfgId)
    {
        EquipmentNewConfig equipmentConfig;
        if (EquipmentNewConfigs.TryGetValue(cfgId, out equipmentConfig))
            return equipmentConfig;
        return null;
    }

    /// <summary>
    /// 得到独一无二的新的装备
    /// </summary>
    public EquipmentNewConfig GetOnlyOneNewEquipConfig(long id)
    {
        // GetPBNewEquipment returns null for an id that is not owned, and reading its cigid then
        // throws, so only ids from the new list may be passed.
        EquipmentNewConfig equipmentConfig;
        if (EquipmentNewConfigs.TryGetValue(GetPBNewEquipment(id).cigid,out equipmentConfig))
            return equipmentConfig;
        return null;
    }
    /// <summary>
    /// 通过id查找有的装备
    /// </summary>
    public EquipmentNewConfig GetOnlyIdNewEquipByHave(long id)
    {
        // Returns null both when the id is not owned and when its cigid has no config.
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].id.Equals(id))
            {
                return GetEquipmentNewConfig(_EquipNewList[i].cigid);
            }
        }
        return null;
    }
    /// <summary>
    /// Same search as GetNewEquipmentInfoByID, comparing with == instead of Equals.
    /// </summary>
    public PBNewEquipment GetPBNewEquipment(long id)
    {
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].id == id)
            {
                return _EquipNewList[i];
            }
        }
        return null;
    }

    public MaterialConfig GetMaterialConfig(int id)
    {
        MaterialConfig materialConfig;
        if (MaterialConfigs.TryGetValue(id, out materialConfig))
            return materialConfig;
        return null;
    }

    public SuitConfig GetSuitConfig(int id)
    {
        SuitConfig suitConfig;
        if (SuitConfigs.TryGetValue(id, out suitConfig))
            return suitConfig;
        return null;
    }
    [NoToLua]
    public SmithyConfig GetSmithyConfig(int id)
    {
        SmithyConfig smithyConfig;
        // TryGetValue leaves smithyConfig at null on a miss, so an unknown id returns null.
        SmithyConfigs.TryGetValue(id, out smithyConfig);
        return smithyConfig;
    }

    

    /// <summary>
    /// Unknown config ids map to EquipmentType.none; GetEquipListByType relies on this when
    /// filtering.
    /// </summary>
    [NoToLua]
    public EquipmentType GetEquipTypeById(int id)
    {
        EquipmentConfig equipmentConfig = GetEquipmentConfig(id);
        if (equipmentConfig != null)
        {
            return (EquipmentType)equipmentConfig.type;
        }
        return EquipmentType.none;
    }

    /// <summary>
    /// A null payload is replaced by an empty UserWearEquipment so the lists below can be read. The
    /// two lists must be assigned before SetGemStoneForEqwuipData, which reads them to rebuild the
    /// gem map.
    /// </summary>
    [NoToLua]
    public void SetEquipmentData(UserWearEquipment equipmentlist)
    {
        _EquipmentList = equipmentlist;
        //如果存在空值则初始化
        if (_EquipmentList == null)
        {
            _EquipmentList = new UserWearEquipment();
        }
        _EquipOldList = _EquipmentList.oldlist;
        _EquipNewList = _EquipmentList.newlist;
        DatabaseManager.PlayerDatabase.Player.SetEquipParams();
        SetGemStoneForEqwuipData();
    }
    /// <summary>
    /// 得到全部的新装备
    /// </summary>
    public List<PBNewEquipment> GetAllNewEquipList()
    {
        // Returns the live list, not a copy.
        return _EquipNewList;
    }
    /// <summary>
    /// 根据装备ID得到的所有装备列表
    /// </summary>
    public List<PBNewEquipment> GetAllHaveNewEquipList(int equipId)
    {
        // Matches the config id (cigid) and includes every status, so items being forged (status
        // 2) are counted too.
        List<PBNewEquipment> tempList = new List<PBNewEquipment>();
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].cigid == equipId)
            {
                tempList.Add(_EquipNewList[i]);
            }
        }
        return tempList;
    }
    /// <summary>
    /// 注 :老装备中的类型不需要管
    /// </summary>
    [NoToLua]
    public List<PBEquipment> GetEquipListByType(int eType)
    {
        // Type 0 returns the live old list unsorted. Any other type builds a filtered copy ordered
        // by colour descending, then level descending, then id ascending, and moves the first worn
        // item to the front.
        if (eType == 0)
        {
            return _EquipOldList;
        }
        List<PBEquipment> temp = new List<PBEquipment>();
        int count = _EquipOldList.Count;
        for (int i = 0; i < count; i++)
        {
            EquipmentType type = GetEquipTypeById(_EquipOldList[i].id);
            if ((int)type == eType)
            {
                temp.Add(_EquipOldList[i]);
            }
        }

        // Example ordering: A (colour 3, level 5), B (colour 3, level 7) and C (colour 4) sort as
        // C, B, A; two items equal in colour and level fall back to ascending id.
        temp.Sort((PBEquipment a, PBEquipment b) =>
        {
            int c1 = GetEquipColorIntById(a.id);
            int c2 = GetEquipColorIntById(b.id);
            int ret0 = c1.CompareTo(c2);
            if (ret0 == 0)
            {
                int c3 = a.level;
                int c4 = b.level;
                int ret1 = c3.CompareTo(c4);
                if (ret1 == 0)
                {
                    return a.id.CompareTo(b.id);
                }
                return -ret1;
            }
            return -ret0;
        });

        if (eType != 0) // 穿戴的放在第一位
        {
            int size = temp.Count;
            PBEquipment wearEquipment = null;
            for (int i = 0; i < size; ++i)
            {
                if (temp[i].iswear == 1)
                {
                    wearEquipment = temp[i];
                    // Removing from temp is safe here only because the loop breaks at once; only
                    // the first worn entry is moved to the front.
                    temp.Remove(wearEquipment);
                    break;
                }
            }
            List<PBEquipment> retList = new List<PBEquipment>();
            if (wearEquipment != null)
                retList.Add(wearEquipment);
            retList.AddRange(temp);
            return retList;
        }
        else
        {
            return temp;
        }
    }

    /// <summary>
    /// 得到全部的装备
    /// </summary>
    /// <param name="type">0.全部类型的装备 1 2 3 4装备类型</param>
    [NoToLua]
    public object[] GetCurAllEquip(int type)
    {
        // Type 0 returns the two-element array of worn old and worn new lists. Any other type
        // returns a one-element array holding the first worn item of that type, old items checked
        // before new ones, or null when none matches.
        List<PBEquipment> old = new List<PBEquipment>();
        List<PBNewEquipment> newEquip = new List<PBNewEquipment>();
        for (int i = 0; i < _EquipOldList.Count; i++)
        {
            if (_EquipOldList[i].iswear.Equals(1))
            {
                old.Add(_EquipOldList[i]);
            }
        }
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].status.Equals(1))
            {
                newEquip.Add(_EquipNewList[i]);
            }
        }
        if (type.Equals(0))
        {
            object[] obj = {old,newEquip };
            return obj;
        }
        else
        {
            for (int i = 0; i < old.Count; i++)
            {
                // Each worn old item must have a config here, since its type is read without a
                // null check.
                if (GetEquipmentConfig(old[i].id).type.Equals(type))
                {
                    return new object[] { old[i] };
                }
            }
            for (int i = 0; i < newEquip.Count; i++)
            {
                if (GetEquipmentNewConfig(newEquip[i].cigid).type.Equals(type))
                {
                    return new object[] { newEquip[i] };
                }
            }
        }
        return null;
    }
    [NoToLua]
    public List<PBNewEquipment> GetNewEquipListByType(int eType)
    {
        // Type 0 returns the live list, including items with status 2; the typed path below skips
        // those.
        if (eType == 0)
        {
            //全部
            return _EquipNewList;
        }

        List<PBNewEquipment> temp = new List<PBNewEquipment>();
        int count = _EquipNewList.Count;
        for (int i = 0; i < count; i++)
        {
            // The config is found through the owned list, so every entry must have a known cigid.
            EquipmentType type = (EquipmentType)GetOnlyIdNewEquipByHave(_EquipNewList[i].id).type;
            if ((int)type == eType)
            {
                if (_EquipNewList[i].status.Equals(2))
                {
                    continue;
                }
                temp.Add(_EquipNewList[i]);
            }
        }

        // Items keep their list order; only the first entry with status 1 (worn) is moved to the
        // front, with no further sorting.
        if (eType != 0) // 穿戴的放在第一位
        {
            int size = temp.Count;
            PBNewEquipment wearEquipment = null;
            for (int i = 0; i < size; ++i)
            {
                if (temp[i].status == 1)
                {
                    wearEquipment = temp[i];
                    temp.Remove(wearEquipment);
                    break;
                }
            }
            List<PBNewEquipment> retList = new List<PBNewEquipment>();
            if (wearEquipment != null)
                retList.Add(wearEquipment);
            retList.AddRange(temp);
            return retList;
        }
        else
        {
            return temp;
        }
    }


    /// <summary>
    /// 通过id查找到该装备其中的一种
    /// </summary>
    [NoToLua]
    public EquipmentNewConfig GetEquipDataToTypeByLongId(long equipId)
    {
        // Reads the type of the given item's config, fetches that type's list (worn item first)
        // and returns on the first pass of the loop, so the result is the config of that list's
        // first entry, or null when it is empty.
        List<PBNewEquipment> equipData = GetNewEquipListByType(GetNewEquipmentInfoCfgBtID(equipId).type);
        for (int i = 0; i < equipData.Count; i++)
        {
            return GetNewEquipmentInfoCfgBtID(equipData[i].id);
        }
        return null;
    }

    [NoToLua]
    public PBEquipment GetEquipDataById(int equipId)
    {
        // Matches the config id field and returns the first old item with it, or null.
        for (int i = 0, imax = _EquipOldList.Count; i < imax; ++i)
        {
            if(_EquipOldList[i].id == equipId)
            {
                return _EquipOldList[i];
            }
        }
        return null;
    }
    [NoToLua]
    public PBEquipment GetEquipDataByEquipmentid(int equipmentid)
    {
        // Matches equipmentid, the field AddEquipment uses to recognise an existing entry,
        // returning null when absent.
        for (int i = 0, imax = _EquipOldList.Count; i < imax; ++i)
        {
            if (_EquipOldList[i].equipmentid == equipmentid)
            {
                return _EquipOldList[i];
            }
        }
        return null;
    }
    public List<int> GetEquipId(int equipId)
    {
        // Collects the config ids of every new config sharing the given equipId, in dictionary
        // enumeration order.
        List<int> list = new List<int>();
        foreach (var item in EquipmentNewConfigs)
        {
            EquipmentNewConfig tempConfig = item.Value;
            if (tempConfig.equipId == equipId)
            {
                list.Add(tempConfig.id);
            }
        }
        return list;
    }
    public List<MaterialConfig> GetMaterialId(int type)
    {
        // Insert at index 0 puts the matches in reverse of the dictionary's enumeration order.
        List<MaterialConfig> list = new List<MaterialConfig>();
        foreach (var item in MaterialConfigs)
        {
            if (item.Value.type == type)
                list.Insert(0, item.Value);
        }
        return list;
    }

    [NoToLua]
    public string GetEquipColorById(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            // The colour number is narrowed to byte and read as an eItemQuality; an unknown config
            // gives an empty string.
            byte quality = (byte)config.color;
            return DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)quality);
        }
        return string.Empty;
    }
    [NoToLua]
    public int GetEquipColorIntById(int id)
    {
        // Returns 0 for an unknown config; GetEquipListByType sorts with this and SetBuyCount
        // branches on it.
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int quality = config.color;
            return quality;
        }
        return 0;
    }

    [NoToLua]
    public string GetEquipBgColorByType(int color)
    {
        // Same byte cast as above, applied directly to a colour number.
        return DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)color);
    }

    [NoToLua]
    public string GetNewEquipColorById(int id)
    {
        EquipmentNewConfig config = GetEquipmentNewConfig(id);
        if (config != null)
        {
            byte quality = (byte)config.color;
            return DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)quality);
        }
        return string.Empty;
    }
    [NoToLua]
    public int GetNewEquipColorIntById(int id)
    {
        EquipmentNewConfig config = GetEquipmentNewConfig(id);
        if (config != null)
        {
            int quality = config.color;
            return quality;
        }
        return 0;
    }

    [NoToLua]
    public string GetEquipIconById(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int quality = config.icon;
            // The art config returned here is dereferenced without a check.
            return ConfigManager.Instance.GetConfig<ArtsConfig>(quality).pathWithName;
        }
        return string.Empty;
    }
    [NoToLua]
    public string GetNewEquipIconById(int id)
    {
        EquipmentNewConfig config = GetEquipmentNewConfig(id);
        if (config != null)
        {
            int quality = config.icon;
            // Any exception from the art lookup or from reading pathWithName yields null, whereas
            // an unknown equipment config yields an empty string, so callers can tell the two
            // cases apart.
            try
            {
                return ConfigManager.Instance.GetConfig<ArtsConfig>(quality).pathWithName;
            }
            catch 
            {
                return null;
            }
        }
        return string.Empty;
    }

    [NoToLua]
    public string GetEquipNameById(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int langId = config.name;
            // The config's name is a numeric language id, turned into its string key for
            // LanguageManager.
            return LanguageManager.Instance.GetLanguage(langId.ToString());
        }
        return string.Empty;
    }
    [NoToLua]
    public string GetNewEquipNameById(int id)
    {
        EquipmentNewConfig config = GetEquipmentNewConfig(id);
        if (config != null)
        {
            int langId = config.name;
            return LanguageManager.Instance.GetLanguage(langId.ToString());
        }
        return string.Empty;
    }
    [NoToLua]
    public string GetEquipDesById(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int langId = config.desc;
            return LanguageManager.Instance.GetLanguage(langId.ToString());
        }
        return string.Empty;
    }
    [NoToLua]
    public int GetEquipLevelBtId(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int level = config.level;
            return level;
        }
        // -1 marks an unknown config id.
        return -1;
    }
    [NoToLua]
    public float GetEquipMaxExpBtId(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            int level = config.exp;
            return level;
        }
        // The int exp value is returned as a float; -1 marks an unknown id.
        return -1f;
    }
    [NoToLua]
    public int GetEquipid(int id)
    {
        EquipmentConfig config = GetEquipmentConfig(id);
        if (config != null)
        {
            return config.equipId;
        }
        // Returns the config's equipId, which SetCfgList compares to group configs, or -1 when
        // unknown.
        return -1;
    }
    [NoToLua]
    public string GetEquipSkillName(string key)
    {
        // Prefixes the key with "Equip_", so a key from GetEquipSkill such as "atk" becomes
        // "Equip_atk", which also appears as a value in EquipProDic.
        return LanguageManager.Instance.GetLanguage ("Equip_" + key);
     }

    /// <summary>
    /// Returns null for an unknown config and otherwise a dictionary holding only the stats that
    /// are above zero, keyed by field name; a config with no positive stat gives an empty
    /// dictionary. The keys are the ones GetEquipSkillIcon and GetEquipSkillName accept.
    /// </summary>
    [NoToLua]
    public Dictionary<string, float> GetEquipSkill(int equipId)
    {
        EquipmentConfig config = GetEquipmentConfig(equipId);
        if (config == null)
            return null;
        Dictionary<string, float> skillDic = new Dictionary<string, float>();
        if (config.zsAtk > 0)
        {
            skillDic["zsAtk"] = config.zsAtk;
        }
        if (config.zsHp > 0)
        {
            skillDic["zsHp"] = config.zsHp;
        }
        if (config.gsAtk > 0)
        {
            skillDic["gsAtk"] = config.gsAtk;
        }
        if (config.gsHp > 0)
        {
            skillDic["gsHp"] = config.gsHp;
        }
        if (config.qbAtk > 0)
        {
            skillDic["qbAtk"] = config.qbAtk;
        }
        if (config.qbHp > 0)
        {
            skillDic["qbHp"] = config.qbHp;
        }
        if (config.flAtk > 0)
        {
            skillDic["flAtk"] = config.flAtk;
        }
        if (config.flHp > 0)
        {
            skillDic["flHp"] = config.flHp;
        }
        if (config.fsAtk > 0)
        {
            skillDic["fsAtk"] = config.fsAtk;
        }
        if (config.fsHp > 0)
        {
            skillDic["fsHp"] = config.fsHp;
        }
        if (config.gold > 0)
        {
            skillDic["gold"] = config.gold;
        }
        if (config.wood > 0)
        {
            skillDic["wood"] = config.wood;
        }
        if (config.stone > 0)
        {
            skillDic["stone"] = config.stone;
        }
        if (config.iron > 0)
        {
            skillDic["iron"] = config.iron;
        }
        if (config.resource > 0)
        {
            skillDic["resource"] = config.resource;
        }
        if(config.atk > 0)
        {
            skillDic["atk"] = config.atk;
        }
        if (config.def > 0)
        {
            skillDic["def"] = config.def;
        }
        if(config.troop > 0)
        {
            skillDic["troop"] = config.troop;
        }
        if(config.mSpeed > 0)
        {
            skillDic["mSpeed"] = config.mSpeed;
        }
        if(config.load > 0)
        {
            skillDic["load"] = config.load;
        }
        if(config.njAtk > 0)
        {
            skillDic["njAtk"] = config.njAtk;
        }
        if(config.hospital > 0)
        {
            skillDic["hospital"] = config.hospital;
        }
        if(config.tSpeed > 0)
        {
            skillDic["tSpeed"] = config.tSpeed;
        }
        return skillDic;
    }

    [NoToLua]
    public string GetEquipSkillIcon(string key)
    {
        // Groups the stat keys onto a few sprites: def shares the Hp sprite and hospital shares
        // the gold sprite. Any other key is logged and falls back to the attack sprite.
        string sprName = "";
        if (key.Equals("zsAtk") || key.Equals("gsAtk") || key.Equals("qbAtk") || key.Equals("flAtk") || key.Equals("fsAtk") || key.Equals("atk") || key.Equals("njAtk"))
        {
            sprName = "ico_shuxing_zhandouli";
        }
        else if (key.Equals("zsHp") || key.Equals("gsHp") || key.Equals("qbHp") || key.Equals("flHp") || key.Equals("fsHp") || key.Equals("def"))
        {
            sprName = "ico_shuxing_shengmingzhi";
        }
        else if (key.Equals("gold") || key.Equals("hospital"))
        {
            sprName = "Icon_ResGold";
        }
        else if (key.Equals("wood"))
        {
            sprName = "Icon_ResWood";
        }
        else if (key.Equals("stone"))
        {
            sprName = "Icon_ResStone";
        }
        else if (key.Equals("iron"))
        {
            sprName = "Icon_ResIronOre";
        }
        else if (key.Equals("resource"))
        {
            sprName = "ico_shuxing_ziyuan";
        }
        else if(key.Equals("troop"))
        {
            sprName = "ico_shuxing_buduichuzhengshangxian";
        }
        else if(key.Equals("load"))
        {
            sprName = "ico_shuxing_fuzailiang";
        }
        else if (key.Equals("tSpeed")||(key.Equals("mSpeed")))
        {
            sprName = "ico_shuxing_yidongsudu";
        }
        else
        {
            Debuger.Log("wrong equip skill icon key:"+key);
            sprName = "ico_shuxing_zhandouli";
        }
        return sprName;
    }

    /// <summary>
    /// Updates or appends one old item, matched by equipmentid. When the item is worn, the player's
    /// worn list is patched in place first. An update of an existing entry returns early, so the
    /// EquipData step and the gem rebuild run only for newly appended items.
    /// </summary>
    [NoToLua]
    public void AddEquipment(PBEquipment equipData)
    {
        //如果是穿戴的，同时从穿戴列表里找
        if (equipData.iswear == 1)
        {
            List<PBEquipment> wearEquipments = DatabaseManager.PlayerDatabase.GetPlayerEquipments();
            for (int i = 0, imax = wearEquipments.Count; i < imax; ++i)
            {
                if(equipData.equipmentid == wearEquipments[i].equipmentid)
                {
                    wearEquipments[i] = equipData;
                    break;
                }
            }
        }

        // Type 0 returns _EquipOldList itself, so the index write and Add below change the stored
        // list directly.
        List<PBEquipment> equipments = GetEquipListByType(0);
        for (int i = 0, imax = equipments.Count; i < imax; ++i)
        {
            if(equipData.equipmentid == equipments[i].equipmentid)
            {
                equipments[i] = equipData;
                return;
            }
        }
        equipments.Add(equipData);
        _EquipOldList = equipments;

        //equipData 跟 “装备特效” ui来用
        EquipData data = new EquipData();
        EquipmentConfig config = GetEquipmentConfig(equipData.id);
        data.SetItem(config, equipData.level, equipData, true);

        SetGemStoneForEqwuipData();
    }

    /// <summary>
    /// Removes every old item whose config id appears in info. Walking backwards keeps RemoveAt
    /// from shifting entries not yet visited: ids [5, 7, 5] with info [5] leave [7].
    /// </summary>
    public void DecomposeEquipData(List<int> info)
    {
        for (int j = _EquipOldList.Count - 1; j >= 0; j--)
        {
            for (int i = 0; i < info.Count; i++)
            {
                if (_EquipOldList[j].id == info[i])
                {
                    _EquipOldList.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A null equipData is ignored. The item is matched by id and replaced in place. When isAdd is
    /// true an unmatched item is appended; when it is false the matched entry has just been
    /// overwritten with equipData, so the Remove below finds that same object.
    /// </summary>
    [NoToLua]
    public void AddNewEquipment(PBNewEquipment equipData,bool isAdd)
    {
        bool isChange = false;
        if (equipData != null)
        {
            for (int i = 0; i < _EquipNewList.Count; i++)
            {
                if (equipData.id.Equals(_EquipNewList[i].id))
                {
                    _EquipNewList[i] = equipData;
                    isChange = true;
                    break;
                }
            }
            if (isAdd)
            {
                if (!isChange)
                {
                    _EquipNewList.Add(equipData);
                }
            }
            else
            {
                _EquipNewList.Remove(equipData);
            }

            // Gems are rebuilt after every add, replace or remove so the map follows the new list.
            SetGemStoneForEqwuipData();
            DatabaseManager.PlayerDatabase.SetAllEquipGemStone();
        }
    }

    /// <summary>
    /// 刷新宝石信息
    /// </summary>
    /// <param name="equipmendId">装备唯一Id</param>
    /// <param name="GemDataList">但当前宝孔上宝石信息list</param>
    [NoToLua]
    public void RefreshGemStoneForEqwuipData(long equipmendId,List<PBGemstone> GemDataList)
    {
        // This local pblist hides the field of the same name. The entry for the id is removed and
        // added again with the new list, then message 6054 is sent with the equipment id.
        List<PBGemstone> pblist;
        PbGemStone.TryGetValue(equipmendId, out pblist);
        if (pblist != null)
        {
            PbGemStone.Remove(equipmendId);
        }
        PbGemStone.Add(equipmendId, GemDataList);
        Message.instance.Send(6054, new object[] { equipmendId });
    }
    /// <summary>
    /// While isFrist is true, rebuilds the offer list and its config id list from the server's
    /// smithy list and records each offer's buy count by colour.
    /// </summary>
    [NoToLua]
    public void SetFreshEquipment(List<PBSmithyEquipment> templist)
    {
        if (isFrist)
        {
            list.Clear();
            pblist.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                SetBuyCount(templist[i].eqconfigid, templist[i].buytimes);
                pblist.Add(templist[i].eqconfigid);
                list.Add(templist[i]);
            }
        }
    }
    /// <summary>
    /// Replaces each offer whose old-config equipId equals that of cfgid, then re-sorts ascending.
    /// With pblist [101, 205] and 102 sharing 101's equipId: remove gives [205], add gives [205,
    /// 102], sort gives [102, 205].
    /// </summary>
    [NoToLua]
    public void SetCfgList(int cfgid)
    {
        for (int i = 0; i < pblist.Count; i++)
        {
            if (GetEquipid(pblist[i]) == GetEquipid(cfgid))
            { 
                pblist.Remove(pblist[i]);
                pblist.Add(cfgid);
                pblist.Sort(SortList);
            }
        }
    }
    /// <summary>
    /// Plain ascending integer comparison for pblist.
    /// </summary>
    int SortList(int data1,int data2)
    {
        if (data1 > data2)
        {
            return 1;
        }
        else if (data1 == data2)//相等
        {
            return 0;
        }
        else                    //小于
        {
            return -1;
        }
    }
    [NoToLua]
    public List<int> Getcfglist()
    {
        return pblist;
    }
    /// <summary>
    /// Config ids of the current smithy offers, kept in step with list by SetFreshEquipment and
    /// SetCfgList.
    /// </summary>
    public List<int> pblist;
    [NoToLua]
    public List<PBSmithyEquipment> list;
    [NoToLua]
    public List<PBSmithyEquipment> GetEquipForSmith()
    {
        return list;
    }
    /// <summary>
    /// Buy counts for colours 1, 2 and 3, written by SetBuyCount.
    /// </summary>
    [NoToLua]
    public int _mBuyGreenNum = 0;
    public int _mBuyBlueNum = 0;
    public int _mBuyVoileNum = 0;
    /// <summary>
    /// Chooses the counter by the old-config colour of the offer; any colour other than 1 to 3,
    /// including 0 for an unknown config, changes nothing.
    /// </summary>
    [NoToLua]
    public void SetBuyCount(int eqconfigId,int lastbuytimes)
    {
        if (GetEquipColorIntById(eqconfigId) == 1)
        {
            _mBuyGreenNum = lastbuytimes;
        }
        else if (GetEquipColorIntById(eqconfigId) == 2)
        {
            _mBuyBlueNum = lastbuytimes;
        }
        else if (GetEquipColorIntById(eqconfigId) == 3)
        {
            _mBuyVoileNum = lastbuytimes;
        }
    }
    public int _mtimer;
    [NoToLua]
    public void SetTime(int time)
    {
        _mtimer = time;
    }
    /// <summary>
    /// Acts only while BlacksmithView is shown: isFrist is re-armed first so the next
    /// SetFreshEquipment call accepts the refreshed list.
    /// </summary>
    [NoToLua]
    public void SendRefreshSmithTime()
    {
        if (UIManager.Instance.IsShowView("BlacksmithView"))
        {
            isFrist = true;
            Client.Instance.ClientSender.SendRefreshEquipmentReq();
        }
    }

    /// <summary>
    /// Reused on every GetAlList call, which clears it, so a previously returned reference is
    /// emptied and refilled.
    /// </summary>
    [NoToLua]
    List<List<EquipData>> equipBarList;
    /// <summary>
    /// Builds the rows of the equipment grid: worn new items, worn old items, unworn new items and
    /// unworn old items, in that order, four per row, padded with empty rows to at least ten.
    /// </summary>
    [NoToLua]
    public List<List<EquipData>> GetAlList()
    {
        equipBarList.Clear();
        List<PBEquipment> allEquipment = new List<PBEquipment>();
        List<PBEquipment> wearEquipment = new List<PBEquipment>();
        List<PBNewEquipment> newEquipment = new List<PBNewEquipment>();
        List<PBNewEquipment> wearNewEquipment = new List<PBNewEquipment>();
        for (int i = 0; i < _EquipOldList.Count; i++)
        {
            if (_EquipOldList[i].iswear.Equals(1))
            {
                wearEquipment.Add(_EquipOldList[i]);

            }
            else
            {
                allEquipment.Add(_EquipOldList[i]);
            }
        }
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].status.Equals(1))
            {
                wearNewEquipment.Add(_EquipNewList[i]);
            }
            else
            {
                newEquipment.Add(_EquipNewList[i]);
            }
        }
    
        // Unworn items are sorted by ascending id or cigid; worn items are sorted by descending
        // config type.
        allEquipment.Sort(SortListByID);
        newEquipment.Sort(SortListByID);
        wearEquipment.Sort(SortListByType);
        wearNewEquipment.Sort(SortListByType);

        List<EquipData> list = new List<EquipData>();

        for (int i = 0; i < wearNewEquipment.Count; i++)
        {
            EquipData equipdata = new EquipData();
            EquipmentNewConfig newConfig = GetEquipmentNewConfig(wearNewEquipment[i].cigid);
            // Items whose config is missing are left out of the grid.
            if (newConfig != null)
            {
                equipdata.SetItem(newConfig, wearNewEquipment[i], equipdata.IsNew);
                list.Add(equipdata);
            }
        }
        for (int i = 0; i < wearEquipment.Count; i++)
        {
            EquipData equipdata = new EquipData();
            EquipmentConfig config = GetEquipmentConfig(wearEquipment[i].id);
            if (config != null)
            {
                equipdata.SetItem(config, wearEquipment[i].level, wearEquipment[i], equipdata.IsNew);
                list.Add(equipdata);
            }
        }

        for (int i = 0; i < newEquipment.Count; i++)
        {
            EquipData equipdata = new EquipData();
            EquipmentNewConfig newConfig = GetEquipmentNewConfig(newEquipment[i].cigid);
            if (newConfig != null)
            {
                equipdata.SetItem(newConfig, newEquipment[i], equipdata.IsNew);
                list.Add(equipdata);
            }
        }
        for (int i = 0; i < allEquipment.Count; i++)
        {
            EquipData equipdata = new EquipData();
            EquipmentConfig config = GetEquipmentConfig(allEquipment[i].id);
            if (config != null)
            {
                equipdata.SetItem(config, allEquipment[i].level, allEquipment[i], equipdata.IsNew);
                list.Add(equipdata);
            }
        }

        List<EquipData> equipList = new List<EquipData>();
        equipBarList.Add(equipList);

        int index = 0;
        for (int i = 0, iMax = list.Count; i < iMax; ++i)
        {
            // A row counts as full at four items; --i retries the same item in the newly opened
            // row. Nine items give rows of 4, 4 and 1, and each item records its row in
            // scrollDataIndex.
            if (equipBarList[index].Count > 3)
            {
                equipList = new List<EquipData>();
                equipBarList.Add(equipList);
                index++;
                --i;
                continue;
            }
            list[i].scrollDataIndex = index;
            equipBarList[index].Add(list[i]);
        }
   
        int allCount = equipBarList.Count;
        // Pads with empty rows: 9 items fill 3 rows, so 7 empty rows are added; 41 items fill 11
        // rows and nothing is added.
        int leftCount = 10 - allCount;

        if(allCount < 10)
        {
            for (int i = 0; i < leftCount; ++i)
            {
                equipList = new List<EquipData>();
                equipBarList.Add(equipList);
            }
        }

        return equipBarList;
    }
    /// <summary>
    /// Gives -1 when data2's id is larger and 1 otherwise, equal ids included, so the order is
    /// ascending by id.
    /// </summary>
    int SortListByID(PBEquipment data1, PBEquipment data2)
    {
        int ret = 0;
        if (data2.id > data1.id)
            ret = -1;
        else
            ret = 1;
        return ret;
    }
    /// <summary>
    /// Same ascending rule on cigid for new equipment.
    /// </summary>
    int SortListByID(PBNewEquipment data1, PBNewEquipment data2)
    {
        int ret = 0;
        if (data2.cigid > data1.cigid)
            ret = -1;
        else
            ret = 1;
        return ret;
    }
    /// <summary>
    /// Gives -1 when data1's config type is larger, so the order is descending by type; both
    /// configs must exist.
    /// </summary>
    int SortListByType(PBEquipment data1, PBEquipment data2)
    {
        int ret = 0;
        if (GetEquipmentConfig(data1.id).type > GetEquipmentConfig(data2.id).type)
            ret = -1;
        else
            ret = 1;
        return ret;
    }
    /// <summary>
    /// Same descending-type rule on the new configs.
    /// </summary>
    int SortListByType(PBNewEquipment data1, PBNewEquipment data2)
    {
        int ret = 0;
        if (GetEquipmentNewConfig(data1.cigid).type > GetEquipmentNewConfig(data2.cigid).type)
            ret = -1;
        else
            ret = 1;
        return ret;
    }


    /// <summary>
    /// sort list according to color and level
    /// </summary>
    public int SortListByColorAndLevel(PBEquipment data1, PBEquipment data2)
    {
        // Nulls sort last. Items with nonzero ids are ordered by colour descending, then level
        // descending, and both configs must exist; if either id is 0 the result stays 0.
        int ret = 0;
        if (data1 == null && data2 == null)
        {
            return 0;
        }
        else if (data1 != null && data2 == null)
        {
            return -1;
        }
        else if (data1 == null && data2 != null)
        {
            return 1;
        }

        if (data1.id != 0 && data2.id != 0)
        {
            EquipmentConfig config1 = GetEquipmentConfig(data1.id);
            EquipmentConfig config2 = GetEquipmentConfig(data2.id);

            if (config1.color > config2.color)
                ret = -1;
            else if (config1.color < config2.color)
                ret = 1;
            else if(config1.color == config2.color)
            {
                if (config1.level > config2.level)
                    ret = -1;
                else if (config1.level < config2.level)
                    ret = 1;
                else if(config1.level == config2.level)
                {
                    ret = 0;
                }
            }
        }
        return ret;
    }


    /// <summary>
    ///目前该装备上镶嵌的宝石
    /// </summary>
    [NoToLua]
    public void SetGemStoneForEqwuipData()
    {
        // Writes every new item's gem list under its id and every old item's gem list under its id
        // field, overwriting existing keys; entries are never removed here, then the player's
        // equipment gems are refreshed.
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (!PbGemStone.ContainsKey(_EquipNewList[i].id))
            {
                PbGemStone.Add(_EquipNewList[i].id, _EquipNewList[i].gemlist);
            }
            else
            {
                PbGemStone[_EquipNewList[i].id] = _EquipNewList[i].gemlist;
            }
        }
        for (int i = 0; i < _EquipOldList.Count; i++)
        {
            if (!PbGemStone.ContainsKey(_EquipOldList[i].id))
            {
                PbGemStone.Add(_EquipOldList[i].id, _EquipOldList[i].gemstonelist);
            }
            else
            {
                PbGemStone[_EquipOldList[i].id] = _EquipOldList[i].gemstonelist;
            }
        }
        DatabaseManager.PlayerDatabase.SetAllEquipGemStone();
    }

    /// <summary>
    /// 该装备上镶嵌了的宝石
    /// </summary>
    /// <param name="equipid">装备Id</param>
    /// <returns>该装备镶嵌了的宝石List</returns>
    [NoToLua]
    public List<PBGemstone> SetHasGem(long equipid)
    {
        // Returns null when no gem list is stored for the id.
        List<PBGemstone> gemlist;
        PbGemStone.TryGetValue(equipid, out gemlist);
        return gemlist;
    }


    Dictionary<int, int> dic;
    [NoToLua]
    public long equipId = 0;
    [NoToLua]
    public int type = 0;
    [NoToLua]
    public string GemStoneName = null;

    /// <summary>
    /// NEW装备上镶嵌了的宝石
    /// </summary>
    [NoToLua]
    public Dictionary<long, List<PBGemstone>> PbGemStone;
    /// <summary>
    /// New Playerdatabase for Gemstone
    /// </summary>
    [NoToLua]
    public Dictionary<long, List<PBGemstone>> PbNewGemStone;



    #region 锻造系统
    /// <summary>
    /// Removes any earlier timer by its handle before adding, so repeated calls do not stack
    /// callbacks; the new handle is kept in TimeCode.
    /// </summary>
    [NoToLua]
    public void TimerBegin()
    {
        TimerManager.instance.Remove(TimeCode);
        TimeCode = TimerManager.instance.Add(TimerCallBack, 1, int.MaxValue, true); 
    }
    /// <summary>
    /// 锻造工坊的定时器
    /// </summary>
    void TimerCallBack(int value)
    {
        // timenum counts callbacks. dustTime is 3600 divided by the smithy's first parameter, so a
        // parameter of 60 gives one point of the player's forgingValues every 60 callbacks. Float
        // division makes a parameter of 0 give an infinite dustTime, so no point is added.
        timenum++;
        BuildingData smithy = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Smithy);  
        if (smithy != null)
        {
            float dustTime = 3600f / (smithy.config.parameter[0]);
            if (DatabaseManager.PlayerDatabase.Player.forgingValues < 25000 && timenum >= dustTime)
            {
                // Subtracting timenum from itself resets it to zero after each increment.
                timenum -= timenum;
                DatabaseManager.PlayerDatabase.Player.forgingValues += 1; ;
            }
            else if (DatabaseManager.PlayerDatabase.Player.forgingValues >= 25000)
            {
                // At or above 25000 the counter is reset anyway, so reaching the cap stores up no
                // extra progress.
                timenum -= timenum;
            }
        }
    }
    /// <summary>
    /// 魔尘最大存储量
    /// </summary>
    [NoToLua]
    public int forgingValues = 0;
    /// <summary>
    /// Set from the server's magic value in SetSmityData.
    /// </summary>
    public int _dustNum = 0;

    /// <summary>
    /// Callback counter used by TimerCallBack; it keeps rising while no smithy building exists.
    /// </summary>
    [NoToLua]
    public int timenum = 0;
    [NoToLua]
    public static bool isOne = true;
    [NoToLua]
    public static bool isOneEquip = true;
    [NoToLua]
    public static bool isOneGem = true;

    #endregion
    /// <summary>
    /// These icon helpers resolve the config's icon through ArtsConfig and return null when no art
    /// entry is found; cfg itself must not be null.
    /// </summary>
    public string GetIcon(EquipmentConfig cfg)
    {
        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (artsConfig != null)
        {
            return artsConfig.pathWithName;
        }
        return null;
    }
    public string GetNewEquipIcon(EquipmentNewConfig cfg)
    {
        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (artsConfig != null)
        {
            return artsConfig.pathWithName;
        }
        return null;
    }
    /*材料*/
    public string GetMaterialIcon(MaterialConfig cfg)
    {
        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (artsConfig != null)
        {
            return artsConfig.pathWithName;
        }
        return null;
    }

    #region 特性
    public PropertyConfig GetPropertyConfig(int id)
    {
        PropertyConfig propertyConfig = null;
        if (propertyDic.TryGetValue(id,out propertyConfig))
        {
            return propertyConfig;
        }
        return null;
    }
    /// <summary>
    /// Returns the same sprite whatever config is passed.
    /// </summary>
    public string GetPropertyBgSpr(PropertyConfig cfg)
    {
        return "good_bg_pur";
    }

    public string GetPropertyIcon(PropertyConfig cfg)
    {
        ArtsConfig artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (artsConfig != null)
        {
            return artsConfig.pathWithName;
        }
        return null;
    }
    #endregion
    /// <summary>
    /// A null config gives an empty string; otherwise the colour is narrowed to byte and mapped by
    /// the quality switch below.
    /// </summary>
    public string GetItemBgSpr(EquipmentConfig cfg)
    {
        if (cfg != null)
        {
            return GetItemBgSpr((eItemQuality)(byte)cfg.color);
        }
        return string.Empty;
    }

    public string GetNewItemBgSpr(EquipmentNewConfig cfg)
    {
        if (cfg != null)
        {
            return GetItemBgSpr((eItemQuality)(byte)cfg.color);
        }
        return string.Empty;
    }
    public string GetMaterialBgSpr(MaterialConfig cfg)
    {
        if (cfg != null)
        {
            return GetItemBgSpr((eItemQuality)(byte)cfg.color);
        }
        return string.Empty;
    }
    /// <summary>
    /// Qualities not listed in the switch give an empty string.
    /// </summary>
    [NoToLua]
    public string GetItemBgSpr(eItemQuality quality)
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
                spr = "good_bg_pur";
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
    /// Holds the items from the last SetNewEquipment call whose equipmentid is nonzero.
    /// </summary>
    [NoToLua]
    List<PBEquipment> newList = new List<PBEquipment>();
    /// <summary>
    /// Level to exp table built by SetDict from a fixed range of old configs.
    /// </summary>
    [NoToLua]
    public Dictionary<int, int> expDictionary;
    /// <summary>
    /// Points at the list passed to SetNewEquipment, not at a copy.
    /// </summary>
    [NoToLua]
    List<PBEquipment> addNewEquipments = new List<PBEquipment>();
    [NoToLua]
    public List<EquipmentConfig> oldEquipList;
    [NoToLua]
    public List<EquipmentNewConfig> newEquipList;
    /// <summary>
    /// The Clear empties the list object passed by the previous call, because the field still
    /// points at it, before the field is pointed at the new list.
    /// </summary>
    public void SetNewEquipment(List<PBEquipment> list)
    {
        newList.Clear();
        addNewEquipments.Clear();
        addNewEquipments = list;
        for (int i = 0, iMax = list.Count; i < iMax; ++i)
        {
            if (list[i].equipmentid != 0)
            {
                newList.Add(list[i]);
            }
        }
    }
    /// <summary>
    /// Sorts the stored list in place on each call, best colour and level first.
    /// </summary>
    public List<PBEquipment> GetNewEquipment()
    {
        newList.Sort(SortListByColorAndLevel);
        return newList;
    }

    /// <summary>
    /// Reads configs 10101101 to 10101119 and keys their exp by level; a missing config there
    /// throws NullReferenceException and a repeated level makes Add throw.
    /// </summary>
    private void SetDict()
    {
        expDictionary.Clear();
        for (int i = 10101101; i < 10101120; i++)
        {
            EquipmentConfig equipmentConfig = GetEquipmentConfig(i);
            expDictionary.Add(equipmentConfig.level, equipmentConfig.exp);
        }
    }

    /// <summary>
    /// Feeds the stored entries to AddEquipment, filtering on a nonzero id, whereas SetNewEquipment
    /// filters on a nonzero equipmentid.
    /// </summary>
    public void SetAddNewEquipment()
    {
        for (int i = 0,iMax = addNewEquipments.Count; i < iMax; ++i)
        {
            if (addNewEquipments[i].id != 0)
            {
                AddEquipment(addNewEquipments[i]);
            }
        }
    }

    #region 锻造
    /// <summary>
    /// Material counts from the forge info response; GetForgeMaterialData reads it.
    /// </summary>
    public List<Material> mMaterial;
    public MsgForgeEquipmentInfo mForgeEquipInfo = null;
    /// <summary>
    /// End time of the forge queue, mirrored by SetForgeTimeBar and zeroed on reset.
    /// </summary>
    public int endTimer = 0;
    /// <summary>
    /// Forge duration after the smithy's speed-up, computed in UpdataForgeEquip.
    /// </summary>
    public int curForgeAmountTimer = 0;
    public int curForgeEquipId = 0;
    /// <summary>
    /// Replaces materials, dust and forge info from the server, adds the item being forged to the
    /// new list, and restarts the time bar when need is above zero; that case requires info.equip
    /// to be present.
    /// </summary>
    public void SetSmityData(UserForgeInfoRes body)
    {
        mMaterial = body.material;
        _dustNum = body.magic;
        mForgeEquipInfo = body.info;
        PBNewEquipment sForgeEquip = mForgeEquipInfo.equip;

        if (sForgeEquip != null)
        {
            AddNewEquipment(sForgeEquip, true);
        }

        if(body.info.need > 0)
        {
            DatabaseManager.EquipmentDatabase.UpdataForgeEquip(sForgeEquip.cigid, body.info.need, body.info.time);
        }
    }

    /// <summary>
    /// 取消锻造装备，状态还原
    /// </summary>
    public void CancelForgeEquip()
    {
        // The state reset comes first; then new items with status 2 are taken out of the list.
        ResetForgeEquipState();
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            if (_EquipNewList[i].status.Equals(2))
            {
                _EquipNewList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Adds the forged item and starts its timer, then applies body.add as a gain and body.cost as
    /// a spend.
    /// </summary>
    public void SetForgeEquipment(ForgeEquipmentRes  body)
    {
        if(body.info != null)
        {
            AddNewEquipment(body.info.equip, true);
            UpdataForgeEquip(body.info.equip.cigid, body.info.need,body.info.time);
        }
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
    }

    /// <summary>
    /// For each returned item with status 0, removes the status-2 entries with the same cigid from
    /// the list, then applies body.add as a resource gain.
    /// </summary>
    public void SetForgeCompleteState(ForgeEquipmentCompleteRes body)
    {
        if (body.add != null)
        {
            for (int i = 0; i < body.add.newequiplist.Count; i++)
            {
                if (body.add.newequiplist[i].status.Equals(0))
                {
                    for (int j = 0; j < _EquipNewList.Count; j++)
                    {
                        if (_EquipNewList[j].cigid == body.add.newequiplist[i].cigid && _EquipNewList[j].status.Equals(2))
                        {
                            _EquipNewList.RemoveAt(j);
                        }
                    }
                }
            }
            DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
        }
    }

    /// <summary>
    /// Duration is the config time divided by 1 plus the smithy parameter as a percentage: time
    /// 3600 with parameter 20 gives 3600 / 1.2 = 3000. The bar then runs from time minus that
    /// duration to time. A smithy building must exist, and equipID 0 keeps the previous duration.
    /// </summary>
    public void UpdataForgeEquip(int equipID,int need,int time)
    {
        curForgeEquipId = equipID;
        BuildingData smithy = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Smithy);
        float s_Parameter1 = smithy.config.parameter[0];
        if (curForgeEquipId != 0)
        {
            curForgeAmountTimer = (int)(GetEquipmentNewConfig(curForgeEquipId).time / (1 + (s_Parameter1 / 100)));
        }
        SetForgeTimeBar(time - curForgeAmountTimer, time);
    }

    /// <summary>
    /// 重置锻造状态
    /// </summary>
    private void ResetForgeEquipState()
    {
        // Clears the shared forge queue entry and the forge fields, then sends message 8037 so
        // listeners refresh.
        DatabaseManager.BuildingDatabase.forgeEquipTime = null;
        endTimer = 0;
        curForgeAmountTimer = 0;
        curForgeEquipId = 0;
        Message.instance.Send(8037, new object[0]);/*刷新加速ui*/
    }

    /// <summary>
    /// lasttime is added to DatabaseManager.SysTime to form the new end time. With SysTime 1000,
    /// lasttime 300 and duration 3000 an oper-2 reply sets the bar to -1700 to 1300; lasttime 0
    /// resets the forge and sends message 7107.
    /// </summary>
    public void ForgeEquipmentSpeedRes(ForgeEquipmentSpeedRes body)
    {
        DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
        DatabaseManager.PlayerDatabase.SetResourceData(body.cost, false, true);
        if (body.oper == 2 && body.lasttime > 0)
        {
            SetForgeTimeBar(body.lasttime + DatabaseManager.SysTime - curForgeAmountTimer, body.lasttime + DatabaseManager.SysTime);
        }
        if (body.lasttime == 0)
        {
            ResetForgeEquipState();
            Message.instance.Send(7107, new object[0]);
        }
        // The speed-up result is always broadcast, with the new end time, or 0 when the forge is done.
        Message.instance.Send(9020, new object[] { eAccType.ForgeEquipAcc, body.lasttime > 0 ? body.lasttime + DatabaseManager.SysTime : 0 });
        if(body.lasttime > 0)
        {
            string message = LanguageManager.Instance.GetLanguage("AccSucceed");
            UIManager.AlertView(message, 260);
        }
        
    }

    /// <summary>
    /// 设置建筑队列时间条
    /// </summary>
    /// <param name="endTimer">结束时间为正常结束时间，非加速后时间，因为加速后此处的时间会被当成新的锻造时间，时间不满足循环添加问题</param>
    private void SetForgeTimeBar(int startTimer,int endTimer)
    {
        // A start after the end is treated as finished and resets the forge state. The queue entry
        // and its completion callback are created once; later calls only move its start, end and
        // icon.
        if (startTimer > endTimer)
        {
            ResetForgeEquipState();
            return;
        }
        if(DatabaseManager.BuildingDatabase.forgeEquipTime == null)
        {
            BuildQueueData queue = new BuildQueueData();
            DatabaseManager.BuildingDatabase.forgeEquipTime = queue;
            DatabaseManager.BuildingDatabase.forgeEquipTime.callBack = delegate()
            {
                // On completion the building view is hidden only while the smithy is the building
                // being operated, then the forge state is reset.
                if(DatabaseManager.BuildingDatabase.CurrentOperateBuildType == eBuildingType.Smithy)
                {
                    UIManager.Instance.HideView("BuildingView");
                }
                ResetForgeEquipState();
            };
        }
        DatabaseManager.BuildingDatabase.forgeEquipTime.icon = "ico_duanzaojiasu";
        DatabaseManager.BuildingDatabase.forgeEquipTime.startTime = startTimer;
        DatabaseManager.BuildingDatabase.forgeEquipTime.endTime = endTimer;
        // this. is needed because the parameter has the same name as the field.
        this.endTimer = endTimer;
    }

    /// <summary>
    /// Returns 0 for a material not present in mMaterial.
    /// </summary>
    public int GetForgeMaterialData(int id)
    {
        for (int i = 0; i < mMaterial.Count; i++)
        {
            if (mMaterial[i].id == id)
            {
                return mMaterial[i].num;
            }
        }
        return 0;
    }

    /// <summary>
    /// True only when the config has a next tier, every material of that tier is held in full, the
    /// required previous tier is owned and the dust held is strictly greater than dustNeed. Each
    /// materialNeed value is read as a list with the material id at index 1 and the count at index
    /// 2.
    /// </summary>
    public bool NewEquipmentIsLevelUp(int cigId)
    {
        bool isNum = true;
        bool isNeedEnough = false;
        bool isOwn = false;

        EquipmentNewConfig epNewConfig = GetEquipmentNewConfig(cigId);
        if (epNewConfig.nextColor.Equals(0))
        {
            return false;
        }
        EquipmentNewConfig epLvNewConfig = GetEquipmentNewConfig(epNewConfig.nextColor);
        foreach (List<int> list in epLvNewConfig.materialNeed.Values)
        {
            int id = list[1];
            int num = list[2];
            if (GetForgeMaterialData(id) < num)
            {
                isNum = false;
                return false;
            }
        }
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            // An owned item of the previous tier counts only when it is not being forged (status
            // 2).
            if (_EquipNewList[i].cigid.Equals(epLvNewConfig.beforeColor) && !_EquipNewList[i].status.Equals(2))
            {
                isOwn = true;
                continue;
            }
            // A beforeColor of 0 also satisfies ownership, but this check sits inside the loop, so
            // it needs at least one owned new item.
            if (epLvNewConfig.beforeColor.Equals(0))
            {
                isOwn = true;
            }
        }

        Player property = DatabaseManager.PlayerDatabase.Player;
        // Dust equal to dustNeed is not enough: 100 held against 100 needed gives false.
        if (property.GetPropertyValue(eProperty.MagicDust) > epLvNewConfig.dustNeed)
        {
            isNeedEnough = true;
        }
        return isNum && isNeedEnough && isOwn;
    }
    /// <summary>
    /// 本身是否可制作1阶装备
    /// </summary>
    public List<EquipmentNewConfig> EquipIsCanForge()
    {
        // Collects the colour-1 configs whose materials are all held in full and whose extra
        // equipment needs are all met. An extra need counts only when its index 0 is 4 and at
        // least index 2 owned items of the config at index 1 exist, whatever their status.
        List<EquipmentNewConfig> configs = new List<EquipmentNewConfig>();
        foreach (var e in EquipmentNewConfigs.Values)
        {
            if (e.color.Equals(1))
            {
                int num = 0;
                //判断品质1颜色材料是否达到
                foreach (List<int> list in e.materialNeed.Values)
                {
                    int id = list[1];
                    int quantity = list[2];
                    if (GetForgeMaterialData(id) >= quantity)
                    {
                        num++;
                    }
                }
                if (num >= e.materialNeed.Count)
                {
                    if (e.extraEquipNeed.Count > 0)
                    {
                        int nums = 0;
                        foreach (List<int> list in e.extraEquipNeed.Values)
                        {
                            if (list[0] == 4 && DatabaseManager.EquipmentDatabase.GetAllHaveNewEquipList(list[1]).Count >= list[2])
                            {
                                nums++;
                            }
                        }
                        if (nums >= e.extraEquipNeed.Count)
                        {
                            configs.Add(e);
                        }
                    }
                    else
                    {
                        configs.Add(e);
                    }
                }
            }
        }
        return configs;
    }
    /// <summary>
    /// 顶部按钮显示
    /// </summary>
    public bool EquipIsCanLevelUp()
    {
        // Returns true at the first owned new item that can level up; an empty list gives false.
        bool canLevelUp = _EquipNewList.Count > 0 ? true : false;
        for (int i = 0; i < _EquipNewList.Count; i++)
        {
            canLevelUp = NewEquipmentIsLevelUp(this._EquipNewList[i].cigid);
            if (canLevelUp)
            {
                return true;
            }
        }
        return canLevelUp;
    }

    //清除值
    public void Clear()
    {
        // Resets only the end time and the forge duration; curForgeEquipId and the shared forge
        // queue entry are left unchanged.
        endTimer = 0;
        curForgeAmountTimer = 0;
    }
    #endregion
}
