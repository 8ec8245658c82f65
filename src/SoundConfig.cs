/// <summary>
/// One SoundConfig table row, holding an id, a name and a priority.
/// </summary>
public class SoundConfig : Config
{
    public int id;
    public string name;
    public int priority;
    public SoundConfig()
    {
        tableName = "SoundConfig";
    }
}
