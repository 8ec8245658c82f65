/*
 * Checks that ConfigManager parses a building row's scalar, list and dictionary-of-list columns
 * into typed fields.
 */
using System.Collections.Generic;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void BuildingConfigReadsListAndDictionaryColumns()
    {
        Dictionary<int, BuildingConfig> rows = ConfigManager.Instance.GetConfigs<BuildingConfig>();
        BuildingConfig castle = ConfigManager.Instance.GetConfig<BuildingConfig>(101002);

        Assert.True(rows.Count >= 10);
        Assert.Equal(101003, castle.upgradeTo);
        Assert.Equal(new List<float> { 200f }, castle.parameter);
        // buildingExpend is keyed by string, and each value is a list of ints.
        Assert.Equal(new List<int> { 1, 101, 1000 }, castle.buildingExpend["1"]);
    }
}
