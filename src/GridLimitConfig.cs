/*
 * Row type for the GridLimitConfig table, filled by ConfigManager through field-name matching.
 */
using System.Collections.Generic;

public class GridLimitConfig:Config
{
    public int id;
    public int unLockLimit;
    public Dictionary<string, System.Collections.Generic.List<int>> unlockCost;
    public Dictionary<string, System.Collections.Generic.List<int>> unlockReward;
    /// <summary>
    /// A list of ints filled from one cell.
    /// </summary>
    public System.Collections.Generic.List<int> gridId;
    public GridLimitConfig()
    {
        this.tableName = "GridLimitConfig";
    }
}
