/*
 * The ids passed to Message.instance.Send/Add/Remove. The callers wrote them under some thirty
 * holder names; they are one set, held here under MessageID, the name with the most members.
 * Every id is an int constant, because some callers pass them without a cast.
 *
 * One bus carries them all, together with the plain numbers many callers write (2008 the jump,
 * 9019 the speed-up view, ...) and the bus ids in MessageCode. Where a sender and its listener use
 * different names, or one side writes a number, both names carry the same value; such a constant
 * names its partner. Every other id is unique: the blocks from 20100 up collide with no number
 * used on the bus. Command (below) holds the ids of the callers that write global::Command.
 */

/// <summary>
/// The ids of the Message bus. The first block is the map scene's (MapSceneLogic, TipView, the
/// thane views) and the home scene's (HomeSceneLogic, HomeRoleLogic); each later block is headed
/// by the holder name its callers used to write.
/// </summary>
public static class MessageID
{
    /// <summary>SceneController sends 1004 when the camera view changes.</summary>
    public const int MSG_CAMERA_CHANGE = 1004;
    public const int MSG_SET_FLOOR = 20101;
    /// <summary>UIManager sends 1010 with a bool when a full-screen view shows or hides.</summary>
    public const int MSG_MAP_FULL_SCREEN = 1010;
    /// <summary>Sent by JumpLogic (MapJumpBack) and MapDatabase (MapJumpTo) once the map position is set.</summary>
    public const int MSG_SET_MAP_POS = 20102;
    /// <summary>BattleQueueItem sends 2104 with the BattleData after showing the main UI.</summary>
    public const int MSG_MAP_ARMY_POS = 2104;
    /// <summary>UIManager sends 2115 when MapAllianceBuildView hides.</summary>
    public const int MSG_CANCEL_MAP_OPERATE = 2115;
    /// <summary>BattleQueueView sends it as MessageID.SEND_MAP_BATTLE_RESUME on leaving the queue on the map.</summary>
    public const int MSG_REQ_MAP_DATA = 20103;
    /// <summary>GuideManager sends 2109.</summary>
    public const int MSG_SHOW_GUIDE = 2109;
    /// <summary>The battle broadcast; MapSiegeWeaponClient listens to it as 5006.</summary>
    public const int MSG_ATK_INTERFERE = 5006;
    /// <summary>Sent by MapDatabase as MessageID.Map_MapGridTerritoryRange.</summary>
    public const int MSG_MAP_SHOW_TERRITORY_RANGE = 20104;
    /// <summary>BattleQueueItem sends 2105 before it jumps to a march's target: the map stops following the army.</summary>
    public const int MSG_MAIN_UI_CLOSE_ARMY = 2105;
    public const int MSG_SELECT_ALLIANCEBUILD_COLOR = 20106;

    /// <summary>UIManager sends 9014 with the text and the y position.</summary>
    public const int ShowTips = 9014;
    /// <summary>TextTipsDatabase sends it as MessageID.MESSAGE_SHOW_NEXT_MESSAGE.</summary>
    public const int AddTipAction = 20107;

    public const int CMD_SKILL_USED = 20108;
    /// <summary>The talent level to show; ThaneTalentView turns to that page.</summary>
    public const int NetRefreashCurrency = 20109;
    public const int CMD_OPEN_DETAIL_TALENT = NetRefreashCurrency;
    /// <summary>TalentPageItem sends it as Command.PlayerInfo_TalentInfo with the talent id.</summary>
    public const int NetRefreashTalent = 20110;
    public const int ResetTalentView = 20111;
    /// <summary>EquipmentForgeView listens to it as MessageID.SetTempToCrt.</summary>
    public const int SHOW_PRE_EQUIP_INFO = 20112;

    /// <summary>The home scene: 1010 is the full-screen toggle (bool).</summary>
    public const int HOME_SCREEN_CLICK = 1010;
    public const int BUILDS_LOADED = 20113;
    /// <summary>HomeArmyLogic listens to 9066.</summary>
    public const int CHECK_ARMY_AFTER_INIT = 9066;
    /// <summary>BuildingDatabase sends 7116 with the building type and the animation value.</summary>
    public const int BUILD_ROLE_ANIM = 7116;

    /// <summary>2008 is the jump that JumpLogic handles (MessageID.JumpTo).</summary>
    public const int ID_MainMap_JumpPos = 2008;
    /// <summary>WarInfoDetailView listens to it as Command.WarReport_Detail_SC.</summary>
    public const int ID_Warinfo_Detail = 20114;

