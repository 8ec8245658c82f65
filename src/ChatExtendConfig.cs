/// <summary>
/// Row type for the ChatExtendConfig table, filled by ConfigManager by matching field names to
/// headers.
/// </summary>
public class ChatExtendConfig : Config
{
    public int id;
    public string text;
    public int expend;
    public int name;
    public int icon;
	public ChatExtendConfig()
	{
		tableName = "ChatExtendConfig";
	}
}
