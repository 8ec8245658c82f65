/*
 * Shows another player's lord profile: a name with alliance tag, level and experience, six
 * equipment slots, a pooled 3D lord model, and alliance, friend, info and chat buttons. Start
 * caches the widgets and wires the buttons, and Adaptive stretches the background, lays out the
 * slots and registers their tweens. Enable subscribes to messages 9061 and 6050; a 9061 payload of
 * QueryLordInfoRes goes to UpdateView, which renders it and stores the uid, names and alliance ids
 * that the button handlers later act on. Dormancy unsubscribes, hides the widgets, rewinds the
 * slot tweens and returns the model to the pool. Adaptive reads fields that Start fills, so it
 * depends on Start having run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class OtherThaneDetailView : View, IMessage
{
    #region 组件对象
    private GameObject _BtnBack;
    private UILabel _PlayerNameLabel;
    private UISlider _expProgressBar;
    private UILabel _expLabel;
    private UILabel _lvLabel;
    private GameObject _ProgressBar;
    /// <summary>
    /// Holds the viewed player's alliance short name, which UpdateView wraps in parentheses when it
    /// is non-empty. An empty value means the player has no alliance, and this decides which branch
    /// OnClickAllianceBtn takes.
    /// </summary>
    private string allianceShortName;
    private GameObject _AllianceBtn;
    private UILabel _allianceBtnLabel;
    private GameObject _FriendBtn;
    private UILabel _FriendLabel;
    private GameObject _TalentBtn;
    private UILabel _TalentLabel;
    private GameObject _MessageBtn;
    private UILabel _MessageLabel;
    private UISprite _playerBg;
    /// <summary>
    /// The raw short name and alliance id bytes are kept together because OnClickAllianceBtn passes
    /// them to SearchAlliance.
    /// </summary>
    private string _searchShortName;
    private byte[] _searchShortID;
    private UISprite _TalentBtnSp;
    private UISprite _AllianceBtnSp;
    private BoxCollider _allianceBtnBoxCollider;
    private UISprite _friendBtnSprite;
    private BoxCollider _frientBtnCollider;
    private UISprite _messageSp;
    /// <summary>
    /// String form of the viewed player's alliance id, used only for the IsSameAlliance check.
    /// </summary>
    private string _allianceId;
    /// <summary>
    /// Target of the chat, info, friend and invite actions, set on each UpdateView.
    /// </summary>
    private long uid;
    private string nickName;
    /// <summary>
    /// The six slot transforms are positioned by Adaptive and have their TweenPosition rewound by
    /// Dormancy.
    /// </summary>
    private Transform slot1;
    private Transform slot2;
    private Transform slot3;
    private Transform slot4;
    private Transform slot5;
    private Transform slot6;
    #endregion

    #region 变量数据

    private GameObject _Equipments;
    private List<GameObject> _EquipBtnList;
    /// <summary>
    /// For each slot, an overlay that is shown only while that slot has no equipment.
    /// </summary>
    private List<GameObject> cullingList;
    private List<UISprite> _EquipSpriteList;
    private List<UISprite> _EquipColorList;
    /// <summary>
    /// Old and new equipment lists taken from the last rendered info; GetEquipOfType and
    /// GetNewEquipOfType scan them, so they are null until UpdateView runs.
    /// </summary>
    private List<PBEquipment> _equips;
    private List<PBNewEquipment> _equipNews;
    /// <summary>
    /// The last rendered info. Back redraws from it, and message 6050 changes it in place.
    /// </summary>
    private QueryLordInfoRes queryLordInfo;
    /// <summary>
    /// Ids returned by TweenLogic.AddTween in Adaptive, which UpdateView replays on every render.
    /// </summary>
    private List<int> tweenCodes;

    private GameObject _masterOBJ;                  //城主模型
    private GameObject _masterDrag;                 //城主拖拽对象
    private Transform _masterTR;                    //城主模型的transform
    /// <summary>
    /// Keeps the last 9061 payload, so that a later 9061 without data can redraw the same player.
    /// </summary>
    private QueryLordInfoRes dataTemp = null;       //被擦除时存储的数据
    #endregion

    #region 基础回调

    protected override void Start()
    {
        // Created here so that Adaptive has a list to append the slot tween ids to.
        tweenCodes = new List<int>();
        _playerBg = GetChild("Top/Bg2").GetComponent<UISprite>();

        _FriendBtn = GetChild("Bottom/Btn_Friend");
        _FriendLabel = GetChild("Bottom/Btn_Friend/Label").GetComponent<UILabel>();
        _FriendLabel.text = LanguageManager.Instance.GetLanguage("ADD_FRIEND");
        _TalentBtn = GetChild("Bottom/Btn_Skill");
        _TalentLabel = GetChild("Bottom/Btn_Skill/Label").GetComponent<UILabel>();
        _TalentLabel.text = LanguageManager.Instance.GetLanguage("PersonalInfoTitle");
        _MessageBtn = GetChild("Bottom/Btn_Msg");
        _MessageLabel = GetChild("Bottom/Btn_Msg/Label").GetComponent<UILabel>();
        _MessageLabel.text = LanguageManager.Instance.GetLanguage("CHAT");
        _AllianceBtn = GetChild("Bottom/Btn_Alliance");
        _allianceBtnLabel = GetChild("Bottom/Btn_Alliance/Label").GetComponent<UILabel>();
        _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE");

        UIEventListener.Get(_AllianceBtn).onClick += this.OnClickAllianceBtn;
        UIEventListener.Get(_FriendBtn).onClick += this.OnClickFriendBtn;
        UIEventListener.Get(_TalentBtn).onClick += this.OnClickTalentBtn;
        UIEventListener.Get(_MessageBtn).onClick += this.OnClickMessageBtn;

        _BtnBack = GetChild("Top/Btn_Back");
        // Plain assignment replaces any earlier click handler, unlike the += used for the four
        // action buttons.
        UIEventListener.Get(_BtnBack).onClick = this.BackCallBack;

        _PlayerNameLabel = GetChild("Top/Label_Name").GetComponent<UILabel>();
        _ProgressBar = GetChild("Bottom/ProgressBar");
        _expProgressBar = GetChild("Bottom/ProgressBar/Spr_ProgressBg").GetComponent<UISlider>();
        _expLabel = GetChild("Bottom/ProgressBar/Label").GetComponent<UILabel>();
        _lvLabel = GetChild("Bottom/ProgressBar/SpLvbg/Label").GetComponent<UILabel>();

        _TalentBtnSp = _TalentBtn.GetComponent<UISprite>();
        _TalentBtnSp.spriteName = "Btn_blue";
        _AllianceBtnSp = _AllianceBtn.GetComponent<UISprite>();
        _allianceBtnBoxCollider = _AllianceBtn.GetComponent<BoxCollider>();
        _friendBtnSprite = _FriendBtn.GetComponent<UISprite>();
        _frientBtnCollider = _FriendBtn.GetComponent<BoxCollider>();
        _messageSp = _MessageBtn.GetComponent<UISprite>();

        _Equipments = GetChild("Top/Bg2/Equipments");
        _EquipBtnList = new List<GameObject>();
        cullingList = new List<GameObject>();
        _EquipSpriteList = new List<UISprite>();
        _EquipColorList = new List<UISprite>();
        // Runs i from 1 to 6 to match Slot1 to Slot6, so list index i-1 stands for slot number i,
        // which is also the equipment type searched for. For example, i = 3 reads Slot3/Add3.
        for (int i = 1; i < 7; i++)
        {
            _EquipBtnList.Add(GetChild(string.Format("Top/Bg2/Equipments/Slot{0}/Add{1}", i, i)));
            cullingList.Add(GetChild(string.Format("Top/Bg2/Equipments/Slot{0}/Culling", i)));
            _EquipColorList.Add(GetChild(string.Format("Top/Bg2/Equipments/Slot{0}/ColorBg", i)).GetComponent<UISprite>());
        }
        // Runs after the lists are filled. All six buttons share one handler, which tells them
        // apart by their position in _EquipBtnList.
        for (int i = 0; i < 6; i++)
        {
            _EquipSpriteList.Add(_EquipBtnList[i].GetComponent<UISprite>());
            UIEventListener.Get(_EquipBtnList[i]).onClick += OnClickEquipBtn;
        }
        #region 动态调整

        slot1 = GetChild("Top/Bg2/Equipments/Slot1").transform;
        slot2 = GetChild("Top/Bg2/Equipments/Slot2").transform;
        slot3 = GetChild("Top/Bg2/Equipments/Slot3").transform;
        slot4 = GetChild("Top/Bg2/Equipments/Slot4").transform;
        slot5 = GetChild("Top/Bg2/Equipments/Slot5").transform;
        slot6 = GetChild("Top/Bg2/Equipments/Slot6").transform;

        #endregion
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // A 9061 with a payload caches it and renders it. A 9061 without one redraws from
        // dataTemp.
        if (cmd == 9061)
        {
            if (data.Length > 0)
            {
                dataTemp = (QueryLordInfoRes)data[0];
                UpdateView((QueryLordInfoRes)data[0]);
            }
            else
                UpdateView(dataTemp);
        }
        else if (cmd == 6050)
        {
            // Only marks the stored info as state 1 and does not redraw. The friend label changes
            // on the next UpdateView, for example through Back.
            queryLordInfo.state = 1;
        }
    }

    protected override void Enable(params object[] data)
    {
        // These subscriptions are paired with the Remove calls in Dormancy.
        Message.instance.Add(9061, this);
        Message.instance.Add(6050, this);
        // The scene layer stays hidden while this full-screen view is open, and Dormancy turns it
        // back on.
        UIManager.Instance.SetUILayerActive(UILayer.Scene, false);
        UIManager.Instance.ReDraw(UILayer.Default);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9061, this);
        Message.instance.Remove(6050, this);
        // Hides the widgets so the old player's data is not seen before the next UpdateView.
        ShowBaseView(false);
        // Rewinds each slot tween so the next show plays it from the start.
        TweenPosition tempPos = slot1.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();
        tempPos = slot2.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();
        tempPos = slot3.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();
        tempPos = slot4.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();
        tempPos = slot5.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();
        tempPos = slot6.GetComponent<TweenPosition>();
        tempPos.ResetToBeginning();

        UIManager.Instance.SetUILayerActive(UILayer.Scene, true);
        // Returns the model to the pool and drops the reference. The next UpdateView then fetches
        // one again and chooses the gender child for the new player.
        if (_masterOBJ)
        {
            PoolManager.Instance.AddToPool("Prefabs/Monster/" + "ThaneMaster", _masterOBJ);
            _masterOBJ.SetActive(false);
            _masterOBJ = null;
            _masterTR = null;
        }
    }

    public override void Back()
    {
        // Redraws the last player shown. If nothing has been rendered yet, nothing happens.
        if (queryLordInfo != null)
        {
            UpdateView(queryLordInfo);
        }
    }
    #endregion

    #region 事件处理

    private void BackCallBack(GameObject go)
    {
        UIManager.Instance.HideView("OtherThaneDetailView") ;
        // Returns to the cross-server screen or the main UI, depending on the world-map flag.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            UIManager.Instance.ShowView("CrossServerView");
        else
            UIManager.Instance.ShowView("MainUIView");

        if (DatabaseManager.ChatDatabase.isOtherToPrChat)
        {
            // When the chat database flag isOtherToPrChat is set, message 7121 is sent with no
            // payload.
            Message.instance.Send(7121);
        }
    }

    void OnClickEquipBtn(GameObject go)
    {
        string nickStr = GameUtils.BytesToString(queryLordInfo.nickname);
        string shortNameStr = GameUtils.BytesToString(queryLordInfo.shortname);
        int lvl = queryLordInfo.level;
        // Slot buttons are matched by their place in the button list. Each slot opens the item that
        // SetEquipment shows there: an old-list item of the slot's type first, otherwise a new one.
        int index = _EquipBtnList.IndexOf(go);
        // Adds 1 because list index 0 is slot type 1; for example, the third button (index 2)
        // looks up type 3. Only the old-list dialog also receives the slot number.
        PBEquipment equip = GetEquipOfType(index + 1);
        if (equip != null)
        {
            int slot = index + 1;
            UIManager.Instance.ShowDialog(UIConfig.ThaneEquipDetailView, (int)ThaneEquipDetailType.Other, equip, slot, nickStr, shortNameStr, lvl);

        }
        else
        {
            PBNewEquipment equipNew = GetNewEquipOfType(index + 1);
            if (equipNew != null)
                UIManager.Instance.ShowDialog(UIConfig.ThaneEquipDetailView, (int)ThaneEquipDetailType.OtherNew, equipNew, nickStr, shortNameStr, lvl);
        }
    }

    private void OnClickMessageBtn(GameObject go)
    {
        // Each of the four action handlers returns at once on a cross-server map. CorssServer also
        // grays their sprites there.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            return;
        DatabaseManager.ChatDatabase.nowType = ChatType.Private;
        UIManager.Instance.ShowView("ChatView", this.uid, this.nickName);
    }

    private void OnClickTalentBtn(GameObject go)
    {
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            return;
        Client.Instance.ClientSender.CheckPlayerInfo(this.uid, null);
    }

    void OnClickFriendBtn(GameObject go)
    {
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            return;
        // Sends the request, then grays and disables the button and shows the pending text at
        // once, without waiting for any reply.
        Client.Instance.ClientSender.SendFriendApplySendReq(this.uid, 3, string.Empty);
        this._friendBtnSprite.spriteName = "Btn_gray";
        this._frientBtnCollider.enabled = false;
        this._FriendLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("SendAddFriendSuccess"), 260);
    }

    private void OnClickAllianceBtn(GameObject go)
    {
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            return;
        // If the target has no alliance, this sends an invite; the button is only enabled for that
        // case when the local player is in an alliance with alliancePos below 3. If both players
        // share an alliance, AllianceView opens. Otherwise this view is recorded as the origin and
        // the target's alliance is searched for.
        if (string.IsNullOrEmpty(allianceShortName))
        {
            Client.Instance.ClientSender.RequestInvitePlayer(uid);
            _AllianceBtnSp.spriteName = "Btn_gray";
            _allianceBtnBoxCollider.enabled = false;
            _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
        }
        else if (DatabaseManager.PlayerDatabase.IsSameAlliance(this._allianceId))
        {
            UIManager.Instance.ShowView("AllianceView");
            UIManager.Instance.HideView("OtherThaneDetailView");
        }
        else
        {
            DatabaseManager.AllianceDatabase.allianceInviteView = "OtherThaneDetailView";
            Client.Instance.ClientSender.SearchAlliance(this._searchShortName, this._searchShortID);
        }
    }
    #endregion

    private void UpdateView(QueryLordInfoRes info)
    {
        if (_masterOBJ == null)
        {
            // The model is fetched only once per show. A figure of 0 picks the Man child and any
            // other value picks Women, the other child is hidden, and the chosen one is turned 180
            // degrees about Y.
            _masterOBJ = PoolManager.Instance.GetAtPool("Prefabs/Monster/" + "ThaneMaster", GameObject.Find("Main").transform);
            if (info.figure == 0)
            {
                _masterTR = _masterOBJ.transform.Find("Man");
                _masterOBJ.transform.Find("Women").gameObject.SetActive(false);
            }
            else
            {
                _masterTR = _masterOBJ.transform.Find("Women");
                _masterOBJ.transform.Find("Man").gameObject.SetActive(false);
            }
            _masterTR.rotation = Quaternion.Euler(0, 180, 0);
            _masterTR.gameObject.SetActive(true);
        }
        // Stored before anything else runs, so the click handlers, Back and message 6050 all work
        // on this same object.
        queryLordInfo = info;
        ShowBaseView(true);
        // Replays the slot tweens that Adaptive registered.
        TweenLogic.Instance.PlayTweens(tweenCodes, null, true);
        _equips = info.equipmentlist.oldlist;
        _equipNews = info.equipmentlist.newlist;
        uid = info.uid;
        nickName = GameUtils.BytesToString(info.nickname);
        // Both names come from shortname, but only this one gets parentheses. For example, "ABC"
        // with nickname "Kai" is shown as "(ABC)Kai".
        allianceShortName = GameUtils.BytesToString(info.shortname);
        _searchShortName = GameUtils.BytesToString(info.shortname);            //被查看玩家的联盟简称
        _searchShortID = info.allianceid;                                     //被查看玩家的联盟id
        _allianceId = GameUtils.BytesToString(info.allianceid);                    //玩家的联盟id
        if (!String.IsNullOrEmpty(allianceShortName))
            allianceShortName = "(" + allianceShortName + ")";
        _PlayerNameLabel.text = allianceShortName + nickName;
        int nLev = info.level;
        // At level 0 the level and experience widgets are left as they were.
        if (nLev != 0)
        {
            _lvLabel.text = nLev.ToString();
            PlayerExpConfig expCfg = DatabaseManager.PlayerDatabase.GetPlayExpCfg(nLev);
            int nextExp = expCfg.exp;
            // The fill is exp divided by the level's requirement; for example, 300 of 1200 gives
            // 0.25.
            _expProgressBar.value = (float)info.exp / nextExp;
            // Negative exp is shown as 0 and the deficit is added to the total, so -50 of 1000
            // reads "0/1050". This writes 0 back into info, which is the stored queryLordInfo.
            if (info.exp < 0)
            {
                nextExp -= info.exp;
                info.exp = 0;
            }
            _expLabel.text = info.exp + "/" + nextExp;
        }

        // When the target has no alliance, the invite button is enabled only if the local player
        // has an alliance id and an alliancePos below 3; otherwise it is gray and disabled. A
        // target with an alliance always gets an enabled button.
        if (String.IsNullOrEmpty(allianceShortName))
        {
            if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId)
                && DatabaseManager.PlayerDatabase.Player.alliancePos < 3)
            {
                _AllianceBtnSp.spriteName = "Btn_blue";
                _allianceBtnBoxCollider.enabled = true;
                _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("INVITE_JOIN");
            }
            else
            {
                _AllianceBtnSp.spriteName = "Btn_gray";
                _allianceBtnBoxCollider.enabled = false;
                _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE");
            }
        }
        else
        {
            _AllianceBtnSp.spriteName = "Btn_blue";
            _allianceBtnBoxCollider.enabled = true;
            _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE");
        }
        // State 1 shows the pending text and state 2 shows already added, and both disable the
        // button. Any other value makes it addable again.
        if (info.state == 1 || info.state == 2)
        {
            this._frientBtnCollider.enabled = false;
            this._friendBtnSprite.spriteName = "Btn_gray";
            if (info.state == 1)       _FriendLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
            else            _FriendLabel.text = LanguageManager.Instance.GetLanguage("ALREADY_ADDED");

        }
        else
        {
            this._frientBtnCollider.enabled = true;
            this._friendBtnSprite.spriteName = "Btn_blue";
            _FriendLabel.text = LanguageManager.Instance.GetLanguage("ADD_FRIEND");
        }
        int isInvite = info.invitestatus;
        // An invitestatus of 1 overrides the alliance button state chosen above with a disabled
        // pending one. Other values leave that state alone.
        switch (isInvite)
        {
            case 1:
                _AllianceBtnSp.spriteName = "Btn_gray";
                _allianceBtnBoxCollider.enabled = false;
                _allianceBtnLabel.text = LanguageManager.Instance.GetLanguage("ALLIANCE_WAIT_JOIN");
                break;
        }
        SetEquipment();
        // Runs last so that its gray sprites win over the choices made above.
        CorssServer();
    }

    private void CorssServer()
    {
        // Only sprite names change here and the colliders keep their state; the handlers' own
        // cross-server checks stop the actions.
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
        {
            _TalentBtnSp.spriteName = "Btn_gray";
            _AllianceBtnSp.spriteName = "Btn_gray";
            _friendBtnSprite.spriteName = "Btn_gray";
            _messageSp.spriteName = "Btn_gray";
        }
        else
        {
            // Only the message sprite is reset here. The other buttons keep whatever Start or
            // UpdateView set on them.
            _messageSp.spriteName = "Btn_blue";
        }
    }

    /// <summary>The old-list equipment whose config type is the given slot type; the last one if several share it.</summary>
    PBEquipment GetEquipOfType(int type)
    {
        PBEquipment equipTemp = null;
        // A linear scan that looks up each item's config. It needs _equips, so it only works after
        // UpdateView.
        for (int k = 0; k < _equips.Count; k++)
        {
            EquipmentConfig equipInfo = DatabaseManager.EquipmentDatabase.GetEquipmentConfig(_equips[k].id);
            if (equipInfo.type.Equals(type))
            {
                equipTemp = _equips[k];

            }
        }
        return equipTemp;
    }

    /// <summary>The new-list equipment whose config type is the given slot type; the last one if several share it.</summary>
    PBNewEquipment GetNewEquipOfType(int type)
    {
        PBNewEquipment equipNewTemp = null;
        for (int k = 0; k < _equipNews.Count; k++)
        {
            EquipmentNewConfig equipInfo = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(_equipNews[k].cigid);
            if (equipInfo.type.Equals(type))
            {
                equipNewTemp = _equipNews[k];
            }
        }
        return equipNewTemp;
    }

    void SetEquipment()
    {
        // In each slot an old-list item wins over a new-list one. An empty slot shows the overlay,
        // hides the color background and uses a placeholder icon from the ThaneInfo atlas, chosen
        // by index: 0 is weapon and 5 is foot.
        for (int i = 0; i < 6; i++)
        {
            PBEquipment equipTemp = GetEquipOfType(i + 1);
            PBNewEquipment equipNewTemp = GetNewEquipOfType(i + 1);

            if (equipTemp != null)
            {
                _EquipColorList[i].enabled = true;
                _EquipColorList[i].spriteName = DatabaseManager.EquipmentDatabase.GetEquipColorById(equipTemp.id);
                _EquipSpriteList[i].atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
                _EquipSpriteList[i].spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(equipTemp.id);
                cullingList[i].SetActive(false);
            }
            else if (equipNewTemp != null
                )
            {
                _EquipColorList[i].enabled = true;
                // The new item's color number is cast through byte to eItemQuality, which selects
                // the item background sprite.
                _EquipColorList[i].spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)DatabaseManager.EquipmentDatabase.GetNewEquipColorIntById(equipNewTemp.cigid));
                _EquipSpriteList[i].atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
                _EquipSpriteList[i].spriteName = DatabaseManager.EquipmentDatabase.GetNewEquipIconById(equipNewTemp.cigid);
                cullingList[i].SetActive(false);
            }
            else
            {
                cullingList[i].SetActive(true);
                _EquipColorList[i].enabled = false;
                _EquipSpriteList[i].atlas = ResourceManager.instance.GetAtlas("ThaneInfo", "ThaneInfo");
                switch (i)
                {
                    case 0:
                        _EquipSpriteList[i].spriteName = "weapon";
                        break;
                    case 1:
                        _EquipSpriteList[i].spriteName = "chest";
                        break;
                    case 2:
                        _EquipSpriteList[i].spriteName = "hand";
                        break;
                    case 3:
                        _EquipSpriteList[i].spriteName = "head";
                        break;
                    case 4:
                        _EquipSpriteList[i].spriteName = "shoulder";
                        break;
                    case 5:
                        _EquipSpriteList[i].spriteName = "foot";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the first old-list item whose type matches, using GetEquipTypeById, whereas
    /// GetEquipOfType keeps the last match found through the config.
    /// </summary>
    private PBEquipment GetEquiped(int eType)
    {
        int length = _equips.Count;
        for (int i = 0; i < length; i++)
        {
            if (eType == (int)DatabaseManager.EquipmentDatabase.GetEquipTypeById(_equips[i].id))
                return _equips[i];
        }
        return null;
    }

    /// <summary>
    /// Toggles only the color backgrounds of the slots. The equipment icons and overlays stay as
    /// they are.
    /// </summary>
    private void ShowBaseView(bool isShow)
    {
        _PlayerNameLabel.enabled = isShow;
        _ProgressBar.SetActive(isShow);
        _MessageBtn.SetActive(isShow);
        _TalentBtn.SetActive(isShow);
        _FriendBtn.SetActive(isShow);
        _AllianceBtn.SetActive(isShow);
        for (int i = 0; i < _EquipColorList.Count; i++)
        {
            _EquipColorList[i].enabled = isShow;
        }
    }

    protected override void Adaptive()
    {
        base.Adaptive();

        // Adds the extra device height to the background. posX holds a vertical position centered
        // on the stretched background: with a height of 600, posX is -250 and div is 125.
        int spaceH = GameMain.deviceHeight - GameMain.designHeight;
        _playerBg.height += spaceH;

        float posX = -(_playerBg.height / 2f) + 50;
        float div = (_playerBg.height - 100) / 4f;

        // Each column of three is placed at posX+div, posX and posX-div. With a height of 600 that
        // gives -125, -250 and -375.
        slot1.localPosition = new Vector3(slot1.localPosition.x, posX + div);
        Expand.SetLocalPositionY(slot2, posX);
        slot3.localPosition = new Vector3(slot3.localPosition.x, posX - div);

        slot4.localPosition = new Vector3(slot4.localPosition.x, posX + div);
        Expand.SetLocalPositionY(slot5, posX);
        slot6.localPosition = new Vector3(slot6.localPosition.x, posX - div);

        TweenPosition tp1 = slot1.GetComponent<TweenPosition>();
        float posY = tp1.transform.localPosition.y;
        // Pins the tween's start and end y to the new layout, so the tween does not move the slot
        // off its adapted row.
        tp1.from.y = tp1.to.y = posY;

        TweenPosition tp2 = slot2.GetComponent<TweenPosition>();
        posY = tp2.transform.localPosition.y;
        tp2.from.y = tp2.to.y = posY;

        TweenPosition tp3 = slot3.GetComponent<TweenPosition>();
        posY = tp3.transform.localPosition.y;
        tp3.from.y = tp3.to.y = posY;

        TweenPosition tp4 = slot4.GetComponent<TweenPosition>();
        posY = tp4.transform.localPosition.y;
        tp4.from.y = tp4.to.y = posY;

        TweenPosition tp5 = slot5.GetComponent<TweenPosition>();
        posY = tp5.transform.localPosition.y;
        tp5.from.y = tp5.to.y = posY;

        TweenPosition tp6 = slot6.GetComponent<TweenPosition>();
        posY = tp6.transform.localPosition.y;
        tp6.from.y = tp6.to.y = posY;

        // Appends one tween id per slot, and UpdateView plays these on each render.
        tweenCodes.Add(TweenLogic.Instance.AddTween(slot1, null));
        tweenCodes.Add(TweenLogic.Instance.AddTween(slot2, null));
        tweenCodes.Add(TweenLogic.Instance.AddTween(slot3, null));

        tweenCodes.Add(TweenLogic.Instance.AddTween(slot4, null));
        tweenCodes.Add(TweenLogic.Instance.AddTween(slot5, null));
        tweenCodes.Add(TweenLogic.Instance.AddTween(slot6, null));
    }
}