    // Formerly MessageId.
    /// <summary>ItemAccView listens to 9019: (eAccType, total, end time, callback).</summary>
    public const int ITEM_ACC_GET_PARAM = 9019;
    /// <summary>2008 is the jump that JumpLogic handles.</summary>
    public const int MSG_GAME_JUMP = 2008;
    /// <summary>SixdayDatabase sends 6073 (the event's data, optional) when it changes; SixdayRankView sends 6074 as it closes.</summary>
    public const int MSG_SIXDAY_INFO = 6073;
    public const int MSG_SIXDAY_REWARD = 6074;
    /// <summary>TechnologyDatabase sends 8037 when a research starts, ends, is cancelled or finished at once.</summary>
    public const int SC_TECHNOLOGYVIEW_REFRESH = 8037;

    // Formerly MsgID.
    /// <summary>AllianceDatabase sends 9012 whenever the invitations change.</summary>
    public const int AllianceInfoSync = 9012;
    public const int BuildForgeCancelDetail = 20302;
    public const int BuildForgeDetail = 20303;
    public const int ClearInvite = 20304;
    public const int FarorateDataResponse = 20305;
    public const int HideMainUIView = 20306;
    /// <summary>ForgeEquipItem sends it as MessageID.SHOW_PRE_EQUIP_INFO with the equipment id.</summary>
    public const int SetTempToCrt = SHOW_PRE_EQUIP_INFO;
    /// <summary>ItemAccView listens to 9019.</summary>
    public const int ShowItemAccView = 9019;
    /// <summary>ReconInfoDetailView listens to it as Dragon.TYPE.SPYED_INF.</summary>
    public const int SpyInfoDetailShow = 20307;
    /// <summary>TrackPointDatabase sends 9008 (MessageID.MESSAGE_HAS_NEW_INFO) with the ePointType.</summary>
    public const int TrackPointInvite = 9008;
    public const int TrackPointSysInfo = 20308;
    /// <summary>InformationItem (a private chat deleted) and the 2309 answer send 2300: the rows are drawn again.</summary>
    public const int TrackPointUpdate = 2300;
    public const int UserMailList = 20310;

    // Formerly MSG_ID.
    /// <summary>ChatView listens to it as MessageID.ROLLCALL_PANEL.</summary>
    public const int MSG_CHAT_SWITCH_ROLL_CALL = 20401;
    /// <summary>2008 is the jump that JumpLogic handles.</summary>
    public const int MSG_JUMP_POS_KEY = 2008;
    /// <summary>WarInfoDetailView listens to it as Command.WarReport_Detail_SC.</summary>
    public const int MSG_WAR_KNOW_VIEW_LOAD_DATA = ID_Warinfo_Detail;

    // Formerly MESSAGE_ID.
    /// <summary>MapOperate sends 8028 with the building id, alliance id and alliance name.</summary>
    public const int RESOURCECHECK_UPDATE = 8028;

    // Formerly MessageTypes.
    /// <summary>The friend views listen to 6057.</summary>
    public const int MSG_FRIEND_REFRESH_ALL = 6057;
    public const int MSG_GIFTSHOW_TIME = 20501;
    public const int MSG_MORE_FARMER_INFO = 20502;
    public const int MSG_REFRESH_TIMELIMIT_GIFT = 20503;
    public const int MSG_RESOURCE_FARMER_INFO = 20504;
    public const int MSG_SET_MAIN_BUTTONS_ACTIVE = 20505;

    // Formerly eMessageType.
    /// <summary>The jump; many callers send 2008 (JumpType, then its arguments).</summary>
    public const int JumpTo = 2008;
    public const int MAP_JUMP = JumpTo;
    /// <summary>HomeBuildLogic listens to 2006: jump to a building (type, bool).</summary>
    public const int BuildingJumpBack = 2006;
    /// <summary>HomeBuildLogic listens to 2007: jump to an empty grid (type, bool).</summary>
    public const int BuildingGridJumpBack = 2007;
    public const int MapJumpBack = MSG_SET_MAP_POS;
    /// <summary>BattleQueueItem and MapOperate send 2201 and 2202 with the BattleData.</summary>
    public const int BattleDataRenew = 2201;
    public const int BattleRecallDataRenew = 2202;
    /// <summary>Senders of 9020: (eAccType, end time).</summary>
    public const int ReqAcc = 9020;
    public const int CAMERA_VIEW_CHANGED = 1004;
    /// <summary>MapMonsterClient sends 9046 (the monster) and 9047 (x, y).</summary>
    public const int MAP_BOSS_SET_ONE_UNDER_ATTACK = 9046;
    public const int MAP_BOSS_RECALL_ARMY = 9047;
    /// <summary>MassView listens to 8014 with the MassData.</summary>
    public const int MilitaryReinforcement = 8014;
    public const int MAP_MANAGER_LOAD_FINISH = 20601;
    public const int MINIMAP_INFO_ACK = 20602;
    public const int MINIMAP_ALLIANCE_ARMY_TOGGLE_CHANAGED = 20603;
    public const int MINIMAP_ALLIANCE_TERRITORY_TOGGLE_CHANAGED = 20604;
    public const int MINIMAP_RESOURCE_TOGGLE_CHANAGED = 20605;
    public const int MarketInstallStatusChanged = 20606;
    /// <summary>MarketSelectCityView listens to 2311.</summary>
    public const int MarketSelectedCityUpdate = 2311;
    public const int MarketStart = 20608;

