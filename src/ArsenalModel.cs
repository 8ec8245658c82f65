/// <summary>
/// The look of a siege weapon on the map: its art ids, taken from its soldier config.
/// </summary>
public class ArsenalModel
{
    public int res;
    public int res2;
    public int res3;

    public static implicit operator ArsenalModel(ArmyConfig config)
    {
        if (config == null)
        {
            return null;
        }
        ArsenalModel model = new ArsenalModel();
        model.res = config.res;
        model.res2 = config.res2;
        model.res3 = config.res3;
        return model;
    }
}
