/// <summary>
/// Alliance technology row: one per type and level; next is the next level's id.
/// </summary>
public class AllianceTechConfig : Config
{
    public int id;
    public int type;
    public int level;
    public int next;
    public int point;
    public int order;
    /// <summary>
    /// The bonus, shown as is or as a percentage (param * 100).
    /// </summary>
    public float param;
    public int name;
    public int desc;
    public int icon;
    public int time;

    public AllianceTechConfig()
    {
        tableName = "AllianceTechConfig";
    }
}
