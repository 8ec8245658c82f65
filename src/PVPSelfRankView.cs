using Dragon;

/// <summary>
/// The cross-server PVP ranking (ActivityCrossRankRes): the player's own rank and points, and the
/// lords ranked, one SundayPersonItem each (AllianceSundayRankView's list).
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class PVPSelfRankView : AllianceSundayRankView
{
    protected override string TitleKey { get { return "PVPMyRank"; } }

    protected override string ItemName { get { return "SundayPersonItem"; } }

    protected override void Enable(params object[] data)
    {
        ActivityCrossRankRes res = (ActivityCrossRankRes)data[0];
        GetChild("Bottom/Lab_Rank").GetComponent<UILabel>().text = res.self == null || res.self.rank == 0
            ? LanguageManager.Instance.GetLanguage("PVPNoRank")
            : string.Format(LanguageManager.Instance.GetLanguage("PVPSelfRank"), res.self.rank, MathUtil.SetDiamondNum((long)res.self.score));
        SetRanks(res.ranks);
    }
}
