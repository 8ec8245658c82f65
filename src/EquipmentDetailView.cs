/*
 * Shows a popup with the details of one equipment item: its name, description, level and
 * experience, up to six attribute rows and three gem slots. From here the player can go on to
 * change, forge, decompose or swap gems. Start runs once; it caches child widgets and wires the
 * fixed click handlers. Each time the popup is shown, Enable reads the item and its source code
 * from its parameters and sets up the buttons, then calls SetEquipView, SetPoint and SetDiffView
 * in that order. Most methods branch on whichever of _equipData and _newEquipData is set, checking
 * _equipData first. Dormancy undoes the tween state and the per-show gem handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop, IsFull = true)]
public class EquipmentDetailView : View
{
	#region - define -

	/// <summary>
	/// Full-screen mask behind the panel; a click on it closes the view through OnClickReturn.
	/// </summary>
	private GameObject _Mask;
	private GameObject _ChangeBtn;
	private UISprite _btnSprite;

	/// <summary>
	/// The two item forms this view can show; Enable sets both to null on every show before filling
	/// one of them.
	/// </summary>
	private PBEquipment _equipData = null;
	private PBNewEquipment _newEquipData = null;
	private UILabel _nameLabel;
	private UILabel _desLabel;
	private UILabel _lvLabel;
	private UILabel _expLabel;

	private UILabel _skilLabel1;
	private UILabel _skilLabel2;
	private UILabel _skilLabel3;
	private UILabel _skilLabel4;
	private UILabel _skilLabel5;
	private UILabel _skilLabel6;
	private UILabel _skilLabel1Value;
	private UILabel _skilLabel2Value;
	private UILabel _skilLabel3Value;
	private UILabel _skilLabel4Value;
	private UILabel _skilLabel5Value;
	private UILabel _skilLabel6Value;
	private UILabel _btnLabel;

	private UISprite _equipSprite;
	private UISprite _skillSprite1;
	private UISprite _skillSprite2;
	private UISprite _skillSprite3;
	private UISprite _skillSprite4;
	private UISprite _skillSprite5;
	private UISprite _skillSprite6;
	private UISprite _skillBg1;
	private UISprite _skillBg2;
	private UISprite _skillBg3;
	private UISprite _skillBg4;
	private UISprite _skillBg5;
	private UISprite _skillBg6;
	/// <summary>
	/// Experience slider and its fill sprite; SetEquipView shows both only for PBEquipment items.
	/// </summary>
	private UISlider _expProgressBar;
	private UISprite _SprexpProgressBar;
	private UISprite _equipColorSprite;

	private GameObject _moreOrLookBtn;
	private UILabel _moreOrLookLabel;
	/// <summary>
	/// Position tweens for the two gem panels; forward opens the gem area and reverse closes it.
	/// </summary>
	private TweenPosition _Container;
	private TweenPosition _Container2;
	private UISprite _redSprite;
	private UISprite _yellowSprite;
	private UISprite _greenSprite;

	private UISprite _redSpriteleft;
	private UISprite _yellowSpriteleft;
	private UISprite _greenSpriteleft;

	private GameObject _redBtn;
	private GameObject _yellowBtn;
	private GameObject _greenBtn;

	/// <summary>
	/// True while _Container and _Container2 are played forward. OnClickMoreOrLookBtn and
	/// SetDiffView flip it, and ResetPosition clears it.
	/// </summary>
	private bool _isTween = false;

	private UISprite _redSpritePoint;
	private UISprite _yellowSpritePoint;
	private UISprite _greenSpritePoint;
	private UISprite _TipPoint;
	/// <summary>
	/// Filled in Start in this order: index 0 is the dot on the compose button, and 1, 2 and 3 are
	/// the dots on the Attack, Live and Govering slots. SetGemStone uses index i+1 for gem slot i.
	/// </summary>
	private List<UISprite> _pointList = new List<UISprite>();
	private List<ItemData> Gemlist = new List<ItemData>();
	ItemDatabase database;
	/// <summary>
	/// Gem slots of the current item as returned by SetHasGem. SetPoint leaves it non-null, and
	/// DeleteNullList reads it to exclude gem types already socketed.
	/// </summary>
	private List<PBGemstone> list = new List<PBGemstone>();

	/// <summary>
	/// SetDiffView also handles -1, 3 and 4, and a value of 3 puts the view into black mode.
	/// </summary>
	private int _fromView;//0为仓库 ，1为玩家装备 2为队友装备
	private bool redIsWear = false;
	private bool YellowIsWear = false;
	private bool GreenIsWear = false;
	/// <summary>
	/// Passed to EquipmentView by OnClickChange. Enable overwrites it from data[1] and again from
	/// data[3] when those are given.
	/// </summary>
	public int backIndex = 0;//主界面 ,仓库,以及佣兵页面->0 , 兑换界面->1,强化黑锻界面->2,人物界面->-1，佣兵佩戴界面->10

	
	private Transform _skill1, _skill2, _skill3, _skill4, _skill5, _skill6;

	/// <summary>
	/// Three alpha tweens in Attack, Live, Govering order, indexed by gem slot in SetTweenScales.
	/// </summary>
	private List<TweenAlpha> _tweenScalesList;

	/// <summary>
	/// Its collider is enabled only while a guide runs, and a single click on it disables the
	/// collider again.
	/// </summary>
	GameObject grideGameObject;

	private GameObject _mLookOtherGemBtn;
	private UILabel _mLookOtherLabel;
	/// <summary>
	/// Set from data[4] in Enable, which also switches the view into its preview layout.
	/// </summary>
	private EquipmentConfig config;
	GameObject bg_down;
	/// <summary>
	/// Config for a PBNewEquipment item, cached by SetEquipView.
	/// </summary>
	private EquipmentNewConfig _newConfig;

	private GameObject _BtnForge;
	private UILabel _LabForge;
	private GameObject _BtnDeForge;
	private UILabel _LabDeForge;
	/// <summary>
	/// True when the source code is 3 or when data has four or more entries. It chooses the mode
	/// codes for forge and decompose and the request path in OnClickChange.
	/// </summary>
	private bool isBlack = false;
	/// <summary>
	/// A label containing a space and longer than this many characters is laid out on two lines by
	/// SetLabelShowedStyle.
	/// </summary>
	private const int HUGE_LIMITED_SHOWED = 18;
	#endregion

	#region - method -

	/// <summary>
	/// OnCreate
	/// </summary>
	protected override void Start()
	{
		// Created here because three tweens are added to it further down in Start.
		_tweenScalesList = new List<TweenAlpha>();

		_Mask = GetChild("Center/Panel/Mask");
		_ChangeBtn = GetChild("Center/Panel/Bg/changeBtn");
		// Start runs once per view instance, so += here attaches each handler a single time.
		UIEventListener.Get(_Mask).onClick += OnClickReturn;
		UIEventListener.Get(_ChangeBtn).onClick += OnClickChange;

		_nameLabel = GetChild("Center/Panel/Bg/nameLabel").GetComponent<UILabel>();
		_desLabel = GetChild("Center/Panel/Bg/desLabel").GetComponent<UILabel>();
		_lvLabel = GetChild("Center/Panel/Bg/lvLabel").GetComponent<UILabel>();
		_expLabel = GetChild("Center/Panel/Bg/ProgressBar/Label").GetComponent<UILabel>();

		_skill1 = GetChild("Center/Panel2/Container/skill1").transform;
		_skill2 = GetChild("Center/Panel2/Container/skill2").transform;
		_skill3 = GetChild("Center/Panel2/Container/skill3").transform;
		_skill4 = GetChild("Center/Panel2/Container/skill4").transform;
		_skill5 = GetChild("Center/Panel2/Container/skill5").transform;
		_skill6 = GetChild("Center/Panel2/Container/skill6").transform;

		_skilLabel1 = GetChild("Center/Panel2/Container/skill1/name").GetComponent<UILabel>();
		_skilLabel2 = GetChild("Center/Panel2/Container/skill2/name").GetComponent<UILabel>();
		_skilLabel3 = GetChild("Center/Panel2/Container/skill3/name").GetComponent<UILabel>();
		_skilLabel4 = GetChild("Center/Panel2/Container/skill4/name").GetComponent<UILabel>();
		_skilLabel5 = GetChild("Center/Panel2/Container/skill5/name").GetComponent<UILabel>();
		_skilLabel6 = GetChild("Center/Panel2/Container/skill6/name").GetComponent<UILabel>();
		_skilLabel1Value = GetChild("Center/Panel2/Container/skill1/value").GetComponent<UILabel>();
		_skilLabel2Value = GetChild("Center/Panel2/Container/skill2/value").GetComponent<UILabel>();
		_skilLabel3Value = GetChild("Center/Panel2/Container/skill3/value").GetComponent<UILabel>();
		_skilLabel4Value = GetChild("Center/Panel2/Container/skill4/value").GetComponent<UILabel>();
		_skilLabel5Value = GetChild("Center/Panel2/Container/skill5/value").GetComponent<UILabel>();
		_skilLabel6Value = GetChild("Center/Panel2/Container/skill6/value").GetComponent<UILabel>();
		_btnLabel = GetChild("Center/Panel/Bg/changeBtn/Label").GetComponent<UILabel>();
		_btnSprite = GetChild("Center/Panel/Bg/changeBtn").GetComponent<UISprite>();

		_equipSprite = GetChild("Center/Panel/Bg/icon").GetComponent<UISprite>();
		_equipColorSprite = GetChild("Center/Panel/Bg/icon/color").GetComponent<UISprite>();
		_skillSprite1 = GetChild("Center/Panel2/Container/skill1").GetComponent<UISprite>();
		_skillSprite2 = GetChild("Center/Panel2/Container/skill2").GetComponent<UISprite>();
		_skillSprite3 = GetChild("Center/Panel2/Container/skill3").GetComponent<UISprite>();
		_skillSprite4 = GetChild("Center/Panel2/Container/skill4").GetComponent<UISprite>();
		_skillSprite5 = GetChild("Center/Panel2/Container/skill5").GetComponent<UISprite>();
		_skillSprite6 = GetChild("Center/Panel2/Container/skill6").GetComponent<UISprite>();

		_skillBg1 = GetChild("Center/Panel2/Container/skill1/Sprite").GetComponent<UISprite>();
		_skillBg2 = GetChild("Center/Panel2/Container/skill2/Sprite").GetComponent<UISprite>();
		_skillBg3 = GetChild("Center/Panel2/Container/skill3/Sprite").GetComponent<UISprite>();
		_skillBg4 = GetChild("Center/Panel2/Container/skill4/Sprite").GetComponent<UISprite>();
		_skillBg5 = GetChild("Center/Panel2/Container/skill5/Sprite").GetComponent<UISprite>();
		_skillBg6 = GetChild("Center/Panel2/Container/skill6/Sprite").GetComponent<UISprite>();
		
		_moreOrLookBtn = GetChild("Center/Panel/Bg/MoreOrLookBtn");
		_moreOrLookLabel = GetChild("Center/Panel/Bg/MoreOrLookBtn/Label").GetComponent<UILabel>();
		_Container = GetChild("Center/Panel2/Container").GetComponent<TweenPosition>();
		_Container2 = GetChild("Center/Panel2/Container2").GetComponent<TweenPosition>();
		_expProgressBar = GetChild("Center/Panel/Bg/ProgressBar/Spr_ProgressBg").GetComponent<UISlider>();
		_SprexpProgressBar = GetChild("Center/Panel/Bg/ProgressBar/Spr_ProgressBar").GetComponent<UISprite>();

		// Gem slot mapping used throughout: red is Attack (slot 0), green is Live (slot 1), yellow
		// is Govering (slot 2).
		_redSprite = GetChild("Center/Panel2/Container2/Spr_Attack/Spr_1").GetComponent<UISprite>();
		_greenSprite = GetChild("Center/Panel2/Container2/Spr_Live/Spr_2").GetComponent<UISprite>();
		_yellowSprite = GetChild("Center/Panel2/Container2/Spr_Govering/Spr_3").GetComponent<UISprite>();

		// Added in slot order 0, 1, 2 so that SetTweenScales can index by slot.
		_tweenScalesList.Add(GetChild("Center/Panel2/Container2/Spr_Attack/Sprite").GetComponent<TweenAlpha>());
		_tweenScalesList.Add(GetChild("Center/Panel2/Container2/Spr_Live/Sprite").GetComponent<TweenAlpha>());
		_tweenScalesList.Add(GetChild("Center/Panel2/Container2/Spr_Govering/Sprite").GetComponent<TweenAlpha>());

		_redSpriteleft = GetChild("Center/Panel/Bg/Spr_red/Spr_redIcon").GetComponent<UISprite>();
		_greenSpriteleft = GetChild("Center/Panel/Bg/Spr_yellow/Spr_yellowIcon").GetComponent<UISprite>();
		_yellowSpriteleft = GetChild("Center/Panel/Bg/Spr_green/Spr_greenIcon").GetComponent<UISprite>();

		// Added first, so the compose-button dot is _pointList[0].
		_TipPoint = GetChild("Center/Panel/Bg/MoreOrLookBtn/Spr_Point").GetComponent<UISprite>();
		_pointList.Add(_TipPoint);

		_redSpritePoint = GetChild("Center/Panel2/Container2/Spr_Attack/Spr_point").GetComponent<UISprite>();
		_pointList.Add(_redSpritePoint);
		_greenSpritePoint = GetChild("Center/Panel2/Container2/Spr_Live/Spr_point").GetComponent<UISprite>();
		_pointList.Add(_greenSpritePoint);
		_yellowSpritePoint = GetChild("Center/Panel2/Container2/Spr_Govering/Spr_point").GetComponent<UISprite>();
		_pointList.Add(_yellowSpritePoint);

		_redBtn = GetChild("Center/Panel2/Container2/Spr_Attack");
		_yellowBtn = GetChild("Center/Panel2/Container2/Spr_Live");
		_greenBtn = GetChild("Center/Panel2/Container2/Spr_Govering");
		_mLookOtherGemBtn = GetChild("Center/Panel/Bg/lookOtherGemBtn");

		_BtnForge = GetChild("Center/Panel/Bg/ForgeBtn");
		_BtnDeForge = GetChild("Center/Panel/Bg/DeForgeBtn");
		_LabForge = GetChild("Center/Panel/Bg/ForgeBtn/Label").GetComponent<UILabel>();
		_LabDeForge = GetChild("Center/Panel/Bg/DeForgeBtn/Label").GetComponent<UILabel>();
		_LabForge.text = LanguageManager.Instance.GetLanguage("Forging");
		_LabDeForge.text = LanguageManager.Instance.GetLanguage("Decompose");
    
        bg_down = GetChild("Center/Panel/Bg/Bg/bg_down").gameObject;

		_mLookOtherLabel = GetChild("Center/Panel/Bg/lookOtherGemBtn/Label").GetComponent<UILabel>();
		grideGameObject = GetChild("Center/Panel2/Sprite").gameObject;

		// Plain assignment replaces any handler already on these objects, and both gem buttons
		// share one toggle handler.
		UIEventListener.Get(_moreOrLookBtn).onClick = OnClickMoreOrLookBtn;
		UIEventListener.Get(_mLookOtherGemBtn).onClick = OnClickMoreOrLookBtn;
		UIEventListener.Get(grideGameObject).onClick = OnClickgrideGameObject;
		UIEventListener.Get(_BtnForge).onClick = OnClickForging;
		UIEventListener.Get(_BtnDeForge).onClick = OnClickDeForge;

		_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("ComposeGemStone");
		_mLookOtherLabel.text = LanguageManager.Instance.GetLanguage("LookGemStone");
		_btnLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_EQUIPMENT");

		// All dots start hidden; SetPoint and SetBtnPoint turn on the ones that apply.
		for (int i = 0; i < _pointList.Count; i++) {
			_pointList[i].gameObject.SetActive(false);
		}

		_redSprite.gameObject.SetActive(false);
		_yellowSprite.gameObject.SetActive(false);
		_greenSprite.gameObject.SetActive(false);

		_redSpriteleft.gameObject.SetActive(false);
		_yellowSpriteleft.gameObject.SetActive(false);
		_greenSpriteleft.gameObject.SetActive(false);
		database = DatabaseManager.ItemDatabase;
		list = new List<PBGemstone>();

		// The grid collider catches a tap only during a guide; OnClickgrideGameObject switches it
		// off after the first tap.
		if (GuideManager.instance.IsOtherGuide) {
			grideGameObject.GetComponent<BoxCollider>().enabled = true;
		}
		else {
			grideGameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}

	void OnClickgrideGameObject(GameObject go)
	{
		grideGameObject.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// 黑铁分解
	/// 
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickDeForge(GameObject go)
	{
		// Passes mode 1 in black mode and 2 otherwise, plus the old-style item id. Enable disables
		// this button's collider when _equipData is null, so a click here has an item id. The
		// parent views are then hidden.
		UIManager.Instance.ShowView("EquipmentDecomposeView", new object[] { isBlack == true ? 1 : 2, _equipData.id });
		UIManager.Instance.HideView("EquipmentDetailView");
		UIManager.Instance.HideView("StorageBoxView");
		UIManager.Instance.HideView("ThaneDetailView");
	}
	/// <summary>
	/// 黑铁锻造
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickForging(GameObject go)
	{
		if (isBlack) {
			// Mode 3 in black mode and 4 otherwise, plus the config id and item id of the
			// new-style item. Enable grays this button out when _equipData is set.
			UIManager.Instance.ShowView("EquipmentForgeView", new object[] { 3, _newEquipData.cigid, _newEquipData.id });
		} else {
			UIManager.Instance.ShowView("EquipmentForgeView", new object[] { 4, _newEquipData.cigid, _newEquipData.id });
		}

		UIManager.Instance.HideView("StorageBoxView");
		UIManager.Instance.HideView("ThaneDetailView");
		UIManager.Instance.HideView("EquipmentDetailView");
	}

	/// <summary>
	/// OnEnable
	/// </summary>
	/// <param name="data">Data.</param>
	protected override void Enable(params object[] data)
	{
		base.Enable(data);

		// The view instance is reused, so state left from the previous show is cleared first.
		isBlack = false;
		_equipData = null;
		_newEquipData = null;

		// Colliders are re-enabled because the previous show may have grayed out one of these
		// buttons.
		_BtnDeForge.GetComponent<BoxCollider>().enabled = true;
		_BtnForge.GetComponent<BoxCollider>().enabled = true;
		_BtnForge.SetActive(false);
		_BtnDeForge.SetActive(false);
		_btnLabel.text = LanguageManager.Instance.GetLanguage("CHANGE_EQUIPMENT");

        // Default panel offset is -340. data[1] moves it to -430 and data[4] to -225.
        bg_down.transform.localPosition = new Vector3(0, (float)-340, 0);

		if (data.Length > 0) {
			// If data[0] is not a PBEquipment, the cast throws InvalidCastException and the catch
			// casts it to PBNewEquipment instead. A null data[0] casts cleanly and leaves both
			// fields null.
			try {
				_equipData = (PBEquipment)data[0];
			} catch {
				_newEquipData = (PBNewEquipment)data[0];
			}

		}
		// data[1] is the source view code. It also becomes the return index, and a value of 3
		// switches on black mode.
		if (data.Length > 1) {
			_fromView = (int)data[1];
			backIndex = _fromView;
			isBlack=_fromView.Equals (3)? true : false;
			_BtnForge.SetActive(true);
			_BtnDeForge.SetActive(true);
				_BtnForge.GetComponent<UISprite> ().spriteName = "Btn_blue";
				_BtnDeForge.GetComponent<UISprite> ().spriteName = "Btn_red";
				_ChangeBtn.GetComponent<UISprite> ().spriteName = "Btn_blue";
				_ChangeBtn.GetComponent<BoxCollider> ().enabled = true;
				// New-style item: decompose is grayed out. The label reads Equipped only when
				// status is 1 and the source code is 3.
				if (_equipData == null) {
					_BtnDeForge.GetComponent<UISprite> ().spriteName = "Btn_gray";
					_BtnDeForge.GetComponent<BoxCollider> ().enabled = false;

						if (_newEquipData.status.Equals (1) && !_fromView.Equals (1) && _fromView.Equals (3)) {
							_btnLabel.text = LanguageManager.Instance.GetLanguage ("Equipped");
						}
				}
				else {
					_BtnForge.GetComponent<UISprite> ().spriteName = "Btn_gray";
					_BtnForge.GetComponent<BoxCollider> ().enabled = false;
					if (_equipData.iswear.Equals (1)&&!_fromView.Equals(1)) {
						_btnLabel.text = LanguageManager.Instance.GetLanguage ("Equipped");
						
					}
				}

			// Lowered to make room for the forge and decompose buttons shown above.
			bg_down.transform.localPosition = new Vector3(0,-430, 0);
		}
		if (data.Length > 2) {
			// An EquipData wrapper in data[2] replaces the item from data[0]. Its PBEquipment is
			// used when present, otherwise its PBNewEquipment.
			EquipData tempequip = (EquipData)data[2];
			if (tempequip != null) {
				_equipData = tempequip.PBEquipment;
				if(_equipData==null)
				{
				    _newEquipData=tempequip.PBNewEquipment;
				}
				_mLookOtherGemBtn.SetActive(false);
			}
		}
		if (data.Length > 3) {
		    // data[3] overrides the return index from data[1] and forces black mode whatever
		    // data[1] was.
		    backIndex = (int)data[3];
			isBlack=true;
		}
		if (data.Length > 4) {
			// Preview mode: the change button stays visible, both gem buttons hide, and every gem
			// slot is cleared with its dot off.
			config = (EquipmentConfig)data[4];
			_ChangeBtn.SetActive(true);
			_moreOrLookBtn.SetActive(false);
			_mLookOtherGemBtn.SetActive(false);
			for (int i = 0; i < 3; i++) {
				ShowGemStone(i, 0, false);
				SetGemStone(i, false);
                bg_down.transform.localPosition = new Vector3(0, -225, 0);
			}
		}else{
            // Unity's Vector3 != compares approximately. An offset of -430 set by data[1] is kept;
            // any other value is put back to -340.
            if(bg_down.transform.localPosition!= new Vector3(0,-430, 0))
                bg_down.transform.localPosition = new Vector3(0,-340, 0);
		}

		// Order matters: labels first, then gem slots and dots, then SetDiffView, which sets
		// buttons and tweens for the source view last.
		SetEquipView();
		if (_equipData != null) {
			SetPoint(_equipData.id);
		}
		else{
			SetPoint(_newEquipData.id);
		}
		SetDiffView();
	}

	/// <summary>
	/// 根据进入界面的区分进行相应 的不同显示
	/// </summary>
	void SetDiffView() {
		// Source 1 or -1 is the player's own equipment: change and compose are shown, the gem
		// panels start closed, and gem slots open ChangeGemstoneView.
		if (_fromView == 1 || _fromView == -1) {
			_ChangeBtn.SetActive(true);
			_moreOrLookBtn.SetActive(true);
			_Container.PlayReverse();
			_Container2.PlayReverse();
			_mLookOtherGemBtn.SetActive(false);
			UIEventListener.Get(_redBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_yellowBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_greenBtn).onClick = OnClickGemStone;
		}
		else if (_fromView == 2) {
			_ChangeBtn.SetActive(false);
			_moreOrLookBtn.SetActive(false);
			_mLookOtherGemBtn.SetActive(true);
			_Container.PlayReverse();
			_Container2.PlayReverse();
			SetOtherGemStone(_equipData);
			UIEventListener.Get(_redBtn).onClick = null;
			UIEventListener.Get(_yellowBtn).onClick = null;
			UIEventListener.Get(_greenBtn).onClick = null;
		}
		else if (_fromView == 3)
		{
			_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("LookMore");
			_isTween = !_isTween;
			_Container.duration = 0;
			_Container2.duration = 0;
			_Container.PlayForward();
			_Container2.PlayForward();
			_Container.duration = 0.3f;
			_Container2.duration = 0.3f;
			UIEventListener.Get(_redBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_yellowBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_greenBtn).onClick = OnClickGemStone;
		}
		else if (_fromView == 4)
		{
			// Same instant opening as source 3, for source 4.
			_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("LookMore");
			_isTween = !_isTween;
			_Container.duration = 0;
			_Container2.duration = 0;
			_Container.PlayForward();
			_Container2.PlayForward();
			_Container.duration = 0.3f;
			_Container2.duration = 0.3f;
			UIEventListener.Get(_redBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_yellowBtn).onClick = OnClickGemStone;
			UIEventListener.Get(_greenBtn).onClick = OnClickGemStone;
		}
	}

	/// <summary>
	/// 恢复前设置
	/// </summary>
	void ResetPosition()
	{
		// Only acts if the panels were left open. It snaps them back without animation and
		// restores the compose label, so the next show starts closed.
		if (_isTween)
		{
			_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("ComposeGemStone");
			_Container.ResetToBeginning();
			_Container2.ResetToBeginning();
			_isTween = false;
		}
	}

	/// <summary>
	/// OnDisable
	/// </summary>
	protected override void Dormancy()
	{
		ResetPosition();
		// Removes the slot handlers that SetDiffView assigned for sources 1, -1, 3 and 4.
		UIEventListener.Get(_redBtn).onClick -= OnClickGemStone;
		UIEventListener.Get(_yellowBtn).onClick -= OnClickGemStone;
		UIEventListener.Get(_greenBtn).onClick -= OnClickGemStone;
		base.Dormancy();
	}

	/// <summary>
	/// 合成或查看按钮的 回调事件
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickMoreOrLookBtn(GameObject go) {
		// Any click on either gem button clears the compose-button dot.
		_pointList[0].gameObject.SetActive(false);
		if (!_isTween) {
			_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("LookMore");
			_mLookOtherLabel.text = LanguageManager.Instance.GetLanguage("LookMore");
			_Container.PlayForward();
			_Container2.PlayForward();
		}
		else {
			_moreOrLookLabel.text = LanguageManager.Instance.GetLanguage("ComposeGemStone");
			_mLookOtherLabel.text = LanguageManager.Instance.GetLanguage("LookGemStone");

			_Container.PlayReverse();
			_Container2.PlayReverse();
		}
		// Flipped after playing, so the flag describes the direction just played.
		_isTween = !_isTween;
	}

	/// <summary>
	/// 点击宝石图标
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickGemStone(GameObject go) {
		// The slot comes from the clicked object's name; a name matching none of the three keeps
		// slot 0.
		int _id = 0;
		if (go.name == "Spr_Attack") {
			_id = 0;
		}
		if (go.name == "Spr_Live") {
			_id = 1;
		}
		if (go.name == "Spr_Govering") {
			_id = 2;
		}
		_pointList[_id].gameObject.SetActive(false);
		// The chosen slot is stored on EquipmentDatabase before ChangeGemstoneView opens with the
		// item, the slot and the black-mode flag.
		DatabaseManager.EquipmentDatabase.type = _id;
		if (_id == 0 || _id == 1 || _id == 2) {
			if (_equipData != null) {
				UIManager.Instance.ShowView("ChangeGemstoneView", new object[] { _equipData, _id, isBlack });
			}else{
				UIManager.Instance.ShowView("ChangeGemstoneView", new object[] { _newEquipData, _id ,isBlack});
			}
		}
		else {
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("NotHasEnoughGems"), 260);
		}
	}

	/// <summary>
	/// 更换装备按钮
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickChange(GameObject go)
	{
		// Black mode sends an equip request with operation 1. The old-style id goes in the second
		// argument, or the new-style id in the third, with 0 in the other.
		if(isBlack)
		{
			if(_equipData !=null)
			{
				Client.Instance.ClientSender.SendDealEquipmentReq(1,_equipData.id, 0);
			}else{

				//超过人物等级强制装备时抛出提示
				if(DatabaseManager.EquipmentDatabase.IfEquipmentLevelIsFull(_newEquipData.cigid))
				{
					// Refuses to equip when the level check on the config id passes, and alerts
					// with the player level required by that config.
					UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("PlayerLevelIsNone"), DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(_newEquipData.cigid).playerLevel), 260);
					return;
				}
				Client.Instance.ClientSender.SendDealEquipmentReq(1,0,_newEquipData.id);
			}
			// Timer callback registered with 0.2f and count 1; it hides this view and shows
			// StorageBoxView.
			TimerManager.instance.Add((value1) =>
			{
				UIManager.Instance.HideView ("EquipmentDetailView");
				UIManager.Instance.ShowView ("StorageBoxView");
			}, 0.2f, 1);
		}
		else{
			if(_equipData !=null)
			{
				// Outside black mode, EquipmentView opens for the item's equipment type, carrying
				// backIndex so it can return to the right screen.
				EquipmentType equipType = DatabaseManager.EquipmentDatabase.GetEquipTypeById(_equipData.id);
				UIManager.Instance.ShowView("EquipmentView", new object[] { equipType, backIndex});
			}else{
				EquipmentNewConfig config = DatabaseManager.EquipmentDatabase.GetOnlyOneNewEquipConfig(_newEquipData.id);
				UIManager.Instance.ShowView("EquipmentView", new object[] { config.type, backIndex });
			}
		}
	}

	/// <summary>
	/// 返回
	/// </summary>
	/// <param name="go">Go.</param>
	void OnClickReturn(GameObject go)
	{
		Hiding();
	}

	#endregion

	#region - ui method -

	/// <summary>
	/// 设置装备信息
	/// </summary>
	void SetEquipView()
	{
		// Three parallel lists, one entry per attribute: icon name, display name, and value as a
		// fraction.
		List<string> _LabelIcon = new List<string>();
		List<string> _LabelValue = new List<string>();
		List<float> _LabelParameter = new List<float>();

		if (_equipData != null) {
			_nameLabel.text = DatabaseManager.EquipmentDatabase.GetEquipNameById(_equipData.id);
			_desLabel.text = DatabaseManager.EquipmentDatabase.GetEquipDesById(_equipData.id);
			_lvLabel.gameObject.SetActive (true);
			_expLabel.gameObject.SetActive (true);
			_expProgressBar.gameObject.SetActive (true);
			_SprexpProgressBar.gameObject.SetActive (true);
			_lvLabel.text = "Lv." + DatabaseManager.EquipmentDatabase.GetEquipLevelBtId(_equipData.id);
			float _EquipMaxExp = DatabaseManager.EquipmentDatabase.GetEquipMaxExpBtId(_equipData.id);
			// At level 20 the label shows the full-level text and the bar is emptied. Otherwise
			// exp 30 with max 120 shows "30/120" and a bar value of 0.25.
			if (_equipData.level == 20) {
				_expLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull");
				_expProgressBar.value = 0;
			}
			else {
				_expLabel.text = _equipData.exp + "/" + _EquipMaxExp;
				_expProgressBar.value = (float)_equipData.exp / (float)_EquipMaxExp;
			}
			
			_equipSprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
			_equipSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(_equipData.id);
			_equipColorSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipColorById(_equipData.id);
            // Attribute values from the skill dictionary are fractions; 0.12 is displayed as +12%.
            Dictionary<string, float> icontext = DatabaseManager.EquipmentDatabase.GetEquipSkill(_equipData.id);
			foreach (KeyValuePair<string,float> key in icontext) {
				string iconname = key.Key;
				float num = key.Value;
				_LabelIcon.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillIcon(iconname));
				_LabelValue.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillName(iconname));
				_LabelParameter.Add(num);
			}
		}
		else if (_newEquipData != null) {
			_newConfig = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(_newEquipData.cigid);
			_nameLabel.text = LanguageManager.Instance.GetLanguage (_newConfig.name.ToString ()); ;
			_desLabel.text = LanguageManager.Instance.GetLanguage (_newConfig.desc.ToString ());
			_lvLabel.gameObject.SetActive (false);
			_expLabel.gameObject.SetActive (false);
			_expProgressBar.gameObject.SetActive (false);
			_SprexpProgressBar.gameObject.SetActive (false);
			_equipSprite.atlas = ResourceManager.instance.GetAtlas ("Equip", "Equip");
			_equipSprite.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig> (_newConfig.icon).pathWithName;
			_equipColorSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipBgColorByType (_newConfig.color);
			// Zero parameters are skipped. Others are scaled by 0.01, so a parameter of 15 is
			// stored as 0.15 and displayed as +15%.
			for (int i = 0; i < _newConfig.parameter.Count; i++) {
				if (_newConfig.parameter [i].Equals (0)) {
					continue;
				}else{
					string iconname = _newConfig.parameterInfo[i];
					_LabelIcon.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillIcon(iconname));
					_LabelValue.Add(LanguageManager.Instance.GetLanguage (iconname));
					_LabelParameter.Add((_newConfig.parameter[i] * 0.01f));
				}
			}
		}

		// All six rows are hidden first so that an item with fewer attributes than the last one
		// leaves no stale rows.
		_skilLabel1.enabled = false;
		_skilLabel1Value.enabled = false;
		_skillSprite1.enabled = false;
		_skillBg1.enabled = false;

		_skilLabel2.enabled = false;
		_skilLabel2Value.enabled = false;
		_skillSprite2.enabled = false;
		_skillBg2.enabled = false;

		_skilLabel3.enabled = false ;
		_skilLabel3Value.enabled = false ;
		_skillSprite3.enabled = false ;
		_skillBg3.enabled = false ;

		_skilLabel4.enabled = false;
		_skilLabel4Value.enabled = false;
		_skillSprite4.enabled = false;
		_skillBg4.enabled = false;

		_skilLabel5.enabled = false;
		_skilLabel5Value.enabled = false;
		_skillSprite5.enabled = false;
		_skillBg5.enabled = false;

		_skilLabel6.enabled = false;
		_skilLabel6Value.enabled = false;
		_skillSprite6.enabled = false;
		_skillBg6.enabled = false;

		// Row k is shown when there are more than k attributes. Only row 1 passes the total count,
		// so a single attribute gets the free-resize style.
		if (_LabelParameter.Count > 0) {
			_skilLabel1.enabled = true;
			_skilLabel1Value.enabled = true;
			_skillSprite1.enabled = true;
			_skillBg1.enabled = true;
			_skilLabel1.text = _LabelValue[0];
			SetLabelShowedStyle(_skilLabel1, _LabelParameter.Count);
			_skilLabel1Value.text = "+" + Mathf.RoundToInt(_LabelParameter[0] * 100) + "%";
			_skillSprite1.spriteName = _LabelIcon[0];
		}
		if (_LabelParameter.Count > 1) {
			_skilLabel2.enabled = true;
			_skilLabel2Value.enabled = true;
			_skillSprite2.enabled = true;
			_skillBg2.enabled = true;
			_skilLabel2.text = _LabelValue[1];
			SetLabelShowedStyle(_skilLabel2);
			_skilLabel2Value.text = "+" + Mathf.RoundToInt(_LabelParameter[1] * 100) + "%";
			_skillSprite2.spriteName = _LabelIcon[1];
		}
		if (_LabelParameter.Count > 2) {
			_skilLabel3.enabled = true;
			_skilLabel3Value.enabled = true;
			_skillSprite3.enabled = true;
			_skillBg3.enabled = true;
			_skilLabel3.text = _LabelValue[2];
			SetLabelShowedStyle(_skilLabel3);
			_skilLabel3Value.text = "+" + Mathf.RoundToInt(_LabelParameter[2] * 100) + "%";
			_skillSprite3.spriteName = _LabelIcon[2];
		}
		if (_LabelParameter.Count > 3) {
			_skilLabel4.enabled = true;
			_skilLabel4Value.enabled = true;
			_skillSprite4.enabled = true;
			_skillBg4.enabled = true;
			_skilLabel4.text = _LabelValue[3];
			SetLabelShowedStyle(_skilLabel4);
			_skilLabel4Value.text = "+" + Mathf.RoundToInt(_LabelParameter[3] * 100) + "%";
			_skillSprite4.spriteName = _LabelIcon[3];
		}
		if (_LabelParameter.Count > 4) {
			_skilLabel5.enabled = true;
			_skilLabel5Value.enabled = true;
			_skillSprite5.enabled = true;
			_skillBg5.enabled = true;
			_skilLabel5.text = _LabelValue[4];
			SetLabelShowedStyle(_skilLabel5);
			_skilLabel5Value.text = "+" + Mathf.RoundToInt(_LabelParameter[4] * 100) + "%";
			_skillSprite5.spriteName = _LabelIcon[4];
		}
		if (_LabelParameter.Count > 5) {
			_skilLabel6.enabled = true;
			_skilLabel6Value.enabled = true;
			_skillSprite6.enabled = true;
			_skillBg6.enabled = true;
			_skilLabel6.text = _LabelValue[5];
			SetLabelShowedStyle(_skilLabel6);
			_skilLabel6Value.text = "+" + Mathf.RoundToInt(_LabelParameter[5] * 100) + "%";
			_skillSprite6.spriteName = _LabelIcon[5];
		}

		// Layout uses columns at x -200 and 32. Five or six attributes use three rows at y 50, 0
		// and -50; three or four use two rows at y 33 and -33; one or two use one row at y 0.
		if (_LabelParameter.Count > 4) { 
			_skill1.localPosition = new Vector3(-200, 50);
			_skill2.localPosition = new Vector3(32, 50);
			_skill3.localPosition = new Vector3(-200, 0);
			_skill4.localPosition = new Vector3(32, 0);
			_skill5.localPosition = new Vector3(-200, -50);
			_skill6.localPosition = new Vector3(32, -50);
		} else if (_LabelParameter.Count > 2) {
			_skill1.localPosition = new Vector3(-200, 33);
			_skill2.localPosition = new Vector3(32, 33);
			_skill3.localPosition = new Vector3(-200, -33);
			_skill4.localPosition = new Vector3(32, -33);
		} else {
			_skill1.localPosition = new Vector3(-200, 0);
			_skill2.localPosition = new Vector3(32, 0);
		}
	}

	/// <summary>
	/// 根据Label的显示个数，动态设置Label的样式
	/// </summary>
	/// <param name="label">Label</param>
	/// <param name="count">Count 可以不用传，主要是1的时候，传1</param>
	private void SetLabelShowedStyle(UILabel label, int count = 0)
	{
		// A lone attribute may grow to its text. Any other label shrinks its content, and only
		// text containing a space gets a fixed size and position.
		if (count == 1)
		{
			label.overflowMethod = UILabel.Overflow.ResizeFreely;
		}
		else {
			label.overflowMethod = UILabel.Overflow.ShrinkContent;
			if (label.text.IndexOf(" ") != -1)
			{
				// More than 18 characters gives two lines at height 40 and y 20. Shorter text gets
				// height 20 and y 13, with maxLineCount 0, which in this label type means no line
				// limit.
				if (label.text.Length > HUGE_LIMITED_SHOWED)
				{
					label.maxLineCount = 2;
					label.width = 170;
					label.height = 40;
					label.transform.localPosition = new Vector3(31, 20, 0);
				}
				else {
					label.maxLineCount = 0;
					label.width = 170;
					label.height = 20;
					label.transform.localPosition = new Vector3(31, 13, 0);
				}
			}
		}
	}

	/// <summary>
	/// 设置装备界面显示
	/// </summary>
	/// <param name="cfg">Cfg.</param>
	void ShowEquipmentInfo(EquipmentConfig cfg)
	{
		// Fills the header from a config rather than a live item, so experience always shows as 0
		// of the level's maximum unless the config is at level 20.
		_nameLabel.text = DatabaseManager.EquipmentDatabase.GetEquipNameById(cfg.id);
		_desLabel.text = DatabaseManager.EquipmentDatabase.GetEquipDesById(cfg.id);
		_lvLabel.text = "Lv." + DatabaseManager.EquipmentDatabase.GetEquipLevelBtId(cfg.id);
		float _EquipMaxExp = DatabaseManager.EquipmentDatabase.GetEquipMaxExpBtId(cfg.id);
		if (cfg.level == 20) {
			_expLabel.text = LanguageManager.Instance.GetLanguage("EquipmemtIsFull");
			_expProgressBar.value = 0;
		}
		else {
			_expLabel.text = 0 + "/" + _EquipMaxExp;
			_expProgressBar.value = (float)0 / (float)_EquipMaxExp;
		}
		_equipSprite.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
		_equipSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(cfg.id);
		_equipColorSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipColorById(cfg.id);
	}

	/// <summary>
	/// 设置宝石可链接小红点情况
	/// </summary>
	private void SetGemStone(int i, bool istrue)
	{
		// Recomputed on each call. It counts gems in stock minus empty stacks and minus types
		// already socketed in list.
		List<ItemData> itemDatalist = DatabaseManager.ItemDatabase.GetAllGemStone();
		DeleteNullList(itemDatalist);
		if (i == 0) {
			// The slot-0 dot shows only when istrue and at least one usable gem remains; the
			// slot's alpha tween is also set to loop over 1 second toward 0.4.
			_pointList[1].gameObject.SetActive(istrue && itemDatalist.Count > 0);
			SetTweenScales(0, 1f, 0.4f);
		}
		else if (i == 1) {
			_pointList[2].gameObject.SetActive(istrue && itemDatalist.Count > 0);
			SetTweenScales(1, 1f, 0.4f);
		}
		else if (i == 2) {
			_pointList[3].gameObject.SetActive(istrue && itemDatalist.Count > 0);
			SetTweenScales(2, 1f, 0.4f);
		}
	}

	/// <summary>
	/// 对需要开关的显示进行放大与缩小
	/// </summary>
	/// <param name="i">The index.</param>
	/// <param name="time">Time.</param>
	/// <param name="to">To.</param>
	private void SetTweenScales(int i, float time = 1f, float to = 0.4f)
	{
		// Sets the tween's target alpha, loop style and duration; the defaults are the values
		// SetGemStone passes.
		_tweenScalesList[i].to = to;
		_tweenScalesList[i].style = UITweener.Style.Loop;
		_tweenScalesList[i].duration = time;
	}

	/// <summary>
	/// 设置宝石的显示
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="iswear">If set to <c>true</c> iswear.</param>
	private void ShowGemStone(int index, int id, bool iswear)
	{
		// An id of 0, or an ArtsConfig that is missing, leaves the icon name empty.
		string iconname = string.Empty;
		if (id != 0) {
			ItemConfig config = DatabaseManager.ItemDatabase.GetItemCfg(id);
			ArtsConfig artsconfig = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
			if (artsconfig != null) {
				iconname = artsconfig.pathWithName;
			}
		}

		// Slot 0 drives the red sprites, 1 the green and 2 the yellow, matching Attack, Live and
		// Govering in Start. Both the panel sprite and the matching left-side sprite get the same
		// icon and visibility.
		if (index == 0) {
			_redSprite.gameObject.SetActive(iswear);
			_redSpriteleft.gameObject.SetActive(iswear);
			_redSprite.spriteName = iconname;
			_redSpriteleft.spriteName = iconname;

			SetUIAtlas(id, _redSprite);
			SetUIAtlas(id, _redSpriteleft);
		}
		else if (index == 2) {
			_yellowSprite.gameObject.SetActive(iswear);
			_yellowSpriteleft.gameObject.SetActive(iswear);
			_yellowSprite.spriteName = iconname;
			_yellowSpriteleft.spriteName = iconname;

			SetUIAtlas(id, _yellowSprite);
			SetUIAtlas(id, _yellowSpriteleft);
		}
		else if (index == 1) {
			_greenSprite.gameObject.SetActive(iswear);
			_greenSpriteleft.gameObject.SetActive(iswear);
			_greenSprite.spriteName = iconname;
			_greenSpriteleft.spriteName = iconname;

			SetUIAtlas(id, _greenSprite);
			SetUIAtlas(id, _greenSpriteleft);
		}
	}

	/// <summary>
	/// 设置宝石图标atlas，找到对应的图片
	/// </summary>
	/// <param name="id">items Id</param>
	/// <param name="sprite">UISprite</param>
	private void SetUIAtlas(int id, UISprite sprite)
	{
		// The atlas is chosen by id range. For example, 1035200 uses ItemIconAtlas2, 1034500 and
		// 1036700 use ItemIconAtlas1, and 0 uses ItemIconAtlas.
		if (id >= 1035101 && id <= 1036609)
		{
			sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
		}
		else if (id > 1034000)
		{
			sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
		}
		else {
			sprite.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
		}
	}

	/// <summary>
	/// 设置宝石界面红点信息
	/// </summary>
	/// <param name="equip">Equip.</param>
	private void SetPoint(long equip)
	{
		// Every slot is first reset to empty with its dot requested; socketed gems below then fill
		// their slot and clear its dot.
		for (int i = 0; i < 3; i++) {
			ShowGemStone(i, 0, false);
				SetGemStone(i, true);
		}
		list = DatabaseManager.EquipmentDatabase.SetHasGem(equip);
		if (list != null) {
			for (int i = 0; i < list.Count; i++) {
				if (list[i].id != 0) {
					ShowGemStone(list[i].index, list[i].id, true);
					SetGemStone(list[i].index, false);
				}
			}
		} else {
			list = DatabaseManager.EquipmentDatabase.SetHasGem(equip);
			if (list != null) {
				for (int i = 0; i < list.Count; i++) {
					ShowGemStone(list[i].index, list[i].id, true);
					SetGemStone(list[i].index, false);
				}
			}
		}
		// Normalised to an empty list so that SetBtnPoint and DeleteNullList can iterate it.
		if (list == null) {
			list = new List<PBGemstone>();
		}
		// Runs last because it reads the list just loaded.
		SetBtnPoint();
	}

	/// <summary>
	/// 设置穿戴装备红点信息
	/// </summary>
	private void SetBtnPoint()
	{
		List<ItemData> itemDatalist = DatabaseManager.ItemDatabase.GetAllGemStone();
		DeleteNullList(itemDatalist);
		// The compose dot turns on at the first unfilled slot (iswear 0) while usable gems exist.
		// For example, iswear [1,0,1] with two usable gems stops at index 1 with the dot on. An
		// empty list leaves the dot as it was.
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].iswear == 0 && itemDatalist.Count > 0)
			{
				_pointList[0].gameObject.SetActive(true);
				break;
			}
			else {
				_pointList[0].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 查看队友宝石
	/// </summary>
	/// <param name="equipment">Equipment.</param>
	private void SetOtherGemStone(PBEquipment equipment)
	{
		// Slots are cleared with no dots, since a teammate's gems are only viewed. Only entries
		// with a non-zero id are drawn.
		for (int i = 0; i < 3; i++) {
			ShowGemStone(i, 0, false);
			SetGemStone(i, false);
		}

		List<PBGemstone> gemstonelist = equipment.gemstonelist;
		for (int i = 0; i < gemstonelist.Count; i++) {
			if (gemstonelist[i].id != 0) {
				ShowGemStone(gemstonelist[i].index, gemstonelist[i].id, true);
			}
		}
	}

	/// <summary>
	/// 如果有相同类型的宝石出现则从可以穿戴列通知清除
	/// </summary>
	/// <param name="templist">Templist.</param>
	private void DeleteNullList(List<ItemData> templist)
	{
		// Walks backwards so that RemoveAt does not skip the element that shifts into the removed
		// index.
		for (int i = templist.Count - 1; i >= 0; i--) {
			if (templist[i].Number == 0) {
				templist.RemoveAt(i);
			}
		}

		// Removes every stock item whose config type matches a socketed gem of non-zero type; i
		// advances only when nothing was removed. For example, item types [1,2,1] with socketed
		// type 1 become [2].
		for (int index = 0; index < list.Count; index++) {
			PBGemstone pbgemstone = list[index];
			if (pbgemstone != null && pbgemstone.type != 0) {
				for (int i = 0; i < templist.Count; ) {
					if (templist[i].config.type == pbgemstone.type) {
						templist.RemoveAt(i);
					} else {
						i++;
					}
				}
			}
		}
	}
	#endregion
}
