/*
 * Renders one alliance ranking row in the scroll list. Awake caches the child widgets once.
 * SetData fills the name, leader, score, flag and rank from the ActivityRank carried in the
 * ScrollData, then shows the row. Clear hides the row before handing over to the base scroll item.
 */
using Dragon;
using UnityEngine;

public class SundayAllianceItem : ScrollItem
{
    private Vector3 _toPos;
    private TweenPosition _tween;
    private UIPlayTween _playtween;
    private Dragon.RankUser userInfo;
    private GameObject _SpHead;
    private GameObject _AllianceItem;
    private UISprite _SpRankA;
    private UILabel _LabRankA;
    private UISprite _SpFlagA;
    private UISpriteAnimation _IconAniA;
    private UILabel _LabAllianceNameA;
    private UILabel _LabMemberNumA;
    private UILabel _LabPowerA;

    private void Awake()
    {
        _SpRankA = this.transform.Find("SpRank").GetComponent<UISprite>();
        _LabRankA = this.transform.Find("LabRank").GetComponent<UILabel>();
        _SpFlagA = this.transform.Find("SpFlag").GetComponent<UISprite>();
        _IconAniA = _SpFlagA.transform.Find("IconAni").GetComponent<UISpriteAnimation>();
        _LabAllianceNameA = this.transform.Find("LabAllianceName").GetComponent<UILabel>();
        _LabMemberNumA = this.transform.Find("LabMemberNum").GetComponent<UILabel>();
        _LabPowerA = this.transform.Find("LabPower").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        // The payload must be an ActivityRank; any other type leaves _data null, and the next line
        // then throws.
        ActivityRank _data = data.data as ActivityRank;
        int rankIndex = (int)_data.rank;
        _LabAllianceNameA.text = GameUtils.BytesToString(_data.name);
        _LabMemberNumA.text = LanguageManager.Instance.GetLanguage("LEADER") + ":" + GameUtils.BytesToString(_data.lader_name);
        // The score is cast to long before the shortened-count formatting is applied.
        _LabPowerA.text = MathUtil.ResourceCountConversion((long)_data.score);

        _SpFlagA.spriteName = _data.icon.ToString();
        int Aindex = DatabaseManager.AllianceDatabase.getFlagIdx(_data.icon);
        // Uses the same "0"-prefix scheme as the view's own-alliance footer, so flag index 7 gives
        // "07".
        _IconAniA.namePrefix = "0" + Aindex;

        _SpRankA.spriteName = "rankingdiorg";
        // The rank is shown as received; the row order comes from the list the view sorted.
        _LabRankA.text = rankIndex.ToString();

        this.gameObject.SetActive(true);
    }

    public override void Clear()
    {
        this.gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
