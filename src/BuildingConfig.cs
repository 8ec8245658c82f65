using System.Collections.Generic;

/// <summary>
/// Building row: one per building type and level. buildingType is an eBuildingType number;
/// upgradeTo is the next level's id, 0 at the top.
/// </summary>
public class BuildingConfig : Config
{
    public int id;
    public int buildingType;
    public int level;
    public int upgradeTo;
    public int name;
    public int description;
    public int des;
    public List<int> info;
    public int icon;
    public int upicon;
    public int res;
    public int res2;
    public int time;
    public int fightValue;
    public int unLockLimit;
    public int isRemove;
    public int land;
    public int buildFarmerMin;
    public int buildFarmerMax;
    public int mainFarmerMin;
    public int mainFarmerMax;
    public int upgradeView;
    /// <summary>
    /// Building type (as a string) to the level it must have.
    /// </summary>
    public Dictionary<string, int> condition;
    /// <summary>
    /// Keyed "1", "2", ...; each value is [type, id, amount].
    /// </summary>
    public Dictionary<string, List<int>> buildingExpend;
    public List<float> parameter;
    public List<int> upgradeInfo;

    public BuildingConfig()
    {
        tableName = "BuildingConfig";
    }
}
