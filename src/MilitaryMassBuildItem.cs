/*
 * Displays one row of a military list whose target is an alliance building rather than another
 * player. The row shows the player's side with up to six extra portraits, the building's icon,
 * name and coordinates, a state icon and a countdown bar. SetData stores the MilitaryData, and
 * ShowInfo fills each part in order. LateUpdate refreshes the countdown on every 30th frame and
 * removes the entry from MilitaryDatabase as soon as its end time passes. Tapping a coordinate
 * label jumps the main view to the map, while the plus button either requests gather status or
 * jumps to the player's own position, depending on the type.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

public class MilitaryMassBuildItem : ScrollItem
{
	private GameObject mSelfIcon;

	private UILabel mLabSelfName;

	private UILabel mLabSelfCoord;

	private GameObject mBtnPlus;

	/// <summary>
	/// Slots for self players 1 to 6. SetPlus also borrows their positions for the plus button.
	/// </summary>
	private GameObject[] mSelffriendsIcon = new GameObject[6];

	private Vector3 plusPos = new Vector3(-53f, -97f, 0f);

	private UILabel mLabBuildName;

	private UILabel mLabBuildCoord;

	private UISprite buildingIcon;

	private UISprite mSprState;

	private UISlider mSlider;

	private UILabel mLabTime;

	private UIWidget mWidget;

	private UISprite mSprBg;

	private Transform bottom;

	private MilitaryData militaryData;

	private Vector2 selfCoord;

	/// <summary>
	/// Building coordinates, set by SetBuildsData and used by OnClickSkipBuild.
	/// </summary>
	private Vector2 BuildCoord;

	private void Awake()
	{
		this.mSelfIcon = base.transform.Find("Top/My_Icon").gameObject;
		this.mLabSelfName = base.transform.Find("Top/Label_MyName").GetComponent<UILabel>();
		this.mLabSelfCoord = base.transform.Find("Top/Label_MyPos").GetComponent<UILabel>();
		this.mBtnPlus = base.transform.Find("Top/Btn_Plus").gameObject;
		this.mLabBuildName = base.transform.Find("Top/Label_BuildName").GetComponent<UILabel>();
		this.mLabBuildCoord = base.transform.Find("Top/Label_BuildPos").GetComponent<UILabel>();
		this.buildingIcon = base.transform.Find("Top/BuildShow/Icon").GetComponent<UISprite>();
		for (int i = 0; i < 6; i++)
		{
			this.mSelffriendsIcon[i] = base.transform.Find("Top/My_friends/My_Icon" + (i + 1)).gameObject;
		}
		this.mSprState = base.transform.Find("Top/Spr_State").GetComponent<UISprite>();
		this.mSlider = base.transform.Find("Bottom/Spr_ProgressBg").GetComponent<UISlider>();
		this.mLabTime = base.transform.Find("Bottom/Label_Time").GetComponent<UILabel>();
		this.mWidget = base.transform.GetComponent<UIWidget>();
		this.mSprBg = base.transform.Find("InfoBg").GetComponent<UISprite>();
		this.bottom = base.transform.Find("Bottom");
		UIEventListener.Get(this.mLabSelfCoord.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickSelf);
		// The building's coordinate label itself is the click target for jumping to the building.
		UIEventListener.Get(this.mLabBuildCoord.gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickSkipBuild);
		UIEventListener.Get(this.mBtnPlus).onClick += new UIEventListener.VoidDelegate(this.OnClickPlus);
		for (int i = 0; i < this.mSelffriendsIcon.Length; i++)
		{
			UIEventListener.Get(this.mSelffriendsIcon[i]).onClick += new UIEventListener.VoidDelegate(this.OnClickPlus);
		}
	}

	private void OnClickPlus(GameObject go)
	{
		// MassAllianceBuild requests gather status for the first self player and sId. The three
		// listed attack and defense types jump to the player's own coordinates, and any other type
		// ignores the click.
		if (this.militaryData.type == eMilitaryType.MassAllianceBuild)
		{
			long uid = this.militaryData.selfPlayer[0].uid;
			Client.Instance.ClientSender.GatherStatusReq(uid, this.militaryData.sId);
		}
		else if (this.militaryData.type == eMilitaryType.MassAttackAllianceBuild || this.militaryData.type == eMilitaryType.AttackAllianceBuild || this.militaryData.type == eMilitaryType.DefenseAllianceBuild)
		{
			this.SkipMap((int)this.selfCoord.x, (int)this.selfCoord.y);
		}
	}

	private void OnClickSelf(GameObject go)
	{
		this.SkipMap((int)this.selfCoord.x, (int)this.selfCoord.y);
	}

	private void OnClickSkipBuild(GameObject go)
	{
		this.SkipMap((int)this.BuildCoord.x, (int)this.BuildCoord.y);
	}

	private void SkipMap(int posX, int posY)
	{
		Message.instance.Send(2008, new object[]
		{
			JumpType.MapPos,
			posX.ToString(),
			posY.ToString()
		});
		UIManager.Instance.ShowView<MainUIView>("MainUIView", new object[0]);
	}

	/// <summary>
	/// No type is exempt here. An expired entry is removed from MilitaryDatabase on the first
	/// checked frame where its remaining time is negative.
	/// </summary>
	private void LateUpdate()
	{
		if (this.militaryData.endTime - DatabaseManager.SysTime >= 0)
		{
			if (Time.frameCount % 30 == 0)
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

	private void ShowInfo()
	{
		this.SetHeight();
		this.SetStateIcon();
		this.SetSelfData(this.militaryData.selfPlayer);
		this.SetBuildsData(this.militaryData.warBuild);
		this.SetPlus();
		this.ShowTime(this.militaryData.all, this.militaryData.endTime - DatabaseManager.SysTime);
	}

	/// <summary>
	/// The bottom strip is never hidden here. It is placed 28 units above the lower edge, for
	/// example at y = -172 for dataHeight 200.
	/// </summary>
	private void SetHeight()
	{
		int dataHeight = this.militaryData.dataHeight;
		this.mWidget.height = dataHeight;
		this.mSprBg.height = dataHeight;
		this.bottom.SetLocalPositionY((float)(-(float)(dataHeight - 28)));
	}

	private void SetPlus()
	{
		this.mBtnPlus.SetActive(this.militaryData.isShowPlus);
		if (this.militaryData.isShowPlus)
		{
			// Count must be at least 1. Below seven, the plus sits on the first unused friend slot
			// (count - 1). From seven on, all six slots are used, so plusPos is taken.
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

	private void SetStateIcon()
	{
		string playerAllianceId = DatabaseManager.PlayerDatabase.Player.allianceId;
		// The building's alliance id arrives as bytes and is decoded before the string comparison
		// with the player's id.
		string buildAllianceId = GameUtils.BytesToString(this.militaryData.warBuild.allianceID);
		bool isOwnAlliance = playerAllianceId == buildAllianceId;
		bool isOccupied = this.militaryData.warBuild.iIsHave != -1;
		// isFriendly is true when both checks agree: the player's own alliance with iIsHave not
		// -1, or another alliance with iIsHave equal to -1. Friendly rows show the reinforce
		// sprite at width 44 and others the attack sprite at width 55. DefenseAllianceBuild always
		// shows the defense sprite at width 55.
		bool isFriendly = isOwnAlliance == isOccupied;
		if (this.militaryData.type == eMilitaryType.DefenseAllianceBuild)
		{
			this.mSprState.spriteName = "ico_fangyu";
			this.mSprState.width = 55;
		}
		else
		{
			this.mSprState.spriteName = ((!isFriendly) ? "ico_gongji" : "ico_yuanzhu");
			this.mSprState.width = ((!isFriendly) ? 55 : 44);
		}
	}

	private void SetSelfData(List<WarPlayer> warPlayer)
	{
		GameUtils.SetHead((int)warPlayer[0].icon, warPlayer[0].uid, this.mSelfIcon, 69, true, 0, 0, false);
		string nickName = GameUtils.BytesToString(warPlayer[0].nickname);
		this.mLabSelfName.text = (string.IsNullOrEmpty(GameUtils.BytesToString(warPlayer[0].gid)) ? nickName : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer[0].gcname), nickName));
		this.mLabSelfCoord.text = string.Format("({0},{1})", warPlayer[0].pos.x, warPlayer[0].pos.y);
		this.selfCoord = new Vector2((float)warPlayer[0].pos.x, (float)warPlayer[0].pos.y);
		// Slot i is visible only for i < Count - 1, matching the players drawn into it below.
		// Players after the seventh get no portrait.
		for (int i = 0; i < 6; i++)
		{
			this.mSelffriendsIcon[i].gameObject.SetActive(warPlayer.Count - i > 1);
		}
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

	private void SetBuildsData(WarBuild warBuild)
	{
		this.mLabBuildCoord.text = string.Format("({0},{1})", warBuild.allianceBuildList.iX, warBuild.allianceBuildList.iY);
		this.BuildCoord = new Vector2((float)warBuild.allianceBuildList.iX, (float)warBuild.allianceBuildList.iY);
		AllianceBuildDatabase allianceBuildDatabase = DatabaseManager.AllianceBuildDatabase;
		// The building config supplies both the art id and the name key. When no ArtsConfig exists
		// for that art id, a fixed fallback sprite is shown.
		AllianceBuildingConfig buildConfig = allianceBuildDatabase.GetBuildConfig(this.militaryData.warBuild.allianceBuildList.iBuildID);
		ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>((int)buildConfig.icon);
		this.buildingIcon.spriteName = ((config == null) ? "Icon_duantiechang" : config.pathWithName);
		// Shown as "allianceName(localized building name)".
		this.mLabBuildName.text = string.Format("{0}({1})", GameUtils.BytesToString(warBuild.allianceName), LanguageManager.Instance.GetLanguage(buildConfig.name.ToString()));
	}

	private void ShowTime(int totalTime, int remainTime)
	{
		if (remainTime >= 0)
		{
			// The slider rises as time runs out: 150 remaining of 600 gives 0.75. A negative
			// remaining time changes nothing, since LateUpdate removes such rows.
			this.mSlider.value = 1f - (float)remainTime / (float)totalTime;
			this.mLabTime.text = TimerUtil.SecondsToFormatTime(remainTime);
		}
	}
}
