/*
 * Drives a prize wheel screen with up to three pointers, where each spin costs item 1033520 unless
 * a free spin is granted. A click on the press button does one of three things: it sends a spin
 * request, stops pointers that are turning, or offers to buy more of the item. The view then
 * reacts to messages 8033, 8034 and 8035, which it registers in Enable and removes in Dormancy.
 * Message 8034 stores the result ids and starts the pointers, 8035 shows the prize, and 8033
 * resets the button, tip and pointer layout or hands off to LuckyBoxesView. The result ids are
 * also kept in DatabaseManager.SixdayDatabase.rounderIdList, so reopening the view can replay a
 * result that was not yet cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class LuckyRewardView : View, IMessage
{
    #region UI

    private UILabel Lbl_Ticket;
    private UILabel Lbl_LuckyCoin;
    private ResourceInfo_Observer resourceInfo;

    private UILabel Lbl_PressTitle;
    private UILabel Lbl_Tip;

    private UILabel Lbl_Target;
    private TweenAlpha tweenTar;

    private UITexture Plate;
    private UITexture PlateOutline;
    private BoxCollider btnCollider;
    #endregion

    /// <summary>
    /// Result ids of the last spin, one per pointer, set by message 8034 and also handed to
    /// SixdayDatabase.rounderIdList, which the click, prize and close paths clear.
    /// </summary>
    private List<int> rounderIdList;
    /// <summary>
    /// Multiplier from message 8034; a value above 1 changes the sound, adds a name suffix and,
    /// with three turns, keeps the result list from being cleared.
    /// </summary>
    private int trunMul;

    /// <summary>
    /// Set by message 8033 when free spins remain; while true, a click spins even with no item
    /// 1033520. It is reset on each new result and in Dormancy.
    /// </summary>
    private bool isFree;
    /// <summary>
    /// Count of item 1033520, refreshed by SetPropValue; zero together with isFree false makes a
    /// click open the cost tip instead of spinning.
    /// </summary>
    private int ticketNum;
    private int luckyCoinNum;

    private float timer;

    private PointerController pc1;
    private PointerController pc2;
    private PointerController pc3;

    private Transform TargetShowTrans1;
    private Transform TargetShowTrans2;
    private Transform TargetShowTrans3;

    private Transform Btn_Press;

    private ParticleEntity Effects_Roundle_BtnPress;
    private ParticleEntity Effects_Roundle_Rotate;

    #region ThirdPrice

    private GameObject ThirdPanel;
    private PriceGroup group1, group2, group3;
    /// <summary>
    /// Id of the repeating timer that opens ThirdPanel; 0 means none is running, which keeps
    /// ShowRounderPrice from adding a second one.
    /// </summary>
    private int timeId;
    /// <summary>
    /// Value of DatabaseManager.SysTime when the prize groups were filled; TimerCallBack waits
    /// until SysTime has moved at least 1 past it.
    /// </summary>
    private int startTimer;

    #endregion

    protected override void Start()
    {
        GetChild("Top/Title/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("LuckyRounder");

        // The observer keeps the one registered label bound to eProperty.Currency.
        Dictionary<UILabel, eProperty> dic = new Dictionary<UILabel, eProperty>();
        dic.Add(GetChild("Top/Btn_Diamond/Label").GetComponent<UILabel>(), eProperty.Currency);
        resourceInfo = new ResourceInfo_Observer(dic);

        Plate = GetChild("Center/Plate").GetComponent<UITexture>();
        Plate.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexBanner", "zhuanpan");
        PlateOutline = GetChild("Center/Plate/PlateOutline").GetComponent<UITexture>();
        PlateOutline.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexBanner", "zhuanpan_huawen");
        GetChild("Top/Tex_Bg2").GetComponent<UITexture>().mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", "bg");

        Lbl_Target = GetChild("Center/Plate/Lbl_Target").GetComponent<UILabel>();
        tweenTar = GetChild("Center/Plate/Lbl_Target").GetComponent<TweenAlpha>();

        UIEventListener.Get(GetChild("Center/Plate/Btn_Press")).onClick = OnclickPrice;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnclickBack;
        UIEventListener.Get(GetChild("Top/Btn_Diamond")).onClick = OnclickCharge;

        Lbl_Ticket = GetChild("Top/ItemInfo/Lbl_Ticket").GetComponent<UILabel>();
        Lbl_LuckyCoin = GetChild("Top/ItemInfo/Lbl_LuckyCoin").GetComponent<UILabel>();

        Lbl_PressTitle = GetChild("Center/Plate/Btn_Press/Lbl_Title").GetComponent<UILabel>();
        Lbl_Tip = GetChild("Center/Tip/Lbl_Tip").GetComponent<UILabel>();

        // This collider is re-enabled by SetView and disabled by ShowRounderPrice and
        // TimerCallBack to block further clicks while a prize is shown.
        btnCollider = GetChild("Center/Plate/Btn_Press").GetComponent<BoxCollider>();

        TargetShowTrans1 = GetChild("Center/Plate/TargetShow1").transform;
        TargetShowTrans2 = GetChild("Center/Plate/TargetShow2").transform;
        TargetShowTrans3 = GetChild("Center/Plate/TargetShow3").transform;

        pc1 = GetChild("Center/Plate/Pointer1").GetComponent<PointerController>();
        pc2 = GetChild("Center/Plate/Pointer2").GetComponent<PointerController>();
        pc3 = GetChild("Center/Plate/Pointer3").GetComponent<PointerController>();

        Btn_Press = GetChild("Center/Plate/Btn_Press").transform;

        #region ThirdPrice

        ThirdPanel = GetChild("Center/ThirdPanel");
        // Each PriceGroup wraps one prize slot of the three-pointer result panel and is filled in
        // ShowRounderPrice.
        group1 = new PriceGroup(GetChild("Center/ThirdPanel/BackGround/Img_Price1").transform);
        group2 = new PriceGroup(GetChild("Center/ThirdPanel/BackGround/Img_Price2").transform);
        group3 = new PriceGroup(GetChild("Center/ThirdPanel/BackGround/Img_Price3").transform);
        GetChild("Center/ThirdPanel/BackGround/Lbl_Title").GetComponent<UILabel>().text =
            LanguageManager.Instance.GetLanguage("ThirdTitle");
        // Tapping the mask clears the result and requests SlotsInfo; the panel itself is hidden
        // again in SetView, not in this handler.
        UIEventListener.Get(GetChild("Center/ThirdPanel/Mask")).onClick = OnclickClosePanel;

        #endregion
    }

    protected override void Enable(params object[] data)
    {
        // Registration here pairs with removal in Dormancy, so the view stops receiving these
        // messages while dormant.
        Message.instance.Add(8033, this);
        Message.instance.Add(8034, this);
        Message.instance.Add(8035, this);

        // Slots 2, 4, 6 and 8 show config ids 1, 4, 3 and 2. RoundleShowName appends the gold or
        // wood amount from the current PlayerExpConfig to each label.
        GetChild("Center/Plate/PriceInfo/Slot2/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(1);
        GetChild("Center/Plate/PriceInfo/Slot4/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(4);
        GetChild("Center/Plate/PriceInfo/Slot6/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(3);
        GetChild("Center/Plate/PriceInfo/Slot8/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(2);

        GetChild("Center/Plate/PriceInfo/Slot2/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(1);
        GetChild("Center/Plate/PriceInfo/Slot4/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(4);
        GetChild("Center/Plate/PriceInfo/Slot6/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(3);
        GetChild("Center/Plate/PriceInfo/Slot8/Lbl_Value").GetComponent<UILabel>().text = RoundleShowName(2);

        // A leftover result means the last spin was never finished. With several ids all pointers
        // jump to their targets and the prize path runs; with one id only pc1 jumps. An empty list
        // resets the wheel to its idle layout.
        if (DatabaseManager.SixdayDatabase.rounderIdList.Count > 0)
        {
            if (DatabaseManager.SixdayDatabase.rounderIdList.Count > 1)
            {
                pc1.ToTarget();
                pc2.ToTarget();
                pc3.ToTarget();
                ShowRounderPrice();
            }
            else
            {
                pc1.ToTarget();
            }
        }
        else
        {
            // Idle layout: the pointers get fixed values, the result markers are hidden, the
            // counts refreshed, and the target label cleared with its fade tween rewound.
            pc1.ResetTrans(0);
            pc2.ResetTrans(-135);
            pc3.ResetTrans(-225);

            TargetShowTrans1.gameObject.SetActive(false);
            TargetShowTrans2.gameObject.SetActive(false);
            TargetShowTrans3.gameObject.SetActive(false);

            SetPropValue();

            Lbl_Target.text = string.Empty;
            Lbl_Target.alpha = 1;

            tweenTar.ResetToBeginning();

            // The looping press effect is created only when absent, so repeated Enable calls do
            // not stack copies.
            if (Effects_Roundle_BtnPress == null)
            {
                Effects_Roundle_BtnPress = ParticleManager.instance.Add("Prefabs/Effect", "Effects_Roundle_BtnPress",
                    -1, Btn_Press);
                Effects_Roundle_BtnPress.transform.localScale = Vector3.one;
            }
        }
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8033, this);
        Message.instance.Remove(8034, this);
        Message.instance.Remove(8035, this);
        // isFree stays false until message 8033 sets it again.
        isFree = false;

        if (Effects_Roundle_BtnPress != null)
        {
            ParticleManager.instance.Remove(Effects_Roundle_BtnPress);
            Effects_Roundle_BtnPress = null;
        }

        if (Effects_Roundle_Rotate != null)
        {
            ParticleManager.instance.Remove(Effects_Roundle_Rotate);
            Effects_Roundle_Rotate = null;
        }

        // Removing the timer keeps TimerCallBack from opening ThirdPanel after the view has gone
        // dormant.
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
    }

    /// <summary>
    /// Handles message 8033. It hides the prize panel, refreshes counts, re-enables the button,
    /// hides the extra pointers and swaps the rotate effect back to the press effect. When box
    /// turns are pending and the stored result does not hold three ids, control moves to
    /// LuckyBoxesView, and the box data is forwarded as message 8031 in the order listBox,
    /// original, boxTimes.
    /// </summary>
    private void SetView(int turnTimes, int turnMul, int freeTimes, int boxTimes, int boxMul, List<AllSlotsBox> listBox,
        List<int> original)
    {
        ThirdPanel.SetActive(false);

        SetPropValue();
        btnCollider.enabled = true;

        pc2.Hide();
        pc3.Hide();

        if (Effects_Roundle_BtnPress == null)
        {
            Effects_Roundle_BtnPress = ParticleManager.instance.Add("Prefabs/Effect", "Effects_Roundle_BtnPress", -1,
                Btn_Press);
            Effects_Roundle_BtnPress.transform.localScale = Vector3.one;
        }

        if (Effects_Roundle_Rotate != null)
        {
            ParticleManager.instance.Remove(Effects_Roundle_Rotate);
            Effects_Roundle_Rotate = null;
        }

        if (boxTimes > 0 && DatabaseManager.SixdayDatabase.rounderIdList.Count != 3)
        {
            UIManager.Instance.HideView("LuckyRewardView");
            UIManager.Instance.ShowView("LuckyBoxesView");
            Message.instance.Send(8031, listBox, original, boxTimes);
        }
        else
        {
            // With three turns, all pointers are shown and placed at fixed values; otherwise pc2
            // and pc3 stay hidden.
            if (turnTimes == 3)
            {
                pc2.Show();
                pc3.Show();

                pc1.ResetTrans(72);
                pc2.ResetTrans(90);
                pc3.ResetTrans(108);
            }

            // Example: turnMul 2 fills the LuckyRounderMulTip text with 2 after its <br> markers
            // become line breaks; turnMul 1 or less shows the plain press text.
            if (turnMul > 1)
            {
                Lbl_PressTitle.text = string.Format(LanguageManager.Instance.GetLanguage("LuckyRounderMulTip").Replace("<br>", "\n"), turnMul);
            }
            else
            {
                Lbl_PressTitle.text = LanguageManager.Instance.GetLanguage("LuckyRounderPress");
            }

            // freeTimes only decides isFree and the tip; the count itself is not stored.
            if (freeTimes > 0)
            {
                isFree = true;
                Lbl_Tip.text = LanguageManager.Instance.GetLanguage("LuckyRounderFreeTip").Replace("<br>", "\n");
            }
            else
            {
                isFree = false;
                Lbl_Tip.text = LanguageManager.Instance.GetLanguage("LuckyRounderTip");
            }
        }
    }

    /// <summary>
    /// Handles message 8034. The ids are stored before rotation starts, so a click during the spin
    /// and ShowRounderPrice both read the new result.
    /// </summary>
    private void UpdateLuckyReward(List<int> rounderIdList, int trunMul)
    {
        isFree = false;
        this.rounderIdList = rounderIdList;
        DatabaseManager.SixdayDatabase.rounderIdList = this.rounderIdList;
        this.trunMul = trunMul;

        TargetShowTrans1.gameObject.SetActive(false);
        TargetShowTrans2.gameObject.SetActive(false);
        TargetShowTrans3.gameObject.SetActive(false);

        Lbl_PressTitle.text = LanguageManager.Instance.GetLanguage("RounderStopTip");

        SetPropValue();

        // With more than one id, ids 0 to 2 drive the three pointers. pc2 and pc3 each receive the
        // previous pointer, and only pc1 is passed true.
        if (rounderIdList.Count > 1)
        {
            pc1.PlayRotate(TargetShowTrans1, rounderIdList[0], Lbl_Target, tweenTar, null, true);
            pc2.PlayRotate(TargetShowTrans2, rounderIdList[1], Lbl_Target, tweenTar, pc1);
            pc3.PlayRotate(TargetShowTrans3, rounderIdList[2], Lbl_Target, tweenTar, pc2);

            Debuger.Log("抽奖结果ID：" + rounderIdList[0] + "/" + rounderIdList[1] + "/" + rounderIdList[2] + "/");
        }
        else
        {
            pc1.PlayRotate(TargetShowTrans1, rounderIdList[0], Lbl_Target, tweenTar, null, true);

            Debuger.Log("抽奖结果ID：" + rounderIdList[0]);
        }
    }

    /// <summary>
    /// Reads both item counts, using 0 when an item is absent, and formats them with
    /// MathUtil.SetDiamondNum.
    /// </summary>
    private void SetPropValue()
    {
        ticketNum = 0;
        if (DatabaseManager.ItemDatabase.HasItem(1033520))
        {
            ticketNum = DatabaseManager.ItemDatabase.GetItem(1033520).Number;
        }

        luckyCoinNum = 0;
        if (DatabaseManager.ItemDatabase.HasItem(1033419))
        {
            luckyCoinNum = DatabaseManager.ItemDatabase.GetItem(1033419).Number;
        }

        Lbl_Ticket.text = MathUtil.SetDiamondNum(ticketNum);
        Lbl_LuckyCoin.text = MathUtil.SetDiamondNum(luckyCoinNum);
    }

    /// <summary>
    /// The press button checks three cases in order: stop a spin in progress, offer the item when
    /// none is left and no free spin is set, or request a new spin.
    /// </summary>
    void OnclickPrice(UnityEngine.GameObject go)
    {
        // Cost tip callback: when the player lacks the item, this view closes and the ticket shop
        // opens; when the player has enough, nothing happens here.
        System.Action<bool> oc = (bool isEnough) =>
        {
            if (!isEnough)
            {
                UIManager.Instance.HideView("LuckyRewardView");
                UIManager.Instance.ShowView("FastShopView", eShopType.RewardTicketShop, 0L, 0, false);
            }
        };

        // isGiveUp forces the pointers to count as stopped, so the click falls through to the item
        // check or a new spin.
        if (DatabaseManager.SixdayDatabase.isGiveUp)
        {
            pc1.isStart = false;
            pc2.isStart = false;
            pc3.isStart = false;
        }

        // Stopping: every pointer jumps to its target and message 8035 runs ShowRounderPrice on
        // this view. The result is then cleared unless rounderTurnTimes is 3 and trunMul is 2 or
        // more; for example, 3 turns with trunMul 2 keeps it, while 1 turn or trunMul 1 clears it.
        if (pc1.isStart || pc2.isStart || pc3.isStart)
        {
            pc1.ToTarget();
            pc2.ToTarget();
            pc3.ToTarget();
            Message.instance.Send(8035);
            if (DatabaseManager.SixdayDatabase.rounderTurnTimes != 3 || this.trunMul < 2)
            {
                DatabaseManager.SixdayDatabase.rounderIdList.Clear();
            }
        }
        else if (!isFree && ticketNum == 0)
        {
            UIManager.CostItemTip("", LanguageManager.Instance.GetLanguage("LuckyRounderTip"), 1, oc, 1033520);
        }
        else
        {
            // New spin: isGiveUp is reset, the request is sent, and the target label and fade are
            // rewound so the next result starts fully visible.
            DatabaseManager.SixdayDatabase.isGiveUp = false;
            Client.Instance.ClientSender.PlayTurnTable();

            Lbl_Target.text = string.Empty;
            Lbl_Target.alpha = 1;

            tweenTar.ResetToBeginning();

            // The one-shot click effect is not kept. The looping press effect is swapped for a
            // looping rotate effect, and each swap is guarded so only one copy exists.
            ParticleManager.instance.Add("Prefabs/Effect", "Effects_Roundle_Onclick", 0, Btn_Press);
            if (Effects_Roundle_BtnPress != null)
            {
                ParticleManager.instance.Remove(Effects_Roundle_BtnPress);
                Effects_Roundle_BtnPress = null;
            }

            if (Effects_Roundle_Rotate == null)
            {
                Effects_Roundle_Rotate = ParticleManager.instance.Add("Prefabs/Effect", "Effects_Roundle_Rotate", -1,
                    Btn_Press);
                Effects_Roundle_Rotate.transform.localScale = Vector3.one;
            }
        }
    }

    void OnclickBack(UnityEngine.GameObject go)
    {
        UIManager.Instance.HideView("LuckyRewardView");
        UIManager.Instance.ShowView("MainUIView");
    }

    void OnclickCharge(UnityEngine.GameObject go)
    {
        UIManager.Instance.HideView("BuildingView");
        DatabaseManager.RechargeDatabase.ShowRecharge();
        Client.Instance.ClientSender.UserMonthCard();
    }

    #region ThirdPrice

    /// <summary>
    /// Handles message 8035 and a reopened view with a pending result; it does nothing while any
    /// pointer is still turning.
    /// </summary>
    private void ShowRounderPrice()
    {
        DatabaseManager.SixdayDatabase.isGiveUp = false;
        if (!pc1.isStart && !pc2.isStart && !pc3.isStart)
        {
            // Multi result: each PriceGroup gets an icon, a name and an amount scaled by trunMul.
            // A timer then opens ThirdPanel on the first tick after SysTime has moved at least 1,
            // for example filled at 500 and shown at 501 or later.
            if (rounderIdList.Count > 1)
            {
                string roundleName, roundleValue;

                GetRoundleShow(rounderIdList[0], out roundleName, out roundleValue, this.trunMul);
                group1.SetGroup(RoundleIconName(rounderIdList[0]), roundleName, roundleValue);

                GetRoundleShow(rounderIdList[1], out roundleName, out roundleValue, this.trunMul);
                group2.SetGroup(RoundleIconName(rounderIdList[1]), roundleName, roundleValue);

                GetRoundleShow(rounderIdList[2], out roundleName, out roundleValue, this.trunMul);
                group3.SetGroup(RoundleIconName(rounderIdList[2]), roundleName, roundleValue);

                startTimer = DatabaseManager.SysTime;
                if (timeId == 0)
                {
                    timeId = TimerManager.instance.Add(TimerCallBack, 0.01f, int.MaxValue, true);
                }
            }
            else
            {
                // Single result: the button is locked, the name is shown on the wheel and in an
                // alert, and SlotsInfo is requested.
                if (rounderIdList.Count > 0)
                {
                    btnCollider.enabled = false;
                    Lbl_Target.text = GetRounderName(rounderIdList[0], this.trunMul, false);
                    string itemName = string.Format(LanguageManager.Instance.GetLanguage("LuckyBoxItemTitle"), GetRounderName(rounderIdList[0], this.trunMul, false));
                    UIManager.AlertView(itemName, 260);
                    Client.Instance.ClientSender.SlotsInfo();

                    if (this.trunMul > 1)
                    {
                        SoundManager.instance.Play((int)SoundIdType.MultiRaffle);
                    }
                    else if (rounderIdList[0] == 8)
                    {
                        SoundManager.instance.Play((int)SoundIdType.BigRaffle);
                    }
                }

                // Same keep rule as the click path: only a result with rounderTurnTimes 3 and
                // trunMul 2 or more stays stored.
                if (DatabaseManager.SixdayDatabase.rounderTurnTimes != 3 ||
                    this.trunMul < 2)
                {
                    DatabaseManager.SixdayDatabase.rounderIdList.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Ticks repeatedly on the timer added in ShowRounderPrice. The first tick that sees the delay
    /// has passed removes the timer, locks the button and shows the panel.
    /// </summary>
    private void TimerCallBack(int value)
    {
        if (DatabaseManager.SysTime - startTimer >= 1)
        {
            if (timeId != 0)
            {
                TimerManager.instance.Remove(timeId);
                timeId = 0;
            }
            btnCollider.enabled = false;
            ThirdPanel.SetActive(true);
        }
    }

    void OnclickClosePanel(UnityEngine.GameObject go)
    {
        DatabaseManager.SixdayDatabase.rounderIdList.Clear();
        Client.Instance.ClientSender.SlotsInfo();
    }

    /// <summary>
    /// Returns an empty string when the prize's icon id has no ArtsConfig.
    /// </summary>
    private string RoundleIconName(int id)
    {
        string artsName = string.Empty;
        RoundleConfig cfg = ConfigManager.Instance.GetConfig<RoundleConfig>(id);
        ArtsConfig artCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (artCfg != null)
        {
            artsName = artCfg.pathWithName;
        }
        return artsName;
    }

    /// <summary>
    /// Builds the label for a wheel slot: the prize name, followed by goldRoundle for output 101 or
    /// woodRoundle for output 102; other outputs get the name alone.
    /// </summary>
    private string RoundleShowName(int id)
    {
        string str = string.Empty;
        RoundleConfig cfg = ConfigManager.Instance.GetConfig<RoundleConfig>(id);
        PlayerExpConfig expCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        str = LanguageManager.Instance.GetLanguage(cfg.name + "");
        if (cfg.output == 101)
        {
            str += expCfg.goldRoundle;
        }
        else if (cfg.output == 102)
        {
            str += expCfg.woodRoundle;
        }
        return str;
    }

    /// <summary>
    /// Splits a prize into a name and a "×amount" value. Example: output 101 with goldRoundle 1000
    /// and mulIndex 3 gives the GOLD text and ×3000, formatted by SetDiamondNum. Item prizes use
    /// the item name, filled with parameter4 when that is nonzero, plus ×mulIndex.
    /// </summary>
    private void GetRoundleShow(int id, out string name, out string value, int mulIndex = 1)
    {
        name = string.Empty;
        value = string.Empty;
        RoundleConfig cfg = ConfigManager.Instance.GetConfig<RoundleConfig>(id);
        PlayerExpConfig expCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();

        if (this.trunMul > 1)
        {
            SoundManager.instance.Play((int)SoundIdType.MultiRaffle);
        }
        else if (id == 8)
        {
            SoundManager.instance.Play((int)SoundIdType.BigRaffle);
        }

        // A nonzero output other than 101 or 102 leaves both strings empty.
        if (cfg.item == 0)
        {
            if (cfg.output != 0)
            {
                if (cfg.output == 101)
                {
                    name = LanguageManager.Instance.GetLanguage("GOLD");
                    value = "×" + MathUtil.SetDiamondNum(expCfg.goldRoundle * mulIndex);
                }
                else if (cfg.output == 102)
                {
                    name = LanguageManager.Instance.GetLanguage("6");
                    value = "×" + MathUtil.SetDiamondNum(expCfg.woodRoundle * mulIndex);
                }
            }
            else
            {
                name = LanguageManager.Instance.GetLanguage(cfg.name + "");
                value = "×1";
            }
        }
        else
        {
            ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(cfg.item);
            if (itemCfg.parameter4 == 0)
            {
                name = LanguageManager.Instance.GetLanguage(itemCfg.name + "");
                value = "×" + mulIndex.ToString();
            }
            else
            {
                name = string.Format(LanguageManager.Instance.GetLanguage(itemCfg.name + ""), itemCfg.parameter4);
                value = "×" + mulIndex.ToString();
            }
        }
    }

    /// <summary>
    /// Builds one line of prize text for the wheel label and the alert. Gold and wood amounts here
    /// are not multiplied; a " ×trunMul" suffix is added instead when mulIndex is above 1.
    /// </summary>
    private string GetRounderName(int id, int mulIndex = 1, bool isShowBoxName = true)
    {
        string str = string.Empty;
        RoundleConfig cfg = ConfigManager.Instance.GetConfig<RoundleConfig>(id);
        PlayerExpConfig expCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();

        if (cfg.item == 0)
        {
            if (cfg.output != 0)
            {
                if (cfg.output == 101)
                {
                    str = LanguageManager.Instance.GetLanguage("GOLD") + "  " + MathUtil.SetDiamondNum(expCfg.goldRoundle);
                }
                else if (cfg.output == 102)
                {
                    str = LanguageManager.Instance.GetLanguage("6") + "  " + MathUtil.SetDiamondNum(expCfg.woodRoundle);
                }
            }
            else if (cfg.id == 8 && !isShowBoxName)
            {
                str = LanguageManager.Instance.GetLanguage("GOLD") + " " + MathUtil.SetDiamondNum(expCfg.otherRoundle);
            }
            else
            {
                str = LanguageManager.Instance.GetLanguage(cfg.name + "");
            }
        }
        else
        {
            ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(cfg.item);
            if (itemCfg.parameter4 == 0)
            {
                str = LanguageManager.Instance.GetLanguage(itemCfg.name + "");
            }
            else
            {
                str = string.Format(LanguageManager.Instance.GetLanguage(itemCfg.name + ""), itemCfg.parameter4);
            }
        }

        if (mulIndex > 1)
        {
            str += " ×" + this.trunMul;
        }

        return str;
    }
    #endregion

    #region 消息处理

    /// <summary>
    /// Payloads are cast by position, so senders must keep the argument order: 8033 takes seven
    /// values in SetView's parameter order, and 8034 takes the id list then the multiplier.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 8033:
                SetView((int) data[0], (int) data[1], (int) data[2], (int) data[3], (int) data[4],
                    (List<AllSlotsBox>) data[5], (List<int>) data[6]);
                break;
            case 8034:
                UpdateLuckyReward((List<int>) data[0], (int) data[1]);
                break;
            case 8035:
                ShowRounderPrice();
                break;
            default:
                break;
        }
    }
    #endregion
}
