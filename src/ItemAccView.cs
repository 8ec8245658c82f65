/*
 * Runs the pop-up for speeding up a timed task by using items or paying diamonds. Message 9019
 * fills it through SetData, and message 9020 rebuilds it through RefreshView for the same kind of
 * task. A one-second timer recomputes the remaining time and closes the view when it reaches zero.
 * Picking an item sets the largest useful count, and the slider, the input field and the +/-
 * buttons all move that one count. The chosen item id and count, or the diamond/free choice, go
 * back to the caller through the callbacks it supplied.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[UIAttribute (Layer = UILayer.Pupop)]
public class ItemAccView : View, IMessage
{
	private GameObject mBtnBack;
	private GameObject mBtnUse;
	private GameObject mBtn_UseDiamond;
	private GameObject mBtnFree;
	private UISlider mSliRemainTime;
	private UILabel mLabRemainTime;
	private UILabel mBtn_UseDiamondlab;
	private UILabel mBtn_UseDiamondNum;
	private UILabel Lab_Tip;
	private GameObject freeMask;
	private TweenScale mTween;
	private Transform mSliderGo;
	private UISlider mSlider;
	private GameObject mBtnAdd;
	private GameObject mBtnCut;
	private UIInput mInpVaule;
	private UILabel mLabNum;
	private UILabel mLabShowTime;
	private GameObject mBtnNextPage;
	private GameObject mBtnUpPage;
	private UIScrollView mScrollView;
	private UIGrid mGrid;
	private GameObject accPropItem;
	/// <summary>
	/// Id of the repeating countdown timer; -1 means none is running, so StartCountDown adds at
	/// most one timer.
	/// </summary>
	private int timeId = -1;
	private ItemDatabase database;
	private int mSelectIndex;
	private ItemData mSelectItemData;
	private eAccType accType;
	private int mSumTime;
	/// <summary>
	/// Absolute end time of the task, compared against DatabaseManager.SysTime; mSumTime is its
	/// full duration, used for the progress bar.
	/// </summary>
	private int mLastTime;
	private int mRemainTime;
	/// <summary>
	/// Free-finish window in seconds; ShowItemSumTime shows it divided by 60.
	/// </summary>
	private int mFreeTime;
	/// <summary>
	/// Diamond price for finishing at once; -1 means no price is shown.
	/// </summary>
	private int costDiamond = -1;
	private List<ItemData> accItemDataList;
	private List<AccPropItem> accPropList;
	private int maxNumber;
	private int _mSelectNum;
	private int SelectNum {
		get { return _mSelectNum;}
		set {
			// While free, the count is forced to 0; otherwise it is kept between 1 and maxNumber.
			if (!IsFree) {
				_mSelectNum = Mathf.Clamp (value, 1, maxNumber);
			} else {
				_mSelectNum = 0;
			}
		}
	}

	private BuildingData buildingData;
	private Action<int, int, bool> action;
	private Action<bool> DiamondCallback;

	/// <summary>
	/// Only build and technology speed-ups can become free, once the remaining time fits inside the
	/// free window; every other kind returns false.
	/// </summary>
	private bool IsFree {
		get {
			switch (accType) {
			case eAccType.BuildAcc:
			case eAccType.TechnologyAcc:
				return mRemainTime <= mFreeTime;
			case eAccType.ArmyAcc:
			case eAccType.RunMarketAcc:
			case eAccType.DefenceHpAcc:
			case eAccType.SiegeAcc:
			case eAccType.ForgeEquipAcc:
			case eAccType.RecoverAcc:
				return false;
			}
			return false;
		}
	}

	protected override void Start ()
	{
		database = DatabaseManager.ItemDatabase;
		accItemDataList = new List<ItemData> ();
		accPropList = new List<AccPropItem> ();
		freeMask = GetChild ("Center/Go_freeMask");
		mBtnBack = GetChild ("Center/Btn_Back");
		mBtnUse = GetChild ("Center/Btn_Use");
		mBtnFree = GetChild ("Center/Btn_Free");
		mBtn_UseDiamond = GetChild ("Center/Btn_UseDiamond");
		mSliRemainTime = GetChild ("Center/Slider_buildTime").GetComponent<UISlider> ();
		mLabRemainTime = GetChild ("Center/Slider_buildTime/Lab_ShowReTime").GetComponent<UILabel> ();
		
		mTween = GetChild ("Center/Slider_bg").GetComponent<TweenScale> ();
		EventDelegate.Add (mTween.onFinished, TweenOnFinish);
		mSlider = GetChild ("Center/Slider_bg/Slider_Bar").GetComponent<UISlider> ();
		mSliderGo = mSlider.transform;
		mBtnAdd = mSliderGo.Find ("Btn_Add").gameObject;
		mBtnCut = mSliderGo.Find ("Btn_Cut").gameObject;
		mInpVaule = mSliderGo.Find ("Inp_Value").GetComponent<UIInput> ();
		mLabNum = mInpVaule.transform.Find ("Lab_Value").GetComponent<UILabel> ();
		mLabShowTime = GetChild ("Center/Slider_bg/Lab_ShowSpeedTiem").GetComponent<UILabel> ();
		
		mBtn_UseDiamondlab = GetChild ("Center/Btn_UseDiamond/Label").GetComponent<UILabel> ();
		mBtn_UseDiamondNum = GetChild ("Center/Btn_UseDiamond/Lab_Diamond").GetComponent<UILabel> ();
		Lab_Tip = GetChild ("Center/Container_Items/Lab_Tip").GetComponent<UILabel> ();
		mBtnNextPage = GetChild ("Center/Container_Items/Btn_NextPage");
		mBtnUpPage = GetChild ("Center/Container_Items/Btn_UpPage");
		mScrollView = GetChild ("Center/Container_Items/UIScrollView").GetComponent<UIScrollView> ();
		mGrid = mScrollView.transform.Find ("UIGrid").GetComponent<UIGrid> ();
		accPropItem = mScrollView.transform.Find ("AccPropItem").gameObject;
		accPropItem.SetActive (false);
		
		UIEventListener.Get (mBtnBack).onClick = OnClickBack;
		UIEventListener.Get (mBtnUse).onClick = OnClickUse;
		UIEventListener.Get (mBtn_UseDiamond).onClick = OnClickUseDiamond;
		UIEventListener.Get (mBtnFree).onClick = OnClickFree;
		UIEventListener.Get (mBtnAdd).onClick = OnClickChangeVaule;
		UIEventListener.Get (mBtnCut).onClick = OnClickChangeVaule;
		mSlider.onChange.Add (new EventDelegate (OnSliderChangeVaule));
		mInpVaule.onChange.Add (new EventDelegate (OnInputChangeVaule));
		
		UIEventListener.Get (mBtnNextPage).onClick = OnClickChangeItem;
		UIEventListener.Get (mBtnUpPage).onClick = OnClickChangeItem;
		
		UILabel tmp = GetChild ("Center/Spr_Title/Label").GetComponent<UILabel> ();
		tmp.text = LanguageManager.Instance.GetLanguage ("SPEEDUP");
		tmp = mBtnUse.GetComponentInChildren<UILabel> ();
		tmp.text = LanguageManager.Instance.GetLanguage ("Use");
		tmp = mBtnFree.GetComponentInChildren<UILabel> ();
		tmp.text = LanguageManager.Instance.GetLanguage ("FREE");
		Lab_Tip.text = LanguageManager.Instance.GetLanguage ("NoPropCanUse");
	}
	
	/// <summary>
	/// Listens for setup (9019) and refresh (9020) messages only while the view is shown; Dormancy
	/// undoes both through Dispose.
	/// </summary>
	protected override void Enable (params object[] data)
	{
		Message.instance.Add (9019, this);
		Message.instance.Add (9020, this);
		TaskSkipLogic.Instance.IsCloseHand = true;
	}
	
	protected override void Dormancy ()
	{
		Dispose ();
		TaskSkipLogic.Instance.IsCloseHand = false;
	}
	
	public void RecvMsg (int cmd, params object[] data)
	{
		if (cmd == 9019) {
			// A sixth argument carries the BuildingData; technology and army speed-ups read its
			// Type in ShowDiamondInfo, so those callers must send it.
			if (data.Length > 5) {
				SetData ((eAccType)data [0], (int)data [1], (int)data [2], (Action<int, int, bool>)data [3], (Action<bool>)data [4],
					(BuildingData)data [5]);
			} else {				
				SetData ((eAccType)data [0], (int)data [1], (int)data [2], (Action<int, int, bool>)data [3], (Action<bool>)data [4]);
			}
		} else if (cmd == 9020) {
			// 9020 refresh
			RefreshView ((eAccType)data [0], (int)data [1]);
		}
	}

	/// <param name="type">Type which build type is.</param>
	/// <param name="sumTime">Sum time which is Need time.</param>
	/// <param name="lastTime">Last time which is remainingTime</param>
	/// <param name="action">Action which click listener.</param>
	private void SetData (eAccType type, int sumTime, int lastTime, Action<int, int, bool> action, Action<bool> DiamondCallback, 
		BuildingData data = null)
	{
		// Clear returns the previous item widgets to the pool and resets the selection to index 0
		// before the new task is loaded.
		Clear ();
		accType = type;
		mSumTime = sumTime;
		mLastTime = lastTime;
		this.action = action;
		if (data != null)
			buildingData = data;
		else
			buildingData = null;
		this.DiamondCallback = DiamondCallback;
		// These kinds get no free window, so IsFree stays false for them.
		if (type == eAccType.ArmyAcc
			|| type == eAccType.RunMarketAcc
			|| type == eAccType.DefenceHpAcc
			|| type == eAccType.SiegeAcc
			|| type == eAccType.RecoverAcc) {
			mFreeTime = 0;
		}else
            mFreeTime = DatabaseManager.PlayerDatabase.freeTime;
		
		// Order matters: items must exist before ChangeItemAndUpdata can select index 0, and
		// ShowDiamondInfo reads the filled item list.
		StartCountDown ();
		AddItems ();
		ChangeItemAndUpdata (mSelectIndex);
		ShowDiamondInfo ();
	}
	
	private void RefreshView (eAccType type, int lastTime)
	{
		// A refresh for a different kind of task is ignored.
		if (accType != type)
			return;
		mLastTime = lastTime;
		Clear ();
		// Calling TimeCallback right away updates mRemainTime, so ComputeMaxNumber works from the
		// new end time.
		TimeCallback (0);
		AddItems ();
		CheckUpItemIsNull ();
		ChangeItemAndUpdata (mSelectIndex);
		ShowDiamondInfo ();
	}

	private void CheckUpItemIsNull ()
	{
		switch (accType) {
		case eAccType.TechnologyAcc:				
			// For technology speed-ups, sends message 8003 once, half a second after the refresh.
			TimerManager.instance.Add ((int vale) => {
				Message.instance.Send (8003);
			}, 0.5f, 1, false);
			break;
		}
	}
	
	private void StartCountDown ()
	{
		if (timeId == -1)
			timeId = TimerManager.instance.Add (TimeCallback, 1f, int.MaxValue, true);
	}

	/// <param name="value">Value.</param>
	private void TimeCallback (int value)
	{
		// Example: end time 1000, SysTime 900, sum 400 gives 100 seconds left and a progress bar
		// of 1 - 100/400 = 0.75.
		mRemainTime = mLastTime - DatabaseManager.SysTime;
		mBtnUse.SetActive (!IsFree);
		mBtnFree.SetActive (IsFree);
		if (accType == eAccType.RunMarketAcc || accType == eAccType.ForgeEquipAcc) {
			mLabShowTime.gameObject.SetActive (false);
		} else {
			mLabShowTime.gameObject.SetActive (!IsFree);
		}
		// Once the time runs out the view hides itself, though the rest of this tick still updates
		// the labels.
		if (mRemainTime <= 0) {
			UIManager.Instance.RemoveLinkContentByName ("ItemAccView");
			UIManager.Instance.HideView ("ItemAccView");
		}
		mLabRemainTime.text = TimerUtil.SecondsToFormatTime (mRemainTime);
		mSliRemainTime.value = 1 - (float)mRemainTime / (float)mSumTime;
		if (!IsFree) {
			mLabNum.text = SelectNum.ToString ();
			freeMask.SetActive (false);
		} else {
			freeMask.SetActive (true);
			mLabNum.text = "0";
			// In the free state the count reads 0 and the slider is pushed to the left end.
			ResetSliderValue (0);
		}

	}
	
	private void AddItems ()
	{
		// Most kinds start from the all-purpose speed-up items and then add items of their own
		// type; market runs use only their own type, and siege uses the army item type.
		eItemType itemType2 = eItemType.Unknown;
		switch (accType) {
		case eAccType.BuildAcc:
			itemType2 = eItemType.BuildAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.TechnologyAcc:
			itemType2 = eItemType.TechnologyAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.ForgeEquipAcc:
			itemType2 = eItemType.ForgeEquipAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.ArmyAcc:
			itemType2 = eItemType.ArmyAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.RunMarketAcc:
			itemType2 = eItemType.RunMarketAcc;
			break;
		case eAccType.DefenceHpAcc:
			itemType2 = eItemType.DefenceHpAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.SiegeAcc:
			itemType2 = eItemType.ArmyAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		case eAccType.RecoverAcc:
			itemType2 = eItemType.RecoverAcc;
			accItemDataList = DatabaseManager.ItemDatabase.GetItemsByType (eItemType.AlmightyAcc);
			break;
		}
		List<ItemData> dataList = DatabaseManager.ItemDatabase.GetItemsByType (itemType2);
		for (int i = 0; i < dataList.Count; i++) {
			accItemDataList.Add (dataList [i]);
		}
		// Antitone orders the list before widgets are made, so each widget's index matches its
		// place in accItemDataList.
		accItemDataList.Sort (Antitone);
		for (int i = 0; i < accItemDataList.Count; i++) {
			GameObject go = PoolManager.Instance.GetGameObject (accPropItem, mGrid.transform);
			AccPropItem propItem = new AccPropItem (go);
			// Each widget keeps its index and calls SetSelectItem when clicked.
			propItem.SetItem (accItemDataList [i], i, SetSelectItem);
			accPropList.Add (propItem);
			mGrid.repositionNow = true;
		}
		mScrollView.ResetPosition ();
	}
	
	/// <summary>
	/// Selects the widget whose index equals select; if no widget matches, as with an empty list,
	/// nothing changes.
	/// </summary>
	private void ChangeItemAndUpdata (int select)
	{
		for (int i = 0; i < accPropList.Count; i++) {
			if (accPropList [i].index == select) {
				SetSelectItem (accPropList [i]);
				break;
			}
		}
	}
	
	private void SetSelectItem (AccPropItem item)
	{
		mSelectItemData = item.itemData;
		SetFrame (mSelectItemData.config.id);
		ComputeMaxNumber ();
		// Clear resets mSelectIndex to 0, so picking the first item after a reload does not centre
		// it or replay the tween.
		if (mSelectIndex != item.index) {
			mSelectIndex = item.index;
			// Only middle items are centred in the scroll view; the first and last are left where
			// they are.
			if (mSelectIndex > 0 && mSelectIndex < accPropList.Count - 1) {
				item.CenterOn ();
			}
			mTween.RePlay ();
		}
	}
	
	private void SetFrame (int itemId)
	{
		for (int i = 0; i < accPropList.Count; i++) {
			accPropList [i].SetFarmeShow (itemId);
		}
	}
	
	private void TweenOnFinish ()
	{
		// When the tween ends almost flat (y scale under 0.1) it plays back in reverse, so RePlay
		// shrinks the count panel and then grows it again.
		if (mTween.transform.localScale.y < 0.1f) {
			mTween.PlayReverse ();
		}
	}
	
	private void ComputeMaxNumber ()
	{
		switch (accType) {
		case eAccType.BuildAcc:
		case eAccType.TechnologyAcc:
			// parameter3 is taken as minutes per item. Example: 5 owned, 10 minutes each, 1500
			// seconds left past the free window: 5*600 = 3000 > 1500, so max = ceil(1500/600) = 3.
			maxNumber = (mSelectItemData.Number * mSelectItemData.config.parameter3 * 60) <= (mRemainTime - mFreeTime) ? mSelectItemData.Number : Mathf.CeilToInt ((mRemainTime - mFreeTime) / (float)(mSelectItemData.config.parameter3 * 60));

			OnSliderChangeVaule ();
			ResetSliderValue (maxNumber);
			ShowItemSumTime ();
			break;
		case eAccType.RunMarketAcc:
			float lastTimes = mRemainTime - mFreeTime;
			int resultNumber = 1;
			// Each item cuts the remaining time by parameter3 percent; the loop counts how many
			// cuts bring it to one second or less, trying at most 100. Example: 50% on 8 s gives
			// 4, 2, 1, so 3 items.
			for (int i = 1; i <= 100; i++) {			
				lastTimes = lastTimes * (100 - mSelectItemData.config.parameter3) / 100f;			
				if (lastTimes <= 1) {
					resultNumber = i;
					break;
				}
			}
			if (resultNumber > mSelectItemData.Number) {
				resultNumber = mSelectItemData.Number;
			}
			maxNumber = resultNumber;
			OnSliderChangeVaule ();
			ResetSliderValue (maxNumber);
			ShowItemSumTime ();
			break;

		case eAccType.ArmyAcc:
		case eAccType.DefenceHpAcc:
		case eAccType.SiegeAcc:
		case eAccType.ForgeEquipAcc:
		case eAccType.RecoverAcc:
			// Same rule as build speed-ups, but against the full remaining time, since these kinds
			// have no free window.
			maxNumber = mSelectItemData.Number * mSelectItemData.config.parameter3 * 60 <= mRemainTime ? mSelectItemData.Number : Mathf.CeilToInt (mRemainTime / (float)(mSelectItemData.config.parameter3 * 60));
			
			OnSliderChangeVaule ();
			ResetSliderValue (maxNumber);
			ShowItemSumTime ();
			break;
		}
	}
	
	private void ShowItemSumTime ()
	{
		if (mSelectItemData != null) {
			string time2 = string.Format (LanguageManager.Instance.GetLanguage ("FreeTime"), (mFreeTime / 60));
			string time1 = string.Empty;
			switch (accType) {
			case eAccType.BuildAcc:
			case eAccType.TechnologyAcc:
			case eAccType.ArmyAcc:
			case eAccType.DefenceHpAcc:
			case eAccType.SiegeAcc:
			case eAccType.ForgeEquipAcc:
			case eAccType.RecoverAcc:
				time1 = string.Format (LanguageManager.Instance.GetLanguage ("ItemAccTime"), TimerUtil.SecondsToFormatTime (SelectNum * mSelectItemData.config.parameter3 * 60));
				break;
			case eAccType.RunMarketAcc:
				// Market runs show the time left after the cuts: remaining × (1 - parameter3/100)
				// to the power of the count.
				float factor = Mathf.Pow ((100 - mSelectItemData.config.parameter3) / 100f, SelectNum);
				float time = mRemainTime - mFreeTime;
				time *= factor;
				time1 = string.Format (LanguageManager.Instance.GetLanguage ("LastItemAccTime"), TimerUtil.SecondsToFormatTime ((int)time));
				break;
			}
			
			// The free-window text is added only when such a window exists.
			mLabShowTime.text = (mFreeTime > 0) ? string.Format ("{0}{1}", time1, time2) : time1;
		}

	}
	
	private void OnClickUse (GameObject go)
	{
		// With no items the Use button shows a notice instead of calling back.
		if (accItemDataList.Count <= 0) {
			UIManager.AlertView (LanguageManager.Instance.GetLanguage ("NoPropCanUse"), 260);
		} else {
			switch (accType) {
			case eAccType.BuildAcc:
			case eAccType.TechnologyAcc:
			case eAccType.ArmyAcc:
			case eAccType.DefenceHpAcc:
			case eAccType.SiegeAcc:
			case eAccType.ForgeEquipAcc:
			case eAccType.RecoverAcc:
                if (_mSelectNum * mSelectItemData.config.parameter3 * 60 > mRemainTime) { // 超时减时
                    // When the chosen items add up to more than the time left, the callback runs
                    // only after the player confirms the dialog.
                    UIManager.DialogCallBack cb = delegate() {
                        if (action != null && mSelectItemData != null)
                            action(mSelectItemData.config.id, _mSelectNum, false);
                    };              
                    string tit = LanguageManager.Instance.GetLanguage("SPEEDUP");
                    string msg = LanguageManager.Instance.GetLanguage("AccOvertimeMsg");
                    UIManager.Dialog(tit, msg, null, cb, true);
                } else {
                    if (action != null && mSelectItemData != null)
                        action(mSelectItemData.config.id, _mSelectNum, false);
                }
				break;
			case eAccType.RunMarketAcc:
				if (action != null && mSelectItemData != null)
					action (mSelectItemData.config.id, _mSelectNum, false);
				break;
			}
		}
	}
	
	private void OnClickUseDiamond (GameObject go)
	{
		// Stops here when MathUtil.CheckUpDiamond rejects the price; market runs have no diamond
		// path.
		if (!MathUtil.CheckUpDiamond (costDiamond)) {
			return;
		}
		switch (accType) {
		case eAccType.BuildAcc:
		case eAccType.TechnologyAcc:
		case eAccType.ArmyAcc:
		case eAccType.DefenceHpAcc:
		case eAccType.SiegeAcc:
		case eAccType.ForgeEquipAcc:
		case eAccType.RecoverAcc:
			if (DiamondCallback != null) {
				DiamondCallback (false);
			}
			break;
		case eAccType.RunMarketAcc:
			break;
		}
	}

	private void ShowDiamondInfo ()
	{
		costDiamond = -1;
		mBtn_UseDiamond.GetComponent<UISprite> ().spriteName = "Btn_green";
		mBtn_UseDiamond.gameObject.SetActive (true);
		// The Use button goes back to its right-hand spot; market runs hide the diamond button and
		// move Use to the centre.
		mBtnUse.transform.localPosition = new Vector3 (150f, -190f, -800);
		switch (accType) {
		case eAccType.BuildAcc:			
			costDiamond = DatabaseManager.BuildingDatabase.GetBuildQueueAccdDiamond (buildingData);
			break;
		case eAccType.TechnologyAcc:
			// Technology and army prices are set only for the matching building types; otherwise
			// costDiamond stays -1.
			if (buildingData.Type == eBuildingType.Laboratory) {
				costDiamond = DatabaseManager.TechnologyDatabase.SpeedUpCostDiamond();
			}
			break;
		case eAccType.DefenceHpAcc:
			costDiamond = MathUtil.QuickTimeToDiamond (mSumTime, mRemainTime);
			break;
		case eAccType.ArmyAcc:
			if (buildingData.Type == eBuildingType.Training 
				|| buildingData.Type == eBuildingType.Training2 
				||buildingData.Type==eBuildingType.Training3) {
				costDiamond = DatabaseManager.ArmyDatabase.SpeedUpCostDiamond(buildingData.buildingID);
			}
			break;
		case eAccType.SiegeAcc:
		case eAccType.ForgeEquipAcc:
		case eAccType.RecoverAcc:
			costDiamond = MathUtil.QuickTimeToDiamond (mSumTime, mRemainTime);
			break;
		case eAccType.RunMarketAcc:
			mBtn_UseDiamond.gameObject.SetActive (false);
			mBtnUse.transform.localPosition = new Vector3 (0f, -190f, -800);
			break;
		}
		
		mBtn_UseDiamondNum.text = costDiamond.ToString ();
		// A price of 0 or more shows the number; -1 shows the plain button label instead.
		mBtn_UseDiamondNum.gameObject.SetActive (costDiamond >= 0);
		mBtn_UseDiamondlab.gameObject.SetActive (costDiamond < 0);
		Lab_Tip.gameObject.SetActive (accItemDataList.Count <= 0);
		mBtnUse.GetComponent<UISprite> ().spriteName = (accItemDataList.Count <= 0) ? "Btn_gray" : "Btn_blue";
		if (accType == eAccType.RunMarketAcc || accType == eAccType.ForgeEquipAcc) {
			mLabShowTime.gameObject.SetActive (false);
		} else {
			mLabShowTime.gameObject.SetActive (accItemDataList.Count > 0);
		}
		// With no items the slider and input are set to zero.
		if (accItemDataList.Count <= 0) {
			mSlider.value = 0f;
			mInpVaule.value = 0.ToString ();
		}
	}
	
	private void OnClickFree (GameObject go)
	{
		if (DiamondCallback != null) {
			// true marks the free finish; the diamond button passes false.
			DiamondCallback (true);
		}
	}
	
	private void OnSliderChangeVaule ()
	{
		if (IsFree) {
			mSlider.value = 0;
			return;
		}
		// Maps slider position to a count. Example: max 4 at 0.6 rounds to 2; position 0 rounds to
		// 0, which the SelectNum setter lifts to 1.
		int value = Mathf.RoundToInt (mSlider.value * maxNumber);
		if (value != SelectNum) {
			SelectNum = value;
			mLabNum.text = SelectNum.ToString ();
			ShowItemSumTime ();
		}
		// With only one possible item the slider is kept full.
		if (maxNumber == 1 && !IsFree) {
			ResetSliderValue (1);
		}
	}
	
	private void ResetSliderValue (int number)
	{
		if (maxNumber == 1 && !IsFree) {
			mSlider.value = 1;
		} else {
			// Places a count on the slider as number/maxNumber, so 3 of 4 sits at 0.75.
			mSlider.value = (float)number / maxNumber;
		}		
	}
	
	private void OnInputChangeVaule ()
	{
		if (!string.IsNullOrEmpty (mInpVaule.value)) {
			int number;
			// Text that does not parse becomes 0, which the clamp then raises to 1.
			int.TryParse (mInpVaule.value, out number);
			number = Mathf.Clamp (number, 1, maxNumber);
			mInpVaule.value = number.ToString ();
			// A count of 1 goes to slider position 0, which OnSliderChangeVaule still reads back
			// as 1.
			number = (number == 1) ? 0 : number;
			ResetSliderValue (number);
		}
	}
	
	private void OnClickChangeVaule (GameObject go)
	{
		int number = 0;
		if (go == mBtnAdd.gameObject) {
			number = SelectNum + 1;	
			ResetSliderValue (number);
		} else {
			number = SelectNum - 1;
			// Stepping down to 1 moves the slider to its left end, unless 1 is the only choice.
			if (number == 1 && maxNumber != 1) {
				ResetSliderValue (0);
			} else {
				ResetSliderValue (SelectNum - 1);
			}
		}		
	}
	
	private void OnClickChangeItem (GameObject go)
	{
		// Page buttons step the selection by one within the list bounds.
		if (go == mBtnNextPage && mSelectIndex < accItemDataList.Count - 1) {
			ChangeItemAndUpdata (mSelectIndex + 1);
		}
		if (go == mBtnUpPage && mSelectIndex > 0) {
			ChangeItemAndUpdata (mSelectIndex - 1);
		}
	}
	
	private void OnClickBack (GameObject go)
	{
		UIManager.Instance.HideView ("ItemAccView");
	}
	
	/// <summary>
	/// Sorts ascending by parameter3; on a tie the higher rank comes first; a null entry counts as
	/// equal.
	/// </summary>
	private int Antitone (ItemData data1, ItemData data2)
	{
		if (data1 == null || data2 == null) {
			return 0;
		}
		if (data1.config.parameter3 > data2.config.parameter3) {
			return 1;
		} else if (data1.config.parameter3 < data2.config.parameter3) {
			return -1;
		} else {
			return data2.config.rank.CompareTo (data1.config.rank);
		}
	}
	
	private void Clear ()
	{
		accItemDataList.Clear ();
		for (int i = 0; i < accPropList.Count; i++) {
			PoolManager.Instance.PoolGo (accPropList [i].gameObject);
		}
		accPropList.Clear ();
		mSelectIndex = 0;
		maxNumber = 0;
	}
	
	/// <summary>
	/// Tears down everything SetData and Enable set up: widgets, timer, callbacks and message
	/// listeners.
	/// </summary>
	private void Dispose ()
	{
		Clear ();
		TimerManager.instance.Remove (timeId);
		timeId = -1;
		action = null;
		mSelectItemData = null;
		Message.instance.Remove (9019, this);
        Message.instance.Remove(9020, this);
	}
}
