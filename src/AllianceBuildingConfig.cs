using System.Collections.Generic;

/// <summary>
/// Alliance building row. buildingType is an eAlliBuildType number; buildingExpend is the
/// alliance score the building costs.
/// </summary>
public class AllianceBuildingConfig : Config
{
    public int id;
    public int buildingType;
    public int level;
    public int upgradeTo;
    public int name;
    public int description;
    public int icon;
    public int res;
    public int hp;
    /// <summary>
    /// 2 marks a resource building.
    /// </summary>
    public int isChose;
    public int buildingExpend;
    /// <summary>
    /// Building type (as a string) to the level it must have.
    /// </summary>
    public Dictionary<string, int> condition;
    public List<float> parameter;
    public List<int> infoName;
    public List<int> infoDesc;
    /// <summary>
    /// The building types this level unlocks; empty ([], which the parser skips) at a level that unlocks none.
    /// </summary>
    public List<int> unlookTips = new List<int>();

    public AllianceBuildingConfig()
    {
        tableName = "AllianceBuildingConfig";
    }
}
