/// <summary>
/// Achievement row; reward is in diamonds and gift a GiftConfig id (0 hides either).
/// </summary>
public class AchievementConfig : Config
{
    public int id;
    public int name;
    public int desc;
    public int group;
    public int starlv;
    public int reward;
    public int gift;

    public AchievementConfig()
    {
        tableName = "AchievementConfig";
    }
}
