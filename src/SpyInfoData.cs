/*
 * Wraps a SpyInfo, deriving a string id from its spy_id and exposing its time_stamp.
 */
using Dragon;

public class SpyInfoData
{
    public string id;
    public SpyInfo data;

    public SpyInfoData(SpyInfo data)
    {
        this.data = data;
        id = GameUtils.GetHashCode(data.spy_id);
    }

    public int time_stamp {
        get {
            return data.time_stamp;
        }
    }
}
