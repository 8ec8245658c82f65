/*
 * Shows one alliance mail passed in as SystemInfoData, with a button that toggles its content
 * between original and translated text. The first toggle with no stored translation requests one
 * over HTTP and stores it back on the same SystemInfoData, so later toggles swap text locally.
 * Resend hides this view and opens AllianceMailView with the sender's uid and name and single-send
 * set. Back returns to InformationView.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceMailInfoView : View
{
    private UILabel _LabViewTitle;

    private UILabel _LabMailTitle;

    private UILabel _LabTitle;

    private UILabel _LabReporterTitle;

    private UILabel _LabReporter;

    private UILabel _LabContent;

    private UILabel _LabResend;

    private GameObject _BtnResend;

    private GameObject _BtnBack;

    private SystemInfoData systemInfoData;

    private long sendUid;

    private string name;

    private GameObject BtnTrans;

    /// <summary>
    /// 缓存翻译所需内容
    /// </summary>
    private string needTranMsg;

    protected override void Start()
    {
        _LabViewTitle = GetChild("Top/TitleSprite/Lbl_Title").GetComponent<UILabel>();

        _LabMailTitle = GetChild("Center/LabPar/Label_Title").GetComponent<UILabel>();

        _LabTitle = GetChild("Center/LabPar/Label_Title/Label").GetComponent<UILabel>();

        _LabReporterTitle = GetChild("Center/LabPar/Label_Reporter").GetComponent<UILabel>();

        _LabReporter = GetChild("Center/LabPar/Label_Reporter/Label").GetComponent<UILabel>();

        _LabContent = GetChild("Center/scrollView/LabWidget/Label_Content").GetComponent<UILabel>();

        _LabResend = GetChild("Bottom/Btn_Send/Lbl_Send").GetComponent<UILabel>();

        _BtnResend = GetChild("Bottom/Btn_Send");

        _BtnBack = GetChild("Top/Btn_Back");

        BtnTrans = GetChild("Bottom/BtnTrans").gameObject;
        // Plain assignment replaces any click handler already on BtnTrans, unlike the += used for
        // the other buttons.
        UIEventListener.Get(BtnTrans).onClick = BtnTransCallBack;

        _LabViewTitle.text = LanguageManager.Instance.GetLanguage("AllianceMailTitle");

        _LabMailTitle.text = LanguageManager.Instance.GetLanguage("Title");

        _LabReporterTitle.text = LanguageManager.Instance.GetLanguage("MailSender");

        _LabResend.text = LanguageManager.Instance.GetLanguage("ResendMail");

        UIEventListener.Get(_BtnResend).onClick += OnClickResend;

        UIEventListener.Get(_BtnBack).onClick += OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        systemInfoData = (SystemInfoData)data[0];
        
        SetData();
    }

    protected override void Dormancy()
    {
        base.Dormancy();
    }

    private void SetData()
    {
        // needTranMsg keeps the original content so the translate button can both send it for
        // translation and restore it later; isShowTranslated decides which text shows first.
        if (systemInfoData != null)
        {
            _LabTitle.text = systemInfoData.title;

            _LabReporter.text = name = systemInfoData.name;

            needTranMsg = systemInfoData.content;

            sendUid = systemInfoData.sendUid;

            if(systemInfoData.isShowTranslated)
            {
                _LabContent.text = systemInfoData.messageTranslated;
            }
            else
            {
                _LabContent.text = systemInfoData.content;
            }

           
        }
    }

    private void OnClickResend(GameObject go)
    {
        bool isSingleSend = true;

        UIManager.Instance.HideView("AllianceMailInfoView");

        // The three arguments match what AllianceMailView.Enable reads: uid as a long, name, and
        // true for a single-recipient reply.
        UIManager.Instance.ShowView("AllianceMailView", sendUid, name, isSingleSend);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceMailInfoView");

        UIManager.Instance.ShowView("InformationView");
    }

    void BtnTransCallBack(GameObject obj)
    {
        
        // The flag is flipped before any request. With no cached translation it becomes true only
        // when the response arrives, together with the text.
        systemInfoData.isShowTranslated = !systemInfoData.isShowTranslated;

        if (string.IsNullOrEmpty(systemInfoData.messageTranslated))
        {
            systemInfoData.isShowTranslated = false;

            Debuger.Log("需要翻译的内容：" + needTranMsg);

            string url = DatabaseManager.ChatDatabase.SetTranslateUrl(needTranMsg);
            // The callback writes the label and flag only when data is not null. On a null
            // response the flag stays false and the original text remains, so the next click
            // flips, resets and requests again.
            HttpManager.instance.Send(url, null, (data) =>
            {
                Debuger.Log("http callback TranslateOneMessageCallBack");
                if (data != null)
                {
                    Debuger.Log(data.ToString());
                    // Only the first parsed entry is kept. It is passed by ref to
                    // GameUtils.GetTextMapPos, so the stored and shown string is whatever that
                    // call leaves.
                    List<string> msg = DatabaseManager.ChatDatabase.ParseTranslateCallBack(data.ToString());

                    systemInfoData.messageTranslated = msg[0];

                    GameUtils.GetTextMapPos(ref systemInfoData.messageTranslated, "01aa02");

                    _LabContent.text = systemInfoData.messageTranslated;

                    systemInfoData.isShowTranslated = true;
                }
            });

            return;
        }

        // 如果已经翻译的内容本地存储过了，则直接使用，然后更改显示的文字
        if (systemInfoData.isShowTranslated)
        {
            _LabContent.text = systemInfoData.messageTranslated;
            return;
        }

        // Reached when a stored translation exists and the flag has just flipped to false, so the
        // original content comes back.
        _LabContent.text = needTranMsg;
       


    }

    
}