    // Formerly eMessage.
    /// <summary>UIManager sends 9004: (title, text, cost, action, eProperty).</summary>
    public const int MSG_COST_RES = 9004;
    /// <summary>UIManager sends 9073: (title, text, cost, action, item id).</summary>
    public const int MSG_MODIFY_REMOVE = 9073;
    /// <summary>BuildingDatabase sends 9005: (text, diamonds, action, free).</summary>
    public const int MSG_SPEED_UP = 9005;
    public const int MSG_DIALOG_ADD_TARGET_GUIDE = 20701;
    public const int OnCloseView = 20702;
    /// <summary>MissionDatabase sends 6007 (the sorted bounties) to RewardView.</summary>
    public const int OnGetMissionAll = 6007;
    public const int OnMissionComplete = 20704;
    /// <summary>The shop purchase's answer sends 6012 (the buy popups hear it too).</summary>
    public const int OnMissionbuy = 6012;

    // Formerly MessageDefine.
    public const int CLEAR_INPUT_TEXT = 20801;
    public const int REFRESH_CHAT_PANEL = 20802;
    public const int REQ_PRIVATE_OK = 20803;
    /// <summary>MapOperateView sends 2304 with the tile's name and place, to be said in the chat it opens.</summary>
    public const int REQ_PRIVATE_TIP = 2304;
    /// <summary>OtherThaneDetailView sends 7121 on Back when it was opened from a private chat.</summary>
    public const int REQ_PRIVATE_VIEW = 7121;
    /// <summary>ChatRollCallView sends it as MessageID.MSG_CHAT_SWITCH_ROLL_CALL.</summary>
    public const int ROLLCALL_PANEL = MSG_CHAT_SWITCH_ROLL_CALL;
    /// <summary>ChatExtItem and ChatFaceView send 2305 to close the face and extension panels.</summary>
    public const int SHOW_CHAT_FACE_PANEL = 2305;
    public const int SHOW_PRIVATE_CHAT = 20806;
    public const int SHOW_WORLD_OR_ALLIL_ANCE = 20807;

    // Formerly MessageName.
    public const int CS_Check_Building = 20901;
    public const int CS_Reset_Bubble = 20902;
    /// <summary>BuildingDatabase sends 9006 when the castle's state changes (built, upgraded).</summary>
    public const int MN_BuildingStateChange = 9006;
    /// <summary>HomeBuildLogic's jump to a building (2006), sent with the area id and false.</summary>
    public const int MN_CMD_CITYMAIN_VIEW_2 = BuildingJumpBack;
    /// <summary>MapSceneLogic's MSG_SET_MAP_POS: the map goes to MapDatabase.mapPosX/mapPosY.</summary>
    public const int MN_CMD_JUMP_CROSS_SERVER_VIEW = MSG_SET_MAP_POS;
    public const int MN_CMD_JUMP_XY = 20906;
    public const int UPDATE_MAP_RESOURCES = 20907;

    // Formerly MessageNum.
    /// <summary>MapGridLogic listens to 2100: (map data, added) for one tile.</summary>
    public const int MapSetMapData = 2100;
    public const int MapGridAdd_DebuffData = 21001;
    public const int Map_MapGridTerritoryRange = MSG_MAP_SHOW_TERRITORY_RANGE;
    public const int MapJumpTo = MSG_SET_MAP_POS;
    /// <summary>MapGridLogic listens to 7154 (clear every tile) and 7159 (release monster tiles).</summary>
    public const int MapClear = 7154;
    public const int MapInitMonsterListInfo = 7159;
    /// <summary>MapSceneLogic listens to 2104 (MessageID.MSG_MAP_ARMY_POS) with the BattleData.</summary>
    public const int MapJumpToBattleResult = MSG_MAP_ARMY_POS;
    /// <summary>MapDatabase.JumpOtherServerMap's jump on the same server, (JumpType.MapPos, x, y): JumpLogic's.</summary>
    public const int MapSetOperate = JumpTo;

