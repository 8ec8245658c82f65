using System.Collections.Generic;

/// <summary>
/// Army row: one per army type and level. armyType is an eArmyType number (2xx troops, 3xx siege
/// weapons); upgradeTo is the next level's id, 0 at the top.
/// </summary>
public class ArmyConfig : Config
{
    public int id;
    public int armyType;
    public int type;
    public int level;
    public int order;
    public int name;
    public int description;
    public int icon;
    public int res;
    public int res2;
    public int res3;
    public int atk;
    public int def;
    public int hp;
    public int speed;
    public int weight;
    public int trainTime;
    /// <summary>
    /// Keyed "1", "2", ...; each value is [type, id, amount].
    /// </summary>
    public Dictionary<string, List<int>> trainCost;
    public int buffId;
    public int unLockLimit;
    public int unLockArmyLimit;
    public int upgradeLimit;
    public int upgradeTo;
    public int upgradeTime;
    public int fightValue;

    public ArmyConfig()
    {
        tableName = "ArmyConfig";
    }
}
