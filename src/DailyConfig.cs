/// <summary>
/// Daily task row; type is the eTaskSkip of the task's shortcut.
/// </summary>
public class DailyConfig : Config
{
    public int id;
    public int name;
    public int desc;
    public int type;
    public int score;

    public DailyConfig()
    {
        tableName = "DailyConfig";
    }
}
