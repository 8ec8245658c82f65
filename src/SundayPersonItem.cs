/*
 * Renders one player ranking row. Awake caches the head, rank, name and score widgets. SetData
 * fills them from the ActivityRank payload and shows the row, and Clear hides the row before the
 * base scroll item's own cleanup.
 */
using Dragon;
using UnityEngine;

public class SundayPersonItem : ScrollItem, IMessage
{
    private UISprite _SpRankP;
    private UILabel _LabRankP;
    private UILabel _LabNameP;
    private UILabel _LabPowerP;
    private UILabel _LabLikeP;
    private TweenPosition _tween;
    private UIPlayTween _playtween;
    private Dragon.ActivityRank userInfo;
    private GameObject _SpHead;

    private void Awake()
    {
        _SpHead = this.transform.Find("SpHead").gameObject;
        _SpRankP = this.transform.Find("SpRank").GetComponent<UISprite>();
        _LabRankP = this.transform.Find("LabRank").GetComponent<UILabel>();
        _LabNameP = this.transform.Find("LabName").GetComponent<UILabel>();
        _LabPowerP = this.transform.Find("LabPower").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        // userInfo keeps the payload of the last SetData call.
        userInfo = data.data as Dragon.ActivityRank;
        _LabNameP.text = GameUtils.BytesToString(userInfo.name);
        _LabPowerP.text = MathUtil.ResourceCountConversion((long)userInfo.score);
        // Builds the head picture from the icon and uid at size 70.
        GameUtils.SetHead(userInfo.icon, userInfo.uid, _SpHead, 70);

        _SpRankP.spriteName = "rankingdiorg";
        // Shows the rank field exactly as it arrives in the payload.
        _LabRankP.text = userInfo.rank.ToString();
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

    public void RecvMsg(int cmd, params object[] data)
    {

    }
}
