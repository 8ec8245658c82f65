/// <summary>
/// The two VIP level labels: the level shown and the one after it.
/// </summary>
public class LevelGroup
{
    private UILabel curLevel;
    private UILabel nextLevel;

    public LevelGroup(UILabel curLevel, UILabel nextLevel)
    {
        this.curLevel = curLevel;
        this.nextLevel = nextLevel;
    }

    public void SetLevelGroup(int current, int next)
    {
        curLevel.text = "VIP" + current;
        nextLevel.text = "VIP" + next;
    }
}
