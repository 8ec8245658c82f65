/*
 * Runs an alliance welfare screen with two parts: a daily reward claim and four tiered donation
 * buttons, all laid out to fit the device height. Start caches UI nodes. It builds one
 * BtnDevoteConfig per donation button from AllianceDonateConfig rows keyed 1 to 4 and wires the
 * click handlers; Adaptive then computes row positions and x slots for 2 to 4 reward icons.
 * Message 8008 reaches SetDetail, which fills the labels and spawns pooled reward icons. It then
 * either runs a join-time unlock countdown or shows the donation buttons with a cooldown timer.
 * Both timers and the click handlers share request, giftTime, giftNeed, isCD and the
 * start/duration pairs. Dormancy undoes Enable's subscriptions, stops the timers, disposes the
 * icons and hides the sections, and only SetDetail shows them again.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds the widgets and cost data for one donation button; the constructor writes the score and
/// devotion labels at once, so those two labels must not be null.
/// </summary>
public class BtnDevoteConfig
{
	public UILabel Lbl_Buy, Lbl_Score, Lbl_Devote;
	public UnityEngine.GameObject Img_Gold, Img_Diamond;
	public UILabel Lbl_DevoteCost;

	/// <summary>
	/// Donation tier 1 to 4; it keys both btnDevotionDict and the donateConfig table.
	/// </summary>
	public int level;
	public UISprite sprite;
	public int score, devotion, goldCost, gemCost;
	/// <summary>
	/// Starts as Gold from GetConfig and is replaced by the server's opt in SetBtnDevotionInfo;
	/// Currency means the button costs gems, and any other value means gold.
	/// </summary>
	public eProperty donateType;
	public bool isOpen;
	public UILabel Lbl_LockTip;

	public BtnDevoteConfig(UILabel lbl_Buy, UILabel lbl_Score, UILabel lbl_Devote, UnityEngine.GameObject img_Gold, UnityEngine.GameObject img_Diamond, UILabel lbl_DevoteCost, UILabel lbl_LockTip, 
        int level, UISprite sprite, int score, int devotion, int goldCost, int gemCost, eProperty donateType, bool isOpen = false)
	{
        Lbl_Buy = lbl_Buy;
        Lbl_Score = lbl_Score;
        Lbl_Devote = lbl_Devote;
        Img_Gold = img_Gold;
        Img_Diamond = img_Diamond;
        Lbl_DevoteCost = lbl_DevoteCost;
		this.level = level;
		this.sprite = sprite;
		this.score = score;
		this.devotion = devotion;
		this.goldCost = goldCost;
		this.gemCost = gemCost;
		this.donateType = donateType;
		this.isOpen = isOpen;
        Lbl_LockTip = lbl_LockTip;
        Lbl_Score.text = score.ToString();
        Lbl_Devote.text = devotion.ToString();
	}
}

[UIAttribute(Layer = UILayer.Pupop, IsFull = true)]
public class AllianceWealView : View, IMessage
{
	private UILabel Lbl_Title;
	private UnityEngine.GameObject Btn_Back;
    private UnityEngine.Transform top;

	/// <summary>
	/// Unlock window in seconds, read from a parameter given in minutes: a value of 30 gives 1800.
	/// </summary>
	private int limitUnlockTime;

    #region BgProperty
	private UILabel Label_Diamond_Num;
	private UILabel Lbl_AllianceScoreTitle;
	private UILabel Lbl_AllianceScore;
	private UILabel Lbl_DevoteTitle;
	private UILabel Lbl_Devote;
    #endregion

    #region DayWeal
    private UnityEngine.Transform DayWeal;
	private UILabel Lbl_DayWealTitle;
	private UILabel Lbl_GetRewardCount;
	private UnityEngine.GameObject Btn_DayWeal;
	private UISprite dayWealSprite;
	private UILabel Lbl_WealCount;
    #endregion

    #region AllianceDevote
    private UnityEngine.GameObject AllianceDevote;
	private UILabel Lbl_AllianceDevotelTitle;
	private UnityEngine.GameObject CDTimer;
	private UnityEngine.GameObject UnlockCDTimer;
    private UnityEngine.Transform UnlockCDTimerTrans;

	private UILabel Lbl_CD;
	private UILabel Lbl_UnlockCD;
	private UILabel Lbl_UnlockTip;

    private UnityEngine.GameObject Btn_Devote1, Btn_Devote2, Btn_Devote3, Btn_Devote4;
	/// <summary>
	/// devoteList and devoteConfigList are parallel by index, buttons and their info panels for
	/// tiers 1 to 4. Loops index devoteConfigList with devoteList.Count, so both lists must keep
	/// the same length.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.GameObject> devoteList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	private System.Collections.Generic.List<UnityEngine.GameObject> devoteConfigList = new System.Collections.Generic.List<UnityEngine.GameObject>();
	/// <summary>
	/// Two-step lookup used by SetBtnDevotionInfo and the click handler: server level to button,
	/// then button to its BtnDevoteConfig.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, UnityEngine.GameObject> btnDevotionDict = new System.Collections.Generic.Dictionary<int, UnityEngine.GameObject>();
    private System.Collections.Generic.Dictionary<UnityEngine.GameObject, BtnDevoteConfig> dictBtnDevote = new System.Collections.Generic.Dictionary<UnityEngine.GameObject, BtnDevoteConfig>();
	#endregion

    private ResourceInfo_Observer resourceInfo;

	/// <summary>
	/// Ids returned by TimerManager; 0 means no timer is registered, which is what the checks
	/// before Add rely on.
	/// </summary>
	private int timeUnlockId = 0, timeCDId = 0;
	/// <summary>
	/// The start values are DatabaseManager.SysTime snapshots and the others are durations; the
	/// time left is always start + duration - SysTime.
	/// </summary>
	private int unlockStartTime, unlockTimer, cdStartTime, cdTimer;


	private Dragon.ContributeInfoRsp request;
	/// <summary>
	/// giftTime is the number of daily claims left; giftNeed is the contribution needed to claim.
	/// </summary>
	private int giftTime, giftNeed;
	/// <summary>
	/// True while the server reports an active donation cooldown. It turns the countdown red, and
	/// clicking a donation button then offers to pay gems to clear the cooldown instead of
	/// donating.
	/// </summary>
	private bool isCD = false;

	private System.Collections.Generic.List<ResourceItem> rewardResourceList = new System.Collections.Generic.List<ResourceItem>();
	private System.Collections.Generic.List<PropItem> rewardItemList = new System.Collections.Generic.List<PropItem>();
    private System.Collections.Generic.List<Dragon.CSContributeOpt> devotionItemList = new List<Dragon.CSContributeOpt>();
    private System.Collections.Generic.List<Dragon.FinanceInfo> resourceList = new System.Collections.Generic.List<Dragon.FinanceInfo>();
    private System.Collections.Generic.List<Dragon.Item> itemList = new List<Dragon.Item>();

    /// <summary>
    /// Rebuilt by each SetDayWealReward call with resource icons first, then item icons; this order
    /// decides which slot each icon gets.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.GameObject> showList;
    /// <summary>
    /// Fixed heights and widths in UI units that Adaptive stacks vertically and SetWidthAdjust
    /// spreads horizontally.
    /// </summary>
    private float itemGap = 142f, itemWidth = 138f;
    private float lblDayWealGap = 20f, btnDayWealGap = 112f;
    private float devoteTitle = 42f;
    private float cdTimerGap = 35f;
    private float btnDevotionGap = 110f;
    /// <summary>
    /// Centre x positions for reward rows of 2, 3 or 4 icons, filled by SetWidthAdjust.
    /// </summary>
    private float[] twoRewards = new float[2];
    private float[] threeRewards = new float[3];
    private float[] fourRewards = new float[4];
    /// <summary>
    /// Set by Adaptive and read by SetDayWealReward, so layout must run before rewards are placed.
    /// </summary>
    private float itemPosY;

    private System.Collections.Generic.Dictionary<int, AllianceDonateConfig> donateConfig = new System.Collections.Generic.Dictionary<int, AllianceDonateConfig>();
	private UnityEngine.Transform DevoteConfig1, DevoteConfig2, DevoteConfig3, DevoteConfig4;

    protected override void Start()
	{
		top = GetChild("Top").transform;
		Lbl_Title = GetChild("Top/BGTop/Lbl_Title").GetComponent<UILabel>();
		Btn_Back = GetChild("Top/Btn_Back").gameObject;

		// int.Parse throws if the parameter is missing or not an integer.
		limitUnlockTime = int.Parse(LanguageManager.Instance.GetParameter("timeContributeJoinGuild")) * 60;

		Label_Diamond_Num = GetChild("Top/Btn_Diamond/Label_Diamond_Num").GetComponent<UILabel>();
		// Binds the diamond label to the Currency property so the observer can update it.
		System.Collections.Generic.Dictionary<UILabel, eProperty> dict = new System.Collections.Generic.Dictionary<UILabel, eProperty>();
		dict.Add(Label_Diamond_Num, eProperty.Currency);
		resourceInfo = new ResourceInfo_Observer(dict);

		Lbl_AllianceScoreTitle = GetChild("Top/BgProperty/Lbl_AllianceScoreTitle").GetComponent<UILabel>();
		Lbl_AllianceScore = GetChild("Top/BgProperty/Lbl_AllianceScore").GetComponent<UILabel>();
		Lbl_DevoteTitle = GetChild("Top/BgProperty/Lbl_DevoteTitle").GetComponent<UILabel>();
		Lbl_Devote = GetChild("Top/BgProperty/Lbl_Devote").GetComponent<UILabel>();

		DayWeal = GetChild("Top/DayWeal").transform;
		Lbl_DayWealTitle = GetChild("Top/DayWeal/Lbl_DayWealTitle").GetComponent<UILabel>();
		Lbl_GetRewardCount = GetChild("Top/Lbl_GetRewardCount").GetComponent<UILabel>();
		Btn_DayWeal = GetChild("Top/Btn_DayWeal").gameObject;
		dayWealSprite = Btn_DayWeal.GetComponent<UISprite>();
		Lbl_WealCount = GetChild("Top/Btn_DayWeal/Lbl_WealCount").GetComponent<UILabel>();

		AllianceDevote = GetChild("Top/AllianceDevote").gameObject;
		Lbl_AllianceDevotelTitle = GetChild("Top/AllianceDevote/Lbl_AllianceDevotelTitle").GetComponent<UILabel>();
		CDTimer = GetChild("Top/CDTimer").gameObject;
		UnlockCDTimer = GetChild("Top/LockTimerPos/UnlockCDTimer").gameObject;
        UnlockCDTimerTrans = GetChild("Top/LockTimerPos/UnlockCDTimer").transform;

		Lbl_CD = GetChild("Top/CDTimer/Lbl_CD").GetComponent<UILabel>();
		Lbl_UnlockCD = GetChild("Top/LockTimerPos/UnlockCDTimer/Lbl_UnlockCD").GetComponent<UILabel>();
		Lbl_UnlockTip = GetChild("Top/LockTimerPos/UnlockCDTimer/Lbl_UnlockTip").GetComponent<UILabel>();

		Btn_Devote1 = GetChild("Top/Btn_Devote1").gameObject;
		Btn_Devote2 = GetChild("Top/Btn_Devote2").gameObject;
		Btn_Devote3 = GetChild("Top/Btn_Devote3").gameObject;
		Btn_Devote4 = GetChild("Top/Btn_Devote4").gameObject;

		DevoteConfig1 = GetChild("Top/DevoteConfig1").transform;
		DevoteConfig2 = GetChild("Top/DevoteConfig2").transform;
		DevoteConfig3 = GetChild("Top/DevoteConfig3").transform;
		DevoteConfig4 = GetChild("Top/DevoteConfig4").transform;
		devoteConfigList.Add(DevoteConfig1.gameObject);
		devoteConfigList.Add(DevoteConfig2.gameObject);
		devoteConfigList.Add(DevoteConfig3.gameObject);
		devoteConfigList.Add(DevoteConfig4.gameObject);

		Lbl_Title.text = LanguageManager.Instance.GetLanguage("AllianceWealTitle");
		Lbl_AllianceScoreTitle.text = LanguageManager.Instance.GetLanguage("AllianceScoreTitle");
		Lbl_DevoteTitle.text = LanguageManager.Instance.GetLanguage("DevoteTitle");
		Lbl_AllianceDevotelTitle.text = LanguageManager.Instance.GetLanguage("AllianceDevoteTitle");
        Lbl_UnlockTip.text = LanguageManager.Instance.GetLanguage("DevotionTip");

		// The config table must contain keys 1 to 4 before the GetConfig calls below, or the
		// indexer throws KeyNotFoundException.
		donateConfig = ConfigManager.Instance.GetConfigs<AllianceDonateConfig>();
		devoteList.Add(Btn_Devote1);
		devoteList.Add(Btn_Devote2);
		devoteList.Add(Btn_Devote3);
		devoteList.Add(Btn_Devote4);

		btnDevotionDict.Add(1, Btn_Devote1);
		btnDevotionDict.Add(2, Btn_Devote2);
		btnDevotionDict.Add(3, Btn_Devote3);
		btnDevotionDict.Add(4, Btn_Devote4);

		// GetConfig also registers DevoteAllianceOnclick on each button.
		dictBtnDevote.Add(Btn_Devote1, GetConfig(Btn_Devote1, "Top/Btn_Devote1/", "Top/DevoteConfig1/", 1));
		dictBtnDevote.Add(Btn_Devote2, GetConfig(Btn_Devote2, "Top/Btn_Devote2/", "Top/DevoteConfig2/", 2));
		dictBtnDevote.Add(Btn_Devote3, GetConfig(Btn_Devote3, "Top/Btn_Devote3/", "Top/DevoteConfig3/", 3));
		dictBtnDevote.Add(Btn_Devote4, GetConfig(Btn_Devote4, "Top/Btn_Devote4/", "Top/DevoteConfig4/", 4));

		UIEventListener.Get(Btn_Back).onClick = BackOnclick;
		UIEventListener.Get(Btn_DayWeal).onClick = GetWealRewardOnclick;
		UIEventListener.Get(GetChild("Top/Btn_Diamond")).onClick = ChargeOnclick;
    }

    protected override void Adaptive()
	{
        // Usable width keeps a 52-unit margin, and usable height drops 250 units (210 + 40) of
        // fixed chrome.
        float designWidth = GameMain.designWidth - 52;
        float designHeight = GameMain.deviceHeight - 210f - 40f;
        // scpw is the total fixed height, 142+112+20+42+35+2*110 = 571. The spare height is split
        // into 7 equal gaps: a 1334 device height gives (1084-571)/7 ≈ 73.3. A negative gap is
        // clamped to 0, so on short screens the elements sit edge to edge.
        float scpw = itemGap + btnDayWealGap + lblDayWealGap + devoteTitle + cdTimerGap + 2 * btnDevotionGap;
        float gap = (designHeight - scpw) * 1.0f / 7;
        if (gap < 0)
            gap = 0;
        // offsetY walks downward from -230. Each step adds one gap plus half the heights of the
        // two neighbouring elements, so centres end up evenly separated.
        float offsetY = -230f;
        offsetY -= (gap + itemGap * 0.5f);
        // Reward icons sit 10 units above the centre of the reward row.
        itemPosY = offsetY + 10;
        offsetY -= (gap + itemGap * 0.5f + btnDayWealGap * 0.5f + lblDayWealGap * 0.5f);
        Btn_DayWeal.transform.localPosition = new UnityEngine.Vector2(Btn_DayWeal.transform.localPosition.x, offsetY);
        // The remaining-claims label sits half a button height above the claim button.
        Lbl_GetRewardCount.transform.localPosition = Btn_DayWeal.transform.localPosition + UnityEngine.Vector3.up * btnDayWealGap * 0.5f;
        offsetY -= (gap + btnDayWealGap * 0.5f + devoteTitle * 0.5f);
        AllianceDevote.transform.localPosition = new UnityEngine.Vector2(AllianceDevote.transform.localPosition.x, offsetY);
        offsetY -= (gap + devoteTitle * 0.5f + cdTimerGap * 0.5f);
        CDTimer.transform.localPosition = new UnityEngine.Vector2(CDTimer.transform.localPosition.x, offsetY);
        offsetY -= (gap + cdTimerGap + btnDevotionGap * 0.5f);
        // Buttons 3 and 4 share the upper row and buttons 1 and 2 the lower one; each info panel
        // copies its button's position.
        Btn_Devote3.transform.localPosition = new UnityEngine.Vector2(Btn_Devote3.transform.localPosition.x, offsetY);
        DevoteConfig3.localPosition = Btn_Devote3.transform.localPosition;
        Btn_Devote4.transform.localPosition = new UnityEngine.Vector2(Btn_Devote4.transform.localPosition.x, offsetY);
        DevoteConfig4.localPosition = Btn_Devote4.transform.localPosition;
        offsetY -= (gap + btnDevotionGap);
        Btn_Devote1.transform.localPosition = new UnityEngine.Vector2(Btn_Devote1.transform.localPosition.x, offsetY);
        DevoteConfig1.localPosition = Btn_Devote1.transform.localPosition;
        Btn_Devote2.transform.localPosition = new UnityEngine.Vector2(Btn_Devote2.transform.localPosition.x, offsetY);
        DevoteConfig2.localPosition = Btn_Devote2.transform.localPosition;
        SetWidthAdjust(2, twoRewards, (int)designWidth);
        SetWidthAdjust(3, threeRewards, (int)designWidth);
        SetWidthAdjust(4, fourRewards, (int)designWidth);
    }

    /// <summary>
    /// Spreads num icons of width itemWidth across showWidth with equal spacing delt at both edges
    /// and between icons (num + 1 spaces), as centres symmetric about 0. For num=3 and
    /// showWidth=698: vWidth=414, delt=(698-414)/4=71, giving -209, 0 and 209. If showWidth is not
    /// larger than vWidth, delt stays 0 and the icons touch. Any num other than 2, 3 or 4 leaves
    /// vArray unchanged.
    /// </summary>
    private void SetWidthAdjust(int num, float[] vArray, int showWidth)
    {
        float vWidth = itemWidth * num;
        int spaceNum = num + 1;
        int delt = 0;
        if (showWidth > vWidth)
        {
            // The int cast truncates the spacing, so the outer margins can be up to a few units
            // wider than the gaps between icons.
            delt = (int)((showWidth - vWidth) / spaceNum);
        }
        switch(num)
        {
            case 2:
                vArray[0] = -itemWidth * 0.5f - delt * 0.5f;
                vArray[1] = itemWidth * 0.5f + delt * 0.5f;
                break;
            case 3:
                vArray[0] = -itemWidth - delt;
                vArray[1] = 0;
                vArray[2] = itemWidth + delt;
                break;
            case 4:
                vArray[0] = -itemWidth * 0.5f - delt * 0.5f - itemWidth - delt;
                vArray[1] = -itemWidth * 0.5f - delt * 0.5f;
                vArray[2] = itemWidth * 0.5f + delt * 0.5f;
                vArray[3] = itemWidth * 0.5f + delt * 0.5f + itemWidth + delt;
                break;
        }
    }

	/// <summary>
	/// Subscribes to 3000, 8008, 8009 and 8010 for RecvMsg; Dormancy removes the same four.
	/// </summary>
	protected override void Enable(params object[] data)
	{
		Message.instance.Add(3000, this);
		Message.instance.Add(8008, this);
		Message.instance.Add(8009, this);
		Message.instance.Add(8010, this);

		if (UIManager.Instance.IsShowView("AllianceView"))
		UIManager.Instance.HideView("AllianceView");
	}

	/// <summary>
	/// Asks the server for welfare data instead of navigating; the on-screen back button uses
	/// BackOnclick, which calls UIManager.Instance.Back.
	/// </summary>
	public override void Back()
	{
		Client.Instance.ClientSender.RequestAllianceWeal();
	}
		
	protected override void Dormancy()
	{
		Message.instance.Remove(3000, this);
		Message.instance.Remove(8008, this);
		Message.instance.Remove(8009, this);
		Message.instance.Remove(8010, this);

		// Resets the ids to 0 so that the next SetDetail or SetDevotionArea registers fresh
		// timers.
		if (timeUnlockId != 0)
		{
			TimerManager.instance.Remove(timeUnlockId);
			timeUnlockId = 0;
		}

		if (timeCDId != 0)
		{
			TimerManager.instance.Remove(timeCDId);
			timeCDId = 0;
		}

		// Pooled reward icons are disposed here and in SetDayWealReward before the lists are
		// cleared.
		for (int i = 0; i < rewardItemList.Count; i++)
		{
			rewardItemList[i].Dispose();
		}
		rewardItemList.Clear();

		for (int i = 0; i < rewardResourceList.Count; i++)
		{
			rewardResourceList[i].Dispose();
		}
		rewardResourceList.Clear();

        request = null;
		devotionItemList.Clear();
		resourceList.Clear();
		devotionItemList.Clear();

        // Hides every section that SetDetail or SetDevotionArea turns on, so reopening shows
        // nothing until new data arrives.
        for(int i = 0; i < devoteList.Count; i++)
        {
			devoteList[i].SetActive(false);
			devoteConfigList[i].SetActive(false);
		}

		CDTimer.SetActive(false);
		UnlockCDTimer.SetActive(false);
		Btn_DayWeal.SetActive(false);
		Lbl_GetRewardCount.gameObject.SetActive(false);
	}

	/// <summary>
	/// Applies a ContributeInfoRsp to the whole screen. The parameter shadows the field and is
	/// stored at the assignment below, because the unlock timer and SetDayWealReward read
	/// this.request later.
	/// </summary>
	private void SetDetail(Dragon.ContributeInfoRsp request)
	{
		CDTimer.SetActive(false);
        for (int i = 0; i < devoteList.Count; i++ )
        {
			devoteList[i].SetActive(false);
			devoteConfigList[i].SetActive(false);
		}
		Btn_DayWeal.SetActive(true);
		Lbl_GetRewardCount.gameObject.SetActive(true);

		this.request = request;

		// Score and contribution come from the local player database, not from the response.
		Lbl_AllianceScore.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits));
		Lbl_Devote.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution));
		Lbl_DayWealTitle.text = string.Format(LanguageManager.Instance.GetLanguage("DayWealTitle"), "Lv." + request.gitf_level);

		giftNeed = request.gift_need;
		Lbl_WealCount.text = giftNeed.ToString();

		// The remaining claim count is mirrored into the player and track-point databases, and
		// SetWealArea keeps them in step after each claim.
		giftTime = request.gitf_times;
		DatabaseManager.PlayerDatabase.Player.AllianceWealTimes = giftTime;
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceWealCount, giftTime);
		Lbl_GetRewardCount.text = string.Format(LanguageManager.Instance.GetLanguage("RemainGetWeal"), giftTime);
		// Icons must be spawned before SetLockItem below, otherwise the grey state would apply to
		// the old or empty lists.
		SetDayWealReward();

		// Grey when no claims are left or contribution is short; for example, giftNeed 100 with
		// contribution 80 greys the button even with 2 claims left.
		if (giftTime <= 0 || DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) < giftNeed)
		{
			dayWealSprite.spriteName = "Btn_gray";
			SetLockItem(true);
		}
		else
		{
			dayWealSprite.spriteName = "Btn_blue";
			SetLockItem(false);
		}

		// These options are what SetDevotionArea later applies, possibly from the unlock timer
		// long after this call.
		devotionItemList = request.options;

		// A member who joined the alliance no more than limitUnlockTime seconds ago sees the
		// countdown instead of the donation buttons: with a limit of 1800 and join_alliance_time
		// 600, 1200 seconds remain.
		if (request.join_alliance_time <= limitUnlockTime)
		{
			UnlockCDTimer.SetActive(true);

			unlockStartTime = DatabaseManager.SysTime;
			unlockTimer = limitUnlockTime - request.join_alliance_time;
			Lbl_UnlockCD.text = TimerUtil.SecondsToFormatTime(unlockTimer);
			// Only one unlock timer is registered across repeated SetDetail calls; the existing
			// one simply reads the updated start and duration.
			if (timeUnlockId == 0)
			{
				timeUnlockId = TimerManager.instance.Add(UnlockTimerCallBack, 1, int.MaxValue);
			}
		}
		else
		{
			// Past the window, the donation buttons are shown at once with the server's cooldown
			// state.
			SetDevotionArea(request.is_cool_down, request.cd_last, request.cur_cd);
		}

	}

	/// <summary>
	/// Updates the screen locally after a successful claim (8009) instead of refetching. It can
	/// only grey the claim area, never re-enable it.
	/// </summary>
	private void SetWealArea(int score)
    {
		giftTime--;
		DatabaseManager.PlayerDatabase.Player.AllianceWealTimes = giftTime;
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceWealCount, giftTime);
        Lbl_GetRewardCount.text = string.Format(LanguageManager.Instance.GetLanguage("RemainGetWeal"), giftTime);

		Lbl_Devote.text = MathUtil.SetDiamondNum(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution));

		if (giftTime <= 0 || DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) < giftNeed)
		{
			dayWealSprite.spriteName = "Btn_gray";
			SetLockItem(true);
		}
	}

	/// <summary>
	/// Shows the time left while SysTime has not passed the end. Once it has, the activeSelf check
	/// makes the switch to the donation area happen exactly once, using the stored request. After
	/// that the timer keeps firing but does nothing.
	/// </summary>
	private void UnlockTimerCallBack(int value)
	{
		if (DatabaseManager.SysTime <= unlockStartTime + unlockTimer)
		{
			Lbl_UnlockCD.text = TimerUtil.SecondsToFormatTime(unlockStartTime + unlockTimer - DatabaseManager.SysTime);
		}
		else if (UnlockCDTimer.activeSelf)
		{
			UnlockCDTimer.SetActive(false);
			SetDevotionArea(request.is_cool_down, request.cd_last, request.cur_cd);		
		}
	}

	/// <summary>
	/// Counts down the donation cooldown label, red while isCD is set and white otherwise; the
	/// bracketed hex and [-] are NGUI colour tags.
	/// </summary>
	private void CDTimerCallBack(int value)
	{
        if (DatabaseManager.SysTime < cdStartTime + cdTimer)
        {
			if (isCD)
            {
				Lbl_CD.text = string.Format("[ff434a]{0}[-]", TimerUtil.SecondsToFormatTime(cdStartTime + cdTimer - DatabaseManager.SysTime));
			}
			else
            {
				Lbl_CD.text = string.Format("[ffffff]{0}[-]", TimerUtil.SecondsToFormatTime(cdStartTime + cdTimer - DatabaseManager.SysTime));
			}            
        }
        else
        {
			CDTimerEnd();
		}
    }

	/// <summary>
	/// Shared by the expired timer and message 8010. The timer itself stays registered until
	/// Dormancy.
	/// </summary>
	private void CDTimerEnd()
	{
		isCD = false;
		CDTimer.SetActive(false);
	}


	/// <summary>
	/// Disposes the previous icons, then takes one pooled ResourceItem per finance entry and one
	/// PropItem per item, all parented to top. Nothing is spawned when gifts or finance is null,
	/// and items are read only inside that check.
	/// </summary>
	private void SetDayWealReward()
	{
		for (int i = 0; i < rewardItemList.Count; i++)
		{
			rewardItemList[i].Dispose();
		}
		rewardItemList.Clear();

		for (int i = 0; i < rewardResourceList.Count; i++)
		{
			rewardResourceList[i].Dispose();
		}
		rewardResourceList.Clear();
        showList = new System.Collections.Generic.List<UnityEngine.GameObject>();
        if (request.gifts != null && request.gifts.finance != null)
        {
			resourceList = request.gifts.finance;
			for (int i = 0; i < resourceList.Count; i++)
			{
				UnityEngine.GameObject go = PoolManager.Instance.GetAtPool("View", "ResourceItem", top);
				go.transform.localScale = UnityEngine.Vector2.one * 1.0f;
				rewardResourceList.Add(go.GetComponent<ResourceItem>());
                showList.Add(go);
                go.GetComponent<ResourceItem>().SetItem(resourceList[i].type, resourceList[i].value);
			}

			itemList = request.gifts.items;
			for (int i = 0; i < itemList.Count; i++)
			{
				int item_id = itemList[i].item_id;
				int item_num = itemList[i].item_num;
				UnityEngine.GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", top);
				go.transform.localScale = UnityEngine.Vector2.one * 1.0f;
                showList.Add(go);
				PropItem item = new PropItem(go);
				item.SetItem(item_id, item_num, 2, null);
				rewardItemList.Add(item);
			}
            float[] showArray = null;
            // Only 2, 3 or 4 icons get laid out; other counts keep whatever position the pool gave
            // them.
            switch(showList.Count)
            {
                case 2:
                    showArray = twoRewards;
                    break;
                case 3:
                    showArray = threeRewards;
                    break;
                case 4:
                    showArray = fourRewards;
                    break;
            }
            if (showArray != null)
            {
                for (int j = 0; j < showArray.Length; j++)
                {
                    showList[j].transform.localPosition = new UnityEngine.Vector2(showArray[j], itemPosY);
                }
            }
        }
	}

	/// <summary>
	/// Shows all four buttons and panels, then starts the cooldown display if either value is
	/// positive. The duration is cdLastTimer while cooling down and curCd otherwise: with cd_last
	/// 300 and cur_cd 50, that is 300 red seconds if is_cool_down is true, else 50 white ones.
	/// </summary>
	private void SetDevotionArea(bool isCoolDown, int cdLastTimer, int curCd)
	{
		CDTimer.SetActive(false);
        for (int i = 0; i < devoteList.Count; i++ )
        {
			devoteList[i].SetActive(true);
			devoteConfigList[i].SetActive(true);
		}

		isCD = isCoolDown;
        if (cdLastTimer > 0 || curCd > 0)
        {
			CDTimer.SetActive(true);
			cdTimer = curCd;
            if (isCD)
            {
				cdTimer = cdLastTimer;
            }
                
			cdStartTime = DatabaseManager.SysTime;
			if (timeCDId == 0)
			{
				timeCDId = TimerManager.instance.Add(CDTimerCallBack, 1, int.MaxValue);
			}
		}

		// Buttons with no matching option keep the state from GetConfig or a previous call.
		for (int i = 0; i < devotionItemList.Count; i++)
		{
			SetBtnDevotionInfo(devotionItemList[i].level, devotionItemList[i].is_open, devotionItemList[i].opt);
		}
	}

	/// <summary>
	/// level must be one of the keys 1 to 4, or the dictionary lookup throws. isOpen 0 locks the
	/// button with a grey sprite and lock tip. isOpen 1 opens it: gem cost, diamond icon and green
	/// sprite when opt is Currency, otherwise gold cost, gold icon and blue sprite.
	/// </summary>
	private void SetBtnDevotionInfo(int level, int isOpen, int opt)
	{
		UnityEngine.GameObject devoteGO = btnDevotionDict[level];
		BtnDevoteConfig btnDevoteConfig = dictBtnDevote[devoteGO];
		btnDevoteConfig.donateType = (eProperty)opt;

		// All four widgets are hidden first so only the chosen branch's widgets stay visible; an
		// isOpen other than 0 or 1 leaves them all hidden and isOpen unchanged.
		btnDevoteConfig.Lbl_DevoteCost.gameObject.SetActive(false);
		btnDevoteConfig.Lbl_LockTip.gameObject.SetActive(false);
		btnDevoteConfig.Img_Diamond.SetActive(false);
		btnDevoteConfig.Img_Gold.SetActive(false);

		if (isOpen == 0)
		{
			btnDevoteConfig.isOpen = false;
			btnDevoteConfig.sprite.spriteName = "Btn_gray";
			btnDevoteConfig.Lbl_LockTip.gameObject.SetActive(true);
		}
		else if (isOpen == 1)
		{
			btnDevoteConfig.Lbl_DevoteCost.gameObject.SetActive(true);
			btnDevoteConfig.isOpen = true;
            if (btnDevoteConfig.donateType == eProperty.Currency)
            {
                btnDevoteConfig.Lbl_DevoteCost.text = btnDevoteConfig.gemCost.ToString();
                btnDevoteConfig.Img_Diamond.SetActive(true);
                btnDevoteConfig.sprite.spriteName = "Btn_green";
            }
            else
            {
                btnDevoteConfig.sprite.spriteName = "Btn_blue";
                btnDevoteConfig.Lbl_DevoteCost.text = btnDevoteConfig.goldCost.ToString();
                btnDevoteConfig.Img_Gold.SetActive(true);
            }
		}
	}

	private void BackOnclick(UnityEngine.GameObject go)
	{
        UIManager.Instance.Back();
	}

	/// <summary>
	/// Closes BuildingView, opens the recharge screen and requests month card data.
	/// </summary>
	private void ChargeOnclick(UnityEngine.GameObject go)
	{
		UIManager.Instance.HideView("BuildingView");
		DatabaseManager.RechargeDatabase.ShowRecharge();
		Client.Instance.ClientSender.UserMonthCard();
	}

	/// <summary>
	/// Claims only with enough contribution and at least one claim left; the server's answer
	/// arrives as 8009. Otherwise the alert names the reason in priority order: unlock countdown
	/// still visible, then no claims left, then contribution too low.
	/// </summary>
	private void GetWealRewardOnclick(UnityEngine.GameObject go)
	{
		if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Contribution) >= giftNeed && giftTime > 0)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"), 260);
			Client.Instance.ClientSender.GetAllianceWeal();
		}
		else
		{
			if (UnlockCDTimer.activeSelf)
			{
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceWealTip"), 260);
			}
			else
            {
                if (giftTime <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("DayWealFailTip1"), 260);
                }
                else
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("DayWealFailTip2"), 260);
                }
			}
		}
	}
    /// <summary>
    /// Shared scratch field, overwritten by each GetConfig call and each donation click.
    /// </summary>
    AllianceDonateConfig curConfig;
	/// <summary>
	/// Costs and rewards are read from the config table row for the button's level, not from the
	/// BtnDevoteConfig copy. A locked button only shows a tip. Gold donations check the current
	/// gold, and Currency donations rely on MathUtil.CheckUpDiamond. During a cooldown the click
	/// instead offers to pay gems to clear it.
	/// </summary>
	private void DevoteAllianceOnclick(UnityEngine.GameObject go)
	{
		BtnDevoteConfig config = dictBtnDevote[go];
        curConfig = donateConfig[config.level];
		if (config.isOpen == false)
		{
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DevotionLockTip"), 260);
			return;
		}
        if (!isCD)
        {
            if (config.donateType == eProperty.Gold)
            {
                int goldHas = (int)DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold);
                // If gold is short, the fast shop opens with the tier's full gold cost recorded in
                // NumList, rather than a donation being sent.
                if (goldHas >= curConfig.goldCost)
                {
                    UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("DevotionResult"), curConfig.contribution, curConfig.alliancePoint), 260);
                    Client.Instance.ClientSender.AllianceDevotion(config.level);
                }
                else
                {
                    long buyGold = curConfig.goldCost - goldHas;
                    ShopItemDataBase.NumList.Clear();
					ShopItemDataBase.NumList[eProperty.Gold] = curConfig.goldCost;
                    UIManager.Instance.ShowView("FastShopView", eShopType.FastShopGold, (long)curConfig.goldCost, 0, true, false);
                }
            }
            else if (config.donateType == eProperty.Currency && MathUtil.CheckUpDiamond(curConfig.gemCost))
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("DevotionResult"), curConfig.contribution, curConfig.alliancePoint), 260);
                Client.Instance.ClientSender.AllianceDevotion(config.level);
            }
        }
        else
        {
            string content = LanguageManager.Instance.GetLanguage("DevotionCDMsg");
            // The pay-off cost is computed from the time left on the cooldown, passed as both
            // arguments.
            int remainCd = cdStartTime + cdTimer - DatabaseManager.SysTime;
            int cost = MathUtil.QuickTimeToDiamond(remainCd, remainCd);
            Action action = () =>
            {
                Client.Instance.ClientSender.RemoveDevotionCD();
            };
            // The confirmation shows the gem cost and sends RemoveDevotionCD only through the
            // supplied action.
            UIManager.CostResTip(string.Empty, content, cost, action);
        }
	}

	/// <summary>
	/// Reads the panel labels under path and the cost, lock and icon widgets under btnPath, then
	/// registers the click handler. The returned config starts closed with gold as its currency
	/// until server options arrive.
	/// </summary>
	private BtnDevoteConfig GetConfig(UnityEngine.GameObject go, string btnPath, string path, int level)
	{
		UILabel lbl_Buy = GetChild(path + "Lbl_Buy").GetComponent<UILabel>();
		lbl_Buy.text = LanguageManager.Instance.GetLanguage("AllianceDevoteBuy");
		UILabel lbl_Score = GetChild(path + "Lbl_Score").GetComponent<UILabel>();
		UILabel lbl_Devote = GetChild(path + "Lbl_Devote").GetComponent<UILabel>();
		UILabel lbl_DevoteCost = GetChild(btnPath + "Lbl_DevoteCost").GetComponent<UILabel>();
		UILabel lbl_LockTip = GetChild(btnPath + "Lbl_LockTip").GetComponent<UILabel>();
        lbl_LockTip.text = "???";
		UnityEngine.GameObject Img_Gold = GetChild(btnPath + "Img_Gold");
		UnityEngine.GameObject Img_Diamond = GetChild(btnPath + "Img_Diamond");

		UIEventListener.Get(go).onClick = DevoteAllianceOnclick;
        curConfig = donateConfig[level];
        return new BtnDevoteConfig(lbl_Buy, lbl_Score, lbl_Devote, Img_Gold, Img_Diamond, lbl_DevoteCost, lbl_LockTip, level, go.GetComponent<UISprite>(),
            curConfig.alliancePoint, curConfig.contribution, curConfig.goldCost, curConfig.gemCost, eProperty.Gold, false);
	}

	/// <summary>
	/// Applies the grey state to every current reward icon, both item and resource.
	/// </summary>
	private void SetLockItem(bool isLock)
	{
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            rewardItemList[i].SetGrey(isLock);
        }

		for (int i = 0; i < rewardResourceList.Count; i++)
		{
			rewardResourceList[i].SetGrey(isLock);
		}
	}

	/// <summary>
	/// 8008 passes the response to SetDetail, 8009 passes the claim result (0 without a payload) to
	/// SetWealArea, 8010 ends the cooldown, and 3000 hides this view and shows MainUIView.
	/// </summary>
	public void RecvMsg(int cmd, params object[] data)
	{
		switch(cmd)
        {
			case 8008:
                Dragon.ContributeInfoRsp request = null;
                if (data.Length > 0)
                {
                    request = (Dragon.ContributeInfoRsp)data[0];
					SetDetail(request);
                }
                else
                {
					SetDetail(request);					
                }
                break;
            case 8009: //领取每日福利，刷新福利
                int score = 0;
                if (data.Length > 0)
                {
                    score = (int)data[0];
					SetWealArea(score);
                }
                else
                {
					SetWealArea(score);
                }
                break;
            case 8010:
                CDTimerEnd();
                break;
            case 3000:
                Hiding();
                UIManager.Instance.ShowView<MainUIView>("MainUIView");
                break;
        }
	}
}
