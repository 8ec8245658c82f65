/*
 * Row in the alliance management menu. SetManageType uses one eManageType to pick which controls
 * the row shows, its localized text and its icon, and SetPoint adds a count badge only for
 * AllianceApply. The OpenCall row flips its own open and closed marks and tells the server. The
 * PowerRequired row keeps its input and a formatted display label in step through
 * SetFormatedPowerStr. Clicks on the row itself go to onClickItem with the row's type.
 */
using UnityEngine;
using Dragon;

public class UIManageItem : MonoBehaviour
{
    #region god code
    [SerializeField]
    private GameConstans.eManageType _ManageType = GameConstans.eManageType.None;
    [SerializeField]
    private UIWidget _widget;
    [SerializeField]
    private UILabel _ShowDecLab;

    [SerializeField]
    private GameObject _CallObject;
    [SerializeField]
    private GameObject _OpenCallMark;
    [SerializeField]
    private GameObject _CloseCallMark;
    [SerializeField]
    private GameObject _RightArrow;
    [SerializeField]
    private GameObject _PublicSetBtn;
    [SerializeField]
    private UIInput _Input;

    [SerializeField]
    private UISprite _mIcon;

    [SerializeField]
    UISprite _mSprPoint;
    [SerializeField]
    UILabel _mLabPoint;

    [SerializeField]
    private UILabel _inputLabel;
    [SerializeField]
    private UILabel _inputShowLabel;

    public OnClickItem onClickItem;
    public delegate void OnClickItem(GameConstans.eManageType type);

    private bool _IsOpenCall;
    public bool isOpenCall { get { return _IsOpenCall; } }
    /// <summary>
    /// Reads the raw input text and returns 0 when it is empty. The parsing is done by the ToInt
    /// extension.
    /// </summary>
    public int requiredPower
    {
        get
        {
            string str = _Input.value;
            if (!string.IsNullOrEmpty(str))
            {
                return str.ToInt();
            }
            else
                return 0;
        }
    }

    /// <summary>
    /// Only updates the marks and the cached flag. Sending the new state to the server is left to
    /// OnClickPublickBtn.
    /// </summary>
    public void SetOpenCall(bool open)
    {
        _OpenCallMark.SetActive(open);
        _CloseCallMark.SetActive(!open);
        _IsOpenCall = open;
    }

    /// <summary>
    /// Keeps two copies in step: the input holds the plain number, and the display label shows
    /// MathUtil.SetDiamondNum's formatting of it.
    /// </summary>
    public void SetRequiredPower(int power)
    {
        if (!string.IsNullOrEmpty(power.ToString()))
        {
            _Input.value = power.ToString();
            string formatedStr = MathUtil.SetDiamondNum(power.ToString().ToInt());
            _inputShowLabel.text = formatedStr;
        }
        else
        {
            _Input.value = "0";
            _inputShowLabel.text = "0";
        }

    }

    public GameConstans.eManageType manageType { get { return _ManageType; } }

    public void SetPoint(GameConstans.eManageType type)
    {
        // mtype starts as AllianceApply and only takes the type for that same case, so the badge
        // can only show on an AllianceApply row whose count is above zero. Example: AllianceApply
        // with 3 pending shows a badge with 3, while an Invite row hides the badge but still
        // writes the AllianceApply count into the label.
        ePointType ptype = ePointType.AllianceApply;
        GameConstans.eManageType mtype = GameConstans.eManageType.AllianceApply;
        switch (type)
        {
            case GameConstans.eManageType.AllianceApply:
                ptype = ePointType.AllianceApply;
                mtype = type;
                break;

            default:
                break;
        }
        int num = DatabaseManager.TrackPointDatabase.GetPoint(ptype);
        _mLabPoint.text = num.ToString();
        _mSprPoint.gameObject.SetActive(type == mtype && num>0);
    }

