/*
 * Runs a step-by-step tutorial overlay from GuideConfig steps, tracking either the main newbie
 * chain (nowId) or, when that is 0, a side chain (gId) started through GType. Each frame Update
 * calls CheckGuide, which sets up a step when the active id changes: it blocks the screen through
 * Modal, shows the finger and dialog views, and performs the step's action by type. Steps advance
 * through Next, called by button clicks, camera-move callbacks or the open/close-view steps
 * themselves. Next reports main-chain progress to the server and, when a side chain ends, starts
 * the next queued type. Init must run before Update, because CheckGuide uses configDic, modal and
 * frameObj. Gyroscope tilts its own transform from the device gyro.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class GuideManager
{
	/// <summary>
	/// Step ids matching GuideConfig ids; Next and CheckGuide compare the current step against some
	/// of them (39, 40, 41, 48, 201, 401).
	/// </summary>
	public const int Guide_3 = 3;
	public const int Guide_4 = 4;
	public const int Guide_5 = 5;
	public const int Guide_6 = 6;
	public const int Guide_7 = 7;
	public const int Guide_9 = 9;
	public const int Guide_10 = 10;
	public const int Guide_11 = 11;
	public const int Guide_12 = 12;
	public const int Guide_13 = 13;
	public const int Guide_15 = 15;
	public const int Guide_16 = 16;
	public const int Guide_17 = 17;
	public const int Guide_18 = 18;
	public const int Guide_19 = 19;
	public const int Guide_21 = 21;
	public const int Guide_22 = 22;
	public const int Guide_23 = 23;
	public const int Guide_24 = 24;
	public const int Guide_26 = 26;
	public const int Guide_27 = 27;
	public const int Guide_28 = 28;
	public const int Guide_36 = 36;
	public const int Guide_39 = 39;
	public const int Guide_40 = 40;
	public const int Guide_41 = 41;
	public const int Guide_42 = 42;
	public const int Guide_43 = 43;
	public const int Guide_44 = 44;
	public const int Guide_46 = 46;
	public const int Guide_47 = 47;
	public const int Guide_48 = 48;
	public const int Guide_49 = 49;
	public const int Guide_50 = 50;
	public const int Guide_51 = 51;
	public const int Guide_52 = 52;
//-引导之资源地块id
	public const int Grid_9201 = 9201;
	public const int Grid_9301 = 9301;
	public const int Grid_9302 = 9302;
	public const int Grid_9303 = 9303;
    /// <summary>
    /// 引导之资源地块id 结束
    /// </summary>	
	public const int Grid_6 = 6;
	
	/// <summary>
	/// Guide_201 and Guide_401 are the steps for which CheckGuide leaves scene operation enabled
	/// instead of disabling it.
	/// </summary>
	public const int Guide_201 = 201;
	public const int Guide_202 = 202;
	public const int Guide_203 = 203;
	public const int Guide_204 = 204;
	public const int Guide_205 = 205;
	public const int Guide_206 = 206;
	public const int Guide_207 = 207;
	public const int Guide_208 = 208;
	public const int Guide_209 = 209;
	public const int Guide_210 = 210;
	public const int Guide_211 = 211;
	public const int Guide_212 = 212;
	public const int Guide_213 = 213;
	public const int Guide_214 = 214;
	public const int Guide_215 = 215;
	public const int Guide_216 = 216;
	public const int Guide_217 = 217;
	public const int Guide_218 = 218;
	public const int Guide_219 = 219;
	public const int Guide_220 = 220;
	public const int Guide_221 = 221;
	public const int Guide_222 = 222;
	public const int Guide_223 = 223;
	public const int Guide_224 = 224;
	public const int Guide_225 = 225;
	public const int Guide_226 = 226;
	public const int Guide_301 = 301;
	public const int Guide_302 = 302;
	public const int Guide_303 = 303;
	public const int Guide_304 = 304;
	public const int Guide_305 = 305;
	public const int Guide_306 = 306;
	public const int Guide_307 = 307;
	public const int Guide_308 = 308;
	public const int Guide_309 = 309;
	public const int Guide_310 = 310;
	public const int Guide_311 = 311;
	public const int Guide_312 = 312;
	public const int Guide_313 = 313;
	public const int Guide_401 = 401;
	public const int Guide_402 = 402;
	public const int Guide_403 = 403;
	public const int Guide_404 = 404;
	public const int Guide_405 = 405;
	public const int Guide_406 = 406;
	public const int Guide_407 = 407;
	public const int Guide_408 = 408;
	public const int Guide_409 = 409;
	public const int Guide_410 = 410;
	public const int Guide_411 = 411;
	public const int Guide_412 = 412;
	public const int Guide_413 = 413;
	public const int Guide_414 = 414;
	public const int Guide_415 = 415;
	public const int Guide_416 = 416;
	public const int Guide_417 = 417;
	public const int Guide_418 = 418;
	public const int Guide_419 = 419;
	public const int Guide_420 = 420;
	public const int Guide_421 = 421;
	public const int Guide_422 = 422;
	public const int Guide_423 = 423;
	public const int Guide_424 = 424;
	public const int Guide_501 = 501;
	public const int Guide_502 = 502;
	public const int Guide_503 = 503;
	public const int Guide_511 = 511;
	public const int Guide_512 = 512;
	public const int Guide_513 = 513;
	public const int Guide_521 = 521;
	public const int Guide_522 = 522;
	public const int Guide_523 = 523;
	public const int Guide_601 = 601;
	public const int Guide_602 = 602;
	public const int Guide_603 = 603;
	public const int Guide_611 = 611;
	public const int Guide_612 = 612;
	public const int Guide_613 = 613;
	public const int Guide_621 = 621;
	public const int Guide_631 = 631;
	public const int Guide_632 = 632;
	public const int Guide_633 = 633;

	/// <summary>
	/// Shared instance; Modal's skip confirmation calls Skip on this field.
	/// </summary>
	public static readonly GuideManager instance = new GuideManager();
	public GuideManager()
	{
		// Only the target registry and the side-guide queue are made here; config, fingers, modal
		// and frame come from Init.
		objDic = new Dictionary<int, GameObject>();
		typeList = new List<int>();
	}
	
	/// <summary>
	/// guideFinger0 is the finger every automatic step uses; guideFinger1 is shown only through
	/// AddFinger with a non-zero finger index. Clear disposes both and nulls them, and AddFinger
	/// recreates them on demand.
	/// </summary>
	private GuideFinger guideFinger0;
	private GuideFinger guideFinger1;
	private Dictionary<int, GuideConfig> configDic;
	private Modal modal;
	private GameObject frameObj;
	private Transform frameTf;
	private UISprite frameSp;
	private Dictionary<int, GameObject> objDic;
	/// <summary>
	/// 0 when no main-chain step is active.
	/// </summary>
	private int nowId;
	/// <summary>
	/// Last step id received from the Id setter or ServerId; Next reports a step only when its id
	/// is above this value.
	/// </summary>
	private int serverId;
	/// <summary>
	/// Config of the step CheckGuide last set up; a mismatch between its id and the active id
	/// triggers a fresh setup.
	/// </summary>
	private GuideConfig nowData;
	/// <summary>
	/// Map grid coordinates stored by MapResPos and reset to -1 by RemoveGuide; type 5 steps, the
	/// Guide_41 move and IsGuideMapRes read them.
	/// </summary>
	private int resPosX;
	private int resPosY;
	/// <summary>
	/// Type of the running side guide, 0 when none; the chain's first step id equals this type
	/// value.
	/// </summary>
	private int gType;
	private int gId;
	/// <summary>
	/// Side-guide types requested while another guide was running, taken in first-in order by Next.
	/// </summary>
	private List<int> typeList;
	/// <summary>
	/// Set to 1 once OnGuideClick is attached to the current type 2 button, so the per-frame
	/// refresh does not subscribe again; Next resets it to 0.
	/// </summary>
	private int AddCallBack;
	/// <summary>
	/// Last id logged, so the log line appears once per step change rather than every frame.
	/// </summary>
	private int tempid = -1;
	/// <summary>
	/// Repeated calls reuse the existing fingers, modal and frame, reload configDic and only close
	/// the fingers.
	/// </summary>
	[NoToLua]
	public void Init()
	{
		configDic = ConfigManager.Instance.GetConfigs<GuideConfig>();
		if (guideFinger0 == null)
		{
			guideFinger0 = new GuideFinger();
		}
		guideFinger0.Close();
		
		if (guideFinger1 == null)
		{
			guideFinger1 = new GuideFinger();
		}
		guideFinger1.Close();
		InitModal();
		InitFrame();
	}
	
	/// <summary>
	/// Refreshes both finger positions, then lets CheckGuide set up or refresh the current step.
	/// </summary>
	[NoToLua]
	public void Update()
	{
		if (guideFinger0 != null)
		{
			guideFinger0.SetPosition();
		}
		if (guideFinger1 != null)
		{
			guideFinger1.SetPosition();
		}
		CheckGuide();
	}
	
	/// <summary>
	/// Writes serverId only; unlike the Id setter it does not resolve a resume step or touch the
	/// views.
	/// </summary>
	public int ServerId
	{
		get
		{
			return serverId;
		}
		set
		{
			serverId = value;
		}
	}
	
	/// <summary>
	/// The setter keeps the raw server value in serverId and resumes from the step GetGuideId maps
	/// it to. If that is 0 and no side guide runs, all guide state is cleared.
	/// </summary>
	[NoToLua]
	public int Id
	{
		get
		{
			return nowId;
		}
		set
		{
			serverId = value;
			nowId = GetGuideId(value);
			CloseView();
			if (nowId == 0 && GType == 0)
			{
				RemoveGuide();
			}
		}
	}
	
	/// <summary>
	/// A side guide starts only when nothing else runs and the map is not in exile, and each type
	/// runs at most once per player uid, marked in PlayerPrefs under uid + "Guide_" + type; a type
	/// already marked is dropped. While busy, the type is queued once in typeList, and when Next
	/// later pops it, it passes through this check again.
	/// </summary>
	[NoToLua]
	public int GType
	{
		get
		{
			return gType;
		}
		set
		{
			if (gType == 0 && nowId == 0 && !DatabaseManager.MapDatabase.isExile)
			{
				string key = DatabaseManager.PlayerDatabase.Player.uid + "Guide_" + value;
				string done = PlayerPrefs.GetString(key);
				if (string.IsNullOrEmpty(done))
				{
					gType = value;
					gId = value;
					PlayerPrefs.SetString(key, "1");
					CloseView();
				}
			}
			else if (!typeList.Contains(value))
			{
				typeList.Add(value);
			}
		}
	}
	
	/// <summary>
	/// Writes the same PlayerPrefs key the GType setter checks, so a later GType set with this id
	/// starts nothing.
	/// </summary>
	public void SetGuideDone(int nGuideID)
	{
        string key = DatabaseManager.PlayerDatabase.Player.uid + "Guide_" + nGuideID;
        PlayerPrefs.SetString(key, "1");
    }
	
	/// <summary>
	/// Hides the gift and reward detail views if shown; called whenever Id is set or a side guide
	/// starts.
	/// </summary>
	private void CloseView()
	{
		if (UIManager.Instance.IsShowView("GiftDetailsView"))
		{
			UIManager.Instance.HideView("GiftDetailsView");
		}
		if (UIManager.Instance.IsShowView("RewardDetailsView"))
		{
			UIManager.Instance.HideView("RewardDetailsView");
		}
	}
	
	/// <summary>
	/// Any non-empty stored value counts as done.
	/// </summary>
	public bool isGuideIdDone(int value)
	{
		string key = DatabaseManager.PlayerDatabase.Player.uid + "Guide_" + value;
		string done = PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(done))
		{
			return false;
		}
        return true;
    }
	
	public int GId
	{
		get
		{
			return gId;
		}
	}
	
	/// <summary>
	/// True while a main-chain step is active; IsOtherGuide is the same for the side chain.
	/// </summary>
	public bool IsGuide
	{
		get
		{
			return nowId > 0;
		}
	}
	
	public bool IsOtherGuide
	{
		get
		{
			return gId > 0;
		}
	}
	
	/// <summary>
	/// Registers the target object for a step id, replacing any earlier one. Steps of type 2, 3, 6
	/// and 10 look up their target by their own id. For type 2 an object registered after setup is
	/// still picked up, because the refresh block in CheckGuide runs every frame.
	/// </summary>
	public void Add(int id, GameObject obj)
	{
		objDic[id] = obj;
	}
	
	public void Remove(int id)
	{
		objDic.Remove(id);
	}
	
	/// <summary>
	/// Tells the server to jump the newbie chain only if the main chain is active, then clears the
	/// overlay, re-shows MainUIView if it is already shown, turns off the dragon guide flag and
	/// queries the server.
	/// </summary>
	public void Skip()
	{
		if (IsGuide)
		{
			Client.Instance.ClientSender.JumpNewbie();
		}
		RemoveGuide();
		RemoveFinger(0);
		if (UIManager.Instance.IsShowView("MainUIView"))//主界面
		{
			UIManager.Instance.ShowView("MainUIView");
		}
		DatabaseManager.DragonCliffDatabase.DragonGuide = false;
		Client.Instance.ClientSender.QueryNewbid();
	}
	
	/// <summary>
	/// Advances whichever chain is active; does nothing if no step has been set up. The new id
	/// takes effect on the next CheckGuide.
	/// </summary>
	public void Next()
	{
		if (nowData == null)
		{
			return;
		}
		AddCallBack = 0;
		if (Id != 0)
		{
			nowId = nowData.nextId;
			// Replaying steps at or below serverId sends nothing; serverId itself is not raised
			// here.
			if (nowData.id > serverId)
			{
				Client.Instance.ClientSender.SetNewbie(nowData.id);
			}
			// Entering certain steps triggers a request as the step begins.
			if (nowId == Guide_39)//点击地块扎营
			{
				Message.instance.Send(2109);
			}
		    else if (nowId == Guide_40)
		    {
				Client.Instance.ClientSender.QueryEmptyResource(nowId);
		    }
		    else if (nowId == Guide_48)
		    {
			    Client.Instance.ClientSender.SetNewbieEnd();
		    }
		    else if (nowId == 0)
		    {
			    Client.Instance.ClientSender.JumpNewbie();
			    RemoveGuide();
		    }
		}
		else
		{
			gId = nowData.nextId;
			if (gId == 0)
			{
				// gType is cleared first so the GType setter treats the manager as idle; a queued
				// type already marked done starts nothing.
				gType = 0;
				if (typeList.Count > 0)
				{
					GType = typeList[0];
					typeList.RemoveAt(0);
				}
				else
				{
					RemoveGuide();
					DatabaseManager.DragonCliffDatabase.DragonGuide = false;
					Client.Instance.ClientSender.QueryNewbid();
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the grid coordinates later used by type 5 steps, the Guide_41 move and IsGuideMapRes.
	/// </summary>
	[NoToLua]
	public void MapResPos(int posX, int posY)
	{
		resPosX = posX;
		resPosY = posY;
	}
	
	/// <summary>
	/// True only while a main-chain step is active and both coordinates match the stored ones.
	/// </summary>
	[NoToLua]
	public bool IsGuideMapRes(int posX, int posY)
	{
		return nowId > 0 && posX == resPosX && posY == resPosY;
	}
	
	/// <summary>
	/// Highlights a 60 by 60 area centred on the map tile. The position goes world to UI, then to a
	/// screen point, is scaled by the UI camera's size into Modal's units, then shifts by half the
	/// size to the lower-left corner: a centre at (400, 300) gives the rect (370, 270, 60, 60).
	/// Needs a current step, since the finger direction comes from nowData.
	/// </summary>
	[NoToLua]
	public void MapResFrame(Transform mapResTf)
	{
		modal.Clear();
		Vector3 pos = GameUtils.World2UIPosition(mapResTf.position);
		pos = UIManager.UICamera.WorldToScreenPoint(pos);
		pos *= UIManager.UICamera.orthographicSize;
        int width = 60;
        int height = 60;
        pos.x -= width * 0.5f;
        pos.y -= height * 0.5f;
		modal.SetRect(pos.x, pos.y, width, height);
		SetFrame((int)pos.x, (int)pos.y, width, height);
		AddFinger(mapResTf, true, (DirectionType)(byte)nowData.direction, 0.4f, 20f);
	}
	
	/// <summary>
	/// Maps a server-reported step to the step to resume from. Unknown ids and group heads (groupId
	/// equals id) come back unchanged. For other steps, if the step's building already exists or
	/// the main task is past taskId, the group is treated as finished and resolution restarts from
	/// the first step after the group; otherwise the guide restarts at the group head. Example:
	/// step 205 in group 203 with its building built walks to the first following step outside
	/// group 203 and resolves that.
	/// </summary>
	private int GetGuideId(int id)
	{
		GuideConfig config;
		if (configDic.TryGetValue(id, out config) && config.groupId != config.id)
		{
			if (config.buildingId > 0)
			{
				BuildingData data = DatabaseManager.BuildingDatabase.GetBuilding(config.buildingId);
				if (data != null && data.buildingID > 0)
				{
					return GetGuideId(FindGroupId(config.id, config.groupId));
				}
			}
			else if (config.taskId > 0)
			{
				TaskData data = DatabaseManager.TaskDataBase.mainTask;
				if (data != null && data.ID > config.taskId)
				{
					return GetGuideId(FindGroupId(config.id, config.groupId));
				}
			}
			id = config.groupId;
		}
		return id;
	}
	
	/// <summary>
	/// Follows nextId from id while the steps belong to groupId and returns the first step outside
	/// the group, or 0 once the chain reaches an id missing from configDic.
	/// </summary>
	private int FindGroupId(int id, int groupId)
	{
		while (true)
		{
			GuideConfig config;
			if (configDic.TryGetValue(id, out config))
			{
				if (config.groupId != groupId)
				{
					id = config.id;
					break;
				}
				id = config.nextId;
			}
			else
			{
				id = 0;
				break;
			}
		}
		return id;
	}
	
	/// <summary>
	/// Builds the modal once from its prefab, hidden, under the Guide UI layer.
	/// </summary>
	private void InitModal()
	{
		if (modal == null)
		{
			GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/UI/ModalView"));
			modal = new Modal(obj);
			modal.Clear();
			UIManager.Instance.AddChild(obj.transform, UILayer.Guide);
		}
	}
	
	/// <summary>
	/// Gives scene control back (operation on, camera speeds 10) and hides the overlay, dialogs and
	/// finger 0. It resets all step state but leaves typeList, so queued side guides remain; Clear
	/// is what empties it.
	/// </summary>
	private void RemoveGuide()
	{
		SceneController sceneCtl = GameMain.instance.SceneCtl;
		if (sceneCtl != null)
		{
			sceneCtl.isOperate = true;
			sceneCtl.CameraMoveSpeed = 10f;
			sceneCtl.CameraDistanceSpeed = 10f;
		}
		if (modal != null)
		{
			modal.Clear();
		}
		UIManager.Instance.HideView("GuideSkipView");
		UIManager.Instance.HideView("GuideDialogView");
		if (frameObj != null)
		{
			frameObj.SetActive(false);
		}
		RemoveFinger(0);
		nowId = 0;
		nowData = null;
		resPosX = -1;
		resPosY = -1;
		gType = 0;
		gId = 0;
	}
	
	/// <summary>
	/// The main chain takes precedence over the side chain. Setup runs only when the active id
	/// differs from nowData's. The block after it runs every frame for type 2 and 3 steps, so the
	/// hole and the finger follow a moving target.
	/// </summary>
	private void CheckGuide()
	{
		int id = nowId == 0 ? gId : nowId;
		if (id > 0)
		{
			if (tempid != id)
			{
				tempid = id;
				Debuger.Log("引导 ---->  id  :" + id);
			}
			if (nowData == null || nowData.id != id)
			{
				SceneController sceneCtl = GameMain.instance.SceneCtl;
				if (sceneCtl != null)
				{
					if (id == Guide_201 || id == Guide_401)//引导状态下 触发战斗后 允许战斗触碰到预设的箱子
					{
						sceneCtl.isOperate = true;
					}
					else
					{
						sceneCtl.isOperate = false;
					}
				}
				// Setup starts from a cleared state: full-screen block, no frame, no finger, no
				// dialog.
				modal.Clear();
				modal.SetRect();
				frameObj.SetActive(false);
				RemoveFinger(0);
				if (UIManager.Instance.IsShowView("GuideDialogView"))
				{
					UIManager.Instance.HideView("GuideDialogView");
				}
				// nowData is left unchanged, so setup retries on the next frame once the scene
				// change ends.
				if (ChangeSceneManager.instance.isChange)
				{
					return;
				}
				if (configDic.TryGetValue(id, out nowData))
				{
					// A step bound to another scene state switches the state machine and nulls
					// nowData, so setup repeats on a later frame in the right scene.
					if (nowData.scene != GameMain.instance.fsm.State)
					{
						GameMain.instance.fsm.State = nowData.scene;
						nowData = null;
						return;
					}
					UIManager.Instance.ShowLuaView("GuideSkipView", UILayer.Guide, false);
					if (nowData.type == 1)//全屏对话
					{
						// Zero size makes Modal block the whole screen; the dialog view, when
						// there is a message, is what the player interacts with.
						modal.SetRect(0f, 0f, 0f, 0f);
						if (!string.IsNullOrEmpty(nowData.msg))
						{
							UIManager.Instance.ShowLuaView("GuideDialogView", UILayer.Guide, false, new object[] { nowData.role, nowData.msg, nowData.clickAny, nowData.id });
						}
					}
					else if (nowData.type == 2)//点击指定按钮
					{
			            // Clicking the registered button calls Next. The screen point is scaled
			            // into Modal's units and moved to the widget's lower-left corner: a
			            // centre-pivot 120 by 60 button at (500, 400) gives (440, 370, 120, 60). A
			            // top-left pivot subtracts only the height, and other pivots are used as
			            // they are.
			            GameObject obj;
			            if (objDic.TryGetValue(nowData.id, out obj))
			            {
				            UIEventListener.Get(obj).onClick += OnGuideClick;
				            AddCallBack = 1;
							Vector3 pos = UIManager.UICamera.WorldToScreenPoint(obj.transform.position);
							pos *= UIManager.UICamera.orthographicSize;
				            UIWidget widget = obj.GetComponent<UIWidget>();
				            if (widget != null)
				            {
					            if (widget.pivot == UIWidget.Pivot.Center)
					            {
						            pos.x -= widget.width * 0.5f;
						            pos.y -= widget.height * 0.5f;
					            }
					            else if (widget.pivot == UIWidget.Pivot.TopLeft)
					            {
						            pos.y -= widget.height;
					            }
					            modal.SetRect(pos.x, pos.y, widget.width, widget.height);
					            SetFrame((int)pos.x, (int)pos.y, widget.width, widget.height);
				            }
							AddFinger(obj.transform, false, (DirectionType)(byte)nowData.direction);
				            if (!string.IsNullOrEmpty(nowData.msg))
				            {
                                UIManager.Instance.ShowLuaView("GuideDialogView", UILayer.Guide, false, new object[] { nowData.role, nowData.msg, nowData.clickAny, nowData.id });
				            }
			            }
					}
					else if (nowData.type == 3)//跳转到地块处
					{
						// A tile target gets a 60 by 60 hole around it, and the camera moves to
						// the tile. Nothing here calls Next.
						GameObject obj = null;
						if (objDic.TryGetValue(nowData.id, out obj))
						{
							GridData grid = obj.GetComponent<GridData>();
							if (grid != null)
							{
								Vector3 pos = GameUtils.World2UIPosition(obj.transform.position);
								pos = UIManager.UICamera.WorldToScreenPoint(pos);
								pos *= UIManager.UICamera.orthographicSize;
                                int width = 60;
                                int height = 60;
                                pos.x -= width * 0.5f;
                                pos.y -= height * 0.5f;
                                modal.SetRect(pos.x, pos.y, width, height);
                                SetFrame((int)pos.x, (int)pos.y, width, height);
                                AddFinger(obj.transform, true, (DirectionType)(byte)nowData.direction);
								sceneCtl.MoveTo(obj.transform.position, null, 100f);
							}
						}
					}
					else if (nowData.type == 4)//屏蔽全屏
					{
						// Blocks the whole screen; nothing here calls Next, so the step waits for
						// another caller. Type 9 behaves the same.
						modal.SetRect();
					}
					else if (nowData.type == 5)//发送跳转坐标请求
					{
						// Blocks the screen and requests a jump to the coordinates stored by
						// MapResPos.
						modal.SetRect();
						Message.instance.Send(2008, JumpType.MapPos, resPosX, resPosY);
					}
					else if (nowData.type == 6)//移动到指定坐标/位置
					{
						// Moves the camera with edge limits off; MovePosCallBack restores the
						// limit and advances when the move ends. Guide_41 targets the stored grid
						// coordinates, and other steps target their registered object's position.
						modal.SetRect();
						if (nowData.id == Guide_41)
						{
							modal.SetRect();
							Vector3 pos = Vector3.zero;
							HexUtils.GridToWorld(resPosX, resPosY, out pos.x, out pos.z);
							sceneCtl.isLimitRect = false;
							sceneCtl.MoveTo(pos, MovePosCallBack, 100f);
						}
						else
						{
							GameObject obj;
							if (objDic.TryGetValue(nowData.id, out obj))
							{
								Vector3 pos = obj.transform.position;
								sceneCtl.GetIgnoreYPos(ref pos);
								sceneCtl.isLimitRect = false;
								sceneCtl.MoveTo(pos, MovePosCallBack, 100f);
							}
						}
					}
					else if (nowData.type == 7)//启动某个界面
					{
						// DragonBuffView is not shown directly; its data is requested instead.
						// Next runs at once, so the following step is set up next frame.
						if (nowData.windowName == "DragonBuffView")
						{
							DatabaseManager.DragonCliffDatabase.RequestInfo();
						}
						else
						{
							UIManager.Instance.ShowView(nowData.windowName);
						}
						Next();
					}
					else if (nowData.type == 8)//关闭某个界面
					{
						// Closes the named view and advances at once.
						UIManager.Instance.HideView(nowData.windowName);
						Next();
					}
					else if (nowData.type == 9)//屏蔽全屏
					{
						// Same behaviour as type 4.
						modal.SetRect();
					}
                    else if (nowData.type == 10)//高亮引导按钮(更安全）
                    {                                         
                        // Like the tile highlight, but with any registered object, no GridData
                        // check and no camera move; nothing here advances the step.
                        GameObject obj;
                        if (objDic.TryGetValue(nowData.id, out obj))
                        {
                            Vector3 pos = GameUtils.World2UIPosition(obj.transform.position);
                            pos = UIManager.UICamera.WorldToScreenPoint(pos);
                            pos *= UIManager.UICamera.orthographicSize;
                            int width = 60;
                            int height = 60;
                            pos.x -= width * 0.5f;
                            pos.y -= height * 0.5f;
                            modal.SetRect(pos.x, pos.y, width, height);
                            SetFrame((int)pos.x, (int)pos.y, width, height);
                            AddFinger(obj.transform, true, (DirectionType)(byte)nowData.direction);
                        }
                    }
				}
			}
			// Runs every frame, including the setup frame, recomputing the hole from the target's
			// current position.
			GameObject obj_2 = null;
			if (nowData != null && nowData.type == 2 && objDic.TryGetValue(nowData.id, out obj_2))
			{
				// Subscribes when setup could not, for example when the button was registered
				// after the step began.
				if (AddCallBack == 0)
				{
					UIEventListener.Get(obj_2).onClick += OnGuideClick;
					AddCallBack++;
				}
				Vector3 pos = UIManager.UICamera.WorldToScreenPoint(obj_2.transform.position);
				pos *= UIManager.UICamera.orthographicSize;
				UIWidget widget = obj_2.GetComponent<UIWidget>();
				if (widget == null)
				{
					obj_2.AddComponent<UIWidget>();
				}
				if (widget != null)
				{
					if (widget.pivot == UIWidget.Pivot.Center)
					{
						pos.x -= widget.width * 0.5f;
						pos.y -= widget.height * 0.5f;
					}
					else if (widget.pivot == UIWidget.Pivot.TopLeft)
					{
						pos.y -= widget.height;
					}
					modal.SetRect(pos.x, pos.y, widget.width, widget.height);
					
					bool refreshResult = RrfreshFingerPostion(obj_2.transform);// false ： 没刷新找手指位置 手指可能挡住按钮
					if (refreshResult)//手指位置更新成功 手指显示
					{
						AddFinger(obj_2.transform, false, (DirectionType)(byte)nowData.direction);
					}
				}
			}
			else if (nowData != null && nowData.type == 3 && objDic.TryGetValue(nowData.id, out obj_2))
			{
				GridData grid = obj_2.GetComponent<GridData>();
				if (grid != null)
				{
					Vector3 pos = GameUtils.World2UIPosition(obj_2.transform.position);
					pos = UIManager.UICamera.WorldToScreenPoint(pos);
					pos *= UIManager.UICamera.orthographicSize;
                    int width = 60;
                    int height = 60;
                    pos.x -= width * 0.5f;
                    pos.y -= height * 0.5f;
                    modal.SetRect(pos.x, pos.y, width, height);
					
					bool refreshResult = RrfreshFingerPostion(obj_2.transform);// false ： 没刷新找手指位置 手指可能挡住按钮
					if (refreshResult)//手指位置更新成功 手指显示
					{
						AddFinger(obj_2.transform, false, (DirectionType)(byte)nowData.direction);
					}
				}
			}
		}
		else if (id == 0 && UIManager.Instance.IsShowView("GuideSkipView"))
		{
			// With no active guide but the skip view still visible, Clear tears everything down,
			// fingers included.
			Clear();
		}
	}
	
	/// <summary>
	/// Restores the camera edge limit after the first move. If the step has a distance, a second
	/// move by that distance runs and MoveDistanceCallBack advances; otherwise the step advances
	/// here.
	/// </summary>
	private void MovePosCallBack()
	{
		GameMain.instance.SceneCtl.isLimitRect = true;
		if (nowData != null)
		{
			if (nowData.distance > 0)
			{
				SceneController sceneCtl = GameMain.instance.SceneCtl;
				if (sceneCtl != null)
				{
					sceneCtl.isLimitRect = false;
					sceneCtl.MoveTo(nowData.distance, MoveDistanceCallBack, 10f);
				}
			}
			else
			{
				Next();
			}
		}
	}
	
	private void MoveDistanceCallBack()
	{
		SceneController sceneCtl = GameMain.instance.SceneCtl;
		if (sceneCtl != null)
		{
			sceneCtl.isLimitRect = true;
		}
		Next();
	}
	
	/// <summary>
	/// Takes the frame from the pool once, hidden, under the Guide UI layer.
	/// </summary>
	private void InitFrame()
	{
		if (frameObj == null)
		{
			frameObj = PoolManager.Instance.GetAtPool("View", "GuideFrame");
			frameObj.SetActive(false);
			frameTf = frameObj.transform;
			frameSp = frameObj.GetComponent<UISprite>();
			UIManager.Instance.AddChild(frameTf, UILayer.Guide);
		}
	}
	
	private void SetFrame(int x, int y, int width, int height)
	{
	}
	
    /// <summary>
    /// Unsubscribes before advancing, so one click advances only one step.
    /// </summary>
    private void OnGuideClick(GameObject obj)
    {
		UIEventListener.Get(obj).onClick -= OnGuideClick;
		Next();
	}
	
	/// <summary>
	/// A finger index of 0 selects guideFinger0, and any other value selects guideFinger1; a finger
	/// missing after Clear is created here.
	/// </summary>
	public void AddFinger(Transform target, bool is3D, DirectionType type, float time = 0.4f, float distance = 20f, int finger = 0)
	{
		if (finger == 0)
		{
			if (guideFinger0 == null)
			{
				guideFinger0 = new GuideFinger();
			}
			if (guideFinger0 != null)
			{
				guideFinger0.Show(target, is3D, type, time, distance);
			}
		}
		else
		{
			if (guideFinger1 == null)
			{
				guideFinger1 = new GuideFinger();
			}
			if (guideFinger1 != null)
			{
				guideFinger1.Show(target, is3D, type, time, distance);
			}
		}
	}
	
	/// <summary>
	/// Handles only finger 0; any other index returns false.
	/// </summary>
	public bool RrfreshFingerPostion(Transform target, int finger = 0)
	{
		if (finger == 0)
		{
			if (guideFinger0 != null)
			{
				guideFinger0.UpdatePostion(target);
				guideFinger0.Open();
			}
			return guideFinger0 == null;
		}
		return false;
	}
	
	/// <summary>
	/// Only closes the finger; Clear is what disposes it.
	/// </summary>
	public void RemoveFinger(int finger = 0)
	{
		if (finger == 0)
		{
			if (guideFinger0 != null)
			{
				guideFinger0.Close();
			}
		}
		else
		{
			if (guideFinger1 != null)
			{
				guideFinger1.Close();
			}
		}
	}
	
	[NoToLua]
	public bool IsShowFinger
	{
		get
		{
			return guideFinger0 != null && guideFinger0.isShow;
		}
	}
	
	public bool IsShowFinger1
	{
		get
		{
			return guideFinger1 != null && guideFinger1.isShow;
		}
	}
	
	/// <summary>
	/// Maps the eight directions to an unnormalised direction (diagonals have length √2) and an
	/// angle. A value outside these cases leaves both refs unchanged.
	/// </summary>
	public static void GetDirectionAngle(DirectionType type, ref Vector3 direction, ref float angle)
	{
		switch (type)
		{
			case DirectionType.U:
			{
				direction.x = 0f;
				direction.y = 1f;
				angle = -50f;
				break;
			}
			case DirectionType.RU:
			{
				direction.x = 1f;
				direction.y = 1f;
				angle = -90f;
				break;
			}
			case DirectionType.R:
			{
				direction.x = 1f;
				direction.y = 0f;
				angle = -140f;
				break;
			}
			case DirectionType.RD:
			{
				direction.x = 1f;
				direction.y = -1f;
				angle = -180f;
				break;
			}
			case DirectionType.D:
			{
				direction.x = 0f;
				direction.y = -1f;
				angle = 130f;
				break;
			}
			case DirectionType.LD:
			{
				direction.x = -1f;
				direction.y = -1f;
				angle = 90f;
				break;
			}
			case DirectionType.L:
			{
				direction.x = -1f;
				direction.y = 0f;
				angle = 40f;
				break;
			}
			case DirectionType.LU:
			{
				direction.x = -1f;
				direction.y = 1f;
				angle = 0f;
				break;
			}
		}
	}
	
	/// <summary>
	/// Fingers are disposed and nulled, so later AddFinger or Init calls create new ones; queued
	/// side guides are dropped before the step state is reset.
	/// </summary>
	[NoToLua]
	public void Clear()
	{
		if (guideFinger0 != null)
		{
			guideFinger0.Dispose();
			guideFinger0 = null;
		}
		if (guideFinger1 != null)
		{
			guideFinger1.Dispose();
			guideFinger1 = null;
		}
		typeList.Clear();
		RemoveGuide();
		RemoveFinger(0);
	}
}

/// <summary>
/// Blocks clicks everywhere except one rectangle by placing up to four collider strips around it.
/// Any click on a strip asks whether to skip the guide.
/// </summary>
public class Modal
{
	private GameObject mGameObject;

	private GameObject modalObj;
	private UITexture modalBg;
	/// <summary>
	/// Children named Collider0 to Collider3, one per possible strip.
	/// </summary>
	private Transform[] colliders;

	private int screenWidth;
	private int screenHeight;
	
	private float x;
	private float y;
	private float width;
	private float height;
	
	public Modal(GameObject obj)
	{
		mGameObject = obj;
		Transform tf = obj.transform;
		modalObj = tf.Find("Background").gameObject;
		modalBg = modalObj.GetComponent<UITexture>();
		modalObj.SetActive(false);
		colliders = new Transform[4];
		for (int i = 0; i < 4; ++i)
		{
			colliders[i] = tf.Find("Collider" + i);
		}
		// In the UI's units, as the rects SetRect is given (screen points times the UI camera's size).
		screenWidth = (int)(GameMain.deviceWidth * UIManager.UICamera.orthographicSize);
		screenHeight = (int)(GameMain.deviceHeight * UIManager.UICamera.orthographicSize);
	}
	
	/// <summary>
	/// Rect origin is the screen's lower-left corner with y upward. Zero size blocks the whole
	/// screen, a corner hole uses two strips, an edge hole three, and otherwise four. On 1280 by
	/// 720, the rect (440, 370, 120, 60) gives strips (0, 0, 1280, 370), (0, 370, 440, 60), (560,
	/// 370, 720, 60) and (0, 430, 1280, 290). Colliders a case leaves out keep their earlier state,
	/// and the edge cases use exact float equality.
	/// </summary>
	public void SetRect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
		if (width == 0f && height == 0f)
		{
			SetCollider(0, 0f, 0f, screenWidth, screenHeight);
		}
		else if (x == 0f && y == 0f)
		{
			SetCollider(0, width, 0f, screenWidth - width, height);
			SetCollider(1, 0f, height, screenWidth, screenHeight - height);
		}
		else if (x == screenWidth - width && y == 0f)
		{
			SetCollider(0, 0f, 0f, screenWidth - width, height);
			SetCollider(1, 0f, height, screenWidth, screenHeight - height);
		}
		else if (x == 0f && y == screenHeight - height)
		{
			SetCollider(0, 0f, 0f, screenWidth, screenHeight - height);
			SetCollider(1, width, screenHeight - height, screenWidth - width, height);
		}
		else if (x == screenWidth - width && y == screenHeight - height)
		{
			SetCollider(0, 0f, 0f, screenWidth, screenHeight - height);
			SetCollider(1, 0f, screenHeight - height, screenWidth - width, height);
		}
		else if (x != 0f && y == 0f)
		{
			SetCollider(0, 0f, 0f, x, screenHeight);
			SetCollider(1, x, height, width, screenHeight - height);
			SetCollider(2, x + width, 0f, screenWidth - x - width, screenHeight);
		}
		else if (x == 0f && y != 0f)
		{
			SetCollider(0, 0f, 0f, screenWidth, y);
			SetCollider(1, width, y, screenWidth - width, height);
			SetCollider(2, 0f, y + height, screenWidth, screenHeight - y - height);
		}
		else if (x != 0f && y == screenHeight - height)
		{
			SetCollider(0, 0f, 0f, x, screenHeight);
			SetCollider(1, x, 0f, width, y);
			SetCollider(2, x + width, 0f, screenWidth - x - width, screenHeight);
		}
		else if (x == screenWidth - width && y != 0f)
		{
			SetCollider(0, 0f, 0f, screenWidth, y);
			SetCollider(1, 0f, y, screenWidth - width, height);
			SetCollider(2, 0f, y + height, screenWidth, screenHeight - y - height);
		}
		else
		{
			SetCollider(0, 0f, 0f, screenWidth, y);
			SetCollider(1, 0f, y, x, height);
			SetCollider(2, x + width, y, screenWidth - x - width, height);
			SetCollider(3, 0f, y + height, screenWidth, screenHeight - y - height);
		}
		mGameObject.SetActive(true);
	}
	
	/// <summary>
	/// Blocks the full screen with collider 0 and hides the background.
	/// </summary>
	public void SetRect()
	{
		modalObj.SetActive(false);
		SetCollider(0, 0f, 0f, screenWidth, screenHeight);
		mGameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the root and all four colliders.
	/// </summary>
	public void Clear()
	{
		mGameObject.SetActive(false);
		for (int i = 0; i < 4; ++i)
		{
			colliders[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Removes the root from the UI and destroys it; after this, SetRect and Clear would find no
	/// colliders.
	/// </summary>
	public void Dispose()
	{
		colliders = null;
		modalBg = null;
		modalObj = null;
		if (mGameObject != null)
		{
			UIManager.Instance.RemoveChild(mGameObject.transform);
			GameObject.DestroyImmediate(mGameObject);
			mGameObject = null;
		}
		
	}
	
	/// <summary>
	/// Converts a lower-left-based rect into a local position relative to the screen centre: the
	/// strip (0, 0, 1280, 370) on 720 height gets y = 0 - (720 - 370) * 0.5 = -175, its centre 185
	/// above the bottom. The click handler is assigned, not added, so repeated calls never stack
	/// handlers.
	/// </summary>
	private void SetCollider(int index, float x, float y, float width, float height)
	{
		Transform tf = colliders[index];
		UIWidget widget = tf.GetComponent<UIWidget>();
		widget.width = (int)width;
		widget.height = (int)height;
		BoxCollider collider = tf.GetComponent<BoxCollider>();
		Vector3 pos = Vector3.zero;
		pos.x = x - (screenWidth - width) * 0.5f;
		pos.y = y - (screenHeight - height) * 0.5f;
		tf.localPosition = pos;
		Vector3 size = Vector3.zero;
		size.x = width;
		size.y = height;
		collider.size = size;
		tf.gameObject.SetActive(true);
		UIEventListener.Get(tf.gameObject).onClick = SkipCallBack;
	}
	
	/// <summary>
	/// Ignored while the scene-change view is shown; otherwise it opens a confirmation whose OK
	/// calls Skip.
	/// </summary>
	private void SkipCallBack(GameObject go)
	{
		if (UIManager.Instance.IsShowView("ChangeSceneView"))
		{
			return;
		}
		UIManager.Dialog(null,
			                LanguageManager.Instance.GetLanguage("GuideSkipMsg"),
			                LanguageManager.Instance.GetLanguage("OK"),
			                SureCallBack,
			                LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"),
			                null,
			                true);
	}
	
	private void SureCallBack()
	{
		GuideManager.instance.Skip();
	}
}

/// <summary>
/// Turns this object around the world Y axis by the device's clamped forward tilt, easing toward it
/// each frame.
/// </summary>
public class Gyroscope : MonoBehaviour
{
    public float moveFactor = 0.4f;
    public int maxEuler = 30;

    /// <summary>
    /// Turns the gyro on and has it report every 0.1 s.
    /// </summary>
    protected void Start()
    {
        Input.gyro.enabled = true;
        Input.gyro.updateInterval = 0.1f;
    }

    /// <summary>
    /// Only the gyro's x euler angle is used.
    /// </summary>
    protected void Update()
    {
        Vector3 originEuler = Input.gyro.attitude.eulerAngles;
        originEuler.y = 0f;
        originEuler.z = 0f;

        // x <= 360 - x holds for x up to 180, treated as tilt one way and capped at maxEuler;
        // larger values are tilt the other way, kept at or above 360 - maxEuler. With maxEuler 30:
        // 50 becomes 30, 300 becomes 330, and 345 is unchanged.
        if (originEuler.x <= 360f - originEuler.x)
        {
            if (originEuler.x > maxEuler)
            {
                originEuler.x = maxEuler;
            }
        }
        else if (originEuler.x < 360 - maxEuler)
        {
            originEuler.x = 360 - maxEuler;
        }

        Vector3 eulerAngle;
        // The clamped tilt goes into y, so the target is a turn about the vertical axis.
        eulerAngle.x = originEuler.y;
        eulerAngle.y = originEuler.x;
        eulerAngle.z = originEuler.z;
        Quaternion targetQuaternion = Quaternion.Euler(eulerAngle);

        // Moves moveFactor (0.4) of the remaining way each frame, so the motion eases toward the
        // target.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetQuaternion, moveFactor);
    }
}

/// <summary>
/// Plain data holder with an id, a name and a description.
/// </summary>
public class Inventory
{
	public int ID;
    public string Name;
    public string Description;
}
