/*
 * Start finds the menu's children, labels them and wires every button. Enable then reads the
 * player's alliance from AllianceDatabase and passes it to ShowView, so Start must have run first.
 * ShowView stores the position, recruitment flag and member count that the quit and recruitment
 * handlers read later. Most buttons open another screen through Open, which hides this menu only
 * once that screen is really shown. Technology and Construct send only a request, and Quit sends
 * one after a confirm dialog.
 */
using UnityEngine;
using Dragon;

/// <summary>
/// Alliance management menu: recruitment switch, power threshold, and the screens for applications,
/// dynamics, invitations, donations, help, technology and the alliance's name, declaration, flag and language.
/// AllianceView opens it and then sends "Show_Alliance_Set" with the player's position, the
/// recruitment flag, the power threshold and the member count.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true, CommandType = typeof(AllianceManageViewCommand))]
public class AllianceManageView : View
{
    private UILabel mLabTitle;
    private UILabel mLabLanguage;
    private GameObject mOpenCallMark;
    private GameObject mCloseCallMark;
    private UIInput mPowerInput;
    private UILabel mLabQuit;
    /// <summary>
    /// Buttons only the leader and the assistant may use.
    /// </summary>
    private GameObject[] officerBtns;

    /// <summary>
    /// Defaults to Member, so until ShowView runs the quit button is never treated as a leader's.
    /// </summary>
    private eAllianceStatus position = eAllianceStatus.Member;
    /// <summary>
    /// Mirrors the recruitment switch as last set here; a click flips it before the request is
    /// sent.
    /// </summary>
    private bool isOpenCall;
    /// <summary>
    /// Read only to choose between leaving and disbanding.
    /// </summary>
    private int memberCount;

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        mLabTitle.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MANAGE");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;

        mOpenCallMark = GetChild("Grid/Btn_OpenCall/Open");
        mCloseCallMark = GetChild("Grid/Btn_OpenCall/Close");
        UIEventListener.Get(GetChild("Grid/Btn_OpenCall")).onClick = OnClickOpenCall;
        mPowerInput = GetChild("Grid/PowerRequired/Input").GetComponent<UIInput>();
        UIEventListener.Get(GetChild("Grid/PowerRequired/Btn_Save")).onClick = OnClickSavePower;
        // The "≥" makes the label read as a minimum for the number typed beside it.
        GetChild("Grid/PowerRequired/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_NEWS_MSG17") + "≥";
        GetChild("Grid/PowerRequired/Btn_Save/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SAVE");
        mLabLanguage = GetChild("Grid/Btn_ModifyLanguage/Label").GetComponent<UILabel>();
        mLabQuit = GetChild("Grid/Btn_Quit/Label").GetComponent<UILabel>();
        // btns and keys are parallel arrays: the label of Btn_ + btns[i] gets the text of keys[i]
        // (index 2 puts "AllianceDynamics" on Btn_Dynamics/Label), so both must keep the same
        // length and order. The language and quit labels are left out because ShowView and
        // UpdateLanguageSet set them.
        string[] btns = { "OpenCall", "Apply", "Dynamics", "Invite", "Donate", "Help", "Technology", "Construct", "ModifyTitle", "ModifyShortName", "ModifyDeclaration", "ModifyFlag" };
        string[] keys = { "OPEN_CALL", "ALLIANCE_APPLY", "AllianceDynamics", "INVITE_JOIN", "DONATE_RANK", "ALLIANCE_HELP", "AllianceTechTitle", "ALLIANCE_NEWS_MSG19", "MODIFY_TITLE", "MODIFY_SHORT_NAME", "ModifyExternalDeclar", "MODIFY_FLAG" };
        for (int i = 0; i < btns.Length; i++)
        {
            GetChild("Grid/Btn_" + btns[i] + "/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(keys[i]);
        }

        UIEventListener.Get(GetChild("Grid/Btn_Apply")).onClick = OnClickApply;
        UIEventListener.Get(GetChild("Grid/Btn_Dynamics")).onClick = OnClickDynamics;
        UIEventListener.Get(GetChild("Grid/Btn_Invite")).onClick = OnClickInvite;
        UIEventListener.Get(GetChild("Grid/Btn_Donate")).onClick = OnClickDonate;
        UIEventListener.Get(GetChild("Grid/Btn_Help")).onClick = OnClickHelp;
        UIEventListener.Get(GetChild("Grid/Btn_Technology")).onClick = OnClickTechnology;
        UIEventListener.Get(GetChild("Grid/Btn_Construct")).onClick = OnClickConstruct;
        UIEventListener.Get(GetChild("Grid/Btn_ModifyTitle")).onClick = OnClickModifyTitle;
        UIEventListener.Get(GetChild("Grid/Btn_ModifyShortName")).onClick = OnClickModifyShortName;
        UIEventListener.Get(GetChild("Grid/Btn_ModifyDeclaration")).onClick = OnClickModifyDeclaration;
        UIEventListener.Get(GetChild("Grid/Btn_ModifyFlag")).onClick = OnClickModifyFlag;
        UIEventListener.Get(GetChild("Grid/Btn_ModifyLanguage")).onClick = OnClickModifyLanguage;
        UIEventListener.Get(GetChild("Grid/Btn_Quit")).onClick = OnClickQuit;

        // The power row and the language button are hidden along with the officer buttons.
        // Dynamics, Donate, Help, Technology, Construct and Quit are not in this array, so they
        // stay visible to every position.
        officerBtns = new GameObject[]
        {
            GetChild("Grid/Btn_OpenCall"), GetChild("Grid/PowerRequired"), GetChild("Grid/Btn_Apply"),
            GetChild("Grid/Btn_Invite"), GetChild("Grid/Btn_ModifyTitle"), GetChild("Grid/Btn_ModifyShortName"),
            GetChild("Grid/Btn_ModifyDeclaration"), GetChild("Grid/Btn_ModifyFlag"), GetChild("Grid/Btn_ModifyLanguage")
        };
    }

