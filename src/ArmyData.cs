/*
 * Represents one troop type the player holds, extending Inventory with display text, art paths,
 * training timers and a count. RestData resolves the current army config for ArmyType and fills
 * the ID, the localized name and description, the sort and the art paths, so ArmyType must be set
 * before it runs. Weight applies the player's load bonus to the config weight. SortByOrder orders
 * BattleSoldier entries by their config order, while CompareTo orders ArmyData by the value of
 * ArmyType.
 */
using System;
using Dragon;
using UnityEngine;


/// <summary>
/// 单个兵种的Data
/// </summary>
public class ArmyData : Inventory, IComparable<ArmyData>
{
    public eArmyType ArmyType;
    public eArmySort Sort;

    public string Icon;
    public string Res;
    public string Res2;

    public int bid;
    public int trainEndTime;
    public int trainStartTime;

    public int trainAllTime = 0;

    public int Number = 0;
    public int Last_Times;//剩余时间
    public ArmyData()
    {
    }

    public ArmyData(eArmyType armyType, int number)
    {
        ArmyType = armyType;
        RestData(number);
    }

    public ArmyConfig config
    {
        // The config is looked up again on every access, so it follows the current army table
        // instead of keeping a cached copy.
        get { return DatabaseManager.ArmyDatabase.CurrentArmyCfg[ArmyType]; }
    }

    public int Weight
    {
        get
        {
            int temp = config.weight;
            float addW = PlayerNumerical.instance.GetLoadAdd();
            // Example: config weight 10 with a load bonus of 0.3 gives 10 + RoundToInt(3.0) = 13.
            temp += Mathf.RoundToInt(temp * addW);
            return temp;
        }
    }

    public void RestData(eArmyType armyType, int number, int bid)
    {
        ArmyType = armyType;
        RestData(number, bid);
    }

    private void RestData(int number, int bid = 0)
    {
        this.bid = bid;
        Number = number;
        ArmyConfig configTemp = config;
        ID = configTemp.id;
        Name = LanguageManager.Instance.GetLanguage(configTemp.name.ToString());
        Description = LanguageManager.Instance.GetLanguage(configTemp.description.ToString());

        // Sort comes from the config's type field, narrowed through byte before the cast to
        // eArmySort.
        Sort = (eArmySort)(byte)configTemp.type;

        Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(configTemp.icon).pathWithName;
        Res = ConfigManager.Instance.GetConfig<ArtsConfig>(configTemp.res).pathWithName;
        Res2 = ConfigManager.Instance.GetConfig<ArtsConfig>(configTemp.res2).pathWithName;
    }
    /// <summary>
    /// 兵种排序
    /// </summary>
    /// <param name="army1"></param>
    /// <param name="army2"></param>
    /// <returns></returns>
    public static int SortByOrder(BattleSoldier army1, BattleSoldier army2)
    {

        // A null entry sorts before a non-null one, and two nulls compare equal.
        if (army1 == null && army2 == null)
        {
            return 0;
        }

        if (army1 != null && army2 == null)
        {
            return 1;
        }

        if (army1 == null && army2 != null)
        {
            return -1;
        }

        // Both orders come from the army config for each soldier's armyType, so a lower order
        // value sorts first.
        int order1 = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)army1.armyType).order;
        int order2 = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)army2.armyType).order;

        if (order1 > order2)
        {
            return 1;
        }
        else if (order1 < order2)
        {
            return -1;
        }

        return 0;
    }

    public int CompareTo(ArmyData other)
    {
        return ArmyType.CompareTo(other.ArmyType);
    }

    /// <summary>
    /// Builds a new instance without calling RestData and copies only the fields listed below from
    /// this one.
    /// </summary>
    public ArmyData Clone()
    {
        return new ArmyData()
        {
            bid = bid,
            ArmyType = this.ArmyType,
            Icon = this.Icon,
            Last_Times = this.Last_Times,
            Number = this.Number,
            Res = this.Res,
            Res2 = this.Res2,
            Sort = this.Sort,
            trainAllTime = this.trainAllTime,
            trainEndTime = this.trainEndTime,
            Description = this.Description,
            ID = this.ID,
            Name = this.Name,
        };
    }


}
