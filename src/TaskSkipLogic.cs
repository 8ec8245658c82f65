/*
 * Moves the player from a task to where it is done, and points a guide finger at the relevant
 * button. TaskSkip handles main tasks by condition number and DailySkip handles daily tasks,
 * mostly by sending message 2008 with a jump target. UI code registers buttons through AddSkipBtn,
 * and OpenBuildingView, OpenPub and similar hooks use currentTask, the condition flags and those
 * transforms to add a finger. StartFinger runs a repeating timer that shows a finger on the main
 * UI bar after the player has been idle. CloseFinger(true) stops that timer; Dispose also
 * unregisters message 9054 and clears the singleton.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;

public class TaskSkipLogic : IMessage
{
	/// <summary>
	/// Created lazily by Instance. Dispose sets it to null, so the next access builds a new object,
	/// which registers for message 9054 again.
	/// </summary>
	private static TaskSkipLogic _instance;

	[NoToLua]
	public TaskData skipTask;

	/// <summary>
	/// Set by TaskSkip. OpenBuildingView and OpenMapOperateView read its condition, so TaskSkip
	/// must have run before they do.
	/// </summary>
	private TaskConfig currentTask;

	[NoToLua]
	public ArmyConfig armyCfg;

	/// <summary>
	/// Compared with the opened map tile in OpenMapOperateView and returned by IsSkipMapRes.
	/// </summary>
	[NoToLua]
	public int posX;

	[NoToLua]
	public int posY;

	/// <summary>
	/// Holds one transform per button kind; registering the same kind again replaces the earlier
	/// one.
	/// </summary>
	private Dictionary<eTaskSkipBtn, Transform> skipBtnDict;

	/// <summary>
	/// Maps a condition number to the value _isGuide had when AddCondition stored it. A missing key
	/// reads as false.
	/// </summary>
	private Dictionary<int, bool> isConditionDict;

	/// <summary>
	/// True while the idle timer's finger is on the main UI bar. It stops ShowGuideFinger from
	/// adding it again and stops RemoveGuide from removing it.
	/// </summary>
	private bool IsGuideMain;

	private bool _isGuide;

	private bool _isCloseHand;

	/// <summary>
	/// Seconds without touch before the idle finger appears in state 2; other states wait 2 seconds
	/// longer.
	/// </summary>
	private float handDelayTime = 3f;

	/// <summary>
	/// -1 means no idle timer is running.
	/// </summary>
	private int timeID = -1;

	[NoToLua]
	public bool IsGuide
	{
		get
		{
			return this._isGuide;
		}
		// Turning guidance off also removes a shown finger; turning it on has no side effect.
		set
		{
			if (this._isGuide != value)
			{
				this._isGuide = value;
				if (!this._isGuide)
				{
					this.RemoveGuide();
				}
			}
		}
	}

	public bool IsCloseHand
	{
		get
		{
			return this._isCloseHand;
		}
		// Setting true closes the finger but keeps the idle timer and the main bar registration.
		set
		{
			this._isCloseHand = value;
			if (this._isCloseHand)
			{
				this.CloseFinger(false);
			}
		}
	}

	public static TaskSkipLogic Instance
	{
		get
		{
			if (TaskSkipLogic._instance == null)
			{
				TaskSkipLogic._instance = new TaskSkipLogic();
			}
			return TaskSkipLogic._instance;
		}
	}

	public TaskSkipLogic()
	{
		Message.instance.Add(9054, this);
		this.skipBtnDict = new Dictionary<eTaskSkipBtn, Transform>();
		this.isConditionDict = new Dictionary<int, bool>();
	}

	void IMessage.RecvMsg(int cmd, params object[] data)
	{
		if (cmd == 9054)
		{
			// data[0] must be a bool, or the unboxing cast throws.
			this.IsCloseHand = (bool)data[0];
		}
	}

	[NoToLua]
	public void AddCondition(int condition)
	{
		this.isConditionDict[condition] = this._isGuide;
	}

	[NoToLua]
	public void RemoveCondition(int condition)
	{
		this.isConditionDict.Remove(condition);
	}

	[NoToLua]
	public void AddSkipBtn(eTaskSkipBtn type, Transform tf)
	{
		this.skipBtnDict[type] = tf;
	}

	[NoToLua]
	public void RemoveSkipBtn(eTaskSkipBtn type, int condition = -1)
	{
		this.skipBtnDict.Remove(type);
		// The default condition -1 only removes an entry if one was stored under -1.
		this.RemoveCondition(condition);
	}

	[NoToLua]
	public void StartFinger(Transform mainView)
	{
		this._isCloseHand = false;
		this.AddSkipBtn(eTaskSkipBtn.MainUIBar, mainView);
		// The check keeps repeated calls from starting a second timer. The timer fires every 1.5
		// seconds with int.MaxValue repeats.
		if (this.timeID == -1)
		{
			this.timeID = TimerManager.instance.Add(new TimerManager.TimerCallBack(this.TimeCallback), 1.5f, 2147483647, false);
		}
	}

	private void TimeCallback(int value)
	{
		// Skips the whole check when there is no scene controller, the castle is above level 10,
		// another guide is running, or a building change is in progress.
		if (GameMain.instance.SceneCtl == null || DatabaseManager.BuildingDatabase.CastleBuilding.Level > 10 || GuideManager.instance.IsGuide || DatabaseManager.BuildingDatabase.isChangeBuild || GuideManager.instance.IsOtherGuide)
		{
			return;
		}
		// Example: in state 2 the player must be idle for 3 seconds; in any other state, for 5.
		float delay = (GameMain.instance.fsm.State != 2) ? (this.handDelayTime + 2f) : this.handDelayTime;
		bool flag = GameMain.instance.SceneCtl.IsTouch(delay);
		if (!flag)
		{
			if (GameMain.instance.fsm.State == 2)
			{
				this.ShowGuideFinger();
			}
			else if (GameMain.instance.fsm.State == 3)
			{
				// In state 3, idleness removes the finger without stopping the timer and drops the
				// map condition 4.
				this.HideMapGuide();
			}
		}
	}

	private void ShowGuideFinger()
	{
		Transform tf = null;
		if (!this.IsGuideMain && !this.IsCloseHand && this.skipBtnDict.TryGetValue(eTaskSkipBtn.MainUIBar, out tf) && tf.gameObject.activeInHierarchy)
		{
			// Writes the field rather than the property, so the setter's RemoveGuide does not run.
			this._isGuide = false;
			this.IsGuideMain = true;
			GuideManager.instance.AddFinger(tf, false, DirectionType.LD, 0.4f, 20f, 0);
		}
	}

	private void HideMapGuide()
	{
		this.CloseFinger(false);
		this.RemoveCondition(4);
	}

	[NoToLua]
	public void CloseFinger(bool isRemoveTimer = true)
	{
		// Clearing IsGuideMain before RemoveGuide lets RemoveGuide remove the main bar finger as
		// well.
		this._isGuide = false;
		this.IsGuideMain = false;
		this.RemoveGuide();
		if (isRemoveTimer)
		{
			this.RemoveSkipBtn(eTaskSkipBtn.MainUIBar, -1);
			TimerManager.instance.Remove(this.timeID);
			this.timeID = -1;
		}
	}

	[NoToLua]
	private void RemoveGuide()
	{
		if (GuideManager.instance.IsShowFinger && !this.IsGuideMain)
		{
			GuideManager.instance.RemoveFinger(0);
		}
	}

	[NoToLua]
	public void SkipGuideToBuild(Transform buildTran)
	{
		// Points only while task guidance is on.
		if (this._isGuide)
		{
			GuideManager.instance.AddFinger(buildTran, true, DirectionType.LU, 0.4f, 20f, 0);
		}
	}

	[NoToLua]
	public void SkipGuideToGrid(Transform gridTran)
	{
		if (this._isGuide)
		{
			GuideManager.instance.AddFinger(gridTran, true, DirectionType.LU, 0.4f, 20f, 0);
		}
	}

	[NoToLua]
	public bool IsSkipMapRes(out int posX, out int posY)
	{
		posX = this.posX;
		posY = this.posY;
		bool result;
		// Returns the stored flag for condition 4, which is false when nothing was stored.
		this.isConditionDict.TryGetValue(4, out result);
		return result;
	}

	[NoToLua]
	public void SkipGuideToMapRes(Transform resTf)
	{
		GuideManager.instance.AddFinger(resTf, true, DirectionType.LU, 0.4f, 20f, 0);
	}

	[NoToLua]
	public void OpenMapOperateView(MapData data)
	{
		bool flag;
		this.isConditionDict.TryGetValue(4, out flag);
		// Points at the search shortcut only when the flag is set, the opened tile matches posX
		// and posY, and the current task is condition 4.
		if (flag && data.posX == this.posX && data.posY == this.posY && this.currentTask.condition == 4)
		{
			Transform tf = null;
			if (this.skipBtnDict.TryGetValue(eTaskSkipBtn.ShortCutSearch, out tf) && tf.gameObject.activeSelf)
			{
				GuideManager.instance.AddFinger(tf, false, DirectionType.LU, 0.4f, 20f, 0);
			}
		}
	}

	[NoToLua]
	public void OpenBuildingView(BuildingData data)
	{
		if (!this.IsGuide)
		{
			return;
		}
		eTaskSkipBtn type = eTaskSkipBtn.None;
		// An idle building (State 0) picks a button in priority order: speeding up an ongoing
		// training or research first, then the current task's condition. Any other state picks
		// AccUpgrade. If nothing matches, type stays None and a finger appears only if a None
		// button was registered.
		if (data.State == 0)
		{
			if ((data.Type == eBuildingType.Training || data.Type == eBuildingType.Training2 || data.Type == eBuildingType.Training3) && DatabaseManager.ArmyDatabase.IsTraining(data.buildingID))
			{
				type = eTaskSkipBtn.AccTrain;
			}
			else if (data.Type == eBuildingType.Laboratory && DatabaseManager.TechnologyDatabase.IsLevelUpTechnology)
			{
				type = eTaskSkipBtn.AccTechnology;
			}
			else if (this.currentTask.condition == 3)
			{
				type = eTaskSkipBtn.Train;
			}
			else if (this.currentTask.condition == 6)
			{
				type = eTaskSkipBtn.Technology;
			}
			else if (this.currentTask.condition == 2)
			{
				type = eTaskSkipBtn.Upgrade;
			}
			else if (this.currentTask.condition == 7)
			{
				type = eTaskSkipBtn.siege;
			}
		}
		else
		{
			type = eTaskSkipBtn.AccUpgrade;
		}
		Transform tf = null;
		if (this.skipBtnDict.TryGetValue(type, out tf) && tf.gameObject.activeSelf)
		{
			GuideManager.instance.AddFinger(tf, false, DirectionType.LU, 0.4f, 20f, 0);
		}
	}

	[NoToLua]
	public void OpenTechnologyView()
	{
		bool flag;
		if (this.isConditionDict.TryGetValue(6, out flag) && flag)
		{
			// One-shot timer after 0.2 seconds sends message 9058 with the task's buildingType.
			// The scroll view is locked at once, before the timer fires.
			TimerManager.instance.Add(delegate(int value)
			{
				Message.instance.Send(9058, new object[]
				{
					this.currentTask.buildingType
				});
			}, 0.2f, 1, false);
			UIScrollView.IsLock = true;
		}
	}

	[NoToLua]
	public void OpenPub()
	{
		bool flag;
		if (this.isConditionDict.TryGetValue(5, out flag) && flag)
		{
			// After 0.2 seconds, points at TaskScroll, falling back to TaskTower when TaskScroll
			// is missing or inactive.
			TimerManager.instance.Add(delegate(int value)
			{
				Transform tf;
				this.skipBtnDict.TryGetValue(eTaskSkipBtn.TaskScroll, out tf);
				if (tf == null || !tf.gameObject.activeInHierarchy)
				{
					this.skipBtnDict.TryGetValue(eTaskSkipBtn.TaskTower, out tf);
				}
				if (tf != null && tf.gameObject.activeInHierarchy)
				{
					GuideManager.instance.AddFinger(tf, false, DirectionType.LU, 0.4f, 20f, 0);
				}
			}, 0.2f, 1, false);
		}
	}

	[NoToLua]
	public void TaskSkip(TaskConfig taskCfg)
	{
		// Guidance turns on only up to castle level 10. It is set before AddCondition below, so
		// the stored flags record it.
		if (DatabaseManager.BuildingDatabase.CastleBuilding.Level <= 10)
		{
			this._isGuide = true;
			this.IsGuideMain = false;
		}
		this.currentTask = taskCfg;
		int condition = taskCfg.condition;
		if (condition == 1)
		{
			eBuildingType buildType = (eBuildingType)taskCfg.buildingType;
			Message.instance.Send(2008, new object[]
			{
				JumpType.BuildingGrid,
				buildType,
				true
			});
		}
		else if (condition == 2)
		{
			eBuildingType buildType = (eBuildingType)taskCfg.buildingType;
			// Jumps to the building if it exists, otherwise to an empty grid to build it.
			bool flag = DatabaseManager.BuildingDatabase.HasBuilding(buildType);
			if (flag)
			{
				Message.instance.Send(2008, new object[]
				{
					JumpType.Building,
					buildType,
					false
				});
			}
			else
			{
				Message.instance.Send(2008, new object[]
				{
					JumpType.BuildingGrid,
					buildType,
					false
				});
			}
		}
		else if (condition == 3)
		{
			eBuildingType buildType = eBuildingType.Training;
			Message.instance.Send(2008, new object[]
			{
				JumpType.Building,
				buildType,
				false
			});
			// For training tasks, buildingType holds an army type, which is cast to eArmyType.
			this.armyCfg = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)taskCfg.buildingType);
		}
		else if (condition == 6)
		{
			eBuildingType buildType = eBuildingType.Laboratory;
			Message.instance.Send(2008, new object[]
			{
				JumpType.Building,
				buildType,
				false
			});
		}
		else if (condition == 5)
		{
			DatabaseManager.BuildingDatabase.IsOpenPub();
			this.AddCondition(5);
		}
		else if (condition == 4)
		{
			this.AddCondition(4);
			int buildingType = taskCfg.buildingType;
			// Starts a map search for the configured type, then hides TaskView and shows
			// MainUIView.
			Client.Instance.ClientSender.SearchMapReq(0, buildingType, -1, 1);
			if (UIManager.Instance.IsShowView("TaskView"))
			{
				UIManager.Instance.HideView("TaskView");
			}
			UIManager.Instance.ShowView("MainUIView", new object[0]);
		}
		else if (condition == 7)
		{
			eBuildingType buildType = eBuildingType.SiegeSquare;
			Message.instance.Send(2008, new object[]
			{
				JumpType.Building,
				buildType,
				false
			});
		}
	}

	[NoToLua]
	public void CheckUpSkip()
	{
		if (this.skipTask != null)
		{
			if (this.skipTask.TaskType == eTaskType.Main)
			{
				this.TaskSkip(this.skipTask.mainTaskCfg);
			}
			else if (this.skipTask.TaskType == eTaskType.Daily)
			{
				this.DailySkip(this.skipTask);
			}
			// The pending task is cleared even when its type is neither Main nor Daily.
			this.skipTask = null;
		}
	}

	[NoToLua]
	public void DailySkip(TaskData task)
	{
		// Turning guidance off through the property removes any shown finger before the jump.
		this.IsGuide = false;
		BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
		eTaskSkip skip = (eTaskSkip)task.dailyCfg.type;
		eBuildingType skipBuildType = this.GetSkipBuildType(skip);
		// Skip kinds that map to a building jump there; the switch handles the rest.
		if (skipBuildType != eBuildingType.None)
		{
			Message.instance.Send(2008, new object[]
			{
				JumpType.Building,
				skipBuildType,
				false
			});
		}
		else
		{
			switch (skip)
			{
			case eTaskSkip.MapGold:
			case eTaskSkip.MapWood:
			case eTaskSkip.MapStone:
			case eTaskSkip.MapIronOre:
			{
				int posX = DatabaseManager.PlayerDatabase.Player.posX;
				int posY = DatabaseManager.PlayerDatabase.Player.posY;
				// Across servers, jumps back to the player's own server at the player's position;
				// otherwise sends the coordinates as strings.
				if (DatabaseManager.WorldMapDatabase.isCrossServer)
				{
					DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, posX, posY);
				}
				else
				{
					Message.instance.Send(2008, new object[]
					{
						JumpType.MapPos,
						posX.ToString(),
						posY.ToString()
					});
				}
				break;
			}
			case eTaskSkip.AllianceHelp:
				if (DatabaseManager.PlayerDatabase.HasAlliance())
				{
					UIManager.Instance.ShowView<AllianceHelpView>("AllianceHelpView", new object[0]);
				}
				else
				{
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("NotJoinAlliance"), 260);
				}
				break;
			case eTaskSkip.AllianceDonate:
				if (DatabaseManager.PlayerDatabase.HasAlliance())
				{
					UIManager.Instance.GotoAllianceView();
				}
				else
				{
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("NotJoinAlliance"), 260);
				}
				break;
			case eTaskSkip.RankList:
				UIManager.Instance.ShowView("MainUIView", new object[0]);
				Message.instance.Send(9015, new object[0]);
				break;
			case eTaskSkip.UseItem:
				UIManager.Instance.ShowView("BackageView", new object[0]);
				break;
			case eTaskSkip.Revenue:
				UIManager.Instance.ShowView("MainUIView", new object[0]);
				Message.instance.Send(7106, new object[0]);
				break;
			case eTaskSkip.PubTask:
				UIManager.Instance.ShowView("MainUIView", new object[0]);
				DatabaseManager.BuildingDatabase.IsOpenPub();
				break;
			case eTaskSkip.DrawMonthCard:
				DatabaseManager.RechargeDatabase.ShowRecharge();
				Client.Instance.ClientSender.UserMonthCard();
				break;
			}
		}
	}

	[NoToLua]
	public eBuildingType GetSkipBuildType(eTaskSkip skip)
	{
		// Skip kinds not listed return None.
		eBuildingType result = eBuildingType.None;
		switch (skip)
		{
		case eTaskSkip.Training:
		case eTaskSkip.AccArmy:
			result = eBuildingType.Training;
			break;
		case eTaskSkip.Wish:
			result = eBuildingType.Wish;
			break;
		case eTaskSkip.Hospital:
			result = eBuildingType.Hospital;
			break;
		case eTaskSkip.Arsenal:
			result = eBuildingType.Arsenal;
			break;
		case eTaskSkip.AccTechnology:
			result = eBuildingType.Laboratory;
			break;
		case eTaskSkip.IncreaseGold:
			result = eBuildingType.GoldOre;
			break;
		case eTaskSkip.IncreaseWood:
			result = eBuildingType.Sawmill;
			break;
		case eTaskSkip.IncreaseStone:
			result = eBuildingType.Quarry;
			break;
		case eTaskSkip.IncreaseIron:
			result = eBuildingType.IronOre;
			break;
		case eTaskSkip.AllianceTrade:
			result = eBuildingType.Market;
			break;
		case eTaskSkip.Siege:
			result = eBuildingType.SiegeSquare;
			break;
		}
		return result;
	}

	[NoToLua]
	public void Dispose()
	{
		// Unregisters first, then stops the timer and finger. The dictionaries are set to null, so
		// this object cannot be used again; Instance builds a new one.
		Message.instance.Remove(9054, this);
		this.CloseFinger(true);
		this.skipTask = null;
		this.armyCfg = null;
		this.skipBtnDict.Clear();
		this.skipBtnDict = null;
		this.isConditionDict = null;
		TaskSkipLogic._instance = null;
	}
}
