/// <summary>
/// One soldier type of a troop list: its config and how many.
/// </summary>
public class SoldierDetail
{
    public ArmyConfig config;
    public int armyCount;

    public SoldierDetail(ArmyConfig config, int armyCount)
    {
        this.config = config;
        this.armyCount = armyCount;
    }
}
