/*
 * Alliance member row. SetInfo fills the head, name, position, power and weekly donation from one
 * AllianceMemberInfo, and colours the name and head by online and attack state. It also keeps the
 * uid, position, name and map position so that a tap can pass them, together with the selection
 * object, to onSelectedMember.
 */
using UnityEngine;
using Dragon;

public class UIMemberItem : MonoBehaviour
{
    #region god code
    [SerializeField]
    private GameObject _MemberIcon;
    [SerializeField]
    private UISprite _MemberIconWarning;
    [SerializeField]
    private UILabel _MemberNameLab;
    [SerializeField]
    private UILabel _PositionLab;
    [SerializeField]
    private UILabel _PowerLab;
    [SerializeField]
    private UIAtlas _ColorAtlas;
    [SerializeField]
    private UIAtlas _GreyAtlas;
    [SerializeField]
    private UISprite _itemBg;
    [SerializeField]
    private GameObject _OnlineObj;
    [SerializeField]
    private GameObject _OfflineObj;
    [SerializeField]
    private UILabel _DonatedLab;
    [SerializeField]
    private UILabel _DonatedValueLab;
    /// <summary>
    /// Not serialized. It is supplied by each SetInfo call and handed back on click.
    /// </summary>
    private GameObject _SelectedObj;

    private long _MemberId;
    private eAllianceStatus _Position;
    private string _MemberName;
    private Dragon.Position _pos;

    public delegate void OnSelectedMember(GameObject go, long id, eAllianceStatus position, string name, Dragon.Position pos);
    public OnSelectedMember onSelectedMember;

    private string _headIconName;
    void Start()
    {
        _DonatedLab.text = LanguageManager.Instance.GetLanguage("DONATE");
    }

    void OnClick()
    {
        if (onSelectedMember != null) onSelectedMember(_SelectedObj, _MemberId, _Position, _MemberName,_pos); ;
    }

    public void SetInfo(Dragon.AllianceMemberInfo data, GameObject selectedObj, bool isMyAlliance)
    {
        var isOnline = data.is_online;

        _MemberIcon.SetActive(true);//测试头像
        GameUtils.SetHead(data.header, data.uid, _MemberIcon, 76, true, 0, 0, false);
        _MemberIconWarning.enabled = false;


        // Kept separately so OnClick can report the name without reading the label.
        _MemberName = GameUtils.BytesToString(data.name);
        _MemberNameLab.text = GameUtils.BytesToString(data.name);
        _PositionLab.text = AlliancePosition((eAllianceStatus)data.position);

        _PowerLab.text = MathUtil.ResourceCountConversion((long)data.power);

        _SelectedObj = selectedObj;
        _MemberId = data.uid;
        _Position = (eAllianceStatus)data.position;
        _pos = data.pos;
        // The online and offline indicators and the name colour follow is_online only for the
        // player's own alliance. Members of other alliances always get the offline name colour.
        if (isMyAlliance)
        {
            _OnlineObj.SetActive(data.is_online);
            _OfflineObj.SetActive(!data.is_online);
            if (data.is_online)
            {
                _MemberNameLab.color = new Color(56 / 255f, 199 / 255f, 19 / 255f);
            }
            else
            {
                _MemberNameLab.color = new Color(223 / 255f, 202 / 255f, 148 / 255f);
            }


            // Checked last so an absent leader's colour overrides the online or offline colour set
            // just above.
            if (isMyAlliance && _Position == eAllianceStatus.Leader && DatabaseManager.AllianceDatabase.MyAllianceData.info.leader_absence)
            {
                _MemberNameLab.color = new Color(173 / 255f, 44 / 255f, 38 / 255f);
            }
        }
        else
        {
            _MemberNameLab.color = new Color(223 / 255f, 202 / 255f, 148 / 255f);
        }
        // A member under attack shows the warning sprite in place of the head. Otherwise both are
        // reset, because the same row may have shown the warning after an earlier SetInfo.
        if (data.under_atk)
        {
            _MemberIcon.SetActive(false);
            _MemberIconWarning.enabled = true;

        }
        else
        {
            _MemberIconWarning.enabled = false;
            _MemberIcon.SetActive(true);
            if (isMyAlliance)
            {
                // Assumes the head's first child has a child named Texture. That texture is tinted
                // white for an online member of the player's own alliance and black for everyone
                // else.
                _MemberIcon.transform.GetChild(0).Find("Texture").GetComponent<UITexture>().color = data.is_online ? Color.white : Color.black;
            }

            else
            {
                _MemberIcon.transform.GetChild(0).Find("Texture").GetComponent<UITexture>().color = Color.black;
            }


        }
        // week_score feeds the donated value label, formatted by MathUtil.SetDiamondNum.
        _DonatedValueLab.text = MathUtil.SetDiamondNum(data.week_score);
    }

    /// <summary>
    /// Same mapping as UIManageItem's: leader and assistant get their own keys, and every other
    /// status gets the member key.
    /// </summary>
    private string AlliancePosition(eAllianceStatus pos)
    {
        string _posStr = string.Empty;
        switch (pos)
        {
            case eAllianceStatus.Leader:
                _posStr = LanguageManager.Instance.GetLanguage("LEADER");
                break;
            case eAllianceStatus.Assistant:
                _posStr = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_2");
                break;
            default:
                _posStr = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_3");
                break;
        }
        return _posStr;
    }
    #endregion
}
