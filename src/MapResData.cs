/*
 * Map resource tile record. SetData copies the server entry, divides collect speed by 3600, and
 * stamps startTime and endTime from the current clock. Colloect and Current then project the
 * gathered and remaining amounts from elapsed time on every read. SetData ends by sending a
 * map-resources update message.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class MapResData
{
    public string resName;
    public string Icon;
    public MapFieldConfig config;
    public string nickname;
    public long uid;
    public int icon;
    public string gid;
    public string gname;
    public eResourceType type;
    public float collectSpeed;//资源每小时采集速度
    public float addSpeed;//资源领地派兵增加的速度
    public int hasCollectValue;//资源已经采集的值
    public double endTime;//收获结束倒计时
    public double startTime;//计时开始时间
    public float collectTime;//已经采集的时间

	public int resGross;
	public long ruid;
    public bool isProtect;//是否处于免战状态
    public bool isAntispy;//是否侦查保护
	public List<FinanceInfo> drop_resource;//资源掉落

    /// <summary>
    /// Clock elapsed since SetData plus the collecting time the server reported.
    /// </summary>
    private float CollectTime { get { return (float)(DatabaseManager.SysTimeMS - startTime + collectTime); } }
    /// <summary>
    /// After endTime, reports the full resGross rather than resGross minus the collected amount.
    /// </summary>
    public int Current { get { return endTime > DatabaseManager.SysTime ? this.resGross - this.Colloect : resGross; } }
    /// <summary>
    /// While endTime is ahead: elapsed time times total speed plus the already collected amount,
    /// rounded and clamped to 0..resGross; afterwards 0. Example: speed 0.5, add 0, elapsed 100,
    /// collected 20 gives 70.
    /// </summary>
    public int Colloect
    {
        get
        {
            if (this.endTime > DatabaseManager.SysTime)
            {     
                var current = Mathf.RoundToInt(this.CollectTime * (this.collectSpeed + this.addSpeed) + this.hasCollectValue);
                current = current > resGross ? resGross : current;
                current = current > 0 ? current : 0;
                return current;
            }
            return 0;
        }
    }

    public List<Soldier> armys = new List<Soldier>();
    public int mine_type;//神秘矿洞类型

    public void SetData(MapResource data,MapFieldConfig cfg)
    {
        config = cfg;
        if (config != null)
        {
            resName = LanguageManager.Instance.GetLanguage(config.name.ToString());
            type = (eResourceType)(byte)config.type;
            Icon = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
            uid = data.uid;
            gid = GameUtils.BytesToString(data.gid);
            nickname = GameUtils.BytesToString(data.nickname);
            gname = GameUtils.BytesToString(data.alliance_abbr);
            armys.Clear();
            // Soldiers are moved: copied into armys, then the server list is cleared.
            armys.AddRange(data.soldier);
            data.soldier.Clear();
            collectSpeed = (float)(data.collectSpeed) / 3600;
            // add_rate is per thousand of the base speed: rate 200 at 1.0 adds 0.2.
            addSpeed = (float)(data.add_rate) / (1000) * (this.collectSpeed);
            hasCollectValue = data.has_collected;
            startTime = DatabaseManager.SysTimeMS;
            collectTime = data.has_collect_time;
            endTime = data.endTime + DatabaseManager.SysTime;
            // Remaining plus already collected gives the gross, which caps Colloect.
            resGross = data.current + data.has_collected;
			ruid = data.ruid;
            icon = data.icon;
            isProtect = data.isProtect;
            isAntispy = data.isAntiSpy;
        }

        // Sent even when cfg is null and nothing was updated.
        Message.instance.Send((int)MessageID.UPDATE_MAP_RESOURCES);
    }
}
