/*
 * Runs the popup where a player names a new alliance, sets its short name and main language, and
 * sends the creation request. Start looks up the widgets and wires their handlers, then reads the
 * paid cost and the free-creation castle level that InitText prints. Each edit in either input
 * re-checks that field, and the two validity flags together pick the create buttons' sprites. The
 * language index arrives from the language picker through message 7132, which the view listens for
 * only between Enable and Dormancy. A click runs the full check in IsLegal before the request goes
 * out.
 */
using System;
using UnityEngine;

[UI(Layer = UILayer.Pupop, CommandType = typeof(CreateAllianceViewCommand))]
public class CreateAllianceView : View, IMessage
{
	private GameObject _mask;

	private GameObject _BtnCreate;

	private GameObject _BtnFreeCreate;

	private GameObject _ChoiceLanguage;

	private UILabel _TitleLab;

	private UILabel _LabTitleTip;

	private UILabel _NameLimitDesLab;

	private UILabel _CreateNeedlab;

	private UILabel _LabLanguage;

	private GameObject _InputMark_Error;

	private GameObject _InputMark_Right;

	private GameObject _ShortInputMark_Error;

	private GameObject _ShortInputMark_Right;

	private UIInput _InputName;

	private UIInput _InputShort;

	/// <summary>
	/// Diamond cost of the paid create button, read once in Start.
	/// </summary>
	private int _createConsume;

	/// <summary>
	/// Castle level at or above which the free create button replaces the paid one.
	/// </summary>
	private int _freeCreateCastleLevel;

	private GameObject _FreeTip;

	/// <summary>
	/// Set by the per-field checks; both must be true for the create buttons to show their coloured
	/// sprites.
	/// </summary>
	private bool _nameLegal;

	private bool _shortLegal;

	private UILabel _LabCreatealliance;

	private UILabel _LabCreateallianceShort;

	private UILabel _Lab_mainlyLang;

	private UILabel _LabelFreeLevelTip;

	/// <summary>
	/// Selected main language sent with the request; 0 is shown as the "all languages" label.
	/// </summary>
	private int languageIndex;

