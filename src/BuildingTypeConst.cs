/// <summary>
/// The building types (config column buildingType) of the resource buildings and the market, by
/// their farm-work names.
/// </summary>
public static class BuildingTypeConst
{
    public const int farmingburg = (int)eBuildingType.GoldOre;
    public const int timber = (int)eBuildingType.Sawmill;
    public const int ironHill = (int)eBuildingType.IronOre;
    public const int mine = (int)eBuildingType.Quarry;
    public const int market = (int)eBuildingType.Market;
}
