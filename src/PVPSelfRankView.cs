using System.Collections.Generic;
using Dragon;

/// <summary>
/// The cross-server PVP ranking (ActivityCrossRankRes): the player's own rank and points, and the
/// lords ranked, one SundayPersonItem each.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class PVPSelfRankView : View
{
    private ScrollController scroll;
    private readonly List<ScrollData> rows = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("PVPMyRank");
        scroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        scroll.AddPrefab("SundayPersonItem", ResourceManager.instance.GetABResource("View", "SundayPersonItem"));
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("PVPSelfRankView");
    }

    protected override void Enable(params object[] data)
    {
        ActivityCrossRankRes res = (ActivityCrossRankRes)data[0];
        GetChild("Bottom/Lab_Rank").GetComponent<UILabel>().text = res.self == null || res.self.rank == 0
            ? LanguageManager.Instance.GetLanguage("PVPNoRank")
            : string.Format(LanguageManager.Instance.GetLanguage("PVPSelfRank"), res.self.rank, MathUtil.SetDiamondNum((long)res.self.score));
        scroll.SetParent(scroll.gameObject);
        rows.Clear();
        foreach (ActivityRank rank in res.ranks)
        {
            rows.Add(new ScrollData("SundayPersonItem", 602, 100, rank, 0, 0));
        }
        scroll.SetData(rows);
    }

    public override void Destroy()
    {
        scroll.Dispose();
        base.Destroy();
    }
}
