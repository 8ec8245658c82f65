/*
 * Shows the details of one activity task and lets the player accept or delete it. Enable expects
 * data[0] to be the task config id and data[1] the task's slot index. It fills the text and icon
 * from the task config, wires the two buttons according to the player's alliance role, and tints
 * the accept button from the shared SixdayDatabase state. Both button handlers send their request
 * with the activity id, the slot index and the task id stored by Enable, then close the view.
 */
using Dragon;
using UnityEngine;



[UIAttribute(Layer = UILayer.Pupop)]
public class SundayItemDetailsView : View
{
    private UISprite mSprIcon;
    private UISprite mSprBg1;
    private UISprite mSprFront;
    private UILabel mPropName;
    private UILabel mDes;
    private UILabel labTitle;
    private UILabel labTime;
    private GameObject Btn_Delete;
    private GameObject Btn_Accept;
    private UILabel deleteLabel;
    private UILabel acceptLabel;
    private UILabel Lab_score;
    /// <summary>
    /// current_Id and OnClickIndex are set in Enable and read by the callbacks, so the callbacks
    /// always act on the task passed in most recently.
    /// </summary>
    private int current_Id;
    private int OnClickIndex;

    protected override void Start()
    {
        mPropName = GetChild("Center/Lab_ItemName").GetComponent<UILabel>();
        labTitle = GetChild("Center/Spr_Title1/Label").GetComponent<UILabel>();
        labTitle.text = LanguageManager.Instance.GetLanguage("BarTipName");
        mDes = GetChild("Center/Lab_Des").GetComponent<UILabel>();
        labTime = GetChild("Center/Lab_Time").GetComponent<UILabel>();

        mSprBg1 = GetChild("Center/PropItem/Spr_bg").GetComponent<UISprite>();
        mSprIcon = GetChild("Center/PropItem/Spr_Icon").GetComponent<UISprite>();
        mSprFront = GetChild("Center/PropItem/Spr_front").GetComponent<UISprite>();

        // Uses assignment rather than +=, so this handler replaces any earlier click handler.
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;

        Btn_Delete = GetChild("Center/Btn_Delete").gameObject;
        Btn_Accept = GetChild("Center/Btn_Accept").gameObject;
        deleteLabel = GetChild("Center/Btn_Delete/Label").GetComponent<UILabel>();
        acceptLabel = GetChild("Center/Btn_Accept/Label").GetComponent<UILabel>();
        Lab_score = GetChild("Center/Lab_score").GetComponent<UILabel>();
        deleteLabel.text = LanguageManager.Instance.GetLanguage("DELETE");
        acceptLabel.text = LanguageManager.Instance.GetLanguage("AllianceSunday_accect");
    }

    protected override void Enable(params object[] data)
    {
        base.Enable(data);
        current_Id = (int)data[0];
        OnClickIndex = (int)data[1];
        ActivityTaskConfig cfg = DatabaseManager.SixdayDatabase.GetTaskConfig(current_Id);
        mPropName.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        // GetIcon returns null when no art config matches cfg.icon, which leaves the sprite name
        // null.
        mSprIcon.spriteName = GetIcon(cfg);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas(cfg.layerFileName, cfg.layerName);

        string _des = LanguageManager.Instance.GetLanguage(cfg.description.ToString());
        // The localized description is a format string whose {0} is filled with the task
        // condition.
        mDes.text = string.Format(_des, cfg.condition);
        Lab_score.text = string.Format(LanguageManager.Instance.GetLanguage("integral"), cfg.score);
        labTime.text = TimerUtil.SecondsToFormatDayTime(cfg.time);
        eAllianceStatus status = (eAllianceStatus)DatabaseManager.AllianceDatabase.getMyAlliancePosition();
        // Leaders and assistants get a real delete action. For everyone else the delete button is
        // relabelled and only closes the view.
        if (status == eAllianceStatus.Leader || status == eAllianceStatus.Assistant)
        {
            UIEventListener.Get(Btn_Delete).onClick = DeleteCallBack;
            UIEventListener.Get(Btn_Accept).onClick = AcceptCallBack;
            deleteLabel.text = LanguageManager.Instance.GetLanguage("DELETE");
            acceptLabel.text = LanguageManager.Instance.GetLanguage("AllianceSunday_accect");
        }
        else
        {
            UIEventListener.Get(Btn_Delete).onClick = OnClickBack;
            UIEventListener.Get(Btn_Accept).onClick = AcceptCallBack;
            deleteLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
            acceptLabel.text = LanguageManager.Instance.GetLanguage("AllianceSunday_accect");
        }

        // The accept button is gray once a task has been accepted, or when LastNum is zero or
        // below. It is blue only when nothing is accepted and LastNum is positive.
        if (DatabaseManager.SixdayDatabase.isAccept)
        {
            Btn_Accept.GetComponent<UISprite>().spriteName = "Btn_gray";
        }
        else
        {
            if (DatabaseManager.SixdayDatabase.LastNum > 0)
            {
                Btn_Accept.GetComponent<UISprite>().spriteName = "Btn_blue";
            }
            else
            {
                Btn_Accept.GetComponent<UISprite>().spriteName = "Btn_gray";
            }
        }
    }

