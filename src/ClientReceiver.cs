/*
 * Turns incoming server packets into client state changes. At construction, reflection finds every
 * public instance method tagged with a Packet attribute and registers it with the client under
 * that attribute's message id. A fixed list of map handlers is then registered by explicit id
 * through RegisterMap. Most handlers deserialize the byte payload into a protobuf message and
 * check its result number. On zero they update the DatabaseManager stores, send follow-up requests
 * through ClientSender or post Message events; a nonzero result usually goes to ErrorCode. The
 * 1002 handler rebuilds almost all player state from one login response and then sends a long
 * series of follow-up requests.
 */
using ProtoBuf;
using System;
public partial class ClientReceiver
{
	/// <summary>
	/// Named server result numbers. MODIFY_ALLIANCE_SHORTNAME_ERROR and HAD_SHORTNAME_ALREADY both
	/// hold 23019, so a comparison against either one matches the same result.
	/// </summary>
	private const int MODIFY_ALLIANCE_NAME_ERROR = 23008;

	private const int MODIFY_ALLIANCE_SHORTNAME_ERROR = 23019;

	private const int FB_BIND_ANOTHER_ACCOUNT = 2270301;

	private const int FB_NOT_BIND_ACCOUNT = 2270501;

	private const int ALLIANCE_INVITE_PERMISSION_ERROR = 2280202;

	private const int HAD_ALLIANCE_ALREADY = 23012;

	private const int HAD_SHORTNAME_ALREADY = 23019;

	/// <summary>
	/// Set once in the constructor. RegisterPacket writes every handler into this client, so it
	/// must be non-null before registration runs.
	/// </summary>
	protected Client _client;

	public ClientReceiver(Client client)
	{
		this._client = client;
		// Must come after the assignment above, because registration calls RegisterMain and
		// RegisterMap on _client; swapping the two lines would dereference a null client.
		this.RegisterPacket();
	}

	/// <summary>
	/// Shared failure path for most handlers. The code's decimal text is the language key, so
	/// result 23008 looks up the entry "23008". The handler then logs the raw code, shows the text
	/// in an alert and plays sound 24.
	/// </summary>
	private void ErrorCode(int code)
	{
		string language = LanguageManager.Instance.GetLanguage(code.ToString());
		UnityEngine.Debug.LogError("errorCode=" + code);
		UIManager.AlertView(language, 260);
		SoundManager.instance.Play(24, null);
	}

	/// <summary>
	/// Generic failure reply. cmdid names the request this reply answers, so its entry in
	/// WaitManager is removed before the error is reported. A null payload is ignored.
	/// </summary>
	[Packet(9999)]
	public void CommonResult(short messsageId, byte[] data)
	{
		Dragon.CommonResult commonResult = UnitySocket.Deserialize<Dragon.CommonResult>(data);
		if (commonResult != null)
		{
			WaitManager.instance.Remove(commonResult.cmdid);
			this.ErrorCode(commonResult.no);
		}
	}

	/// <summary>
	/// Builds the message-id-to-method table from attributes. GetType() returns the runtime type,
	/// so public instance methods of any subclass are scanned as well. Attributes are read with
	/// inherit set to false. A method that carries several Packet attributes gets one delegate
	/// registered under each id.
	/// </summary>
	private void RegisterPacket()
	{
		System.Reflection.MethodInfo[] methods = base.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
		for (int i = 0; i < methods.Length; i++)
		{
			System.Reflection.MethodInfo methodInfo = methods[i];
			PacketAttribute[] array = methodInfo.GetCustomAttributes(typeof(PacketAttribute), false) as PacketAttribute[];
			if (array.Length != 0)
			{
				try
				{
					// Binding to this requires the method to match SocketMessageHandler, which
					// here means taking a short and a byte array. Any other signature makes
					// CreateDelegate throw.
					SocketMessageHandler handler = (SocketMessageHandler)Delegate.CreateDelegate(typeof(SocketMessageHandler), this, methodInfo);
					PacketAttribute[] array2 = array;
					for (int j = 0; j < array2.Length; j++)
					{
						PacketAttribute packetAttribute = array2[j];
						this._client.RegisterMain(packetAttribute.MessageId, handler);
					}
				}
				catch (Exception ex)
				{
					string arg = base.GetType().FullName + "." + methodInfo.Name;
					// Rethrows with the full type and method name, so one tagged method with the
					// wrong signature stops the constructor and names the offending handler.
					throw new Exception("Unable to register PacketHandler " + arg + ".\n" + ex.Message);
				}
			}
		}
		// These map handlers carry no Packet attribute. They are bound by explicit id through
		// RegisterMap, a different Client call from the RegisterMain used above.
		this._client.RegisterMap(2501, new SocketMessageHandler(this.QueryMapInfo));
		this._client.RegisterMap(1009, new SocketMessageHandler(this.MigrateLoginRes));
		this._client.RegisterMap(2512, new SocketMessageHandler(this.FriendSearchAck));
		this._client.RegisterMap(3001, new SocketMessageHandler(this.HeartBeatRes));
		this._client.RegisterMap(8950, new SocketMessageHandler(this.CrossGoForBattleRes));
		this._client.RegisterMap(2513, new SocketMessageHandler(this.QueryArmyInfoRes));
		this._client.RegisterMap(2565, new SocketMessageHandler(this.MapCrossDoorPush));
		this._client.RegisterMap(8940, new SocketMessageHandler(this.CreateCrossDoorRes));
		this._client.RegisterMap(2521, new SocketMessageHandler(this.MarchInfoPush));
		this._client.RegisterMap(7114, new SocketMessageHandler(this.SearchUserByBattleRes));
		this._client.RegisterMap(2508, new SocketMessageHandler(this.AccCallBackMarchRes));
		this._client.RegisterMap(2506, new SocketMessageHandler(this.CallBackMarchRes));
		this._client.RegisterMap(3016, new SocketMessageHandler(this.BroadBattle));
		this._client.RegisterMap(8520, new SocketMessageHandler(this.WeaponAtkCastleRes));
		this._client.RegisterMap(2563, new SocketMessageHandler(this.MapWeaponUpdatePush));
		this._client.RegisterMap(8521, new SocketMessageHandler(this.StopWeaponAtkCastleRes));
		this._client.RegisterMap(2560, new SocketMessageHandler(this.MapResourcePush));
		this._client.RegisterMap(2564, new SocketMessageHandler(this.MapPickResourcePush));
		this._client.RegisterMap(2520, new SocketMessageHandler(this.MapUserPush));
		this._client.RegisterMap(3019, new SocketMessageHandler(this.MapMonsterPush));
		this._client.RegisterMap(2562, new SocketMessageHandler(this.MapDragonNestUpdatePush));
	}

