/*
 * Composes an alliance mail with a title and a content field. Every edit re-checks the fields
 * through IsLegal, a non-empty and byte-count limit check, and shows the active send button only
 * while both pass; otherwise the grey one shows. The grey button only reports empty fields through
 * alerts. The active one sends the request, as a single mail to sendUid when opened as a reply or
 * as a group mail otherwise.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceMailView : View,IMessage
{
    private const int INPUT_TITLE_LIMITED_LENGTH = 50;

    private const int INPUT_CONTENT_LIMITED_LENGTH = 1000;

    private UILabel _LabTitle;

    private UILabel _LabSend;

    private UILabel _LabSendGrey;

    private UILabel _LabReceive;

    private UILabel _LabContent;

    private  UIScrollBar _BarContent;

    private GameObject _BtnSend;

    private GameObject _BtnSendGrey;

    private GameObject _BtnBack;

    private Transform _CenterTrans;

    private UIInput _InputTitle;
    
    private UIInput _InputContent;

    private UILabel labContent;

    private UISprite inputHeight;
    
    private bool _titleRight;

    private bool _contentRight;

    private string sendName = string.Empty;

    private long sendUid;

    private bool isSingleSend;

    private UIScrollView scroll;

    protected override void Start()
    {
        _LabTitle           = GetChild("Top/TitleSprite/Lbl_Title").GetComponent<UILabel>();

        _LabSend            = GetChild("Bottom/Btn_Send/Lbl_Send").GetComponent<UILabel>();

        _LabSendGrey        = GetChild("Bottom/Btn_SendGrey/Lbl_Send").GetComponent<UILabel>();

        _LabReceive         = GetChild("Center/Inp_Title/Label").GetComponent<UILabel>();

        _LabContent         = GetChild("Center/Inp_Content/scrollView/LabPar/Label").GetComponent<UILabel>();

        _InputTitle         = GetChild("Center/Inp_Title").GetComponent<UIInput>();

        _InputContent       = GetChild("Center/Inp_Content").GetComponent<UIInput>();

        inputHeight         = _InputContent.GetComponent<UISprite>();

        labContent          = GetChild("Center/Inp_Content/scrollView/LabPar/Label").GetComponent<UILabel>();

        _BarContent         = GetChild("Center/scrollBar").GetComponent<UIScrollBar>();

        scroll              = GetChild("Center/Inp_Content/scrollView").GetComponent<UIScrollView>();

        _CenterTrans        = GetChild("Center").transform;

        _BtnBack            = GetChild("Top/Btn_Back");

        _BtnSend            = GetChild("Bottom/Btn_Send");

        // The active button starts hidden so nothing can be sent before the fields pass the change
        // checks.
        _BtnSend.SetActive(false);

        _BtnSendGrey        = GetChild("Bottom/Btn_SendGrey");

        _LabSend.text       = LanguageManager.Instance.GetLanguage("SendMail");

        _LabSendGrey.text   = LanguageManager.Instance.GetLanguage("SendMail");

        UIEventListener.Get(_BtnBack).onClick += OnClickBack;

        UIEventListener.Get(_BtnSend).onClick += OnClickSendMail;

        UIEventListener.Get(_BtnSendGrey).onClick += OnClickSend;

        _InputTitle.onValidate = OnTitleValidate;

        _InputContent.onValidate = OnContentValidate;

        EventDelegate.Add(_InputTitle.onChange, OnChangeTitle);
        
        EventDelegate.Add(_InputContent.onChange, OnChangeContent);



        
    }

    /// <summary>
    /// With data the view opens as a reply: data[0] is the recipient uid as a long, data[1] the
    /// name used for an "RE:" title, and data[2] the single-send flag, as AllianceMailInfoView
    /// passes them. Without data, uid 0 and group sending are used with an empty title.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        if (data.Length > 0)
        {
            sendUid = (long)data[0];

            sendName = (string)data[1];

            isSingleSend = (bool)data[2];

            _LabTitle.text   = LanguageManager.Instance.GetLanguage("Title");
            _InputTitle.value = "RE:" + sendName;
            
        }
        else
        {
            sendUid = 0;
            
            isSingleSend = false;

            _LabTitle.text   = LanguageManager.Instance.GetLanguage("Title");
            _InputTitle.value = string.Empty;
            _LabReceive.text = string.Empty;
        }

        _LabContent.text = string.Empty;

        _InputContent.value = string.Empty;

        
    }

    protected override void Adaptive()
    {
        
    }

    protected override void Dormancy()
    {
       

        _InputContent.value = string.Empty;
    }
    
    /// <summary>
    /// Checks the text as it would be after the typed character, and always accepts the character.
    /// The button state here follows this field alone; OnChangeTitle then combines both fields.
    /// </summary>
    private char OnTitleValidate(string text, int charIndex,char addedChar)
    {
        bool isRight = IsLegal(text+addedChar, true);
            
        _titleRight       = isRight;

        SetCreateBtnState(isRight);
        return addedChar;
    }

    private char OnContentValidate(string text, int charIndex,char addedChar)
    {

        bool isRight = IsLegal(text+addedChar,false);

        _contentRight       = isRight;

        SetCreateBtnState(isRight);

        return addedChar;

    }

    private void SetCreateBtnState(bool isRight)

    {
        _BtnSend.SetActive(isRight);
        _BtnSendGrey.SetActive(!isRight);
    }



    public void RecvMsg(int cmd, params object[] data)
    {
       
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    void OnChangeTitle()
    {
        string text = _InputTitle.value;
        
        // When the byte count from GameUtils.StringToBytes exceeds a positive characterLimit,
        // characters come off the end one at a time until it fits. With a limit of 6 and an 8-byte
        // text, removal stops at the first length of 6 bytes or fewer. A characterLimit of 0 or
        // less skips trimming.
        if (_InputTitle.characterLimit > 0 && GameUtils.StringToBytes(text).Length > _InputTitle.characterLimit)
        {
            do
            {
                text = text.Substring(0, text.Length - 1);
            } while (GameUtils.StringToBytes(text).Length > _InputTitle.characterLimit);

            _InputTitle.value = text;
        }
        
        bool isRight = IsLegal(_InputTitle.value, true);

        _titleRight       = isRight;

        SetCreateBtnState(_titleRight && _contentRight);
    }

    void OnChangeContent()
    {
        string text = _InputContent.value;

        if (_InputContent.characterLimit > 0 && GameUtils.StringToBytes(text).Length > _InputContent.characterLimit)
        {
            do
            {
                text = text.Substring(0, text.Length - 1);
            } while (GameUtils.StringToBytes(text).Length > _InputContent.characterLimit);

            _InputContent.value = text;
        }
        
        // An empty content sets the scroll bar value back to 0.
        if (GameUtils.StringToBytes(text).Length <= 0)
        {
            _BarContent.value = 0;
        }
        bool isRight = IsLegal(_InputContent.value,false);

        _contentRight       = isRight;

        SetCreateBtnState(_titleRight && _contentRight);
    }

    /// <summary>
    /// Shows the title or content alert, picked by isTitle, and returns false when the text is
    /// empty or only whitespace. IsLegal, by contrast, accepts whitespace.
    /// </summary>
    bool IsInputLegal(string text,bool isTitle = true)
    {
        if (text.Trim().Length == 0)
        {
            if(isTitle)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MailTitleIsNull"), 260);
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MailContentIsNull"), 260);
            }
            return false;
        }

        if (string.IsNullOrEmpty(text))
        {
            if (isTitle)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MailTitleIsNull"), 260);
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("MailContentIsNull"), 260);
            }
            
            return false;
        }

        return true;
    }

    private bool IsLegal(string text,bool isTitle)
    {
        int limit = 0;
        if (isTitle)
        {
            limit = INPUT_TITLE_LIMITED_LENGTH;
        }
        else
        {
            limit = INPUT_CONTENT_LIMITED_LENGTH;
        }
        // Legal means non-empty and at most limit bytes: a 50-byte title passes and a 51-byte one
        // fails, and content allows up to 1000 bytes. Whitespace alone counts as non-empty here.
        return !string.IsNullOrEmpty(text) && !(GameUtils.StringToBytes(text).Length > limit);
    }

    void OnClickSendMail(GameObject go)
    {
        // isSingleSend picks SingleSend for a reply and Qunfa otherwise. The value is cast to a
        // byte and sent with both inputs and sendUid.
        SendType sendType = SendType.SingleSend;
        if (!isSingleSend)
        {
            sendType = SendType.Qunfa;
        }
       
        Client.Instance.ClientSender.UserMailSendReq((byte)sendType, _InputTitle.value, _InputContent.value, sendUid);
    }


    void OnClickSend(GameObject go)
    {
        // The grey button sends nothing: it only shows the alert for the first empty field, with
        // the title checked before the content.
        if (!IsInputLegal(_InputTitle.value))
        {
            return;
        }

        if (!IsInputLegal(_InputContent.value,false))
        {
            return;
        }
    }

   
}
