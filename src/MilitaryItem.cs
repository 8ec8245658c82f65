/*
 * Displays one row of a military list: the player's side and the opposing side, each with up to
 * six extra portraits, plus a state icon and a countdown bar. SetData stores the MilitaryData, and
 * ShowInfo then fills every part in a fixed order. LateUpdate refreshes the countdown and, once
 * the end time passes, removes the entry from MilitaryDatabase. MapsiegeWeapon rows are the
 * exception: they stay and go through RefreshView instead. Clicks on coordinates, portraits or the
 * plus button either jump the main view to a map position or send a gather-status request.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

public class MilitaryItem : ScrollItem
{
	private GameObject mSelfIcon;

	private UILabel mLabSelfName;

	private UILabel mLabSelfCoord;

	private GameObject mBtnPlus;

	/// <summary>
	/// Six portrait slots for the player's side after the first player, so slot i shows
	/// selfPlayer[i + 1]. SetPlus also reuses these slot positions to place the plus button.
	/// </summary>
	private GameObject[] mSelffriendsIcon = new GameObject[6];

	/// <summary>
	/// Local position for the plus button when all six friend slots are filled, which means seven
	/// or more self players.
	/// </summary>
	private Vector3 plusPos = new Vector3(-53f, -97f, 0f);

	private GameObject mOtherIcon;

	private UILabel mLabOtherName;

	private UILabel mLabOtherCoord;

	private UIWidget mBtnOther;

	private GameObject[] mOtherfriendsIcon = new GameObject[6];

	private UISprite mSprState;

	private UISlider mSlider;

	private UILabel mLabTime;

	private UIWidget mWidget;

	private UISprite mSprBg;

	private Transform bottom;

	private MilitaryData militaryData;

	/// <summary>
	/// Written by SetSelfData and SetOthersData and read by the click handlers, which cast them
	/// back to int for SkipMap.
	/// </summary>
	private Vector2 selfCoord;

	private Vector2 otherCoord;

	private void Awake()
	{
		// Every child is found by a fixed path, so renaming a node in the prefab makes Find return
		// null and the .gameObject or GetComponent call throw.
		this.mSelfIcon = base.transform.Find("Top/My_Icon").gameObject;
		this.mLabSelfName = base.transform.Find("Top/Label_MyName").GetComponent<UILabel>();
		this.mLabSelfCoord = base.transform.Find("Top/Label_MyPos").GetComponent<UILabel>();
		this.mBtnPlus = base.transform.Find("Top/Btn_Plus").gameObject;
		this.mOtherIcon = base.transform.Find("Top/Other_Icon").gameObject;
		this.mLabOtherName = base.transform.Find("Top/Label_OtherName").GetComponent<UILabel>();
		this.mLabOtherCoord = base.transform.Find("Top/Label_OtherPos").GetComponent<UILabel>();
		this.mBtnOther = base.transform.Find("Top/Btn_Other").GetComponent<UIWidget>();
		// Slot names are one-based (My_Icon1 to My_Icon6) while the arrays are zero-based.
		for (int i = 0; i < 6; i++)
		{
			this.mSelffriendsIcon[i] = base.transform.Find("Top/My_friends/My_Icon" + (i + 1)).gameObject;
			this.mOtherfriendsIcon[i] = base.transform.Find("Top/Other_friends/Other_Icon" + (i + 1)).gameObject;
		}
		this.mSprState = base.transform.Find("Top/Spr_State").GetComponent<UISprite>();
		this.mSlider = base.transform.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>();
		this.mLabTime = base.transform.Find("Bottom/Label_Time").GetComponent<UILabel>();
		this.mWidget = base.transform.GetComponent<UIWidget>();
		this.mSprBg = base.transform.Find("InfoBg").GetComponent<UISprite>();
		this.bottom = base.transform.Find("Bottom");
		UIEventListener.Get(this.mLabSelfCoord.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickSelf);
		UIEventListener.Get(this.mBtnOther.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickSkipOther);
		UIEventListener.Get(this.mBtnPlus).onClick += new UIEventListener.VoidDelegate(this.OnClickPlus);
		// Friend portraits share the plus button's handler, so tapping any of them does the same
		// as tapping plus.
		for (int i = 0; i < this.mSelffriendsIcon.Length; i++)
		{
			UIEventListener.Get(this.mSelffriendsIcon[i]).onClick += new UIEventListener.VoidDelegate(this.OnClickPlus);
		}
	}

	private void OnClickPlus(GameObject go)
	{
		// Mass rows request gather status for the first self player and the row's sId. Every other
		// type jumps to the player's own coordinates, including BeMass or Defense with the plus
		// shown.
		if (this.militaryData.type == eMilitaryType.Mass)
		{
			long uid = this.militaryData.selfPlayer[0].uid;
			Client.Instance.ClientSender.GatherStatusReq(uid, this.militaryData.sId);
		}
		else if ((this.militaryData.type == eMilitaryType.BeMass || this.militaryData.type == eMilitaryType.Defense) && this.militaryData.isShowPlus)
		{
			this.SkipMap((int)this.selfCoord.x, (int)this.selfCoord.y);
		}
		else
		{
			this.SkipMap((int)this.selfCoord.x, (int)this.selfCoord.y);
		}
	}

	private void OnClickSelf(GameObject go)
	{
		this.SkipMap((int)this.selfCoord.x, (int)this.selfCoord.y);
	}

	private void OnClickSkipOther(GameObject go)
	{
		this.SkipMap((int)this.otherCoord.x, (int)this.otherCoord.y);
	}

	private void SkipMap(int posX, int posY)
	{
		// Sends message 2008 with a MapPos jump type and the coordinates as strings, then opens
		// MainUIView.
		Message.instance.Send(2008, new object[]
		{
			JumpType.MapPos,
			posX.ToString(),
			posY.ToString()
		});
		UIManager.Instance.ShowView<MainUIView>("MainUIView", new object[0]);
	}

	/// <summary>
	/// Clear nulls militaryData and deactivates the row in the same call, and Unity skips
	/// LateUpdate on inactive objects, so militaryData is set whenever this runs. The countdown is
	/// redrawn only on every 50th frame.
	/// </summary>
	private void LateUpdate()
	{
		if (this.militaryData.endTime - DatabaseManager.SysTime >= 0)
		{
			if (Time.frameCount % 50 == 0)
			{
				this.ShowTime(this.militaryData.all, this.militaryData.endTime - DatabaseManager.SysTime);
			}
		}
		else if (this.militaryData.type == eMilitaryType.MapsiegeWeapon)
		{
			if (Time.frameCount % 50 == 0)
			{
				this.ShowTime(this.militaryData.all, this.militaryData.endTime - DatabaseManager.SysTime);
			}
		}
		else
		{
			DatabaseManager.MilitaryDatabase.RemoveMilitary(this.militaryData.id);
		}
	}

	public override void SetData(ScrollData data)
	{
		// The as cast yields null when data.data is not a MilitaryData, and ShowInfo would then
		// throw on its first field access.
		this.militaryData = (data.data as MilitaryData);
		base.gameObject.SetActive(true);
		this.ShowInfo();
	}

	public override void Clear()
	{
		this.militaryData = null;
		base.gameObject.SetActive(false);
		base.Clear();
	}

	/// <summary>
	/// selfPlayer and otherPlayer must each hold at least one entry, because their first element is
	/// read unconditionally.
	/// </summary>
	private void ShowInfo()
	{
		this.SetHeight();
		this.SetStateIcon();
		this.SetSelfData(this.militaryData.selfPlayer);
		this.SetOthersData(this.militaryData.otherPlayer);
		this.SetPlus();
		this.ShowTime(this.militaryData.all, this.militaryData.endTime - DatabaseManager.SysTime);
	}

	private void SetHeight()
	{
		int dataHeight = this.militaryData.dataHeight;
		// The strip is forced active first, so in effect it is hidden once endTime is at or before
		// SysTime and shown otherwise. The MapsiegeWeapon branch applies the same rule.
		this.bottom.gameObject.SetActive(true);
		if (this.militaryData.type == eMilitaryType.MapsiegeWeapon)
		{
			if (this.bottom.gameObject.activeSelf && this.militaryData.endTime <= DatabaseManager.SysTime)
			{
				this.bottom.gameObject.SetActive(false);
			}
			else if (!this.bottom.gameObject.activeSelf && this.militaryData.endTime > DatabaseManager.SysTime)
			{
				this.bottom.gameObject.SetActive(true);
			}
		}
		else if (this.bottom.gameObject.activeSelf && this.militaryData.endTime <= DatabaseManager.SysTime)
		{
			this.bottom.gameObject.SetActive(false);
		}
		else if (!this.bottom.gameObject.activeSelf && this.militaryData.endTime > DatabaseManager.SysTime)
		{
			this.bottom.gameObject.SetActive(true);
		}
		// The bottom strip sits 28 units above the row's lower edge. With dataHeight 200 it goes
		// to y = -172, and the widget and background take the full 200.
		this.bottom.SetLocalPositionY((float)(-(float)(dataHeight - 28)));
		this.mWidget.height = dataHeight;
		this.mSprBg.height = dataHeight;
	}

	private void SetPlus()
	{
		this.mBtnPlus.SetActive(this.militaryData.isShowPlus);
		if (this.militaryData.isShowPlus)
		{
			// Count must be at least 1. Below seven, the plus takes the first unused friend slot
			// (count - 1): with three players, slots 0 and 1 show friends and the plus lands on
			// slot 2. From seven on, every slot is used, so plusPos is taken instead.
			int count = this.militaryData.selfPlayer.Count;
			if (count >= 7)
			{
				this.mBtnPlus.transform.localPosition = this.plusPos;
			}
			else
			{
				this.mBtnPlus.transform.position = this.mSelffriendsIcon[count - 1].transform.position;
			}
		}
	}

	/// <summary>
	/// Types without a case keep whatever sprite the reused row last showed. BeReinforce reuses the
	/// reinforce sprite turned 180 degrees, and the two siege types also move the icon to (0, 41).
	/// </summary>
	private void SetStateIcon()
	{
		switch (this.militaryData.type)
		{
		case eMilitaryType.Attack:
		case eMilitaryType.MassAttack:
		case eMilitaryType.Mass:
			this.mSprState.spriteName = "ico_gongji";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = Vector3.zero;
			break;
		case eMilitaryType.Defense:
		case eMilitaryType.BeMass:
			this.mSprState.spriteName = "ico_fangyu";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = Vector3.zero;
			break;
		case eMilitaryType.Reinforce:
			this.mSprState.spriteName = "ico_yuanzhu";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = Vector3.zero;
			break;
		case eMilitaryType.BeReinforce:
			this.mSprState.spriteName = "ico_yuanzhu";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
			break;
		case eMilitaryType.MapsiegeWeapon:
			this.mSprState.spriteName = "ico_jingong";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = Vector3.zero;
			this.mSprState.transform.localPosition = new Vector3(0f, 41f, 0f);
			break;
		case eMilitaryType.MapsiegeWeaponDefense:
			this.mSprState.spriteName = "Icon_Gfangyu";
			this.mSprState.MakePixelPerfect();
			this.mSprState.transform.localEulerAngles = Vector3.zero;
			this.mSprState.transform.localPosition = new Vector3(0f, 41f, 0f);
			break;
		}
	}

	private void SetSelfData(List<WarPlayer> warPlayer)
	{
		GameUtils.SetHead((int)warPlayer[0].icon, warPlayer[0].uid, this.mSelfIcon, 69, true, 0, 0, false);
		string nickName = GameUtils.BytesToString(warPlayer[0].nickname);
		// Both branches build the same text. It is the bare nickname when gid decodes to an empty
		// string, and "(gcname)nickname" otherwise.
		if (DatabaseManager.WorldMapDatabase.isCrossServer)
		{
			this.mLabSelfName.text = (string.IsNullOrEmpty(GameUtils.BytesToString(warPlayer[0].gid)) ? nickName : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), nickName));
		}
		else
		{
			this.mLabSelfName.text = (string.IsNullOrEmpty(GameUtils.BytesToString(warPlayer[0].gid)) ? nickName : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), nickName));
		}
		this.mLabSelfCoord.text = string.Format("({0},{1})", warPlayer[0].pos.x, warPlayer[0].pos.y);
		this.selfCoord = new Vector2((float)warPlayer[0].pos.x, (float)warPlayer[0].pos.y);
		// Slot i is shown only when Count - i > 1, that is for i below Count - 1. With four
		// players, slots 0 to 2 show and slots 3 to 5 hide.
		for (int i = 0; i < 6; i++)
		{
			this.mSelffriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
		}
		// Players 1 to 6 fill slots 0 to 5. The break at j = 7 leaves any further players without
		// a portrait.
		for (int j = 0; j < warPlayer.Count; j++)
		{
			if (j > 0)
			{
				if (j > this.mSelffriendsIcon.Length)
				{
					break;
				}
				GameUtils.SetHead((int)warPlayer[j].icon, warPlayer[j].uid, this.mSelffriendsIcon[j - 1], 60, true, 0, 0, false);
			}
		}
	}

	private void SetOthersData(List<WarPlayer> warPlayer)
	{
		GameUtils.SetHead((int)warPlayer[0].icon, warPlayer[0].uid, this.mOtherIcon, 69, true, 0, 0, false);
		// On this side the name and position text come from MilitaryDatabase helpers, while the
		// jump coordinates still come straight from pos.
		this.mLabOtherName.text = DatabaseManager.MilitaryDatabase.GetItemName(warPlayer[0]);
		this.mLabOtherCoord.text = DatabaseManager.MilitaryDatabase.GetPos(warPlayer[0]);
		this.otherCoord = new Vector2((float)warPlayer[0].pos.x, (float)warPlayer[0].pos.y);
		for (int i = 0; i < 6; i++)
		{
			this.mOtherfriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
		}
		for (int j = 0; j < warPlayer.Count; j++)
		{
			if (j > 0)
			{
				if (j > this.mOtherfriendsIcon.Length)
				{
					break;
				}
				GameUtils.SetHead((int)warPlayer[j].icon, warPlayer[j].uid, this.mOtherfriendsIcon[j - 1], 60, true, 0, 0, false);
			}
		}
	}

	/// <summary>
	/// The slider fills as time runs out: totalTime 600 and remainTime 150 give 1 - 0.25 = 0.75. A
	/// negative remainTime empties the bar and label and hands off to RefreshView.
	/// </summary>
	private void ShowTime(int totalTime, int remainTime)
	{
		if (remainTime >= 0)
		{
			this.mSlider.value = 1f - (float)remainTime / (float)totalTime;
			this.mLabTime.text = TimerUtil.SecondsToFormatTime(remainTime);
		}
		else
		{
			this.mSlider.value = 0f;
			this.mLabTime.text = string.Empty;
			this.RefreshView();
		}
	}

	private void RefreshView()
	{
		// index serves as a one-shot flag on the MilitaryData itself, so the step below runs at
		// most once per data object even though expired siege rows keep reaching here.
		if (this.militaryData.index > 0)
		{
			return;
		}
		this.militaryData.index = 1;
		int remainTime = this.militaryData.endTime - DatabaseManager.SysTime;
		// Only exactly one second past the end triggers the height recalculation and message 9003.
		// If the first expired check comes later, nothing is sent, but index stays set.
		if (remainTime == -1)
		{
			this.militaryData.SetDataHeight();
			Message.instance.Send(9003, new object[0]);
		}
	}
}
