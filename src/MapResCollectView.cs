/*
 * Looks up the tile from the two integer coordinates passed to Enable and fills the fixed labels
 * once. A TimerManager entry, whose id is kept in timeId, then redraws the collected, remaining
 * and time labels every second, and Dormancy removes that entry.
 */
using UnityEngine;

/// <summary>
/// The player's own gathering on a resource field (the Details of its tile's menu): what is gathered
/// so far, what is left, the speed, the time to the end and the soldiers there, counted on each second;
/// Back closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapResCollectView : View
{
    private MapResData res;
    /// <summary>
    /// A value of -1 means no timer is registered, so Remove runs at most once for each Add.
    /// </summary>
    private int timeId = -1;

    protected override void Start()
    {
        UIEventListener.Get(GetChild("Center/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        MapData mapData = DatabaseManager.MapDatabase.GetMapData((int)data[0], (int)data[1], false);
        res = mapData == null ? null : mapData.mapRes;
        // With no tile resource or config, the labels are left as they were and no timer starts,
        // so Refresh never runs on a null res.
        if (res == null || res.config == null)
        {
            return;
        }
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = res.resName + " Lv." + res.config.level;
        // The speed sum is multiplied by 3600 and rounded; for example, 0.5 + 0.1 shows 2160.
        GetChild("Center/Lab_Speed").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceResource_CollectSpeedTitle") + " "
            + string.Format(LanguageManager.Instance.GetLanguage("MapCollectSpeed"), Mathf.RoundToInt((res.collectSpeed + res.addSpeed) * 3600));
        int soldiers = 0;
        for (int i = 0; i < res.armys.Count; i++) soldiers += res.armys[i].soldier_num;
        GetChild("Center/Lab_Soldiers").GetComponent<UILabel>().text = string.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("SOLDIER_COUNT"), soldiers);
        // This first call fills the labels at once instead of after the first tick.
        Refresh(0);
        timeId = TimerManager.instance.Add(Refresh, 1f, int.MaxValue, true);
    }

    protected override void Dormancy()
    {
        if (timeId != -1)
        {
            TimerManager.instance.Remove(timeId);
            timeId = -1;
        }
    }

    private void Refresh(int value)
    {
        GetChild("Center/Lab_Collected").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceResource_CollectTitle") + " " + res.Colloect;
        GetChild("Center/Lab_Remain").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("AllianceResource_RamainTitle"), res.Current, res.resGross);
        // The time left is endTime minus server time, clamped at zero so an overdue end shows zero
        // rather than a negative span.
        GetChild("Center/Lab_Time").GetComponent<UILabel>().text = TimerUtil.SecondsToFormatTime(Mathf.Max(0, (float)(res.endTime - DatabaseManager.SysTime)));
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapResCollectView");
    }
}
