/*
 * Row type for the GiftConfig table, filled by ConfigManager from header columns with matching
 * names.
 */
using System;

[Serializable]
public class GiftConfig : Config
{
    public int id;
    public int type;
    public int order;
    public int buyType;
    public int fastSale;
    public int serial;
    public int name;
    public int rechargeIOS;
    public int rechargeAndroid;
    public float discount;
    public int duration;
    public int rewardGem;
    public int icon;
    public int banner;
    /// <summary>
    /// Kept as raw strings, and nothing here parses them further.
    /// </summary>
    public string rewardItem;
    public string allianceReward;
    public GiftConfig()
    {
        tableName = "GiftConfig";
    }
}
