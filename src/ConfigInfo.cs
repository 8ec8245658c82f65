/// <summary>
/// What OtherInfoView describes: one of a soldier type, a building, an item or a market
/// transport level (the others stay null).
/// </summary>
public class ConfigInfo
{
    public ArmyConfig armyConfig;
    public BuildingConfig buildingConfig;
    public ItemConfig itemConfig;
    public TransportConfig transportConfig;

    public ConfigInfo(ArmyConfig armyConfig, BuildingConfig buildingConfig = null, ItemConfig itemConfig = null, TransportConfig transportConfig = null)
    {
        this.armyConfig = armyConfig;
        this.buildingConfig = buildingConfig;
        this.itemConfig = itemConfig;
        this.transportConfig = transportConfig;
    }
}
