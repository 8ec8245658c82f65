/*
 * Shows the player's talent screen as swipeable pages, one per unlock level read from the
 * PlayerTalentOpenLv parameter, with a six-tab strip and one action button. Start parses the
 * levels, groups the talent configs by their unlock value and builds one pooled page per level.
 * Only the first three pages are built when isShowFullTalent is false, and all of them are handed
 * to PageDrag. Every page change, from a swipe or a tab click, runs OnPageEndCallback, which sets
 * _curTalentLevel, restyles the tabs and button and reloads that page. The button sends an
 * activate or change request for _curTalentLevel and talentId, and messages received between
 * Enable and Dormancy restyle the button or jump to a page.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// 主角天赋
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class ThaneTalentView : View, IMessage
{
    #region Object
    PageDrag pageDragConfig;
    GameObject _BackBtn;
    GameObject _DiamondBtn;
    UILabel _DiamondLab;
    UILabel _LabelTitle;
    GameObject _BtnActive;
    UISprite _SpDiamond;
    UILabel _BtnLabel;
    UILabel _BtnDesLabel;
    /// <summary>
    /// Unlock level of the page on screen. It stays 0 until OnPageEndCallback first runs, and both
    /// OnClickActiveBtn and the NetRefreashTalent branch pass it to GetNowTalent.
    /// </summary>
    int _curTalentLevel;
    readonly System.Collections.Generic.List<UISprite> _highlightSps=new System.Collections.Generic.List<UISprite>();
    readonly System.Collections.Generic.List<UILabel> _highlightLabels=new System.Collections.Generic.List<UILabel>();
    /// <summary>
    /// Diamond cost of a talent change, read once when the view object is constructed. It is shown
    /// on the button and checked by CheckUpDiamond before a change request.
    /// </summary>
    readonly int _ChangeConsume=Expand.ToInt(LanguageManager.Instance.GetParameter("ChangeTalentCost"));
    System.Collections.Generic.List<Transform> showTransList;
    /// <summary>
    /// Each of these six lists holds the configs whose unlock equals the matching leveLList entry,
    /// index 0 to 5 in order.
    /// </summary>
    System.Collections.Generic.List<PlayerTalentConfig> lv5Talents;
    System.Collections.Generic.List<PlayerTalentConfig> lv15Talents;
    System.Collections.Generic.List<PlayerTalentConfig> lv25Talents;
    System.Collections.Generic.List<PlayerTalentConfig> lv35Talents;
    System.Collections.Generic.List<PlayerTalentConfig> lv45Talents;
    System.Collections.Generic.List<PlayerTalentConfig> lv55Talents;
    /// <summary>
    /// Talent id from the last NetRefreashTalent message; OnClickActiveBtn requests activation of,
    /// or a change to, this id.
    /// </summary>
    int talentId;
    //页签
    GameObject _lv5btn;
    GameObject _lv15btn;
    GameObject _lv25btn;
    GameObject _lv35btn;
    GameObject _lv45btn;
    GameObject _lv55btn;
    UISprite _BtnActiveSp;
    BoxCollider _BtnActiveCollider;
    /// <summary>
    /// Unlock levels parsed in Start. Tabs, pages and talent lists are all indexed by position
    /// here, so the list must hold at least six entries.
    /// </summary>
    System.Collections.Generic.List<int> leveLList;
    #endregion

    #region System

    protected override void Start()
    {
        leveLList = new System.Collections.Generic.List<int>();
        string LvList = LanguageManager.Instance.GetParameter("PlayerTalentOpenLv");
        // The parameter is a JSON array, and each element is turned into an int with
        // Convert.ToInt32.
        System.Collections.Generic.List<object> lvs = MiniJSON.Json.Deserialize(LvList) as System.Collections.Generic.List<object>;
        for (int i = 0; i < lvs.Count; i++) {   
            leveLList.Add(System.Convert.ToInt32(lvs[i]));
        }
        _lv5btn = GetChild("Top/SpTabbar/LabelLv1");
        _lv15btn = GetChild("Top/SpTabbar/LabelLv2");
        _lv25btn = GetChild("Top/SpTabbar/LabelLv3");
        _lv35btn = GetChild("Top/SpTabbar/LabelLv4");
        _lv45btn = GetChild("Top/SpTabbar/LabelLv5");
        _lv55btn = GetChild("Top/SpTabbar/LabelLv6");

        // Each tab label shows "Lv." plus its list entry, so an entry of 15 gives "Lv.15".
        _lv5btn.GetComponent<UILabel>().text = "Lv." + leveLList[0];
        _lv15btn.GetComponent<UILabel>().text = "Lv." + leveLList[1];
        _lv25btn.GetComponent<UILabel>().text = "Lv." + leveLList[2];
        _lv35btn.GetComponent<UILabel>().text = "Lv." + leveLList[3];
        _lv45btn.GetComponent<UILabel>().text = "Lv." + leveLList[4];
        _lv55btn.GetComponent<UILabel>().text = "Lv." + leveLList[5];
        // A tab click moves PageDrag itself and then calls OnPageEndCallback directly, so the
        // highlight and button update without waiting for a swipe to end.
        UIEventListener.Get(_lv5btn).onClick += delegate (GameObject go) {
            pageDragConfig.SetPage(0);
            OnPageEndCallback();
        };
        UIEventListener.Get(_lv15btn).onClick += delegate (GameObject go) {
            pageDragConfig.SetPage(1);
            OnPageEndCallback();
        };
        UIEventListener.Get(_lv25btn).onClick += delegate (GameObject go) {
            pageDragConfig.SetPage(2);
            OnPageEndCallback();
        };
        // The last three tabs respond to clicks only in full mode, matching the pages built below,
        // which stop at index 2 otherwise.
        if (DatabaseManager.TalentDatabase.isShowFullTalent) {
            UIEventListener.Get(_lv35btn).onClick += delegate (GameObject go) {
                pageDragConfig.SetPage(3);
                OnPageEndCallback();
            };
            UIEventListener.Get(_lv45btn).onClick += delegate (GameObject go) {
                pageDragConfig.SetPage(4);
                OnPageEndCallback();
            };
            UIEventListener.Get(_lv55btn).onClick += delegate (GameObject go) {
                pageDragConfig.SetPage(5);
                OnPageEndCallback();
            };
        }

        //底部按钮
        _BtnActive = GetChild("Bottom/Panel/Btn_Active");
        _BtnActiveSp = _BtnActive.GetComponent<UISprite>();
        _BtnActiveCollider = _BtnActive.GetComponent<BoxCollider>();
        _SpDiamond = GetChild("Bottom/Panel/Btn_Active/Sprite").GetComponent<UISprite>();
        _BtnLabel = GetChild("Bottom/Panel/Btn_Active/Label").GetComponent<UILabel>();
        _BtnDesLabel = GetChild("Bottom/Panel/LabelBtnDes").GetComponent<UILabel>();
        UIEventListener.Get(_BtnActive).onClick += OnClickActiveBtn;

        // Tab children are numbered 1 to 6, so list index i-1 equals the page index.
        // OnPageEndCallback styles all six even when only three pages exist.
        for (int i = 1; i < 7; i++) {
            UISprite sprite = GetChild("Top/SpTabbar/SpSelect" + i).GetComponent<UISprite>();
            _highlightSps.Add(sprite);
            UILabel lb=GetChild("Top/SpTabbar/LabelLv" + i).GetComponent<UILabel>();
            _highlightLabels.Add(lb);
        }
        _BackBtn = GetChild("Top/Title/Btn_Back");
        _DiamondBtn = GetChild("Top/Title/Damond");
        _DiamondLab = GetChild("Top/Title/Damond/DiamondLab").GetComponent<UILabel>();
        UIEventListener.Get(_BackBtn).onClick += OnClickBack;
        UIEventListener.Get(_DiamondBtn).onClick += OnClickDiamond;
        _LabelTitle = GetChild("Top/Title/Label_Name").GetComponent<UILabel>();
        _LabelTitle.text = LanguageManager.Instance.GetLanguage("THANE_TALENT");
        pageDragConfig = GetChild("Top/DragPage").GetComponent<PageDrag>();
        showTransList = new System.Collections.Generic.List<Transform>();
        System.Collections.Generic.Dictionary<int, PlayerTalentConfig> talentNodes = DatabaseManager.TalentDatabase.TalentConfig;
        lv5Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        lv15Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        lv25Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        lv35Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        lv45Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        lv55Talents = new System.Collections.Generic.List<PlayerTalentConfig>();
        // A config is added to every list whose level equals its unlock, so duplicate levels put
        // it on more than one page. A config whose unlock matches no entry appears on no page.
        foreach (var node in talentNodes) {
            if (node.Value.unlock == leveLList[0]) {
                lv5Talents.Add(node.Value);
            }
            if (node.Value.unlock == leveLList[1]) {
                lv15Talents.Add(node.Value);
            }
            if (node.Value.unlock == leveLList[2]) {
                lv25Talents.Add(node.Value);
            }
            if (node.Value.unlock == leveLList[3]) {
                lv35Talents.Add(node.Value);
            }
            if (node.Value.unlock == leveLList[4]) {
                lv45Talents.Add(node.Value);
            }
            if (node.Value.unlock == leveLList[5]) {
                lv55Talents.Add(node.Value);
            }
        }
        // Without the full-talent flag the loop stops after index 2, so showTransList then holds
        // three pages.
        for (int i = 0; i < 6; i++) {
            if (!DatabaseManager.TalentDatabase.isShowFullTalent && i > 2) {
                break;
            }
            GameObject pageItem = PoolManager.Instance.GetAtPool("View", "TalentPageItem"
                                                                 ,
                                                                 GetChild("Top").transform);
            // Each pooled item is parented under Top and hidden here; it receives the talent list
            // matching its index.
            pageItem.SetActive(false);
            TalentPageItem page = pageItem.GetComponent<TalentPageItem>();
            if (i == 0) {
                page.SetData(lv5Talents);
			} if (i == 1) {
                page.SetData(lv15Talents);
            } if (i == 2) {
                page.SetData(lv25Talents);
            }
            if (i == 3) {
                page.SetData(lv35Talents);
            }
            if (i == 4) {
                page.SetData(lv45Talents);
            }
            if (i == 5) {
                page.SetData(lv55Talents);
            }
            showTransList.Add(pageItem.transform);
        }
        // Pages go to PageDrag in creation order, starting on page 0, with OnPageEndCallback as
        // the callback for a finished swipe.
        pageDragConfig.SetShowPage(new PageParameter(
            showTransList, null, OnPageEndCallback), 0, 640f);
    }
    /// <summary>
    /// Stores GetNowTalent for the current level in currentUseTalent. A result of 0 means nothing
    /// is active at that level, so an activate request is sent. Otherwise a change is requested:
    /// through a confirm dialog when item 1034701 is held, or directly with false once
    /// CheckUpDiamond passes for _ChangeConsume. If neither holds, nothing is sent.
    /// </summary>
    void OnClickActiveBtn(GameObject go)
    {
        int nowTalent = DatabaseManager.TalentDatabase.GetNowTalent(_curTalentLevel);
        DatabaseManager.TalentDatabase.currentUseTalent = nowTalent;
        if (nowTalent == 0) {// 激活 
            Client.Instance.ClientSender.RequsetActiveTalent(_curTalentLevel, talentId);
        } else {
            bool hasBook = DatabaseManager.ItemDatabase.HasItem(1034701);
            // 使用天赋重置书
            if (hasBook) {
                string Content = LanguageManager.Instance.GetLanguage("UseThaneTalentItemTip");
                UIManager.Dialog(string.Empty, Content,
                                 LanguageManager.Instance.GetLanguage("OK"), callback, true);
            }
            // 使用钻石消耗
            else if (MathUtil.CheckUpDiamond(_ChangeConsume)) {
                Client.Instance.ClientSender.RequsetChangeTalent(_curTalentLevel, talentId, false);
            }
        }


        // ResetTalentView is broadcast after every click, including when no request went out.
        Message.instance.Send((int)MessageID.ResetTalentView);
    }
    /// <summary>
    /// Dialog confirm handler. It sends the change request with true, the path taken when the item
    /// is held.
    /// </summary>
    void callback()
    {
        Client.Instance.ClientSender.RequsetChangeTalent(_curTalentLevel, talentId, true);
    }
    /// <summary>
    /// 滑动页结束回调
    /// </summary>
    void OnPageEndCallback()
    {
        // Reset to 0 so that a page index outside 0 to 5 leaves no level. The switch maps page i
        // to leveLList[i].
        _curTalentLevel = 0;
        switch (pageDragConfig.CurrengPage) {
            case 0:
                _curTalentLevel = leveLList[0];
                break;
            case 1:
                _curTalentLevel = leveLList[1];
                break;
            case 2:
                _curTalentLevel = leveLList[2];
                break;
            case 3:
                _curTalentLevel = leveLList[3];
                break;
            case 4:
                _curTalentLevel = leveLList[4];
                break;
            case 5:
                _curTalentLevel = leveLList[5];
                break;
        }
        // The selected tab gets the light label colour and bright sprite. The others get the tan
        // colour and a dark or grey sprite depending on whether the player has reached that tab's
        // level.
        for (int i = 0; i < 6; i++) {
            if (pageDragConfig.CurrengPage == i) {
                _highlightLabels[i].color = new Color(
                    255 / 255f, 253 / 255f, 198 / 255f, 255 / 255f);
                _highlightSps[i].spriteName = "tabup4bright";
            } else {
                _highlightLabels[i].color = new Color(
                    210 / 255f, 165 / 255f, 78 / 255f, 255 / 255f);
                // Example: with levels [5,15,25,35,45,55] and player level 20, unselected tabs 0
                // and 1 get tabup4dark and tabs 2 to 5 get tabup4darkgrey.
                if (DatabaseManager.PlayerDatabase.Player.level >= leveLList[i]) {
                    _highlightSps[i].spriteName = "tabup4dark";
                } else {
                    _highlightSps[i].spriteName= "tabup4darkgrey";
                }
            }
        }
        // Once the level is reached, this path always leaves the button gray with its collider
        // off. Only the text differs, between activate and already active. The NetRefreashTalent
        // branch of RecvMsg is what turns it green and clickable.
        if (DatabaseManager.PlayerDatabase.Player.level >= _curTalentLevel) {
            _BtnActive.SetActive(true);
            int nowTalent = DatabaseManager.TalentDatabase.GetNowTalent(_curTalentLevel);
            DatabaseManager.TalentDatabase.currentUseTalent = nowTalent;
            if (nowTalent == 0) {
                _BtnLabel.transform.localPosition = new Vector3(0, 3, 0);
                _SpDiamond.enabled = false;
                _BtnActiveSp.spriteName = "Btn_gray"; 
                _BtnActiveCollider.enabled = false;

                _BtnLabel.text = LanguageManager.Instance.GetLanguage("TALENT_ACTIVE");
                _BtnDesLabel.text = LanguageManager.Instance.GetLanguage("TALENT_TIP1");
            } else {
                _BtnLabel.transform.localPosition = new Vector3(0, 3, 0);
                _SpDiamond.enabled = false;
                _BtnActiveSp.spriteName= "Btn_gray";             
                _BtnActiveCollider.enabled = false;
                _BtnLabel.text = LanguageManager.Instance.GetLanguage("TALENT_HAS_ACTIVED");
                _BtnDesLabel.text = LanguageManager.Instance.GetLanguage("TALENT_TIP2");
            }
        } else {
            // Below the level, the button is hidden and NOW_UNLOCKED is formatted with the level,
            // so {0} becomes, for example, 35.
            _BtnActive.SetActive(false);
            _BtnDesLabel.text = string.Format(LanguageManager.Instance.GetLanguage("NOW_UNLOCKED"), _curTalentLevel);
        }
        // Pages 0 to 4 pick their own list and any other index falls to the last one. The shown
        // page is given its list again on every page change.
        System.Collections.Generic.List<PlayerTalentConfig> talents;
        if (pageDragConfig.CurrengPage == 0) {
            talents = lv5Talents;
        } else if (pageDragConfig.CurrengPage == 1) {
            talents = lv15Talents;
        } else if (pageDragConfig.CurrengPage == 2) {
            talents = lv25Talents;
        } else if (pageDragConfig.CurrengPage == 3) {
            talents = lv35Talents;
        } else if (pageDragConfig.CurrengPage == 4) {
            talents = lv45Talents;
        }  else {
            talents = lv55Talents;
        }
        showTransList[pageDragConfig.CurrengPage].GetComponent<TalentPageItem>().SetData(talents);
    }
    void OnClickDiamond(GameObject go)
    {
        DatabaseManager.RechargeDatabase.ShowRecharge();
    }
    /// <summary>
    /// Removes the link entry named ThaneTalentView and shows ThaneDetailView in its place.
    /// </summary>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.RemoveLinkContentByName("ThaneTalentView");
        UIManager.Instance.ShowView("ThaneDetailView");
    }
    /// <summary>
    /// Subscribes to the same two messages that Dormancy removes, so RecvMsg only runs while the
    /// view is enabled. The diamond label is refreshed on each open.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.NetRefreashCurrency, this);
        Message.instance.Add((int)MessageID.NetRefreashTalent, this);
        _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
    }
    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.NetRefreashCurrency, this);
        Message.instance.Remove((int)MessageID.NetRefreashTalent, this);
    }
    #endregion

    #region MessageCallBack
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.NetRefreashCurrency) {
            _DiamondLab.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Currency));
            // data[0] must be a boxed int talent level. Each leveLList entry equal to it switches
            // to that page, so a level matching no entry leaves the page unchanged.
            int talentLv = (int)data[0];
            for (int i = 0; i < leveLList.Count; i++) {
                if (leveLList[i] == talentLv) {
                    pageDragConfig.SetPage(i);
                    OnPageEndCallback();
                }
            }
        }
        if (cmd == (int)MessageID.NetRefreashTalent) {

            // data[0] is the talent id. The button takes one of three states by comparing it with
            // GetNowTalent for the current page's level.
            talentId = (int)data[0];
            int nowTalent = DatabaseManager.TalentDatabase.GetNowTalent(_curTalentLevel);
            DatabaseManager.TalentDatabase.currentUseTalent = nowTalent;
            // No talent active at this level: the green button is enabled for activation.
            if (nowTalent == 0) {
                _BtnLabel.transform.localPosition = new Vector3(0, 3, 0);
                _SpDiamond.enabled = false;
                _BtnActiveSp.spriteName= "Btn_green";
                _BtnActiveCollider.enabled = true;
                _BtnLabel.text = LanguageManager.Instance.GetLanguage("TALENT_ACTIVE");
                _BtnDesLabel.text = LanguageManager.Instance.GetLanguage("TALENT_TIP4");
            }
            else 
            if (talentId == nowTalent) {
                // The received talent is already the active one, so the button is disabled.
                _BtnLabel.transform.localPosition = new Vector3(0, 3, 0);
                _SpDiamond.enabled = false;
                _BtnActiveSp.spriteName = "Btn_gray";               
                _BtnActiveCollider.enabled = false;
                _BtnLabel.text = LanguageManager.Instance.GetLanguage("TALENT_HAS_ACTIVED");
                _BtnDesLabel.text = LanguageManager.Instance.GetLanguage("TALENT_TIP2");
                
            } else {
                // Different talent: the label shifts 20 right to make room for the cost icon. With
                // the item held, the icon is the item at 60x52 with "x 1". Without it, the icon is
                // the diamond at 40x35 with _ChangeConsume. This mirrors the branch
                // OnClickActiveBtn takes.
                _BtnLabel.transform.localPosition = new Vector3(20, 3, 0);
                _SpDiamond.enabled = true;
                _BtnActiveSp.spriteName = "Btn_green";
                _BtnActiveCollider.enabled = true;

                bool hasBook = DatabaseManager.ItemDatabase.HasItem(1034701);
                if (hasBook)
                {
                    _SpDiamond.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
                    _SpDiamond.spriteName = "ico_talent";
                    _SpDiamond.width = 60;
                    _SpDiamond.height = 52;
                    _BtnLabel.text = "x 1";
                } else
                {
                    _SpDiamond.atlas= ResourceManager.instance.GetAtlas("NCommon", "NCommon");
                    _SpDiamond.spriteName = "ico_diamond";
                    _SpDiamond.width = 40;
                    _SpDiamond.height = 35;
                    _BtnLabel.text = _ChangeConsume.ToString();
                }
                _BtnDesLabel.text = LanguageManager.Instance.GetLanguage("TALENT_TIP2");
            }
        }
    }
    #endregion
}