	/// <summary>
	/// Account login reply. Status 0 completes registration with openid converted from bytes to a
	/// string, and status 2100101 starts game registration instead. Any other status is only
	/// logged, with no alert shown.
	/// </summary>
	[Packet(1001)]
	public void ReciveLogin(short messsageId, byte[] data)
	{
		Dragon.AccountLoginResponse accountLoginResponse = UnitySocket.Deserialize<Dragon.AccountLoginResponse>(data);
		if (accountLoginResponse != null)
		{
			if (accountLoginResponse.status == 0)
			{
				GameMain.instance.connectLogic.RegisterComplete(GameUtils.BytesToString(accountLoginResponse.openid));
			}
			else if (accountLoginResponse.status == 2100101)
			{
				GameMain.instance.connectLogic.RegisterGame();
			}
			else
			{
				UnityEngine.Debug.LogError("Recive server login state :" + accountLoginResponse.status);
			}
		}
	}

	/// <summary>
	/// Applies player status info only when result is present and its number is 0. If result is
	/// null, neither branch runs and the reply is dropped without any error.
	/// </summary>
	[Packet(8900)]
	public void ClientStatueRes(short messsageId, byte[] data)
	{
		Dragon.ClientStatueRes clientStatueRes = UnitySocket.Deserialize<Dragon.ClientStatueRes>(data);
		if (clientStatueRes != null)
		{
			if (clientStatueRes.result != null && clientStatueRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetPlayerStates(clientStatueRes.info);
			}
			else if (clientStatueRes.result != null)
			{
				this.ErrorCode(clientStatueRes.result.no);
			}
		}
	}

