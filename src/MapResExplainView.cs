using UnityEngine;

/// <summary>
/// What a resource field on the world map is (the About of its tile's menu): its kind and level, what
/// is left of it, its gathering speed and who gathers there; a tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapResExplainView : View
{
    protected override void Start()
    {
        GetChild("Center/Lab_Content").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MapResExplain");
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        MapData mapData = DatabaseManager.MapDatabase.GetMapData((int)data[0], (int)data[1], false);
        if (mapData == null || mapData.mapRes == null || mapData.mapRes.config == null)
        {
            return;
        }
        MapResData res = mapData.mapRes;
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = res.resName + " Lv." + res.config.level;
        GetChild("Center/Lab_Remain").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("AllianceResource_RamainTitle"), res.Current, res.config.capacity);
        GetChild("Center/Lab_Speed").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceResource_CollectSpeedTitle") + " "
            + string.Format(LanguageManager.Instance.GetLanguage("MapCollectSpeed"), res.config.collectSpeed);
        string owner = string.IsNullOrEmpty(res.gname) ? res.nickname : string.Format("({0}){1}", res.gname, res.nickname);
        GetChild("Center/Lab_Owner").GetComponent<UILabel>().text = res.uid == 0 ? string.Empty
            : string.Format(LanguageManager.Instance.GetLanguage("MapResGatherer"), owner);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapResExplainView");
    }
}