    public void SetManageType(GameConstans.eManageType type, int memberCnt)
    {
        _ManageType = type;
        // Only OpenCall shows the call toggle and its button, and only PowerRequired shows the
        // input. The arrow appears on every type except OpenCall, PowerRequired and Quit.
        _CallObject.SetActive(type == GameConstans.eManageType.OpenCall);
        _PublicSetBtn.SetActive(type == GameConstans.eManageType.OpenCall);
        _RightArrow.SetActive(type != GameConstans.eManageType.OpenCall && type != GameConstans.eManageType.PowerRequired&&type != GameConstans.eManageType.Quit);
        _Input.gameObject.SetActive(type == GameConstans.eManageType.PowerRequired);

        _mIcon.atlas = ResourceManager.instance.GetAtlas("NAlliance", "NAlliance");
        // Types missing from the switch below keep whatever text and icon the row already had.
        SetPoint(type);
        switch (type)
        {
            case GameConstans.eManageType.OpenCall:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("OPEN_CALL");
                _mIcon.spriteName = "ico_ail_zhaomu";
                break;
            case GameConstans.eManageType.PowerRequired:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17") + "≥";
                // The PowerRequired row hides the input's own label, leaving the formatted display
                // label to show the value, and grows to a height of 120.
                _inputLabel.enabled = false;
                _widget.height = 120;
                _mIcon.spriteName = "ico_ail_zhanli";
                break;
            case GameConstans.eManageType.AllianceApply:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_APPLY");
                _mIcon.spriteName = "ico_ail_shenqing";
                break;
            case GameConstans.eManageType.AllianceHelp:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_HELP");
                _mIcon.spriteName = "ico_ail_help";
                break;
            case GameConstans.eManageType.AllianceDynamics:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("AllianceDynamics");
                _mIcon.spriteName = "ico_ail_dongtai";
                break;
            case GameConstans.eManageType.Invite:
                _ShowDecLab.color = Color.green;
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN");
                _mIcon.spriteName = "ico_ail_tianjiachengyuan";
                break;
            case GameConstans.eManageType.ModifyTitle:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("MODIFY_TITLE");
                _mIcon.spriteName = "ico_ail_mingcheng";
                break;
            case GameConstans.eManageType.ModifyDeclaration:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ModifyExternalDeclar");//修改外宣
                _mIcon.spriteName = "ico_ail_xuanyan";
                break;
            case GameConstans.eManageType.ModifyFlag:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("MODIFY_FLAG");
                _mIcon.spriteName = "ico_ail_qizhi";
                break;
            case GameConstans.eManageType.ModifyLanguage:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ChoiceLanguage");
                _mIcon.spriteName = "ico_ail_xuanyan";
                break;
            case GameConstans.eManageType.DonateRank:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("DONATE_RANK");
                _mIcon.spriteName = "ico_ail_juanxian";
                break;
            case GameConstans.eManageType.ModifyShortName:
                _ShowDecLab.text = LanguageManager.Instance.GetLanguage("MODIFY_SHORT_NAME");
                _mIcon.spriteName = "ico_ail_mingcheng";
                break;
            case GameConstans.eManageType.Quit:
                // A sole member, with a memberCnt of 1 or less, gets the ALLIANCE_NEWS_MSG18 text
                // instead of the quit text.
                if (memberCnt > 1)
                    _ShowDecLab.text = LanguageManager.Instance.GetLanguage("QUIT_ALLIANCE");
                else
                    _ShowDecLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG18");
                break;
        }
    }

    void Start()
    {
        // Adds to, rather than replaces, any click handler already on the button.
        UIEventListener.Get(_PublicSetBtn).onClick += OnClickPublickBtn;

        EventDelegate.Add(_Input.onChange, SetFormatedPowerStr);//改变战力值文本label
    }

    private void SetFormatedPowerStr()
    {
        // Example: typing 1500 shows SetDiamondNum(1500) in the display label. A value that
        // formats to 0 clears the input, so the field does not keep a lone 0, while the display
        // label shows 0.
        if (!string.IsNullOrEmpty(_Input.value))
        {
            string formatedStr = MathUtil.SetDiamondNum(_Input.value.ToInt());

            _inputShowLabel.text = formatedStr;
            if (formatedStr == "0")
            {
                _Input.value = string.Empty;//菊花自动填回0值特殊处理
            }
        }
        else
        {
            _Input.value = string.Empty;//强制清空字符
            _inputShowLabel.text = "0";
        }
    }

    private void OnClickPublickBtn(GameObject go)
    {

        // Flips the local state and marks first and then sends the new state without waiting for a
        // reply, so the row shows it before the server answers.
        bool _isOpen = isOpenCall;
        _isOpen = !_isOpen;
        SetOpenCall(_isOpen);


        Client.Instance.ClientSender.AllianceOpenCall(_isOpen);
    }

    /// <summary>
    /// Handles NGUI's OnClick message for the row. The row's type is passed on so one handler can
    /// serve every row.
    /// </summary>
    void OnClick()
    {
       
        if (onClickItem != null) onClickItem(_ManageType);

    }

    /// <summary>
    /// Maps leader and assistant to their own localized keys, and every other status to the plain
    /// member key.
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