    private string GetIcon(ActivityTaskConfig cfg)
    {
        ArtsConfig artscfg = ConfigManager.Instance. GetConfig<ArtsConfig>(cfg.icon);
        if (artscfg != null)
        {
            return artscfg.pathWithName;
        }
        else
        {
            return null;
        }
    }
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SundayItemDetailsView");
    }

    void DeleteCallBack(GameObject go)
    {
        // The request with operation code 4 is sent only from the confirm callback, after the
        // player agrees in the dialog.
        UIManager.DialogCallBack _confirmHandler = delegate ()
        {
            Client.Instance.ClientSender.ActivityTaskHandlerReq(DatabaseManager.SixdayDatabase.activityId, 4, OnClickIndex, current_Id);
            OnClickBack(null);
        };
        string _tipStr = LanguageManager.Instance.GetLanguage("ActivityDeleteTip");

        UIManager.Dialog(string.Empty, _tipStr, LanguageManager.Instance.GetLanguage("OK"), _confirmHandler, LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"));
    }

    void AcceptCallBack(GameObject go)
    {

        // The checks run in this order: already accepted, no accepts left, cannot operate, and
        // only then is the request sent.
        if (DatabaseManager.SixdayDatabase.isAccept)
        {
            return;
        }
        // When no accepts are left, a purchase already made (BuyNum above zero) ends the call;
        // otherwise the player is offered a purchase dialog.
        if (DatabaseManager.SixdayDatabase.LastNum <= 0)
        {
            if (DatabaseManager.SixdayDatabase.BuyNum > 0)
            {
                return;
            }
            // The price comes from a text parameter, and int.Parse throws if it is not a whole
            // number.
            int costNum = int.Parse(LanguageManager.Instance.GetParameter("BuyActivityTaskPrice"));
            UIManager.DialogCallBack _confirmHandler = delegate ()
            {
                // Even after the player confirms, CheckUpDiamond must pass for costNum before the
                // accept request is sent and the view closes.
                if (MathUtil.CheckUpDiamond(costNum))
                {
                    Client.Instance.ClientSender.ActivityAcceptReq(DatabaseManager.SixdayDatabase.activityId);
                    OnClickBack(null);
                }
            };
            string _tipStr = string.Format(LanguageManager.Instance.GetLanguage("ActivityNotEnough"), costNum);

            UIManager.Dialog(string.Empty, _tipStr, LanguageManager.Instance.GetLanguage("OK"), _confirmHandler, LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"));
            return;
        }
        if (!DatabaseManager.SixdayDatabase.isCanOperate)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ActivityNotOperat"), 260);
            OnClickBack(null);
            return;
        }
        // A task id of 0 sends nothing and leaves the view open.
        if (current_Id != 0 && DatabaseManager.SixdayDatabase.isCanOperate)
        {
            Client.Instance.ClientSender.ActivityTaskHandlerReq(DatabaseManager.SixdayDatabase.activityId, 1, OnClickIndex, current_Id);
            OnClickBack(null);
        }
    }
}
