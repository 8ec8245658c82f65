/// <summary>
/// Row type for the ChestConfig table. ConfigManager fills its fields, including the float chance,
/// from matching header columns.
/// </summary>
public class ChestConfig : Config
{
    public int id;
    public int team;
    public int type;
    public int item;
    public int num;
    public int overTimes;
    public int price;
    public float chance;
    public int icon;
	public ChestConfig()
	{
		tableName = "ChestConfig";
	}
}
