/// <summary>
/// Row type for the ChatFaceConfig table, filled by ConfigManager by matching field names to
/// headers.
/// </summary>
public class ChatFaceConfig : Config
{
    public int id;
    public int frameRate;
    public string text;
	public ChatFaceConfig()
	{
		tableName = "ChatFaceConfig";
	}
}
