using System.Collections.Generic;
using Dragon;

/// <summary>
/// The alliances ranked by their Sunday points (ActivityRankRes), one SundayAllianceItem each.
/// PVPSelfRankView is the same list of ranks for the lords.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceSundayRankView : View
{
    private ScrollController scroll;
    private readonly List<ScrollData> rows = new List<ScrollData>();

    /// <summary>The title's LanguageConfig key.</summary>
    protected virtual string TitleKey { get { return "AllianceSundayRank"; } }

    /// <summary>The row prefab (View) each rank takes.</summary>
    protected virtual string ItemName { get { return "SundayAllianceItem"; } }

    protected override void Start()
    {
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(TitleKey);
        scroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        scroll.AddPrefab(ItemName, ResourceManager.instance.GetABResource("View", ItemName));
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView(GetType().Name);
    }

    protected override void Enable(params object[] data)
    {
        SetRanks(((ActivityRankRes)data[0]).ranks);
    }

    /// <summary>One row per rank.</summary>
    protected void SetRanks(List<ActivityRank> ranks)
    {
        scroll.SetParent(scroll.gameObject);
        rows.Clear();
        foreach (ActivityRank rank in ranks)
        {
            rows.Add(new ScrollData(ItemName, 602, 100, rank, 0, 0));
        }
        scroll.SetData(rows);
    }

    public override void Destroy()
    {
        scroll.Dispose();
        base.Destroy();
    }
}