	protected override void Start()
	{
		_LabTitleTip = GetChild("Top/Frame/Sprite/Lab_Title").GetComponent<UILabel>();
		_mask = GetChild("Center/Mask");
		_FreeTip = GetChild("Top/Frame/Free_Des");
		_BtnCreate = GetChild("Top/Frame/Btn_Create");
		_BtnFreeCreate = GetChild("Top/Frame/Btn_FreeCreate");
		_ChoiceLanguage = GetChild("Top/Frame/MainlyLanguage");
		_LabLanguage = GetChild("Top/Frame/MainlyLanguage/Label").GetComponent<UILabel>();
		_TitleLab = GetChild("Top/Frame/Btn_FreeCreate/Lab_Create").GetComponent<UILabel>();
		_NameLimitDesLab = GetChild<UILabel>("LimitCreateDes");
		_CreateNeedlab = GetChild<UILabel>("Lab_Need");
		_InputMark_Error = GetChild("Top/Frame/Input_Name/Mark_Error");
		_InputMark_Right = GetChild("Top/Frame/Input_Name/State_Right");
		_ShortInputMark_Error = GetChild("Top/Frame/Input_Short/Mark_Error");
		_ShortInputMark_Right = GetChild("Top/Frame/Input_Short/State_Right");
		_InputName = GetChild<UIInput>("Input_Name");
		_InputShort = GetChild<UIInput>("Input_Short");
		_LabCreatealliance = GetChild("Top/Frame/Lab_createalliance").GetComponent<UILabel>();
		_Lab_mainlyLang = GetChild("Top/Frame/Lab_mainlyLang").GetComponent<UILabel>();
		_LabCreateallianceShort = GetChild("Top/Frame/Lab_createallianceShort").GetComponent<UILabel>();
		_LabelFreeLevelTip = GetChild("Top/Frame/Free_Des/LabelFreeLevelTip").GetComponent<UILabel>();
		// These validators return the typed character unchanged, so they only refresh the marks
		// and never block input.
		_InputName.onValidate = OnNameValidate;
		_InputShort.onValidate = OnShortValidate;
		// Both create buttons share one handler, which tells them apart by GameObject name.
		UIEventListener uIEventListener = UIEventListener.Get(_BtnCreate);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClickCreate));
		uIEventListener = UIEventListener.Get(_BtnFreeCreate);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClickCreate));
		uIEventListener = UIEventListener.Get(_ChoiceLanguage);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClickChoiceLang));
		uIEventListener = UIEventListener.Get(_mask);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClickClose));
		EventDelegate.Add(_InputName.onChange, OnNameChanged);
		EventDelegate.Add(_InputShort.onChange, OnShortNameChanged);
		// Both values are read before InitText, which formats them into labels.
		_createConsume = DatabaseManager.AllianceDatabase.getCreateConsum();
		_freeCreateCastleLevel = DatabaseManager.AllianceDatabase.getFreeCreateLimit();
		InitText();
	}

	protected override void Enable(params object[] data)
	{
		// The subscription lasts until Dormancy, so language picks are only received while the
		// view is shown.
		Message.instance.Add(7132, this);
		_InputName.value = string.Empty;
		_InputShort.value = string.Empty;
		_LabLanguage.text = LanguageManager.Instance.GetLanguage("AllLanguage");
		// The join list is opened underneath if it is not already showing.
		if (!UIManager.Instance.IsShowView("JoinAllianceView"))
		{
			UIManager.Instance.ShowView("JoinAllianceView");
		}
	}

	protected override void Dormancy()
	{
		// Resetting here keeps the index in step with the "all languages" label that Enable
		// restores.
		languageIndex = 0;
		Message.instance.Remove(7132, this);
	}

	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == 7132)
		{
			// The picker sends the chosen index as the first argument; a non-zero index is looked
			// up in the language table for its display name.
			languageIndex = (int)data[0];
			if (languageIndex == 0)
			{
				_LabLanguage.text = LanguageManager.Instance.GetLanguage("AllLanguage");
			}
			else
			{
				_LabLanguage.text = DatabaseManager.LanguageDatabase.Getlanguagetype(languageIndex).name;
			}
		}
	}

	private void InitText()
	{
		_LabTitleTip.text = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE");
		_TitleLab.text = LanguageManager.Instance.GetLanguage("CREATE_ALLIANCE_FREE");
		_LabCreatealliance.text = LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_NAME");
		_Lab_mainlyLang.text = LanguageManager.Instance.GetLanguage("MainlyLanguage");
		_LabCreateallianceShort.text = LanguageManager.Instance.GetLanguage("ALLIANCE_SHORT");
		// With a threshold of 6 the format string receives 6 in its first placeholder.
		_LabelFreeLevelTip.text = string.Format(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_FREETIP"), _freeCreateCastleLevel);
		_CreateNeedlab.text = _createConsume.ToString();
		_NameLimitDesLab.text = LanguageManager.Instance.GetLanguage("ALLIANCE_NAME_LIMIT");
	}

	private void Init()
	{
		_InputMark_Error.SetActive(true);
		_InputMark_Right.SetActive(false);
		_ShortInputMark_Error.SetActive(true);
		_ShortInputMark_Right.SetActive(false);
		// For example, with a threshold of 6 a level-6 castle shows the free button and hides the
		// paid button and the tip.
		bool flag = DatabaseManager.BuildingDatabase.CastleBuilding.Level >= _freeCreateCastleLevel;
		_BtnCreate.SetActive(!flag);
		_BtnFreeCreate.SetActive(flag);
		_FreeTip.SetActive(!flag);
		// The buttons start gray because both marks have just been reset to error.
		SetCreateBtnState(false);
	}

	/// <summary>
	/// Only the sprites change, so the buttons stay clickable and IsLegal still has to gate the
	/// click.
	/// </summary>
	private void SetCreateBtnState(bool isLegal)
	{
		if (isLegal)
		{
			_BtnCreate.GetComponent<UIButton>().disabledSprite = "Btn_green";
			_BtnCreate.GetComponent<UIButton>().normalSprite = "Btn_green";
			_BtnCreate.GetComponent<UIButton>().hoverSprite = "Btn_green";
			_BtnCreate.GetComponent<UIButton>().pressedSprite = "Btn_green";
			_BtnFreeCreate.GetComponent<UIButton>().disabledSprite = "Btn_blue";
			_BtnFreeCreate.GetComponent<UIButton>().normalSprite = "Btn_blue";
			_BtnFreeCreate.GetComponent<UIButton>().hoverSprite = "Btn_blue";
			_BtnFreeCreate.GetComponent<UIButton>().pressedSprite = "Btn_blue";
		}
		else
		{
			_BtnCreate.GetComponent<UIButton>().disabledSprite = "Btn_gray";
			_BtnCreate.GetComponent<UIButton>().normalSprite = "Btn_gray";
			_BtnCreate.GetComponent<UIButton>().hoverSprite = "Btn_gray";
			_BtnCreate.GetComponent<UIButton>().pressedSprite = "Btn_gray";
			_BtnFreeCreate.GetComponent<UIButton>().disabledSprite = "Btn_gray";
			_BtnFreeCreate.GetComponent<UIButton>().normalSprite = "Btn_gray";
			_BtnFreeCreate.GetComponent<UIButton>().hoverSprite = "Btn_gray";
			_BtnFreeCreate.GetComponent<UIButton>().pressedSprite = "Btn_gray";
		}
	}

	private char OnNameValidate(string text, int charIndex, char addedChar)
	{
		// The candidate is built as if the character were appended at the end; charIndex is not
		// used.
		bool flag = IsNameLegal(text + addedChar);
		_InputMark_Error.SetActive(!flag);
		_InputMark_Right.SetActive(flag);
		_nameLegal = flag;
		SetCreateBtnState(_nameLegal && _shortLegal);
		return addedChar;
	}

	private char OnShortValidate(string text, int charIndex, char addedChar)
	{
		bool flag = IsShortNameLegal(text + addedChar);
		_ShortInputMark_Error.SetActive(!flag);
		_ShortInputMark_Right.SetActive(flag);
		_shortLegal = flag;
		SetCreateBtnState(_nameLegal && _shortLegal);
		return addedChar;
	}

	private bool IsNameLegal(string text)
	{
		if (text.Trim().Length == 0)
		{
			return false;
		}
		// For example, "ab" fails on length and "   " fails on the trim; "abc" passes if it holds
		// only allowed Latin characters.
		return !string.IsNullOrEmpty(text) && text.Length > 2 && Expand.IsLegalEn(text) && !Expand.HasChinese(text);
	}

	private bool IsShortNameLegal(string text)
	{
		if (text.Trim().Length == 0)
		{
			return false;
		}
		// Same rule as the name check, with the three-character minimum written as >= 3.
		return !string.IsNullOrEmpty(text) && text.Length >= 3 && Expand.IsLegalEn(text) && !Expand.HasChinese(text);
	}

	private void OnClickCreate(GameObject go)
	{
		// The names compared here must match the button objects in the prefab, or the click does
		// nothing.
		string name = go.name;
		if (name == "Btn_FreeCreate")
		{
			if (!IsLegal())
			{
				return;
			}
			string text = _InputName.value;
			string plogo = string.Empty;
			string shortName = _InputShort.value;
			Client.Instance.ClientSender.CreateAlliance(text, plogo, shortName, languageIndex);
		}
		else if (name == "Btn_Create")
		{
			// The diamond check runs before validation, so a short balance closes the view without
			// checking the inputs.
			bool flag = MathUtil.CheckUpDiamond(_createConsume);
			if (flag)
			{
				if (!IsLegal())
				{
					return;
				}
				string text2 = _InputName.value;
				string plogo2 = string.Empty;
				string shortName2 = _InputShort.value;
				Client.Instance.ClientSender.CreateAlliance(text2, plogo2, shortName2, languageIndex);
			}
			else
			{
				UIManager.Instance.HideView<CreateAllianceView>("CreateAllianceView");
			}
		}
	}

	private void OnClickChoiceLang(GameObject go)
	{
		// The current index is passed so the picker can open with it selected.
		UIManager.Instance.ShowView("AllianceLanguageView", languageIndex);
	}

	/// <summary>
	/// The checks run in a fixed order and stop at the first failure, so only one alert shows per
	/// click.
	/// </summary>
	private bool IsLegal()
	{
		if (string.IsNullOrEmpty(_InputName.value))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_1"), 260);
			return false;
		}
		// Only this check enforces the 20-character maximum; the live checks set no upper limit.
		if (_InputName.value.Length < 3 || _InputName.value.Length > 20)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_5"), 260);
			return false;
		}
		// For example, a short name "ab" alerts here before its characters are checked.
		if (_InputShort.value.Length < 3 || string.IsNullOrEmpty(_InputShort.value))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("23018"), 260);
			return false;
		}
		bool flag = Expand.IsLegalEn(_InputName.value);
		if (!flag)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"), 260);
			return false;
		}
		flag = Expand.IsLegalEn(_InputShort.value);
		if (!flag)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceSNIsNotLegal"), 260);
			return false;
		}
		flag = _InputName.value.Trim().Length > 0;
		if (!flag)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"), 260);
			return false;
		}
		if (Expand.HasChinese(_InputName.value))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("ALLIANCE_CREATE_ERROR_2"), 260);
			return false;
		}
		flag = _InputShort.value.Trim().Length > 0;
		if (!flag)
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceSNIsNotLegal"), 260);
			return false;
		}
		if (Expand.HasChinese(_InputShort.value))
		{
			UIManager.AlertView(LanguageManager.Instance.GetLanguage("AllianceSNIsNotLegal"), 260);
			return false;
		}
		return true;
	}

	private void OnClickClose(GameObject go)
	{
		// Clicking the background mask closes the popup.
		UIManager.Instance.HideView<CreateAllianceView>("CreateAllianceView");
	}

	public void SetViewInfo()
	{
		// Focuses the name field and resets the marks and button layout for a fresh entry.
		_InputName.isSelected = true;
		Init();
	}

	private void OnNameChanged()
	{
		// Unlike the validator, this checks the whole current value, so deletions and pastes also
		// refresh the mark.
		bool flag = IsNameLegal(_InputName.value);
		_InputMark_Error.SetActive(!flag);
		_InputMark_Right.SetActive(flag);
		_nameLegal = flag;
		SetCreateBtnState(_nameLegal && _shortLegal);
	}

	private void OnShortNameChanged()
	{
		// Mirrors OnNameChanged for the short name and re-derives the button state from both
		// flags.
		bool flag = IsShortNameLegal(_InputShort.value);
		_ShortInputMark_Error.SetActive(!flag);
		_ShortInputMark_Right.SetActive(flag);
		_shortLegal = flag;
		SetCreateBtnState(_nameLegal && _shortLegal);
	}

	private void OnDeclarChanged()
	{
	}
}
