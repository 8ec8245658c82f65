/*
 * Donation-list row that fills in a member's name and position labels, shows or hides its details
 * button, and forwards clicks on that button to the clickBtn delegate with the row's transform.
 */
using UnityEngine;

public class UIDontateItem : UIScrollViewItem
{
    /// <summary>
    /// 会员头像
    /// </summary>
    [SerializeField]
    private UISprite _MemberIcon;

    /// <summary>
    /// 排行榜名次
    /// </summary>
    [SerializeField]
    private UILabel _RankIndexLab;

    /// <summary>
    /// 成员名称
    /// </summary>
    [SerializeField]
    private UILabel _MemberNameLab;
    /// <summary>
    /// 成员职务
    /// </summary>
    [SerializeField]
    private UILabel _PositionLab;

    /// <summary>
    /// 当日捐献值
    /// </summary>
    [SerializeField]
    private UILabel _DayDonate;
    /// <summary>
    /// 历史捐献值
    /// </summary>
    [SerializeField]
    private UILabel _HistoryDonate;
    /// <summary>
    /// 详情按钮
    /// </summary>
    [SerializeField]
    private GameObject _Btn;
    public delegate void ClickBtnDelegate(Transform trans);
    public ClickBtnDelegate clickBtn;
    private Transform _Transform;
    protected override void Awake()
    {
        // The transform is cached here because Init resolves its child widgets through it, so Init
        // only works after Awake has run.
        _Transform = transform;
        UIEventListener.Get(_Btn).onClick = OnClickBtn;
    }

    void OnClickBtn(GameObject go)
    {

        // Does nothing when no listener is assigned. The listener gets this row's transform so it
        // can tell which row was tapped.
        if (clickBtn != null) clickBtn(this.transform);
    }
    private void Init()
    {
        _MemberIcon = _Transform.Find("Icon").GetComponent<UISprite>();
        _MemberNameLab = _Transform.Find("Name").GetComponent<UILabel>();
        _RankIndexLab = _Transform.Find("Index").GetComponent<UILabel>();
        _PositionLab = _Transform.Find("Position").GetComponent<UILabel>();
        _DayDonate = _Transform.Find("DayValue").GetComponent<UILabel>();
        _HistoryDonate = _Transform.Find("HistoryValue").GetComponent<UILabel>();
    }

    /// <summary>
    /// This overload lets the caller hide the details button, while the single-argument overload
    /// below always shows it.
    /// </summary>
    public void SetInfo(Dragon.AllianceMemberInfo data, bool showBtn)
    {
        _MemberNameLab.text = GameUtils.BytesToString(data.name);
        _PositionLab.text = AlliancePosition((eAllianceStatus)data.position);
        _Btn.SetActive(showBtn);
    }
    public void SetInfo(Dragon.AllianceMemberInfo data)
    {
        SetInfo(data, true);
    }

    /// <summary>
    /// Leader and assistant map to their own fixed Chinese labels. Every other status, including
    /// unknown values cast from data.position, falls back to the member label.
    /// </summary>
    private string AlliancePosition(eAllianceStatus pos)
    {
        string _posStr = string.Empty;
        switch (pos)
        {
            case eAllianceStatus.Leader:
                _posStr = "盟主";
                break;
            case eAllianceStatus.Assistant:
                _posStr = "副盟主";
                break;
            default:
                _posStr = "成员";
                break;
        }
        return _posStr;
    }
}
