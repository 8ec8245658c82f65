using System.Collections.Generic;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void BuildingConfigRowsComeFromTheDataFolder()
    {
        Dictionary<int, BuildingConfig> rows = ConfigManager.Instance.GetConfigs<BuildingConfig>();
        BuildingConfig castle = ConfigManager.Instance.GetConfig<BuildingConfig>(101001);

        Assert.True(rows.Count >= 10);
        Assert.Equal(101002, castle.upgradeTo);
        Assert.Single(castle.parameter);
        Assert.Empty(castle.buildingExpend);
    }
}