    /// <summary>The alliance as last sent (2002, 2015): its open recruiting, power required, members and language.</summary>
    protected override void Enable(params object[] data)
    {
        // The alliance is read straight from the database on every Enable, so the menu shows
        // whatever was last stored there.
        AllianceInfo info = DatabaseManager.AllianceDatabase.MyAllianceData.info;
        ShowView((eAllianceStatus)DatabaseManager.AllianceDatabase.getMyAlliancePosition(), info.is_public_apply, info.apply_power, info.member_info.Count);
        // A language value of 0 shows the "AllLanguage" text; any other value is looked up by id
        // and its name is shown.
        UpdateLanguageSet(info.allianceLanguage == 0 ? LanguageManager.Instance.GetLanguage("AllLanguage") : DatabaseManager.LanguageDatabase.Getlanguagetype(info.allianceLanguage).name);
    }

    /// <summary>
    /// Members see only the shared screens and the quit button.
    /// </summary>
    public void ShowView(eAllianceStatus position, bool isOpenCall, int requiredPower, int memberCount)
    {
        // Overwrites the stored state each call; later clicks on Quit and the recruitment switch
        // use these values.
        this.position = position;
        this.isOpenCall = isOpenCall;
        this.memberCount = memberCount;
        // Only Leader and Assistant count as officers; any other status hides every entry in
        // officerBtns.
        bool isOfficer = position == eAllianceStatus.Leader || position == eAllianceStatus.Assistant;
        for (int i = 0; i < officerBtns.Length; i++)
        {
            officerBtns[i].SetActive(isOfficer);
        }
        SetOpenCall(isOpenCall);
        // The input is reset to the given value on each call, so any unsaved text in it is lost.
        mPowerInput.value = requiredPower.ToString();
        // A leader alone in the alliance dissolves it instead of leaving.
        mLabQuit.text = LanguageManager.Instance.GetLanguage(position == eAllianceStatus.Leader && memberCount <= 1 ? "ALLIANCE_NEWS_MSG18" : "QUIT_ALLIANCE");
    }

    public void UpdateLanguageSet(string language)
    {
        mLabLanguage.text = language;
    }

    private void SetOpenCall(bool open)
    {
        // Storing the value here lets the next click invert the new state rather than the old one.
        isOpenCall = open;
        mOpenCallMark.SetActive(open);
        mCloseCallMark.SetActive(!open);
    }

    private void OnClickOpenCall(GameObject go)
    {
        // The marks flip at once and the new value is then sent; this view doesn't wait for the
        // server to confirm.
        SetOpenCall(!isOpenCall);
        Client.Instance.ClientSender.AllianceOpenCall(isOpenCall);
    }

    private void OnClickSavePower(GameObject go)
    {
        int power = 0;
        // TryParse leaves power at 0 when the text is empty, not a number or too large for an int.
        // "1500" sends 1500, but "abc" sends 0.
        int.TryParse(mPowerInput.value, out power);
        Client.Instance.ClientSender.AlliancePowerRequired(power);
    }

