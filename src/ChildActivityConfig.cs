/// <summary>
/// Row type for the ChildActivityConfig table. Its string and int columns are filled by matching
/// field names.
/// </summary>
public class ChildActivityConfig : Config
{
    public int id;
    public string reward;
    public int type;
    public string targetSTR;
    public int target;
    public int drop;
	public ChildActivityConfig()
	{
		tableName = "ChildActivityConfig";
	}
}
