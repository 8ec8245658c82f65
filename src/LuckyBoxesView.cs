/*
 * Drives a nine-card lucky-box screen. The server pushes message 8031 with the full box layout,
 * which builds the cards through SetView. It pushes message 8032 after a box is opened, which
 * updates one entry through RefreshCache. chestIdDict is keyed by box index and shared by every
 * layout method. On the first box, a shuffle tween and a timer-driven particle run before the
 * cards are laid out face-down. Card clicks check the player's coin count, then either send a
 * PlayBox request or open a cost prompt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class LuckyBoxesView : View, IMessage
{
    /// <summary>
    /// Keyed by each clickable card's GameObject so OnclickCard can find its config from the click
    /// sender; card indices run 1..9 from the Table's child order.
    /// </summary>
    private Dictionary<GameObject, PropCardConfig> dictPropCard = new Dictionary<GameObject, PropCardConfig>();
    /// <summary>
    /// Same nine-slot layout for the memory-crystal detail panel; display only, with no click
    /// handlers.
    /// </summary>
    private Dictionary<GameObject, PropCardConfig> dictPropCardShow = new Dictionary<GameObject, PropCardConfig>();

    private GameObject Btn_MemoryCrystal;
    private GameObject Btn_Quit;
    private GameObject Btn_Shuffle;
    private UILabel Lbl_Score;
    private GameObject CheckCardDetail;

    /// <summary>
    /// Box index to chest id plus reveal position; an index of 0 or less is treated as not yet
    /// placed by SetShufflePropItem.
    /// </summary>
    private Dictionary<int, ChestPara> chestIdDict = new Dictionary<int, ChestPara>();
    private List<int> originalList = new List<int>();
    /// <summary>
    /// Current box number from the server; SetView shows the shuffle button only when it equals 1.
    /// </summary>
    private int playBoxIndex = 0;

    private UIPanel panel;
    private List<TweenAlpha> tweenAlphaList = new List<TweenAlpha>();

    private int luckyCoinNum = 0;

    private int animCode = 0;
    /// <summary>
    /// Repeating timer handle; 0 means no timer is running, and every removal resets it to 0 so
    /// OnclickShuffle can start a new one.
    /// </summary>
    private int timeId = 0;
    private float startTimer = 0;
    private Transform centerCardTrans;

    protected override void Start()
    {
        //国际化
        GetChild("Top/Title/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("LuckyBoxes");
        GetChild("Bottom/Btn_MemoryCrystal/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MemoryCrystal");
        GetChild("Bottom/Btn_Quit/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Abandon");
        GetChild("Bottom/Btn_Shuffle/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Shuffle");
        GetChild("Top/TipBG/Lbl_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("LuckyBoxes_Tip");


        GetChild("Center/CheckCardDetail/BackGround/Frame/Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MemoryCrystal");

        Btn_MemoryCrystal = GetChild("Bottom/Btn_MemoryCrystal");
        Btn_Quit = GetChild("Bottom/Btn_Quit");
        Btn_Shuffle = GetChild("Bottom/Btn_Shuffle");
        Lbl_Score = GetChild("Top/TipBG/Lbl_Score").GetComponent<UILabel>();

        panel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();

        // The returned handle is used later to play the table animation and, in Dormancy, to drop
        // its callback.
        animCode = TweenLogic.Instance.AddAnim(GetChild("Top/UIScrollView/Table"));

        UIEventListener.Get(Btn_MemoryCrystal).onClick = OnclickMemoryCrystal;
        UIEventListener.Get(Btn_Quit).onClick = OnclickQuit;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnclickBack;
        UIEventListener.Get(Btn_Shuffle).onClick = OnclickShuffle;


        Transform propGroup = GetChild("Top/UIScrollView/Table").transform;
        Transform card = null;
        // Assumes the Table has at least nine children; fewer would throw from GetChild.
        for (int i = 0; i < 9; i++)
        {
            card = propGroup.GetChild(i);
            dictPropCard.Add(card.gameObject, new PropCardConfig(card, i + 1));
            UIEventListener.Get(card.gameObject).onClick = OnclickCard;
            tweenAlphaList.Add(card.Find("Hide/Effect").GetComponent<TweenAlpha>());

            // The fifth card (i == 4) is the grid's middle cell and anchors the shuffle particle
            // in TimerCallback.
            if (i == 4)
                centerCardTrans = card;
        }


        CheckCardDetail = GetChild("Center/CheckCardDetail");


        Transform propGroupShow = GetChild("Center/CheckCardDetail/BackGround/PropGroup").transform;
        for (int i = 0; i < 9; i++)
        {
            card = propGroupShow.GetChild(i);
            dictPropCardShow.Add(card.gameObject, new PropCardConfig(card, i + 1));
        }

        UIEventListener.Get(GetChild("Center/CheckCardDetail/Btn_Back")).onClick = OnclickCloseShow;
    }

    protected override void Enable(params object[] data)
    {
        // Subscriptions are paired with the removals in Dormancy so a hidden view stops receiving
        // layout updates.
        Message.instance.Add(8031, this);
        Message.instance.Add(8032, this);

        SoundManager.instance.Play(99);

        SetLuckyCoinShow();
    }



    protected override void Adaptive()
    {

        // Extends the scroll panel by the extra screen height. For example, device 1400 and design
        // 1280 give addHeight 120; a 600-high panel becomes 720 high, centred at y = -(120 + 600)
        // / 2 = -360.
        int addHeight = GameMain.deviceHeight - GameMain.designHeight;

        panel.SetRect(0, -(addHeight + panel.height) * 0.5f, panel.width, panel.height + addHeight);

    }

    protected override void Dormancy()
    {
        TweenLogic.Instance.RemoveAnimCallback(animCode);

        Message.instance.Remove(8031, this);
        Message.instance.Remove(8032, this);
        // Stops a shuffle timer that is still pending so it cannot spawn the particle after the
        // view is hidden.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }

        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

        for (int i = 0; i < configList.Count; i++)
        {
            configList[i].ClearEffect();
        }
    }

    public override void Destroy()
    {
        chestIdDict.Clear();
        dictPropCard.Clear();
        dictPropCardShow.Clear();
    }

    /// <summary>
    /// Called on message 8032. boxIndex becomes the new current box, and the entry one key below it
    /// gets the opened card's position. A missing key throws KeyNotFoundException.
    /// </summary>
    void RefreshCache(int boxIndex, int index, int num)
    {
        playBoxIndex = boxIndex;

        chestIdDict[playBoxIndex - 1].index = index;

        SetLuckyCoinShow();

        ChestConfig chestConfig = ConfigManager.Instance.GetConfig<ChestConfig>(chestIdDict[playBoxIndex - 1].chestId);
        if (chestConfig != null)
        {
            // The fallback text stays "×" when the chest is type 2 with an overTimes other than 5
            // or 10, or when its item config is missing.
            string desc = "×";
            if (chestConfig.type == 2)
            {
                if (chestConfig.overTimes == 5)
                {
                    desc = LanguageManager.Instance.GetLanguage("FivePrice");
                }
                else if (chestConfig.overTimes == 10)
                {
                    desc = LanguageManager.Instance.GetLanguage("TenPrice");
                }
            }
            else
            {
                ItemConfig itemConfig = ConfigManager.Instance.GetConfig<ItemConfig>(chestConfig.item);
                if (itemConfig != null)
                {
                    string s = LanguageManager.Instance.GetLanguage(itemConfig.name.ToString());
                    // The item name is formatted with parameter4 first. The result is then used as
                    // a format string again for chestConfig.num, and " ×num" is appended when num
                    // exceeds 1; e.g. num 3 gives "<name> ×3".
                    if (itemConfig.parameter4 != 0)
                    {
                        s = string.Format(LanguageManager.Instance.GetLanguage(itemConfig.name.ToString()), itemConfig.parameter4);
                    }
                    desc = s;
                    if (chestConfig.num > 0)
                    {
                        desc = string.Format(s, chestConfig.num);
                    }
                    if (num > 1)
                    {
                        desc = desc + " ×" + num;
                    }
                }
            }

            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("LuckyBoxItemTitle"), desc), 260);

            List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

            // Only the first card whose index matches the revealed position plays its reveal
            // tween.
            for (int i = 0; i < configList.Count; i++)
            {
                if (configList[i].index == index)
                {
                    configList[i].PlayTween(chestConfig);
                    break;
                }
            }

            SetShowView();
        }
    }

    /// <summary>
    /// Handles message 8031. All three buttons are hidden first, and only the ones suited to the
    /// current stage are shown again. The layout is rebuilt from scratch each time.
    /// </summary>
    void SetView(List<AllSlotsBox> boxList, List<int> originalList, int boxIndex)
    {
        SetLuckyCoinShow();

        Btn_MemoryCrystal.SetActive(false);
        Btn_Quit.SetActive(false);
        Btn_Shuffle.SetActive(false);

        chestIdDict.Clear();
        this.originalList = originalList;
        for (int i = 0; i < boxList.Count; i++)
        {
            // Add throws if boxList repeats an iIndex.
            chestIdDict.Add(boxList[i].iIndex, new ChestPara(boxList[i].iChestID, boxList[i].iShow));
        }



        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

        for (int i = 0; i < configList.Count; i++)
        {
            configList[i].SetPosition();
        }

        playBoxIndex = boxIndex;

        // Box 1 shows the unshuffled layout and waits for the shuffle; later boxes go straight to
        // the shuffled face-down layout with the glow effect.
        if (playBoxIndex == 1)
        {
            Btn_Shuffle.SetActive(true);
            //处理初始显示
            SetOriginalPropItem();
        }
        else
        {
            Btn_MemoryCrystal.SetActive(true);
            Btn_Quit.SetActive(true);
            SetShufflePropItem();
            PlayHideEffect();
        }

        SetShowView();
    }

    void SetShowView()
    {
        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCardShow.Values);

        // Pairs the i-th card of the detail panel with the i-th id in originalList. More than nine
        // ids would overrun configList, and an id absent from chestIdDict throws.
        for (int i = 0; i < originalList.Count; i++)
        {
            ChestPara chestPara = chestIdDict[originalList[i]];
            configList[i].SetShowPropItem(ConfigManager.Instance.GetConfig<ChestConfig>(chestPara.chestId), chestPara.index);
        }
    }

    //初始宝箱显示
    void SetOriginalPropItem()
    {
        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

        // Chests with no config are skipped, which leaves that card in whatever state SetPosition
        // gave it.
        for (int i = 0; i < originalList.Count; i++)
        {
            ChestPara chestPara = chestIdDict[originalList[i]];
            ChestConfig chestConfig = ConfigManager.Instance.GetConfig<ChestConfig>(chestPara.chestId);
            if (chestConfig == null) { continue; }
            configList[i].SetNewPropItem(chestConfig);
        }
    }

    //刷新盲盒位置
    void SetShufflePropItem()
    {
        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

        // All cards are cleared and repositioned first, so cards without a placed chest stay
        // hidden.
        for (int i = 0; i < configList.Count; i++)
        {
            configList[i].HidePropItem();
            configList[i].SetPosition();
        }


        for (int i = 0; i < configList.Count; i++)
        {
            // Reads keys 1 to 9 in turn, so chestIdDict must hold every one of them. Each chest is
            // put on the card at its stored position minus one; e.g. index 4 goes on the fourth
            // card.
            ChestPara chestPara = chestIdDict[i + 1];
            if (chestPara.index <= 0)
                continue;
            configList[chestPara.index - 1].SetPropItem(ConfigManager.Instance.GetConfig<ChestConfig>(chestPara.chestId));
        }
    }

    void OnclickMemoryCrystal(GameObject go)
    {
        CheckCardDetail.SetActive(true);
    }

    void OnclickQuit(GameObject go)
    {
        UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("LuckyBoxesMsg"), LanguageManager.Instance.GetLanguage("OK"),
        QuitCallback, true);
    }

    void OnclickBack(GameObject go)
    {
        UIManager.Instance.HideView("LuckyBoxesView");
        UIManager.Instance.ShowView("MainUIView");
    }

    void QuitCallback()
    {
        // Sends the delete, then asks for fresh slot info, and clears the local rounder list.
        Client.Instance.ClientSender.BoxDelete();

        Client.Instance.ClientSender.SlotsInfo();

        DatabaseManager.SixdayDatabase.rounderIdList.Clear();
    }

    void OnclickShuffle(GameObject go)
    {
        Btn_Shuffle.SetActive(false);

        List<PropCardConfig> configList = new List<PropCardConfig>(dictPropCard.Values);

        // Locks and clears every card and hides the glow objects before the shuffle tween starts;
        // PlayHideEffect turns the glow objects back on afterwards.
        for (int i = 0; i < configList.Count; i++)
        {
            configList[i].HideLockPropItem();
            configList[i].ClearEffect();
        }

        for (int i = 0; i < tweenAlphaList.Count; i++)
        {
            tweenAlphaList[i].gameObject.SetActive(false);
        }

        SoundManager.instance.Play(101);

        TweenLogic.Instance.PlayAnimForward(animCode, ShuffleCallback);

        startTimer = Time.realtimeSinceStartup;
        if (timeId == 0)
        {
            // Ticks every 0.01 s with a very large repeat count; TimerCallback or ShuffleCallback
            // removes it.
            timeId = TimerManager.instance.Add(TimerCallback, 0.01f, int.MaxValue, true);
        }
    }

    void TimerCallback(int value)
    {
        float time = Time.realtimeSinceStartup - startTimer;
        // The particle appears once at least 1.22 s of real time has passed; e.g. a start at 10.00
        // fires on the first tick at or after 11.22, and the timer then removes itself.
        if (time >= 1.22f)
        {
            ParticleManager.instance.Add("Prefabs/Effect", "Effect_Shuffle1", 0, centerCardTrans, true);
            if (timeId != 0)
            {
                TimerManager.instance.Remove(timeId);
                timeId = 0;
            }
        }
    }

    void ShuffleCallback(float value = 0)
    {
        // If the tween finishes before 1.22 s, the timer is removed here and the particle is never
        // spawned.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
        // A one-shot 0.1 s delay runs before the face-down layout is applied and the buttons
        // return.
        TimerManager.instance.Add((value1) =>
        {
            SetShufflePropItem();

            Btn_MemoryCrystal.SetActive(true);
            Btn_Quit.SetActive(true);

            PlayHideEffect();

        }, 0.1f, 1, false);
    }

    void PlayHideEffect()
    {
        for (int i = 0; i < tweenAlphaList.Count; i++)
        {
            tweenAlphaList[i].gameObject.SetActive(true);
            tweenAlphaList[i].ResetToBeginning();
            tweenAlphaList[i].PlayForward();

            // Only the last tween gets the finish callback, and only when its onFinished is
            // non-null. That callback reruns this method, which keeps the glow looping.
            if (i == tweenAlphaList.Count - 1 && tweenAlphaList[i].onFinished != null)
            {
                tweenAlphaList[i].SetOnFinished(PlayHideEffect);
            }
        }
    }

    void OnclickCard(GameObject go)
    {
        if (dictPropCard[go].isOnclick == false)
            return;

        Action<bool> callBack = (isEnough) =>
        {
            if (isEnough == false)
            {
                UIManager.Instance.HideView("LuckyRewardView");
                UIManager.Instance.ShowView("FastShopView", eShopType.LuckyCoinShop, 0L, 0, false);
            }
        };

        // Caps the box at 9 so the lookup stays within keys 1..9.
        if (playBoxIndex > 9)
            playBoxIndex = 9;

        ChestPara chestPara = chestIdDict[playBoxIndex];

        ChestConfig chestConfig = ConfigManager.Instance.GetConfig<ChestConfig>(chestPara.chestId);

        // Compares the cached coin count from SetLuckyCoinShow with the chest price. Opening is
        // left to the server reply (8032); the callback below only reacts when the prompt reports
        // too few coins.
        if (luckyCoinNum >= chestConfig.price)
        {
            Client.Instance.ClientSender.PlayBox(dictPropCard[go].index);
            SoundManager.instance.Play(100);
        }
        else
        {
            UIManager.CostItemTip(string.Empty, LanguageManager.Instance.GetLanguage("LuckyCoinTip"), chestConfig.price, callBack, 1033419);
        }
    }

    void OnclickCloseShow(GameObject go)
    {
        CheckCardDetail.SetActive(false);
    }

    void SetLuckyCoinShow()
    {
        // Reset first so a missing item shows 0 rather than a stale count.
        luckyCoinNum = 0;
        if (DatabaseManager.ItemDatabase.HasItem(1033419))
        {
            luckyCoinNum = DatabaseManager.ItemDatabase.GetItem(1033419).Number;
        }
        Lbl_Score.text = MathUtil.SetDiamondNum(luckyCoinNum);
    }

    #region IMessage 成员
    public void RecvMsg(int cmd, params object[] data)
    {
        // The payload casts assume the sender's argument order and types; any mismatch throws
        // InvalidCastException.
        switch (cmd)
        {
            case 8031:
                SetView((List<AllSlotsBox>)data[0], (List<int>)data[1], (int)data[2]);
                break;

            case 8032:
                RefreshCache((int)data[0], (int)data[1], (int)data[2]);
                break;
        }
    }
    #endregion
}


/// <summary>
/// Groups a price sprite on the given transform with its two child labels, so one call can set all
/// three.
/// </summary>
public struct PriceGroup
{
    Transform tran;
    UISprite Img_Price;
    UILabel Lbl_Title;
    UILabel Lbl_Value;

    /// <summary>
    /// The transform must carry a UISprite and have children named Lbl_Title and Lbl_Value, or a
    /// null reference follows.
    /// </summary>
    public PriceGroup(Transform tran)
    {
        this.tran = tran;
        Img_Price = tran.GetComponent<UISprite>();
        Lbl_Title = tran.Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Value = tran.Find("Lbl_Value").GetComponent<UILabel>();
    }

    public void SetGroup(string spriteName, string title, string value)
    {
        Img_Price.spriteName = spriteName;
        Lbl_Title.text = title;
        Lbl_Value.text = value;
    }
}