    /// <summary>
    /// The screen opened takes this one's place; this one stays where that screen can't open.
    /// </summary>
    private void Open(string viewName)
    {
        // Checking after ShowView keeps this menu on screen when the target view failed to open,
        // so the player is never left with neither shown.
        UIManager.Instance.ShowView(viewName);
        if (UIManager.Instance.IsShowView(viewName))
        {
            UIManager.Instance.HideView("AllianceManageView");
        }
    }

    private void OnClickApply(GameObject go)
    {
        Open("AllianceApplyView");
    }

    private void OnClickDynamics(GameObject go)
    {
        Open("AllianceDynamicsView");
    }

    private void OnClickInvite(GameObject go)
    {
        Open("AllianceInviteView");
    }

    private void OnClickDonate(GameObject go)
    {
        Open("AllianceDonateView");
        // The contribution ranking is requested after the donate screen opens; its contents arrive
        // with the answer.
        Client.Instance.ClientSender.ContributeRankReq();
    }

    private void OnClickHelp(GameObject go)
    {
        Open("AllianceHelpView");
    }

    /// <summary>
    /// The technology screen opens with the server's answer (AllianceTechnologyDatabase.RequsetAllianceTech),
    /// which takes this one's place.
    /// </summary>
    private void OnClickTechnology(GameObject go)
    {
        Client.Instance.ClientSender.RequestAllianceTech();
    }

    private void OpenModify(GameConstans.eModifySettingViewType type)
    {
        // All three text edits share ModifyDeclarationView, and the notification tells it which
        // field to edit. This menu is not hidden here, unlike with Open.
        UIManager.Instance.ShowView("ModifyDeclarationView");
        UIManager.Instance.SendNotification(ModifyDeclarationViewCommand.MODIFY_NAME, type);
    }

    /// <summary>
    /// The alliance's buildings are asked for; their answer opens AllianceConstructView in this one's place.
    /// </summary>
    private void OnClickConstruct(GameObject go)
    {
        Client.Instance.ClientSender.AllianceBuildReq();
    }

    private void OnClickModifyTitle(GameObject go)
    {
        OpenModify(GameConstans.eModifySettingViewType.ModifyTitle);
    }

    private void OnClickModifyShortName(GameObject go)
    {
        OpenModify(GameConstans.eModifySettingViewType.ModifyShortName);
    }

    private void OnClickModifyDeclaration(GameObject go)
    {
        OpenModify(GameConstans.eModifySettingViewType.ModifyDeclaration);
    }

    private void OnClickModifyFlag(GameObject go)
    {
        UIManager.Instance.ShowView("AllianceModifyFlagView");
        // The flag screen is shown first and then told to display the alliance's flag.
        UIManager.Instance.SendNotification(AllianceModifyFlagViewCommand.SHOW_ALLIANCE_FLAG);
    }

    private void OnClickModifyLanguage(GameObject go)
    {
        UIManager.Instance.ShowView("ModifyLanguageView");
        // The language label's current text is handed to the language screen. When no language is
        // set, that text is the localized "AllLanguage" string, not an id.
        UIManager.Instance.SendNotification(ModifyLanguageViewCommand.SET_ALLIANCE_LANGUAGE, mLabLanguage.text);
    }

    /// <summary>
    /// Leaving (or, for a leader alone, disbanding) asks first; the answer from the server updates the databases.
    /// </summary>
    private void OnClickQuit(GameObject go)
    {
        // Uses the same rule as ShowView's label. A leader with 1 member disbands, while a leader
        // with 3 members gets the quit texts.
        bool disband = position == eAllianceStatus.Leader && memberCount <= 1;
        string title = LanguageManager.Instance.GetLanguage(disband ? "ALLIANCE_NEWS_MSG18" : "QUIT_ALLIANCE");
        string msg = LanguageManager.Instance.GetLanguage(disband ? "DISBAND_ALLIANCE_TIP" : "QUIT_ALLIANCE_TIP");
        UIManager.Dialog(title, msg, LanguageManager.Instance.GetLanguage("OK"), delegate
        {
            // Quitting and disbanding send the same QuitAlliance request with the player's own
            // uid; only the dialog texts differ.
            Client.Instance.ClientSender.QuitAlliance(DatabaseManager.PlayerDatabase.Player.uid);
            // The menu closes and the main UI opens right after sending, without waiting for the
            // answer.
            UIManager.Instance.HideView("AllianceManageView");
            UIManager.Instance.ShowView("MainUIView");
        }, LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"), null, true);
    }

    private void OnClickBack(GameObject go)
    {
        // Back always returns to AllianceView rather than to whichever screen opened this one.
        UIManager.Instance.HideView("AllianceManageView");
        UIManager.Instance.ShowView("AllianceView");
    }
}
