/// <summary>
/// Pairs a mission id with its configuration record and holds no logic.
/// </summary>
public class MissionData
{
    public int ID;
    public MissionConfig missionConfig;

    public MissionData(int id, MissionConfig cfg)
    {
        ID = id;
        missionConfig = cfg;
    }

}
