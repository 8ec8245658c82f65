/*
 * Row type for the MaterialConfig table. ConfigManager fills each public field from the header
 * column of the same name.
 */
using System;

[Serializable]
public class MaterialConfig:Config
{
    public int id;
    public int type;
    public int name;
    public int icon;
    public int color;
    public int upTo;
    public int needNum;
    public int splitTo;
    public int bornNum;
    public int getWay;
    public string getPlace;
    public int isDropControl;
    public MaterialConfig()
    {
        this.tableName = "MaterialConfig";
    }
}
