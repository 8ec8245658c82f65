/*
 * Drives the account settings screen. Start looks up child widgets by path, wires their click
 * handlers and fills the fixed labels. Each Enable registers for message 7004, refreshes the name,
 * castle level, head icon and toggle sprites, and requests the account status and server time.
 * Toggles for music, sound, frame rate and assistance flip a stored value and repaint their
 * sprite, where 0 (or 30 fps) is drawn as "btn_On". ReceiveAccountStatus and SetServerTime are
 * public and fill the bind-status label and the clock label. Dormancy undoes the 7004 registration
 * and removes the clock timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[UI(Layer = UILayer.Default, CommandType = typeof(AccountSettingsViewCommand), IsFull = true)]
public class AccountSettingsView : View,IMessage
{
    #region 游戏对象 按钮定义
    private GameObject _BtnChangeNickname;
    #region Top
    private GameObject mBtnBack;
    private UILabel mLabServerTime;
    #endregion 

    #region Medium
    private GameObject mBtnMusic;
    private UISprite mSprMusic;
    private GameObject mBtnSoundEffect;
    private UISprite mSprSoundEffect;
    private GameObject mBtnChangeLanguage;
    private GameObject mBtnAccount;
    private GameObject _BtnLike;
    private GameObject _BtnFrame;
    private GameObject _BtnCallService;
    private GameObject _BtnGoTo;
    private UILabel _LabFrame;
    private UISprite _SpFrame;
    private UILabel _titleLabel;
    private UILabel _musicLabel;
    private UILabel _soundLabel;
    private UILabel _bindAccountLabel;
    private UILabel _changeLanLabel;
    private UILabel _likeOnFacebookLabel;
    private UILabel _likeBtnLabel;
    private UILabel _rankLabel;
    private UILabel _LabelBindStatus;
    private UILabel _LabelGoTo;
    private UILabel _serviceLabel;
    #endregion 
    #endregion
    /// <summary>
    /// Holds the handle returned by TimerManager.Add in SetServerTime, so that Dormancy can remove
    /// that same timer.
    /// </summary>
    private int _timerCode;
    private UILabel mLabLanguage;
    private UILabel _playerNameLabel;
    private UILabel _castleLvLabel;
    private GameObject _changeIconBtn;
    private GameObject _playerHeadSp;
    private UILabel _kindomLabel;
    private UIPanel _ScrollViewPanel;
    private GameObject Btn_Assistance;
    private UISprite Spr_Assistance;
    private UIGrid _uiGrid;

    /// <summary>
    /// Shown when TrackPointDatabase.isShowService is set on Enable or when message 7004 arrives
    /// with true. Hidden again when the service row is clicked.
    /// </summary>
    private GameObject spr_RedPoint; //小红点


    /// <summary>
    /// Init has to run first, because SetSoundAndMusic and the frame sprite line both use fields
    /// that Init assigns. The frame sprite shows "btn_On" only at exactly 30 fps.
    /// </summary>
    protected override void Start() {
        this.Init();
        this.SetSoundAndMusic();
        _SpFrame.spriteName = GameMain.FrameRate == 30 ? "btn_On" : "btn_Off";
        base.Start();
    }

    protected override void Enable(params object[] data) {
        // Lets RecvMsg light the red dot while the view is active. Dormancy removes this same
        // registration.
        Message.instance.Add(7004, this);
        this.SetLanguage();
        SetNameAndCastleLv();
        int icon = DatabaseManager.PlayerDatabase.Player.icon;
        GameUtils.SetHead(icon, DatabaseManager.PlayerDatabase.Player.uid, _playerHeadSp);
        // Uses the same inverted convention as music and sound: a stored 0 means the feature is
        // on.
        Spr_Assistance.spriteName = DatabaseManager.PlayerDatabase.IsOpenAssistance == 0 ? "btn_On" : "btn_Off";
        Client.Instance.ClientSender.RequsetAccountStatus();
        Client.Instance.ClientSender.RequsetServerTime();
        // Grid repositioning is scheduled through TimerManager with a 0.01 interval and a count of
        // 2, rather than called directly here.
        TimerManager.instance.Add(value => _uiGrid.Reposition(), 0.01f, 2);

        spr_RedPoint.SetActive(DatabaseManager.TrackPointDatabase.isShowService);
    }

    private void SetNameAndCastleLv() {
        // Builds the label as the localized prefix followed directly by the level number, with no
        // separator added by this code.
        _castleLvLabel.text = LanguageManager.Instance.GetLanguage("CASTLE_LEVEL_DES") +
                             DatabaseManager.BuildingDatabase.CastleBuilding.Level;
        _playerNameLabel.text = DatabaseManager.PlayerDatabase.Player.nickName;
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7004, this);
        base.Dormancy();
        // Stops the clock callback from writing into mLabServerTime while the view is dormant.
        TimerManager.instance.Remove(_timerCode);
    }



    #region private

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void Init()
    {
        // Every path below must match the prefab hierarchy. The three GetChild<T> calls further
        // down take a bare name instead of a full path.
        _ScrollViewPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
        _kindomLabel = GetChild("Top/PlayerInfo/LabelKingdom").GetComponent<UILabel>();
        _LabelBindStatus = GetChild("Top/ScrollView/Grid/Spr_bar5/LabelBindStatus").GetComponent<UILabel>();
        this._titleLabel = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        this._musicLabel = GetChild("Top/ScrollView/Grid/Spr_bar1/Label").GetComponent<UILabel>();
        this._soundLabel = GetChild("Top/ScrollView/Grid/Spr_bar2/Label").GetComponent<UILabel>();
        this._bindAccountLabel = GetChild("Top/ScrollView/Grid/Spr_bar5/Label").GetComponent<UILabel>();
        this._changeLanLabel = GetChild("Top/ScrollView/Grid/Spr_bar3/Label").GetComponent<UILabel>();
        this._likeOnFacebookLabel = GetChild("Bottom/Sprite/Label").GetComponent<UILabel>();
        this._likeBtnLabel = GetChild("Bottom/Sprite/BtnGoto/LabelLike").GetComponent<UILabel>();
        this._rankLabel = GetChild("Top/ScrollView/Grid/Spr_Rank/Label").GetComponent<UILabel>();
        _LabelGoTo = GetChild("Top/ScrollView/Grid/Spr_Rank/LabelGoTo").GetComponent<UILabel>();
        this._BtnGoTo = GetChild("Top/ScrollView/Grid/Spr_Rank/Btn_GoTo");
        _BtnLike = GetChild("Bottom/Sprite/BtnGoto");
        _BtnChangeNickname = GetChild("Top/PlayerInfo/Btn_ChangeNickname");
        this.mBtnBack = GetChild("Top/TitleInfo/Btn_Back");
        this.mLabServerTime = this.GetChild<UILabel>("Lab_ServerTime");
        this.mBtnMusic = GetChild("Top/ScrollView/Grid/Spr_bar1/Btn_Music");
        this.mSprMusic = this.GetChild<UISprite>("Spr_Music");
        this.mBtnSoundEffect = GetChild("Top/ScrollView/Grid/Spr_bar2/Btn_SoundEffect");
        this.mSprSoundEffect = this.GetChild<UISprite>("Spr_SoundEffect");
        this.mBtnChangeLanguage = GetChild("Top/ScrollView/Grid/Spr_bar3/Btn_ChangeLanguage");
        mLabLanguage = GetChild("Top/ScrollView/Grid/Spr_bar3/Btn_ChangeLanguage/Label").GetComponent<UILabel>();
        this.mBtnAccount = GetChild("Top/ScrollView/Grid/Spr_bar5/Btn_Account");
        this._BtnFrame = GetChild("Top/ScrollView/Grid/Spr_frame/Btn_Frame");
        this._SpFrame = GetChild("Top/ScrollView/Grid/Spr_frame/Btn_Frame/Spr_Frame").GetComponent<UISprite>();
        this._LabFrame = GetChild("Top/ScrollView/Grid/Spr_frame/Label").GetComponent<UILabel>();
        this.Btn_Assistance = GetChild("Top/ScrollView/Grid/Spr_Assistance/Btn_Assistance");
        this.Spr_Assistance = GetChild("Top/ScrollView/Grid/Spr_Assistance/Btn_Assistance/Spr_Assistance").GetComponent<UISprite>();
        GetChild("Top/ScrollView/Grid/Spr_Assistance/Label").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("AssistanceView_Title");
        _playerNameLabel = GetChild("Top/PlayerInfo/LabelName").GetComponent<UILabel>();
        _castleLvLabel = GetChild("Top/PlayerInfo/LabelCatlseLv").GetComponent<UILabel>();
        _changeIconBtn = GetChild("Top/PlayerInfo/BtnChangeIcon");
        _playerHeadSp = GetChild("Top/PlayerInfo/iconPlayer");
        _uiGrid = GetChild("Top/ScrollView/Grid").GetComponent<UIGrid>();

        // Most handlers are attached with +=. The assistance and service rows use =, which
        // replaces any handler already set on those objects.
        UIEventListener.Get(_changeIconBtn).onClick += OnClickChangeIconBtn;
        //绑定事件
        UIEventListener.Get(mBtnBack).onClick += this.OnClickBack;
        UIEventListener.Get(this.mBtnChangeLanguage).onClick += this.OnClickChangeLanguage;
        UIEventListener.Get(mBtnMusic).onClick += this.ChangeMusicVaule;
        UIEventListener.Get(mBtnSoundEffect.gameObject).onClick += this.ChangeSoundVaule;
        UIEventListener.Get(mBtnAccount).onClick += OnClickAccountDetail;
        UIEventListener.Get(_BtnGoTo).onClick += OnClickRankBoard;
        UIEventListener.Get(_BtnChangeNickname).onClick += OnClickChangeNickname;
        UIEventListener.Get(this._BtnLike).onClick += this.OnClickLike;
        UIEventListener.Get(this._BtnFrame).onClick += this.OnClickFrame;

        UIEventListener.Get(Btn_Assistance).onClick = OnclickAssistance;
        _BtnCallService = GetChild("Top/ScrollView/Grid/Spr_bar4").gameObject;
        spr_RedPoint = GetChild("Top/ScrollView/Grid/Spr_bar4/Spr_redPoint").gameObject;
        _serviceLabel = GetChild("Top/ScrollView/Grid/Spr_bar4/Label").GetComponent<UILabel>();
        _serviceLabel.text = LanguageManager.Instance.GetLanguage("Service");
        UIEventListener.Get(_BtnCallService).onClick = CallServiceCallBack;
        // Runs last because both calls write into labels that are looked up above.
        this.InitLanguage();
        this.SetSettingInfo();
    }


    /// <summary>
    /// Opens the feedback page. It appends uid, openid, channel, platform, zone (the player's
    /// server id), country-based language, token and resource version to the configured address.
    /// The result goes to ExtendManager under the same function id that the like button uses. If no
    /// address is configured, it only logs an error.
    /// </summary>
    private void CallServiceCallBack(GameObject go)
    {
        // Only an empty result is treated as missing. The value is read again a few lines below.
        if (ResourceManager.instance.GetSlgInfo("FeedBackAddress") != string.Empty)
        {
            Player p = DatabaseManager.PlayerDatabase.Player;
            long uid = p.uid;
            string url = ResourceManager.instance.GetSlgInfo("FeedBackAddress");
            string openid = p.openid;

            int channel = 0;

            //      platform：0,Android;1,iOS;2,PC
            int platform = 0;
            platform = 1;
            int zoneid = DatabaseManager.WorldMapDatabase.myServerId;

            //  language  需要还回来的语言 英语:EN ，繁体中文:CN_FT，越南语:VI，法语:FR，德语:DE，西班牙语:ES
            string language = DatabaseManager.RechargeDatabase.GetCountryName();

            string token = "YOUR_FEEDBACK_TOKEN";
            // The values are joined with plain string concatenation. For example, address A with
            // uid 5 starts as "A?uid=5&openid=...".
            string httpUrl = url +
                             "?uid=" + uid +
                             "&openid=" + openid +
                             "&channel=" + channel +
                             "&platform=" + platform +
                             "&zoneid=" + zoneid +
                             "&language=" + language +
                             "&token=" + token +
                             "&version=" + GameMain.instance.resVersion;
            Debuger.Log(httpUrl);
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_LIKE, httpUrl);

            // Checks the database flag, not the sprite's active state. Request 30 asks the server
            // to clear this red point as well.
            if (DatabaseManager.TrackPointDatabase.isShowService)
            {
                spr_RedPoint.SetActive(false);
                Client.Instance.ClientSender.ClearRedPointReq(30);
            }

        }
        else
        {
            Debuger.LogError("没有获取到 FeedBackAddress  ");
        }
    }

    private void OnClickChangeIconBtn(GameObject go)
    {
        UIManager.Instance.ShowView("ThaneChangeIconView");
    }

    private void OnClickFrame(GameObject go) {
        // Toggles between 45 and 30. Any other starting value, such as 60, becomes 45 because it
        // is not equal to 45.
        int frame = GameMain.FrameRate;
        frame = frame == 45 ? 30 : 45;
        GameMain.FrameRate = frame;
        // Updates both GameMain.FrameRate and the engine target, so the engine rate and the sprite
        // drawn by Start agree.
        Application.targetFrameRate = frame;
        _SpFrame.spriteName = (frame == 30) ? "btn_On" : "btn_Off";
    }

    /// <summary>
    /// 设置语言
    /// </summary>
    private void SetLanguage()
    {
        string lang = LanguageManager.Instance.language;
        // Looks up the config by the current language code. If none matches, the label keeps
        // whatever text it had.
        LanguageTypeConfig languageTypeConfig = DatabaseManager.LanguageDatabase.GetlanguageShorthand(lang);
        if (languageTypeConfig!=null)
        {
            mLabLanguage.text = languageTypeConfig.name;
        }
    }

    private void OnClickLike( GameObject go)
    {
        // The link comes from the language parameters, so it can differ for each language.
        string httpstr = LanguageManager.Instance.GetParameter("FaceBookPath");

        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_LIKE, httpstr);
    }

    private void OnClickChangeNickname(GameObject go)
    {
        UIManager.Instance.ShowView<ThaneChangeNameView>("ThaneChangeNameView");
        // The keyboard notification is sent only after the name view has been shown.
        UIManager.Instance.SendNotification("ShowKeyboard");
    }
    /// <summary>
    /// 初始化语言
    /// </summary>
    private void InitLanguage()
    {
        this._titleLabel.text = LanguageManager.Instance.GetLanguage("SETTING_TITLE");
        this._musicLabel.text = LanguageManager.Instance.GetLanguage("SETTING_MUSIC");
        this._soundLabel.text = LanguageManager.Instance.GetLanguage("SETTING_SOUND");
        this._bindAccountLabel.text = LanguageManager.Instance.GetLanguage("SETTING_BIND_ACCOUNT");
        this._changeLanLabel.text = LanguageManager.Instance.GetLanguage("ChangeLanguageTitle");
        this._likeOnFacebookLabel.text = LanguageManager.Instance.GetLanguage("SETTING_FB_LIKE");
        this._likeBtnLabel.text = LanguageManager.Instance.GetLanguage("SETTING_LIKE_BTN");
        this._LabFrame.text = LanguageManager.Instance.GetLanguage("SETTING_FRAME");
        this._rankLabel.text = LanguageManager.Instance.GetLanguage("RANKBOARD");
        _LabelGoTo.text = LanguageManager.Instance.GetLanguage("SKIP");
        _kindomLabel.text = LanguageManager.Instance.GetLanguage("KINGDOM") + ":" + "1";
    }

    /// <summary>
    /// 设置面板中的设置信息
    /// </summary>
    public void SetSettingInfo() {
        this.SetNameAndCastleLv();
    }

    /// <summary>
    /// 设置音乐和声音精灵
    /// </summary>
    private void SetSoundAndMusic()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install both toggles show
        // "btn_On".
        this.mSprMusic.spriteName = PlayerPrefs.GetInt("music") == 0 ? "btn_On" : "btn_Off";
        this.mSprSoundEffect.spriteName = PlayerPrefs.GetInt("sound") == 0 ? "btn_On" : "btn_Off";
    }

    private void OnClickBack(GameObject go)
    {
        // Drops this view from the link content before showing ThaneDetailView.
        UIManager.Instance.RemoveLinkContentByName("AccountSettingsView");
        UIManager.Instance.ShowView("ThaneDetailView");
    }

    /// <summary>
    /// 点击打开语言设置界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickChangeLanguage(GameObject go)
    {
        // Hides this view. The back button in ChangeLanguageView shows it again.
        UIManager.Instance.ShowView<ChangeLanguageView>("ChangeLanguageView");
        UIManager.Instance.HideView<AccountSettingsView>("AccountSettingsView");
    }

    /// <summary>
    /// 改变音乐
    /// </summary>
    /// <param name="go"></param>
    private void ChangeMusicVaule(GameObject go)
    {
        // Flips the stored value: 0 becomes 1, and any other value becomes 0. The sound manager,
        // CheckMusic and the sprite are then updated from the new value.
        PlayerPrefs.SetInt("music", PlayerPrefs.GetInt("music") == 0 ? 1 : 0);
        SoundManager.instance.IsMusic = PlayerPrefs.GetInt("music") == 0;
        DatabaseManager.PlayerDatabase.CheckMusic();
        SetSoundAndMusic();
    }

    /// <summary>
    /// 改变声音
    /// </summary>
    /// <param name="go"></param>
    private void ChangeSoundVaule(GameObject go)
    {
        // Same flip as for music, but without a CheckMusic call.
        PlayerPrefs.SetInt("sound", PlayerPrefs.GetInt("sound") == 0 ? 1 : 0);
        SoundManager.instance.IsSound = PlayerPrefs.GetInt("sound") == 0;  
        SetSoundAndMusic();
    }

    /// <summary>
    /// 打开账号设置界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClickAccountDetail(GameObject go)
    {
        UIManager.Instance.ShowView<AccountDetailsSetting>("AccountDetailsSetting");
        UIManager.Instance.HideView<AccountSettingsView>("AccountSettingsView");
    }

    /// <summary>
    /// 打开排行榜
    /// </summary>
    /// <param name="go"></param>
    private void OnClickRankBoard(GameObject go)
    {
        UIManager.Instance.ShowView<RankboardView>("RankboardView");
    }
    /// <summary>
    /// 收到账号状态
    /// </summary>
    public void ReceiveAccountStatus()
    {
        // A bound account shows green text, an unbound one red.
        bool isBind = DatabaseManager.PlayerDatabase.IsAccountBind();
        if (isBind)
        {
            _LabelBindStatus.color = Color.green;
            _LabelBindStatus.text = LanguageManager.Instance.GetLanguage("ACCOUNT_IS_BIND");
        }
        else
        {
            _LabelBindStatus.color = Color.red;
            _LabelBindStatus.text = LanguageManager.Instance.GetLanguage("ACCOUNT_IS_NOT_BIND");
        }
    }

    /// <summary>
    /// 收到服务器时间
    /// </summary>
    public void SetServerTime(string timeStr)
    {
        // The string must match "yyyy-MM-dd HH:mm:ss" exactly, otherwise ParseExact throws. A null
        // provider means the current culture.
        DatabaseManager.ServerTime = DateTime.ParseExact(timeStr, "yyyy-MM-dd HH:mm:ss", null);
        // Registered with an interval of 1 and a count of int.MaxValue. Each tick reads
        // DatabaseManager.ServerTime again rather than a captured value.
        _timerCode = TimerManager.instance.Add((value =>
        {         
            DateTime now = DatabaseManager.ServerTime;

            mLabServerTime.text =
                string.Format("UTC {0}",MathUtil.DateTimeToTimeString(now));
        }),1, int.MaxValue);
    }

    private void OnclickAssistance(GameObject go) {
        // Flips between 0 and 1 in the player database only. No request is sent from here.
        DatabaseManager.PlayerDatabase.IsOpenAssistance = DatabaseManager.PlayerDatabase.IsOpenAssistance == 0 ? 1 : 0;
        Spr_Assistance.spriteName = DatabaseManager.PlayerDatabase.IsOpenAssistance == 0 ? "btn_On" : "btn_Off";
    }

    #endregion

    protected override void Adaptive() {
        base.Adaptive();
        // Example: a device height of 1400 and a design height of 1280 give 120. The panel moves
        // by -60 and grows by 120 in height.
        int deltaHeight = GameMain.deviceHeight - GameMain.designHeight;
        _ScrollViewPanel.SetRect(0, -deltaHeight * 0.5f, _ScrollViewPanel.width, _ScrollViewPanel.height + deltaHeight);
    }
    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == 7004) {
            // Only true shows the dot. A false payload leaves it as it is.
            if ((bool)data[0]) {
                spr_RedPoint.SetActive(true);
            }
        }
    }
}