    // Formerly MessageConst.
    /// <summary>AccountSettingsView listens to 7004 with a bool (the red point).</summary>
    public const int MESSAGE_CLIENT_SERVICE_INFO_PUSH = 7004;
    /// <summary>SystemInfoView listens to 9008 with the ePointType.</summary>
    public const int MESSAGE_HAS_NEW_INFO = 9008;
    public const int MESSAGE_POINT_CHANGE = 21101;
    /// <summary>VIPView listens to 8021.</summary>
    public const int MESSAGE_REFRESH_VIP_TEXT_CONTENT = 8021;
    public const int MESSAGE_REFRESH_VIP_BUTTON_CONTENT = 21102;
    public const int MESSAGE_SHOW_NEXT_MESSAGE = AddTipAction;

    // Formerly MsgDefines.
    /// <summary>CreateAllianceView listens to 7132 with the language index.</summary>
    public const int AllianceSelectLanguage = 7132;
    public const int AllianceSetLanguage = 21201;
    public const int DbRefreshHospital = 21202;
    public const int DeleteReportInfo = 21203;
    /// <summary>HomeBuildLogic listens to 8016: (EffectType, value, eBuildingType).</summary>
    public const int HospitalFlyIcon = 8016;
    public const int RefreshHospitalInfo = 21204;
    public const int RefreshSpyInfo = 21205;
    /// <summary>SystemInfoView listens to 2207 (an optional bool scrolls to the bottom).</summary>
    public const int RefreshSystemInfo = 2207;
    public const int RefreshWarInfoRedTips = 21206;

    // Formerly GameMsg.
    public const int MAP_SEARCH_BUY_CONDITON = 21301;
    public const int MAP_SEARCH_FREE_NUM = 21302;
    /// <summary>EmbassyDatabase sends 8013: (count, limit, sent).</summary>
    public const int MSG_ARMY_REINFORCE_COUNT_CHANGE = 8013;
    /// <summary>MapCastleArrow sends 2102.</summary>
    public const int MSG_MAP_BUILDING_ARROWTOWER_STATE = 2102;

    // Formerly GameMessage.
    public const int MSG_VER_UPDATE = 21401;

    // Formerly GameEvent.
    public const int ACTIVITY_RESPONSE = 21501;
    public const int CORRECT_LANGUAGE = 21502;
    public const int FARMER_CHANGE = 21503;
    public const int INFORMATION_LIST = 21504;
    public const int INFORMATION_NEW_MSG = 21505;
    /// <summary>TrackPointDatabase sends 9008 with the ePointType.</summary>
    public const int MAINUI_ADD_NOTIFY = 9008;
    /// <summary>PlayerDatabase and ClientReceiver send 2014 when the player's properties change.</summary>
    public const int PLAYER_INFO_CHANGE = 2014;
    public const int WAR_LISTINFO = 21506;
    public const int WAR_TYPEINFOS = 21507;

    // Formerly LocalMessage.
    public const int HideMapMoveCityView = 21601;
    public const int RemoveMapViewTouch = 21602;

    // Formerly MapEvent.
    /// <summary>MapDatabase sends it as MapInitMonsterListInfo once the attacks left and bought change (3018).</summary>
    public const int MapAttackMonsterComplete = MapInitMonsterListInfo;
    /// <summary>MapGridLogic sends 2103 (x, y) when the map centre moves.</summary>
    public const int MapClick = 2103;

    // Formerly NotifyTypes.
    public const int ChangeScenePorgress = 21801;
    /// <summary>ItemAccView listens to 9019.</summary>
    public const int HasItemAcc = 9019;
    public const int HideLevelEffect = 21802;
    public const int HideSceneEffect = 21803;
    public const int UpdateBuildingView = 21804;
    /// <summary>ClientReceiver sends 7105 (UserAddWallHpRes) and 7104 (UserResetBreakWallRes).</summary>
    public const int UserAddWallHpRes = 7105;
    public const int WallSoldiersSetRes = 7104;

    // Formerly ClientMsgList.
    /// <summary>Senders of 9020: (eAccType, end time).</summary>
    public const int AccTroopsCallback = 9020;
    public const int ConoeUpdateArmyList = 21901;
    public const int RecvFormationSoldiers = 21902;
    /// <summary>TrainSoldierView listens to 9057: (army type, number).</summary>
    public const int RefreshTeachSkill = 9057;
    public const int SetKonoeArmyTime = 21903;
    public const int UpdataBuildingTime = 21904;
    /// <summary>HomeBuildLogic listens to 8016: (EffectType, value, eBuildingType).</summary>
    public const int UpdateBuff = 8016;
    public const int UpdateTeamInfo = 21905;

