/// <summary>
/// Row type for the GuideConfig table, filled by ConfigManager through field-name matching.
/// </summary>
public class GuideConfig:Config
{
    public int id;
    /// <summary>
    /// frontId and nextId are plain ints, and nothing here checks that they refer to existing rows.
    /// </summary>
    public int frontId;
    public int nextId;
    public int type;
    public string role;
    public string msg;
    public int clickAny;
    public int scene;
    public int groupId;
    public int buildingId;
    public int taskId;
    public int direction;
    public int distance;
    public string windowName;
    public GuideConfig()
    {
        this.tableName = "GuideConfig";
    }
}
