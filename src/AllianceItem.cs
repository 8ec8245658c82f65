/*
 * Renders one row of an alliance ranking list from a RankAlliance payload. Awake caches the child
 * widgets and starts with the top-three badge hidden and its medal cleared. SetData fills the
 * alliance name, leader nickname, honor (formatted through MathUtil.SetDiamondNum) and flag sprite
 * and animation. It then shows either a medal or a numbered rank, plus an arrow and count for the
 * rank change since the last ranking.
 */
using UnityEngine;
using Dragon;


public class AllianceItem : ScrollItem
{
    GameObject _AllianceItem;
    //联盟数据
    UISprite _SpRankA;
    UILabel _LabRankA;
    UISprite _SpChangeA;
    UILabel _LabChangeA;
    UILabel _LabNoChangeA;
    UISprite _SpFlagA;
    UISpriteAnimation _IconAniA;
    UILabel _LabAllianceNameA;
    UILabel _LabMemberNumA;
    UILabel _LabPowerA;
    TweenPosition _tween;
    UIPlayTween _playtween;
    RankUser userInfo;
    private Vector3 _toPos;
    private GameObject _SpHead;
    private UISprite _top3Sprite;
    private GameObject _top3Bg;

    void Awake()
    {
        _SpRankA = transform.Find("SpRank").GetComponent<UISprite>();
        _LabRankA = transform.Find("LabRank").GetComponent<UILabel>();
        _SpChangeA = transform.Find("SpChange").GetComponent<UISprite>();
        _LabChangeA = transform.Find("LabChange").GetComponent<UILabel>();
        _LabNoChangeA = transform.Find("LabNoChange").GetComponent<UILabel>();

        _SpFlagA = transform.Find("SpFlag").GetComponent<UISprite>();
        _IconAniA = _SpFlagA.transform.Find("IconAni").GetComponent<UISpriteAnimation>();
        _LabAllianceNameA = transform.Find("LabAllianceName").GetComponent<UILabel>();
        _LabMemberNumA = transform.Find("LabMemberNum").GetComponent<UILabel>();
        _LabPowerA = transform.Find("LabPower").GetComponent<UILabel>();
        _top3Sprite = transform.Find("SprTop3Icon").GetComponent<UISprite>();
        _top3Bg = transform.Find("SprTop3").gameObject;
        _top3Bg.SetActive(false);
        _top3Sprite.spriteName = string.Empty;
    }

    public override void SetData(ScrollData data)
    {
        RankAlliance alliance = data.data as RankAlliance;

        int rankNow = alliance.rank_now;
        int rankLast = alliance.rank_last;

        _LabAllianceNameA.text = GameUtils.BytesToString(alliance.aname);
        _LabMemberNumA.text = LanguageManager.Instance.GetLanguage("LEADER") + ":" + GameUtils.BytesToString(alliance.nickname);
        _LabPowerA.text = MathUtil.SetDiamondNum(alliance.honor);
        _SpFlagA.spriteName = alliance.icon.ToString();
        var _flagIdx = DatabaseManager.AllianceDatabase.getFlagIdx(alliance.icon);
        // The animation prefix is "0" followed by the flag index, so index 5 gives "05" and index
        // 12 gives "012".
        _IconAniA.namePrefix = "0" + _flagIdx;

        // Ranks 1 to 3 show the top-three background with a gold, silver or bronze medal and clear
        // both the rank sprite and the rank text. A rank of 0 or below also enters this branch but
        // sets no medal, so it keeps whatever sprite name was there before.
        if (rankNow <= 3)
        {
            _SpRankA.spriteName = string.Empty;
            _top3Bg.SetActive(true);
            if (rankNow == 1)
                _top3Sprite.spriteName = "ico_gold";
            else if (rankNow == 2)
                _top3Sprite.spriteName = "ico_yin";
            else if (rankNow == 3)
                _top3Sprite.spriteName = "ico_tong";
            _LabRankA.text = string.Empty;
        }
        else
        {
            _SpRankA.spriteName = "rankingdiorg";
            _top3Sprite.spriteName = string.Empty;
            _LabRankA.text = rankNow.ToString();
            _top3Bg.SetActive(false);
        }


        // A lower rank number is better, so a negative difference means the alliance climbed. For
        // example, last 10 and now 7 gives -3, shown as a green up arrow with "3". The difference
        // is clamped to ±999, and a rank_last of 0 forces the no-change display.
        int num = rankNow - rankLast;
        num = Mathf.Clamp(num, -999, 999);
        if (rankLast == 0)
        {
            num = 0;
        }
        if (num < 0)
        {
            _SpChangeA.enabled = true;
            _SpChangeA.spriteName = "icon_up";
            _LabChangeA.color = Color.green;
            _LabChangeA.text = Mathf.Abs(num).ToString();
            _LabNoChangeA.enabled = false;
            _LabChangeA.enabled = true;
        }
        else if (num > 0)
        {
            _SpChangeA.enabled = true;
            _SpChangeA.spriteName = "icon_down";
            _LabChangeA.color = Color.red;
            _LabChangeA.text = Mathf.Abs(num).ToString();
            _LabNoChangeA.enabled = false;
            _LabChangeA.enabled = true;
        }
        else
        {
            // A zero change hides both the arrow and the number and shows only the no-change
            // label.
            _SpChangeA.enabled = false;
            _LabChangeA.enabled = false;
            _LabNoChangeA.enabled = true;
        }

        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