    // Formerly Protocol.
    public const int PKGEMSTONE_COMBINE_RES = 22001;
    public const int PKGEMSTONE_DROPAUC_RES = 22002;
    public const int PKGEMSTONE_DROP_RES = 22003;
    /// <summary>ItemAccView listens to 9019.</summary>
    public const int SEND_ACCINFO = 9019;
    public const int SEND_ALLBATTLE = 22004;
    public const int SEND_MAP_BATTLE_RESUME = MSG_REQ_MAP_DATA;
    public const int SEND_MAP_INFO_REMOVE = 22006;
    /// <summary>FarmerItem sends it with the area id: HomeBuildLogic's 2006 (BuildingJumpBack).</summary>
    public const int SEND_MAP_JUMP_TO = BuildingJumpBack;

    // Formerly ProtoIndexDefine.
    public const int GetBuildListInfo = 22101;
    public const int GetWishPoolInfo = 22102;
    public const int WishPoolWindow = 22103;

    // Formerly MessageId_User.
    public const int RECRUIT_TIME = 22301;

    // Formerly eNotiicationName.
    /// <summary>WorldMapView listens to 9062 with a bool (a migration request is running).</summary>
    public const int MapServerMigrateing = 9062;

    // Formerly EventNotices.
    /// <summary>2008 is the jump that JumpLogic handles.</summary>
    public const int TaskSkipToMap = 2008;

    // Formerly ChatViewEvent.
    /// <summary>A tile's name and place for the chat opened on it (ChatView's REQ_PRIVATE_TIP, MapOperateView's 2304).</summary>
    public const int ChangeShowItem = REQ_PRIVATE_TIP;

    // Formerly ActionCmd.
    /// <summary>PlayerDatabase.SetCrossDoorInfo sends 7153 once the transfer door is known.</summary>
    public const int S2C_User_TransferDoor = 7153;

    // Formerly cmd.Action.
    public const int ResList_S2C_ResponseCode = 22601;
}

/// <summary>
/// Inside a View subclass the name Command is the inherited property View.Command, so those
/// callers write global::Command.
/// </summary>
public static class Command
{
    public const int MSG_ALLIANCE_RESOURCE_INFO = 22201;
    /// <summary>AllianceTechnologyDatabase sends 8017 (list, timer) and 8019 (dictionary, timer).</summary>
    public const int MSG_TECH_LIST = 8017;
    public const int MSG_TECH_REFRESH = 8019;
    /// <summary>AllianceTechItem sends it as MessageCode.MSG_UI_ALLIANCE_TECH_OPEN_DETAIL_WINDOW.</summary>
    public const int MSG_TECH_DETAIL = MessageCode.MSG_UI_ALLIANCE_TECH_OPEN_DETAIL_WINDOW;
    /// <summary>3000 closes the alliance views and returns to the main UI.</summary>
    public const int MSG_PLAYER_STATUS_NFY = 3000;
    /// <summary>UIManager.Back sends 8049 (8048, 8050) while the alliance technology (market, report) screen is up.</summary>
    public const int MSG_ESC_PROCESSIN = 8049;
    public const int MarketInfoRsp = 22204;
    public const int SpotRouteSelect = 22205;
    public const int UserMarketBookInfo = 22206;
    public const int MarketTraderInfoRsp = 8048;
    /// <summary>ItemAccView listens to 9019.</summary>
    public const int AccelerateClick = 9019;
    /// <summary>MoveCityTipView ends the move-city mode with it once the move is asked for.</summary>
    public const int MoveCity_View_Close = MessageID.HideMapMoveCityView;
    public const int System_HotUpdateInfo = 22209;
    public const int System_HotUpdateDiskSpace = 22210;
    public const int System_HotUpdateConnect = 22211;
    public const int System_SuggestUpdate = 22212;
    public const int System_Disconnect = 22213;
    public const int PlayerInfo_TalentInfo = MessageID.NetRefreashTalent;
    public const int WarReport_Detail_SC = MessageID.ID_Warinfo_Detail;
    public const int War_Report_Del_SC = 22214;
    public const int Chat_SC = 22215;
    public const int Chat_View_Del_SC = 8050;
}


// CrossServerView opens this namespace (using cmd); its id holder, cmd.Action, is now in MessageID.
namespace cmd
{
}
