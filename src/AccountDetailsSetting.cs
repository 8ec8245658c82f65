/*
 * Builds the account settings screen. It shows the player's name, castle level and head icon, lets
 * the player bind, unbind or switch a Facebook, Google or Apple login, and lets them start a new
 * game. Start caches widgets by hierarchy path, wires the click handlers, sets the fixed localized
 * text, picks the Google or Apple row by OS and then calls SetViewData. Enable refreshes the name
 * and castle level each time the view is shown. Bind and switch handlers store the pending
 * operation with SetCurrentBindOp before launching the platform login, and a new game passes
 * through one or two confirmation dialogs before the request is sent.
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Default, CommandType = typeof(AccountDetailsSettingCommand), IsFull = true)]
public class AccountDetailsSetting : View
{
    private UILabel _LabName;               // 棋手名字。
    private UILabel _LabKindom;             // 城堡等级 城堡阶段。
    private GameObject _BtnNewGame;         // 开始一局新游戏。
    private GameObject _BtnBack;            // 返回键。
    private UILabel _titleLabel;            // 标题。
    private UILabel _casleLabel;            // 城堡等级
    private UILabel _newGameBtnLabel;       // 开始新游戏按钮
    private UILabel _newGameTipLabel;       // 开始新游戏提示
    /// <summary>
    /// Shows the binding tip text, which is set once in Start.
    /// </summary>
    private UILabel labelTip;
    //绑定
    private GameObject fbAccount;
    /// <summary>
    /// Only one of the Google and Apple rows is active at a time, and Start chooses which one by
    /// OS.
    /// </summary>
    private GameObject googleAccount;
    private GameObject appleAccount;
    /// <summary>
    /// Each bind button calls OnClickBinding for its platform. Its label switches between the bind
    /// and unbind texts in SetViewData.
    /// </summary>
    private GameObject fbBindBtn;
    private GameObject googleBindBtn;
    private GameObject appleBindBtn;

    /// <summary>
    /// Each switch button calls OnClickSwichAccount for its platform.
    /// </summary>
    private GameObject fbSwitchBtn;
    private GameObject googleSwitchBtn;
    private GameObject appleSwitchBtn;

    /// <summary>
    /// Label1 fields sit on the bind buttons and Label2 fields sit on the switch buttons, matching
    /// the paths assigned in Start.
    /// </summary>
    private UILabel fbbtn1Label1;
    private UILabel fbbtn1Label2;
    private UILabel googlebtn1Label1;
    private UILabel googlebtn1Label2;
    private UILabel applebtn1Label1;
    private UILabel applebtn1Label2;

    /// <summary>
    /// This object is passed to GameUtils.SetHead to show the player's icon.
    /// </summary>
    private GameObject _playerHead;


    protected override void Start()
    {
        base.Start();
        // Every lookup depends on the prefab hierarchy, so renaming or moving a node in the prefab
        // means changing the matching path string here.
        _LabName = GetChild("Top/Spr_Player/LabelName").GetComponent<UILabel>();
        _LabKindom = GetChild("Top/Spr_Player/Lab_CastaleLevel").GetComponent<UILabel>();
        _BtnNewGame = GetChild("Top/Spr_bar2/Btn_NewGame");
        _BtnBack = GetChild("Top/TitleInfo/Btn_Back");
        _titleLabel = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _casleLabel = GetChild("Top/Spr_Player/LabelCalse").GetComponent<UILabel>();
        _newGameBtnLabel = GetChild("Top/Spr_bar2/Btn_NewGame/Label").GetComponent<UILabel>();
        _newGameTipLabel = GetChild("Top/Spr_bar2/Label").GetComponent<UILabel>();
        _playerHead = GetChild("Top/Spr_Player/Icon");
        //绑定
        labelTip = GetChild("Top/LabelTip").GetComponent<UILabel>();
        fbAccount = GetChild("Top/Spr_Binding/Btn_FBAccount");
        googleAccount = GetChild("Top/Spr_Binding/Btn_GoogleAccount");
        appleAccount = GetChild("Top/Spr_Binding/Btn_AppleAccount");
        fbBindBtn = GetChild("Top/Spr_Binding/Btn_FBAccount/BindBtn");
        googleBindBtn = GetChild("Top/Spr_Binding/Btn_GoogleAccount/BindBtn");
        appleBindBtn = GetChild("Top/Spr_Binding/Btn_AppleAccount/BindBtn");

        fbSwitchBtn = GetChild("Top/Spr_Binding/Btn_FBAccount/SwitchBtn");
        googleSwitchBtn = GetChild("Top/Spr_Binding/Btn_GoogleAccount/SwitchBtn");
        appleSwitchBtn = GetChild("Top/Spr_Binding/Btn_AppleAccount/SwitchBtn");

        fbbtn1Label1 = GetChild("Top/Spr_Binding/Btn_FBAccount/BindBtn/Label").GetComponent<UILabel>();
        fbbtn1Label2 = GetChild("Top/Spr_Binding/Btn_FBAccount/SwitchBtn/Label").GetComponent<UILabel>();
        googlebtn1Label1 = GetChild("Top/Spr_Binding/Btn_GoogleAccount/BindBtn/Label").GetComponent<UILabel>();
        googlebtn1Label2 = GetChild("Top/Spr_Binding/Btn_GoogleAccount/SwitchBtn/Label").GetComponent<UILabel>();
        applebtn1Label1 = GetChild("Top/Spr_Binding/Btn_AppleAccount/BindBtn/Label").GetComponent<UILabel>();
        applebtn1Label2 = GetChild("Top/Spr_Binding/Btn_AppleAccount/SwitchBtn/Label").GetComponent<UILabel>();
        // Each delegate captures a fixed eLoginType, so one handler serves all three rows. The
        // clicked GameObject argument is ignored.
        UIEventListener.Get(fbBindBtn).onClick = delegate (GameObject obj)
        {
            OnClickBinding(eLoginType.Facebook);
        };
        UIEventListener.Get(fbSwitchBtn).onClick = delegate (GameObject obj)
        {
            OnClickSwichAccount(eLoginType.Facebook);
        };

        UIEventListener.Get(googleBindBtn).onClick = delegate (GameObject obj)
        {
            OnClickBinding(eLoginType.Google);
        };
        UIEventListener.Get(googleSwitchBtn).onClick = delegate (GameObject obj)
        {
            OnClickSwichAccount(eLoginType.Google);
        };

        UIEventListener.Get(appleBindBtn).onClick = delegate (GameObject obj)
        {
            OnClickBinding(eLoginType.Apple);
        };
        UIEventListener.Get(appleSwitchBtn).onClick = delegate (GameObject obj)
        {
            OnClickSwichAccount(eLoginType.Apple);
        };
        UIEventListener.Get(_BtnNewGame).onClick = OnClickNewGame;
        UIEventListener.Get(_BtnBack).onClick = OnClickBack;

        // The switch labels never change, so they are set once here. The bind labels depend on
        // binding state and are set in SetViewData instead.
        fbbtn1Label2.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_SWICH_ACCOUNT");
        googlebtn1Label2.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_SWICH_ACCOUNT");
        applebtn1Label2.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_SWICH_ACCOUNT");
        labelTip.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_TIP");

        //apple fb 和google fb 不能同时绑定 避免一个账号玩不同渠道的包不能合并
        if (GameUtils.GetOS() == (int)eOSType.Android)
        {
            // Android shows the Google row and every other OS value shows the Apple row. The
            // Facebook row is not toggled here and keeps its prefab state.
            googleAccount.SetActive(true);
            appleAccount.SetActive(false);
        }
        else
        {
            googleAccount.SetActive(false);
            appleAccount.SetActive(true);
        }

        _titleLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_TITLE");
        _newGameBtnLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_NEWGAME_BTN");
        _newGameTipLabel.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_NEWGAME_TIP");
        // This has to come after the label fields above are assigned, because SetViewData writes
        // to them.
        SetViewData();
    }

    /// <summary>
    /// Resets all three bind labels to the bind text first, then changes to the unbind text only
    /// those whose accountStatus entry has bind == 1 and a non-Default type. Because of the reset,
    /// calling it again after an unbind puts the label back. For example, the entries {Google, bind
    /// 1} and {Facebook, bind 0} leave Facebook showing bind and Google showing unbind. It is
    /// public so the labels and head icon can be refreshed after the binding state changes.
    /// </summary>
    public void SetViewData()
    {
        fbbtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_FB");
        googlebtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_FB");
        applebtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_BIND_FB");
        List<Dragon.AccountType> accountTypes = DatabaseManager.PlayerDatabase.accountStatus;
        foreach (var item in accountTypes)
        {
            if (item.bind == 1 && item.type != (int)eLoginType.Default)
            {
                if (item.type == (int)eLoginType.Facebook)
                {
                    fbbtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_DISBIND");
                }
                else if (item.type == (int)eLoginType.Google)
                {
                    googlebtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_DISBIND");
                }
                else if (item.type == (int)eLoginType.Apple)
                {
                    applebtn1Label1.text = LanguageManager.Instance.GetLanguage("ACCOUNT_SETTING_DISBIND");
                }
            }
        }
        // Refreshes the head icon from the player's icon and uid on every call, not just at
        // startup.
        GameUtils.SetHead(DatabaseManager.PlayerDatabase.Player.icon, DatabaseManager.PlayerDatabase.Player.uid, _playerHead);

    }
    /// <summary>
    /// Returns to AccountSettingsView. It removes this view's link entry and hides this view before
    /// showing the parent.
    /// </summary>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.RemoveLinkContentByName("AccountDetailsSetting");
        UIManager.Instance.HideView<AccountDetailsSetting>("AccountDetailsSetting");
        UIManager.Instance.ShowView<AccountSettingsView>("AccountSettingsView");
    }
    /// <summary>
    /// Uses the no-argument IsAccountBind, so any bound account counts. If one is bound, a single
    /// warning dialog appears: OK calls RequestNewGame and the second button only hides the dialog.
    /// If none is bound, a different warning appears whose OK goes to SecnedConfirm, which may ask
    /// a second time.
    /// </summary>
    void OnClickNewGame(GameObject go)
    {
        Debuger.Log("click start new game");

        bool bind = DatabaseManager.PlayerDatabase.IsAccountBind();
        if (bind)
        {
            UIManager.DialogCallBack dialogCallBack1 = delegate ()
            {
                UIManager.Instance.HideView<DialogView>("DialogView");
            };
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                LanguageManager.Instance.GetLanguage("NEW_GAME_WARNING_OK"),
                LanguageManager.Instance.GetLanguage("OK"), RequestNewGame,
                LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"), dialogCallBack1);
        }
        else
        {
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                LanguageManager.Instance.GetLanguage("StartNewGame"),
                LanguageManager.Instance.GetLanguage("OK"), SecnedConfirm);
        }
    }
    /// <summary>
    /// Reads the castle level when OK is pressed. At level 6 or above, for example 6, the second
    /// warning opens and its OK sends the request. At level 5 or below the request is sent at once.
    /// The second dialog is opened from a TimerManager callback rather than directly inside the
    /// first dialog's confirm callback.
    /// </summary>
    void SecnedConfirm() //城堡6级及以上需要再次提示重开不可恢复
    {
        int castleLevel = DatabaseManager.BuildingDatabase.CastleBuilding.Level;
        if (castleLevel >= 6)
        {
            TimerManager.instance.Add((value) =>
            {
                UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                LanguageManager.Instance.GetLanguage("StartNewGameSecnedTip"),
                LanguageManager.Instance.GetLanguage("OK"), RequestNewGame);
            }, 0.05f, 1);
        }
        else
        {
            RequestNewGame();
        }
    }
    /// <summary>
    /// Sends the new game request along with the device id from LoginAccount. The first argument is
    /// passed as the constant 1.
    /// </summary>
    void RequestNewGame()
    {
        Client.Instance.ClientSender.RequestNewGame(1, LoginAccount.Instance.deviceId);
    }

    /// <summary>
    /// If any account is bound, the switch login for the chosen platform starts at once. If none is
    /// bound, a warning dialog appears first, and only its OK button (dialogCallBack2) runs the
    /// same steps, while the other button just hides the dialog. Each branch stores a swichAccount
    /// operation before starting that platform's login.
    /// </summary>
    void OnClickSwichAccount(eLoginType type)
    {
        Debuger.Log("click start swich account");
        bool bind = DatabaseManager.PlayerDatabase.IsAccountBind(); //玩家是否绑定了账号
        if (bind)
        {
            if (type == eLoginType.Facebook)
            {
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountFB);
                Singleton<PlatformSDKManager>.Instance.CallFBLogin();
            }
            else if (type == eLoginType.Google)
            {
                // Logs out of Google before calling GoogleLogin, so every Google flow in this view
                // starts from a logged-out state.
                ExtendManager.instance.GoogleLogout();
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountGoogle);
                ExtendManager.instance.GoogleLogin();
            }
            else if (type == eLoginType.Apple)
            {
                // For Apple there is no direct login call. The code shows an alert and then calls
                // Start on the GameCenterManager instance.
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("loginGameCenter"));
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountApple);
                GameCenterManager gcmgr = GameCenterManager.GetInstance();
                gcmgr.Start();
            }
        }
        else
        {
            UIManager.DialogCallBack dialogCallBack1 = delegate ()
            {
                UIManager.Instance.HideView<DialogView>("DialogView");
            };
            UIManager.DialogCallBack dialogCallBack2 = delegate ()
            {
                if (type == eLoginType.Facebook)
                {
                    DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountFB);
                    Singleton<PlatformSDKManager>.Instance.CallFBLogin();
                }
                else if (type == eLoginType.Google)
                {
                    ExtendManager.instance.GoogleLogout();
                    DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountGoogle);
                    ExtendManager.instance.GoogleLogin();
                }
                else if (type == eLoginType.Apple)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("loginGameCenter"));
                    DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.swichAccountApple);
                    GameCenterManager gcmgr = GameCenterManager.GetInstance();
                    gcmgr.Start();
                }
            };
            UIManager.Dialog(LanguageManager.Instance.GetLanguage("WARNING"),
                    LanguageManager.Instance.GetLanguage("SWICH_ACCOUNT_UNBINGD_WARNING"),
                    LanguageManager.Instance.GetLanguage("OK"), dialogCallBack2,
                    LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"), dialogCallBack1);
        }
    }
    /// <summary>
    /// Acts as a toggle per platform. If IsAccountBind(type) is true, it sends an unbind request
    /// for that type. Otherwise it stores the matching bindAccount operation and starts that
    /// platform's login. This matches the bind or unbind text that SetViewData shows on the same
    /// button.
    /// </summary>
    void OnClickBinding(eLoginType type)
    {
        if (type == eLoginType.Facebook)
        {
            bool isBind = DatabaseManager.PlayerDatabase.IsAccountBind(type);
            if (isBind)
            {
                Client.Instance.ClientSender.RequestAccountUnbind((int)eLoginType.Facebook);
            }
            else
            {
                // The bind operation is stored before the SDK login begins, so it is already set
                // when the login flow starts.
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.bindAccountFB);

                Singleton<PlatformSDKManager>.Instance.CallFBLogin();
            }
        }
        else if (type == eLoginType.Google)
        {
            bool isBind = DatabaseManager.PlayerDatabase.IsAccountBind(type);
            if (isBind)
            {
                Client.Instance.ClientSender.RequestAccountUnbind((int)eLoginType.Google);
            }
            else
            {
                ExtendManager.instance.GoogleLogout();
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.bindAccountGoogle);
                ExtendManager.instance.GoogleLogin();
            }
        }
        else if (type == eLoginType.Apple)
        {
            bool isBind = DatabaseManager.PlayerDatabase.IsAccountBind(type);
            if (isBind)
            {
                Client.Instance.ClientSender.RequestAccountUnbind((int)eLoginType.Apple);
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("loginGameCenter"));
                DatabaseManager.PlayerDatabase.SetCurrentBindOp(GameConstans.eCurrentBindOps.bindAccountApple);
                GameCenterManager gcmgr = GameCenterManager.GetInstance();
                gcmgr.Start();
            }
        }
    }
    /// <summary>
    /// Runs whenever the view is enabled, so the name and castle level reflect current data even
    /// though Start runs only once. The data parameters are not read.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        _LabName.text = DatabaseManager.PlayerDatabase.Player.nickName;
        // Joins the localized prefix and the level number with no separator, for example the
        // prefix followed by 7.
        _casleLabel.text = LanguageManager.Instance.GetLanguage("CASTLE_LEVEL_DES") + DatabaseManager.BuildingDatabase.CastleBuilding.Level;
        _LabKindom.text = LanguageManager.Instance.GetLanguage("KINGDOM") + ":" + 1; // 现在都是一区域。
    }

    protected override void Dormancy()
    {

    }
}
