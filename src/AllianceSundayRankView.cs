using System.Collections.Generic;
using Dragon;

/// <summary>
/// The alliances ranked by their Sunday points (ActivityRankRes), one SundayAllianceItem each.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceSundayRankView : View
{
    private ScrollController scroll;
    private readonly List<ScrollData> rows = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSundayRank");
        scroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        scroll.AddPrefab("SundayAllianceItem", ResourceManager.instance.GetABResource("View", "SundayAllianceItem"));
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("AllianceSundayRankView");
    }

    protected override void Enable(params object[] data)
    {
        scroll.SetParent(scroll.gameObject);
        rows.Clear();
        foreach (ActivityRank rank in ((ActivityRankRes)data[0]).ranks)
        {
            rows.Add(new ScrollData("SundayAllianceItem", 602, 100, rank, 0, 0));
        }
        scroll.SetData(rows);
    }

    public override void Destroy()
    {
        scroll.Dispose();
        base.Destroy();
    }
}
