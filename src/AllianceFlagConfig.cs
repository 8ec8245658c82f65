/*
 * Row type for the table named in its constructor: an id with price and icon.
 */
using System;

[System.Serializable]
public class AllianceFlagConfig : Config
{
    public int id;
    //钻石价格
    public int price;
    //贴图
    public int icon;

    public AllianceFlagConfig()
    {
        tableName = "AllianceFlagConfig";
    }
}