	/// <summary>
	/// Handles the login response for message 1002. connectLogic.Clear runs before deserialization,
	/// so it happens even when the payload is null or the result is an error.
	/// </summary>
	[Packet(1002)]
	public void SendGameInfoRequest(short messageId, byte[] data)
	{
		GameMain.instance.connectLogic.Clear();
		Dragon.LoginResponse loginResponse = UnitySocket.Deserialize<Dragon.LoginResponse>(data);
		if (loginResponse != null)
		{
			// On failure no state is touched. Result 1000003 shows the re-login tip with key
			// "1000004". Result 2270303 switches to visitor login and logs in again, and any other
			// number goes to ErrorCode.
			if (loginResponse.result != null && loginResponse.result.no != 0)
			{
				if (loginResponse.result.no == 1000003)
				{
					GameMain.instance.connectLogic.ReLoginTip("1000004");
				}
				else if (loginResponse.result.no == 2270303)
				{
					LoginAccount.SwitchToVisitorLogin();
					GameMain.instance.connectLogic.ReLogin();
				}
				else
				{
					this.ErrorCode(loginResponse.result.no);
				}
				return;
			}
			if (GameMain.instance.isRelease)
			{
				// The crash-report user id is set only in release builds.
				BuglyAgent.SetUserId(loginResponse.baseInfo.uid.ToString());
			}
			// Every store is wiped and the cached MapConfig is dropped before refilling, so data
			// from an earlier session cannot survive a re-login.
			DatabaseManager.Clear();
			GuideManager.instance.Clear();
			DatabaseManager.IsLoginSuccess = true;
			ConfigManager.Instance.RemoveConfig<MapConfig>();
			DatabaseManager.MapVersion = loginResponse.map_version;
			DatabaseManager.WorldMapDatabase.myServerId = loginResponse.zoneid;
			DatabaseManager.MapDatabase.InitMapFloor();
			DatabaseManager.ServerTime = DateTime.ParseExact(GameUtils.BytesToString(loginResponse.timestr), "yyyy-MM-dd HH:mm:ss", null);
			DatabaseManager.StartUpdateServerTime();
			DatabaseManager.SysTime = loginResponse.serverTime;
			DatabaseManager.PlayerDatabase.SetPlayer(loginResponse.baseInfo);
			DatabaseManager.PlayerDatabase.SetPropertys(loginResponse.finance);
			DatabaseManager.PlayerDatabase.SetPlayerAllianceId(GameUtils.BytesToString(loginResponse.guild));
			DatabaseManager.PlayerDatabase.SetPlayerAllianceName(GameUtils.BytesToString(loginResponse.alliance_name));
			DatabaseManager.PlayerDatabase.Player.alliancePos = loginResponse.alliance_position;
			DatabaseManager.PlayerDatabase.SetPlayerAllianceFlag(loginResponse.alliance_flag);
			// Buildings are loaded before the Barrack check below, so that check sees this login's
			// buildings and not stale ones.
			DatabaseManager.BuildingDatabase.SetBuildings(loginResponse.areas);
			DatabaseManager.BuildQueueDatabase.SetQueues(loginResponse.buidwork);
			if (loginResponse.resources != null)
			{
				DatabaseManager.BuildingDatabase.SetResources(loginResponse.resources);
			}
			if (loginResponse.madicalTent != null)
			{
				DatabaseManager.BuildingDatabase.SetMedicalTents(loginResponse.madicalTent);
			}
			if (loginResponse.items != null)
			{
				DatabaseManager.ItemDatabase.InitPropItems(loginResponse.items);
			}
			DatabaseManager.ArmyDatabase.InitTechnologyData(loginResponse.tech);
			// Army data is initialised only when both the soldier list and the training status
			// list arrived.
			if (loginResponse.soldiers != null && loginResponse.trainstatuslist != null)
			{
				DatabaseManager.ArmyDatabase.InitArmyData(loginResponse.soldiers, loginResponse.trainstatuslist);
			}
			if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Barrack))
			{
				Client.Instance.ClientSender.SendQueryArmyStatus();
			}
			if (loginResponse.hospital_status != null)
			{
				DatabaseManager.HospitalDatabase.RefreshHospital(loginResponse.hospital_status);
			}
			if (loginResponse.bolt_status != null)
			{
				DatabaseManager.GuardDatabase.SetArrow(loginResponse.bolt_status);
			}
			// A nonzero armyID restores a running army technology timer from its begin, end and
			// need times.
			if (loginResponse.tech_status.armyID != 0)
			{
				DatabaseManager.TechnologyDatabase.UpdateTechnology(loginResponse.tech_status.armyID, 2, loginResponse.tech_status.endtime, loginResponse.tech_status.begintime, loginResponse.tech_status.needtime, TechnologyType.Army);
			}
			DatabaseManager.TaskDataBase.currentScore = loginResponse.task_score;
			// Only the first main task in the list is used, and an empty list leaves the main task
			// unset.
			if (loginResponse.main_task.Count > 0)
			{
				DatabaseManager.TaskDataBase.ResetMainTask(loginResponse.main_task[0]);
			}
			DatabaseManager.TaskDataBase.ResetDailyTask(loginResponse.daily);
			DatabaseManager.TaskDataBase.ResetAchievementTask(loginResponse.achievement);
			DatabaseManager.TaskDataBase.ResetDailyRewardTask(loginResponse.daily_score_status);
			if (loginResponse.wallStatus != null)
			{
				DatabaseManager.BuildingDatabase.SetCastleDefenceData(loginResponse.wallStatus);
			}
			DatabaseManager.MarketDatabase.StartTrade(loginResponse.marketbegin, loginResponse.marketend, false);
			DatabaseManager.PlayerDatabase.SetMapPosition(loginResponse.pos);
			// Help counts are stored under kinds 1 to 4, in the order build, tech, skill, then
			// build tech.
			DatabaseManager.AllianceDatabase.SetHelp(1, loginResponse.a_build_helps);
			DatabaseManager.AllianceDatabase.SetHelp(2, loginResponse.a_tech_helps);
			DatabaseManager.AllianceDatabase.SetHelp(3, loginResponse.a_skill_helps);
			DatabaseManager.AllianceDatabase.SetHelp(4, loginResponse.a_build_tech_helps);
			DatabaseManager.BuildingDatabase.isFreeWish = (loginResponse.wishfreetimes > 0);
			DatabaseManager.MapDatabase.isExile = (loginResponse.exile == 2);
			DatabaseManager.ActivityDatabase.ShowGameDialogs();
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.WarInfo, (int)loginResponse.unread_war_report_num, 0);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceHelp, (int)loginResponse.alliance_help_num, 0);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceInvite, loginResponse.invite_num, 0);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.FriendInfo, loginResponse.FriendGetNum, 0);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.Investigation, loginResponse.spy_num, 0);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceApply, loginResponse.allianceApplyNum, 0);
			// With an alliance the welfare draw count becomes a track point; without one, the
			// AllianceTips point is set to 1.
			if (DatabaseManager.PlayerDatabase.Player.allianceId != string.Empty)
			{
				DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceWealCount, loginResponse.contribute_draw_times, 0);
			}
			else
			{
				DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceTips, 1, 0);
			}
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceTips, loginResponse.assembled_situation_num, 1);
			DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceTips, loginResponse.reinforce_situation_num, 1);
			DatabaseManager.PlayerDatabase.Player.AllianceWealTimes = loginResponse.contribute_draw_times;
			DatabaseManager.PlayerDatabase.SetPlayerStates(loginResponse.clientstatuss);
			DatabaseManager.ChatDatabase.Init();
			DatabaseManager.ChatDatabase.LockType = (ChatType)loginResponse.msg_lock;
			// The type 1 message list is always requested. The type 0 list is requested only when
			// the player belongs to an alliance.
			Client.Instance.ClientSender.WorldOrAllianceMsgListReq(1, 0L);
			if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
			{
				Client.Instance.ClientSender.WorldOrAllianceMsgListReq(0, 0L);
			}
			// The purchase flow resume and the ANDROID_FUNC_REGISTRAR_GCM call through
			// ExtendManager both run only after Google Play setup succeeded.
			if (PlatformSDKManager.isGooglePlaySetupSuccess)
			{
				PlatformSDKManager.Instance.StartContinuePurchaseFlow();
				ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_REGISTRAR_GCM, new object[0]);
			}
			DatabaseManager.ChatDatabase.SetExtTime(ChatExtType.Power, loginResponse.battleTime);
			DatabaseManager.ChatDatabase.SetExtTime(ChatExtType.Activity, loginResponse.activeTime);
			DatabaseManager.ChatDatabase.SetExtTime(ChatExtType.Alliance, loginResponse.allianceTime);
			DatabaseManager.ChatDatabase.SetExtTime(ChatExtType.ArmyHelp, loginResponse.assistanceTime);
			DatabaseManager.ChatDatabase.SetExtTime(ChatExtType.RollCall, loginResponse.pointgeneralTime);
			DatabaseManager.ChatDatabase.SetRollCall(loginResponse.generalendTime, loginResponse.alliancemembers, loginResponse.signancemembers, loginResponse.hassign);
			DatabaseManager.TextTipDataBase.InitData(loginResponse.notify);
			DatabaseManager.BuildingDatabase.isRankPao = (loginResponse.praise > 0);
			DatabaseManager.ActivityDatabase.SetReveuneTime(loginResponse.taxlast, loginResponse.taxall);
			// The cooldown is the parsed server time plus icon_refresh_last seconds. For example,
			// 300 gives a moment five minutes after the login server time.
			DatabaseManager.PlayerDatabase.uploadCoolDown = DatabaseManager.ServerTime.AddSeconds((double)loginResponse.icon_refresh_last);
			Client.Instance.ClientSender.SendRequestTalent(loginResponse.baseInfo.uid);
			DatabaseManager.MilitaryDatabase.RefrshMilitary();
			Client.Instance.ClientSender.SendMarchNpcStatus();
			DatabaseManager.ArmyDatabase.RequestFormation();
			DatabaseManager.MissionDatabase.SendBarRequest(false);
			DatabaseManager.ShopItemDataBase.SendFastShopRequest(false);
			Client.Instance.ClientSender.SendEquipmentListRequset(0);
			DatabaseManager.AllianceTechnologyDatabase.RequestAllianceTechDict(loginResponse.allianceTechStruct);
			Client.Instance.ClientSender.SendSignListReq();
			DatabaseManager.TechnologyDatabase.SetPlayerSkillCooldownList(loginResponse.allSkillInfo);
			DatabaseManager.TechnologyDatabase.InitLordSkill(loginResponse.allSkillInfo);
			// A nonzero miUpID restores a running skill upgrade timer, using the same pattern as
			// the army technology timer above.
			if (loginResponse.allSkillInfo.miUpID != 0)
			{
				DatabaseManager.TechnologyDatabase.UpdateTechnology(loginResponse.allSkillInfo.miUpID, 2, loginResponse.allSkillInfo.endtime, loginResponse.allSkillInfo.begintime, loginResponse.allSkillInfo.needtime, TechnologyType.Skill);
			}
			Client.Instance.ClientSender.UserPrivateListReq();
			Client.Instance.ClientSender.UserVipInfo();
			Client.Instance.ClientSender.AllianceBuildPlusReq();
			Client.Instance.ClientSender.UserRechargeGiftInfoReq();
			Client.Instance.ClientSender.UserShowGiftReq();
			DatabaseManager.PlayerDatabase.Player.isFristJoinAlliance = loginResponse.alliancejoinnode;
			DatabaseManager.PlayerDatabase.playerCreateTime = loginResponse.registertime;
			DatabaseManager.VIPDatabase.isFresh = (loginResponse.exile == 1);
			// exile equal to 1 decides whether the fresh-player state is entered or QueryNewbid is
			// sent; see LoginComplete.
			this.LoginComplete(loginResponse.exile == 1);
			FBInviteLogic.Instance.GetAppInfo();
			DatabaseManager.TrackPointDatabase.SetOtherPoint(loginResponse.redpoints);
			if (loginResponse.userDragonInfoAck != null)
			{
				DatabaseManager.DragonCliffDatabase.SetLoginMsg(loginResponse.userDragonInfoAck);
			}
			GameMain.instance.SetTalkingDataAccount();
			Client.Instance.ClientSender.RequestAllianceInfo();
			Client.Instance.ClientSender.RequsetAccountStatus();
			// The apparatus info request is made only when a CoreTent exists. It is deferred
			// through TimerManager instead of being sent at once.
			BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.CoreTent);
			if (building != null)
			{
				TimerManager.instance.Add(delegate(int value)
				{
					Client.Instance.ClientSender.UserApparatusInfoReq();
				}, 1f, 1, false);
			}
			Client.Instance.ClientSender.UserBuildTechnfoReq();
			Client.Instance.ClientSender.UserDarkDoorInfoReq();
			// build_tech_status is null-checked before use. A nonzero upID restores a running wall
			// technology timer.
			if (loginResponse.build_tech_status != null && loginResponse.build_tech_status.upID != 0)
			{
				DatabaseManager.TechnologyDatabase.UpdateTechnology(loginResponse.build_tech_status.upID, 2, loginResponse.build_tech_status.endtime, loginResponse.build_tech_status.begintime, loginResponse.build_tech_status.needtime, TechnologyType.WallTech);
			}
			if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Wishing))
			{
				Client.Instance.ClientSender.WishPollFreshRequest();
			}
			// Dragon info is requested only after guide step 201 has been completed.
			if (GuideManager.instance.isGuideIdDone(201))
			{
				Client.Instance.ClientSender.UserDragonInfoReq();
			}
			Client.Instance.ClientSender.AllianceAssInfoReq();
			Client.Instance.ClientSender.UserFarmerNumReq();
			Client.Instance.ClientSender.UserFarmerWorkReq();
			Client.Instance.ClientSender.BattleNumInfoReq();
			Client.Instance.ClientSender.TimeGiftInfoReq();
			DatabaseManager.PlayerDatabase.ReLoading();
			Client.Instance.ClientSender.SendUserForgeInfoReq();
			// Map data around the player's stored position is requested only when both the player
			// database and its Player object exist.
			if (DatabaseManager.PlayerDatabase != null && DatabaseManager.PlayerDatabase.Player != null)
			{
				Player player = DatabaseManager.PlayerDatabase.Player;
				DatabaseManager.MapDatabase.ReqsMapData(player.posX, player.posY);
			}
			Client.Instance.ClientSender.ActivityMainShowReq();
			// The assembled and reinforce counts already set as AllianceTips points are also kept
			// as plain numbers in MilitaryDatabase.
			DatabaseManager.MilitaryDatabase.Alliance_MassNum = loginResponse.assembled_situation_num;
			DatabaseManager.MilitaryDatabase.Alliance_Reinforce = loginResponse.reinforce_situation_num;
			Client.Instance.ClientSender.UserMonthCard();
			Client.Instance.ClientSender.UserCrossDoorInfoReq();
			Client.Instance.ClientSender.MapMonsterRefreshReq();
		}
	}

	/// <summary>
	/// Final login branch. A fresh player moves the game state machine to stateConfirmFresh;
	/// otherwise the client sends QueryNewbid.
	/// </summary>
	private void LoginComplete(bool isFresh)
	{
		if (isFresh)
		{
			GameMain.instance.fsm.State = GameState.stateConfirmFresh;
		}
		else
		{
			Client.Instance.ClientSender.QueryNewbid();
		}
	}

	/// <summary>
	/// Reply for message 1005. Result 0 shows the re-login tip under the key "RemoteLogin", and any
	/// other result goes to ErrorCode.
	/// </summary>
	[Packet(1005)]
	public void RecvOtherLogin(short messageId, byte[] data)
	{
		Dragon.OtherLogin otherLogin = UnitySocket.Deserialize<Dragon.OtherLogin>(data);
		if (otherLogin != null)
		{
			if (otherLogin.result.no == 0)
			{
				GameMain.instance.connectLogic.ReLoginTip("RemoteLogin");
			}
			else
			{
				this.ErrorCode(otherLogin.result.no);
			}
		}
	}

	/// <summary>
	/// Reply for message 1006, carrying a VersionLowPush payload. On result 0, the wait entry for
	/// 1002, the login message id, is removed and connectLogic.UpdateVersion runs.
	/// </summary>
	[Packet(1006)]
	public void ErrorHandler(short messageId, byte[] data)
	{
		Dragon.VersionLowPush versionLowPush = UnitySocket.Deserialize<Dragon.VersionLowPush>(data);
		if (versionLowPush != null)
		{
			int num = versionLowPush.result.no;
			if (num != 0)
			{
				// Results 1000001 and 1000002 show re-login tips. Results 1000004 and 1000005 show
				// their localized text and then re-login after a 1.5 delay, giving the alert time
				// to be seen. Any other number goes to ErrorCode.
				if (num == 1000001)
				{
					GameMain.instance.connectLogic.ReLoginTip("ErrorOperate");
				}
				else if (num == 1000002)
				{
					GameMain.instance.connectLogic.ReLoginTip("NetworkBusy");
				}
				else if (num == 1000004 || num == 1000005)
				{
					UIManager.AlertView(LanguageManager.Instance.GetLanguage(num.ToString()), 260);
					TimerManager.instance.Add(delegate(int value)
					{
						GameMain.instance.connectLogic.ReLogin();
					}, 1.5f, 1, false);
				}
				else
				{
					this.ErrorCode(versionLowPush.result.no);
				}
				return;
			}
			WaitManager.instance.Remove(1002);
			GameMain.instance.connectLogic.UpdateVersion();
		}
	}

	/// <summary>
	/// Collects resources. The add block updates resource fields first; only when building info is
	/// present does the building store receive its finance, donte and cri values.
	/// </summary>
	[Packet(1201)]
	public void ResourceDraw(short messsageId, byte[] data)
	{
		Dragon.DrawResourceRes drawResourceRes = UnitySocket.Deserialize<Dragon.DrawResourceRes>(data);
		if (drawResourceRes != null)
		{
			if (drawResourceRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceField(drawResourceRes.add, true);
				if (drawResourceRes.info != null)
				{
					DatabaseManager.BuildingDatabase.ResourceDraw(drawResourceRes.info, drawResourceRes.add.finance, drawResourceRes.donte, drawResourceRes.cri);
				}
			}
			else
			{
				this.ErrorCode(drawResourceRes.result.no);
			}
		}
	}

	/// <summary>
	/// Speeds up resource production. On success the cost is applied, passed with false as every
	/// cost block in this class is, and the building is updated when info is present. A success
	/// alert and sound 23 follow.
	/// </summary>
	[Packet(1202)]
	public void ResourceAcc(short messsageId, byte[] data)
	{
		Dragon.AccResourceRes accResourceRes = UnitySocket.Deserialize<Dragon.AccResourceRes>(data);
		if (accResourceRes != null)
		{
			if (accResourceRes.result.no != 0)
			{
				this.ErrorCode(accResourceRes.result.no);
			}
			else
			{
				DatabaseManager.PlayerDatabase.SetResourceData(accResourceRes.cost, false, true);
				if (accResourceRes.info != null)
				{
					DatabaseManager.BuildingDatabase.ResourceAcc(accResourceRes.info);
				}
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("InvreaseComplete"), 260);
				SoundManager.instance.Play(23, null);
			}
		}
	}

	/// <summary>
	/// Uses items. After the item store handles the reply, the talent list is re-requested when the
	/// first consumed item has id 1034702. The Count check keeps an empty cost list from being
	/// indexed.
	/// </summary>
	[Packet(1301)]
	public void ItemsUseRes(short messsageId, byte[] data)
	{
		Dragon.ItemsUseRes itemsUseRes = UnitySocket.Deserialize<Dragon.ItemsUseRes>(data);
		if (itemsUseRes != null)
		{
			if (itemsUseRes.result.no == 0)
			{
				DatabaseManager.ItemDatabase.ItemsUseRes(itemsUseRes);
				if (itemsUseRes.cost.items.Count > 0 && itemsUseRes.cost.items[0].item_id == 1034702)
				{
					Client.Instance.ClientSender.SendRequestTalent(DatabaseManager.PlayerDatabase.Player.uid);
				}
			}
			else
			{
				this.ErrorCode(itemsUseRes.result.no);
			}
		}
	}

	/// <summary>
	/// Combines items. On success the whole reply is passed to the item store, and failures go to
	/// ErrorCode.
	/// </summary>
	[Packet(1302)]
	public void ReciveItemsCombine(short messsageId, byte[] data)
	{
		Dragon.ItemCombineRes itemCombineRes = UnitySocket.Deserialize<Dragon.ItemCombineRes>(data);
		if (itemCombineRes != null)
		{
			if (itemCombineRes.result.no == 0)
			{
				DatabaseManager.ItemDatabase.ItemCombineRes(itemCombineRes);
			}
			else
			{
				this.ErrorCode(itemCombineRes.result.no);
			}
		}
	}

	/// <summary>
	/// Buys goods. Cost is applied before the gained items, with false for cost and true for add,
	/// as in the other handlers.
	/// </summary>
	[Packet(1701)]
	public void ReciveBuyGoods(short messsageId, byte[] data)
	{
		Dragon.BuyGoodsRes buyGoodsRes = UnitySocket.Deserialize<Dragon.BuyGoodsRes>(data);
		if (buyGoodsRes != null)
		{
			if (buyGoodsRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(buyGoodsRes.cost, false, true);
				DatabaseManager.PlayerDatabase.SetResourceData(buyGoodsRes.add, true, true);
			}
			else
			{
				this.ErrorCode(buyGoodsRes.result.no);
			}
		}
	}

	/// <summary>
	/// Reply to a debug command. On success the added finance and resources are applied. On failure
	/// the server message is only logged, with no alert shown.
	/// </summary>
	[Packet(1000)]
	public void ReciveDebugCmd(short messsageId, byte[] data)
	{
		Dragon.DebugCmdRes debugCmdRes = UnitySocket.Deserialize<Dragon.DebugCmdRes>(data);
		if (debugCmdRes != null)
		{
			if (debugCmdRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetPropertys(debugCmdRes.add.finance, true);
				DatabaseManager.PlayerDatabase.SetResourceData(debugCmdRes.add);
			}
			else
			{
				UnityEngine.Debug.Log(debugCmdRes.result.msg);
			}
		}
	}

	/// <summary>
	/// Starts training soldiers. Success needs a payload and result 0; anything else goes to
	/// ErrorCode.
	/// </summary>
	[Packet(1401)]
	public void ReciveTrainSoldier(short messsageId, byte[] data)
	{
		Dragon.TrainingRes trainingRes = UnitySocket.Deserialize<Dragon.TrainingRes>(data);
		if (trainingRes != null && trainingRes.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.TrainingRes(trainingRes);
		}
		else
		{
			this.ErrorCode(trainingRes.result.no);
		}
	}

	/// <summary>
	/// Speeds up training. Unlike training start, a failure here is dropped without calling
	/// ErrorCode.
	/// </summary>
	[Packet(1402)]
	public void ReciveAccTrainSoldier(short messsageId, byte[] data)
	{
		Dragon.AccTrainingRes accTrainingRes = UnitySocket.Deserialize<Dragon.AccTrainingRes>(data);
		if (accTrainingRes != null && accTrainingRes.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.AccTrainingRes(accTrainingRes);
		}
	}

	/// <summary>
	/// Cancels training. Failures are dropped without calling ErrorCode, as with the speed-up
	/// reply.
	/// </summary>
	[Packet(1403)]
	public void ReciveCancelTrainSoldier(short messsageId, byte[] data)
	{
		Dragon.CancelTrainingRes cancelTrainingRes = UnitySocket.Deserialize<Dragon.CancelTrainingRes>(data);
		if (cancelTrainingRes != null && cancelTrainingRes.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.CancelTrainingRes(cancelTrainingRes);
		}
	}

	/// <summary>
	/// Collects trained soldiers. A failure is reported through ErrorCode and also logs a fixed
	/// message.
	/// </summary>
	[Packet(1404)]
	public void ReciveTrainedSoldier(short messsageId, byte[] data)
	{
		Dragon.RecvSoldierRes recvSoldierRes = UnitySocket.Deserialize<Dragon.RecvSoldierRes>(data);
		if (recvSoldierRes != null && recvSoldierRes.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.RecvSoldierRes(recvSoldierRes);
		}
		else
		{
			this.ErrorCode(recvSoldierRes.result.no);
			UnityEngine.Debug.Log("领取士兵失败");
		}
	}

	/// <summary>
	/// Push sent when training finishes. After the army store is updated, farmer work is
	/// re-requested.
	/// </summary>
	[Packet(1405)]
	public void CompleteTrainedSoldier(short messsageId, byte[] data)
	{
		Dragon.CompleteTrainPush completeTrainPush = UnitySocket.Deserialize<Dragon.CompleteTrainPush>(data);
		if (completeTrainPush != null && completeTrainPush.result.no == 0)
		{
			DatabaseManager.ArmyDatabase.CompleteTrainPush(completeTrainPush);
			Client.Instance.ClientSender.UserFarmerWorkReq();
		}
		else
		{
			this.ErrorCode(completeTrainPush.result.no);
		}
	}

	/// <summary>
	/// Passes the soldier payload on as Message event 9056 instead of storing it.
	/// </summary>
	[Packet(1410)]
	public void SoldireInfoRes(short messsageId, byte[] data)
	{
		Dragon.SoldireInfoRes soldireInfoRes = UnitySocket.Deserialize<Dragon.SoldireInfoRes>(data);
		if (soldireInfoRes != null && soldireInfoRes.result.no == 0)
		{
			Message.instance.Send(9056, new object[]
			{
				soldireInfoRes.soldier
			});
		}
		else
		{
			this.ErrorCode(soldireInfoRes.result.no);
		}
	}

	/// <summary>
	/// reqtype chooses the target. 0 posts event 3021 with count and limit, 1 sets wall and idle
	/// army numbers, and 2 sets the Konoe army numbers. Any other value does nothing on success.
	/// </summary>
	[Packet(1413)]
	public void SoldireNumRes(short messsageId, byte[] data)
	{
		Dragon.SoldireNumRes soldireNumRes = UnitySocket.Deserialize<Dragon.SoldireNumRes>(data);
		if (soldireNumRes != null && soldireNumRes.result.no == 0)
		{
			if (soldireNumRes.reqtype == 0)
			{
				Message.instance.Send(3021, new object[]
				{
					soldireNumRes.soldierNum,
					soldireNumRes.limit
				});
			}
			if (soldireNumRes.reqtype == 1)
			{
				DatabaseManager.ArmyDatabase.SetWallAndIdelArmyNum(soldireNumRes.soldiers);
			}
			if (soldireNumRes.reqtype == 2)
			{
				DatabaseManager.ArmyDatabase.SetKonoeArmyNum(soldireNumRes.soldiers);
			}
		}
		else
		{
			this.ErrorCode(soldireNumRes.result.no);
		}
	}

	/// <summary>
	/// Battle push with no result check. soldierType is cast straight to eArmyType, and that army
	/// type is updated with soldierNum.
	/// </summary>
	[Packet(1411)]
	public void SoldireBattlePush(short messsageId, byte[] data)
	{
		Dragon.SoldireBattlePush soldireBattlePush = UnitySocket.Deserialize<Dragon.SoldireBattlePush>(data);
		if (soldireBattlePush != null)
		{
			DatabaseManager.ArmyDatabase.GrainArmy((eArmyType)soldireBattlePush.soldierType, soldireBattlePush.soldierNum);
		}
	}

	/// <summary>
	/// Disbands soldiers. On success the siege UI flag is cleared, apparatus info is re-requested
	/// and the UI goes back one screen.
	/// </summary>
	[Packet(1412)]
	public void UserDisbandSoldierRes(short messsageId, byte[] data)
	{
		Dragon.UserDisbandSoldierRes userDisbandSoldierRes = UnitySocket.Deserialize<Dragon.UserDisbandSoldierRes>(data);
		if (userDisbandSoldierRes != null)
		{
			if (userDisbandSoldierRes.result.no == 0)
			{
				DatabaseManager.SiegeDataBase.isShowUI = false;
				Client.Instance.ClientSender.UserApparatusInfoReq();
				UIManager.Instance.Back();
			}
			else
			{
				this.ErrorCode(userDisbandSoldierRes.result.no);
			}
		}
	}

	/// <summary>
	/// Only a failed wish reply does anything here: it logs the server message.
	/// </summary>
	[Packet(1601)]
	public void ReciveWish(short messsageId, byte[] data)
	{
		Dragon.SupplicationRes supplicationRes = UnitySocket.Deserialize<Dragon.SupplicationRes>(data);
		if (supplicationRes != null && supplicationRes.result.no != 0)
		{
			UnityEngine.Debug.Log(supplicationRes.result.msg);
		}
	}

	[Packet(1101)]
	public void ReciveCostTeam(short messsageId, byte[] data)
	{
		Dragon.OpenPayListRes openPayListRes = UnitySocket.Deserialize<Dragon.OpenPayListRes>(data);
		if (openPayListRes != null)
		{
		}
	}

	/// <summary>
	/// Building reply. Gains are applied before costs, then level, experience and battle value are
	/// set and the building store is updated before event 7115 is posted. Farmer work is
	/// re-requested only when free is null.
	/// </summary>
	[Packet(1102)]
	public void ReciveBuildRef(short messsageId, byte[] data)
	{
		Dragon.BuildingRes buildingRes = UnitySocket.Deserialize<Dragon.BuildingRes>(data);
		if (buildingRes != null)
		{
			if (buildingRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(buildingRes.add, true, true);
				DatabaseManager.PlayerDatabase.SetResourceData(buildingRes.cost, false, true);
				DatabaseManager.PlayerDatabase.SetLevelExp(buildingRes.level, buildingRes.exp);
				DatabaseManager.PlayerDatabase.SetBattle(buildingRes.battle);
				DatabaseManager.BuildingDatabase.BuildRef(buildingRes);
				Message.instance.Send(7115, new object[0]);
				if (buildingRes.free == null)
				{
					Client.Instance.ClientSender.UserFarmerWorkReq();
				}
			}
			else
			{
				this.ErrorCode(buildingRes.result.no);
			}
		}
	}

	/// <summary>
	/// Push sent when a building finishes. After gains are added, the single-argument
	/// SetResourceData call applies the current block last.
	/// </summary>
	[Packet(1104)]
	public void ReciveBuildComplete(short messsageId, byte[] data)
	{
		Dragon.CopmleteBuildPush copmleteBuildPush = UnitySocket.Deserialize<Dragon.CopmleteBuildPush>(data);
		if (copmleteBuildPush != null)
		{
			if (copmleteBuildPush.result.no == 0)
			{
				DatabaseManager.BuildingDatabase.BuildComplete(copmleteBuildPush);
				DatabaseManager.PlayerDatabase.SetLevelExp(copmleteBuildPush.level, copmleteBuildPush.exp);
				DatabaseManager.PlayerDatabase.SetResourceData(copmleteBuildPush.add, true, true);
				DatabaseManager.PlayerDatabase.SetBattle(copmleteBuildPush.battle_balue);
				DatabaseManager.PlayerDatabase.SetResourceData(copmleteBuildPush.current);
			}
			else
			{
				this.ErrorCode(copmleteBuildPush.result.no);
			}
		}
	}

	/// <summary>
	/// Starts an army technology upgrade; on success the reply goes to the technology store.
	/// </summary>
	[Packet(1501)]
	public void ReceiveTechnologyUpgrade(short messsageId, byte[] data)
	{
		Dragon.TechnologyUpRes technologyUpRes = UnitySocket.Deserialize<Dragon.TechnologyUpRes>(data);
		if (technologyUpRes != null)
		{
			if (technologyUpRes.result.no == 0)
			{
				DatabaseManager.TechnologyDatabase.TechnologyUpRes(technologyUpRes, TechnologyType.Army);
			}
			else
			{
				this.ErrorCode(technologyUpRes.result.no);
			}
		}
	}

	/// <summary>
	/// Speeds up an army technology upgrade. The log line runs before the null check. Success
	/// updates the technology store and posts event 7115, the same event the building reply sends.
	/// </summary>
	[Packet(1502)]
	public void ReceiveTechnologyAccUpgrade(short messsageId, byte[] data)
	{
		Dragon.AccTechnologyUpRes accTechnologyUpRes = UnitySocket.Deserialize<Dragon.AccTechnologyUpRes>(data);
		UnityEngine.Debug.Log("Receive TechnologyAccUpgrade");
		if (accTechnologyUpRes != null)
		{
			if (accTechnologyUpRes.result.no == 0)
			{
				DatabaseManager.TechnologyDatabase.AccTechnologyUpRes(accTechnologyUpRes, TechnologyType.Army);
				Message.instance.Send(7115, new object[0]);
			}
			else
			{
				this.ErrorCode(accTechnologyUpRes.result.no);
			}
		}
	}

	/// <summary>
	/// Cancels a technology upgrade. The refund in add is applied before the running technology is
	/// cleared.
	/// </summary>
	[Packet(1503)]
	public void ReceiveTechnologyCancel(short messsageId, byte[] data)
	{
		Dragon.CancelUpdateRes cancelUpdateRes = UnitySocket.Deserialize<Dragon.CancelUpdateRes>(data);
		UnityEngine.Debug.Log("Receive TechnologyCancel");
		if (cancelUpdateRes != null)
		{
			if (cancelUpdateRes.result.no == 0)
			{
				DatabaseManager.PlayerDatabase.SetResourceData(cancelUpdateRes.add, true, true);
				DatabaseManager.TechnologyDatabase.CancelTechnology();
			}
			else
			{
				this.ErrorCode(cancelUpdateRes.result.no);
			}
		}
	}
}
