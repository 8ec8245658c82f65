/// <summary>
/// One rank row of an event's rank rewards: its place, the rank it reaches, the reward mail id
/// and whether it is the PVP rank list.
/// </summary>
public class SundayData
{
    public int index;
    public int target;
    public int Award;
    public bool isPVP;

    public SundayData(int index, int target, int award, bool isPVP)
    {
        this.index = index;
        this.target = target;
        this.Award = award;
        this.isPVP = isPVP;
    }
}
