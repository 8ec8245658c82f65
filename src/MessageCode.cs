/// <summary>
/// Every member is a public short constant naming a message id, fixed at compile time and small
/// enough for the two-byte id that Packet writes and PacketAttribute carries. Ids cluster in
/// feature runs, yet declaration order does not follow numeric order and a few numbers (1101, 8721,
/// 8722) belong to two names, so a new id must be checked against the whole class, not just its
/// neighbours. The closing block belongs to the local bus rather than the wire.
/// </summary>
public class MessageCode
{
    /// <summary>
    /// 1413 extends the 1400–1412 run declared further down, since declaration order has no effect
    /// on a const; written as a Packet message id it becomes the bytes 05 85.
    /// </summary>
    public const short SoldireNumReq = 1413;
    /// <summary>
    /// Declared before 2523 though larger; both belong to the 25xx run that the map block further
    /// down also draws from.
    /// </summary>
    public const short MsgWarReportListReq = 2524;
    public const short MsgWarReportTypeReq = 2523;
    /// <summary>
    /// 2307 is the one chat id declared apart from its run; with it, every number from 2301 to 2309
    /// is named.
    /// </summary>
    public const short WorldOrAllianceMsgListReq = 2307;
    /// <summary>
    /// 3205 joins the skill ids 3202–3204 and 3208 declared far below; 3206 and 3207 carry no name
    /// in this class.
    /// </summary>
    public const short SEND_USE_SKILL_REQUEST = 3205;
    /// <summary>
    /// 6001 and 6002 open a run in which every number up to 6010 is named; the forge ids continue
    /// at 6020–6027.
    /// </summary>
    public const short SEND_DEAL_EQUIP_REQUEST = 6001;
    public const short SEND_EQUIP_REQUEST = 6002;
    /// <summary>
    /// 1008 lies inside 1000–1011, a run with every number named but its members spread across the
    /// class.
    /// </summary>
    public const short SEND_UPLOAD_ICON = 1008;
    /// <summary>
    /// The talent ids are 3002–3004, declared as 3003, 3004, 3002.
    /// </summary>
    public const short REQUEST_ACTIVE_TALENT = 3003;
    public const short REQUEST_CHANGE_TALENT = 3004;
    public const short REQUEST_TALENTS = 3002;
    public const short SEND_CHANGE_FIGURE = 1007;
    /// <summary>
    /// Ranking ids take 2901–2903, declared as 2903, 2901, 2902.
    /// </summary>
    public const short REQUEST_ALLIANCE_RANK = 2903;
    public const short REQUEST_USER_RANK = 2901;
    public const short REQUEST_PRAISE_USER = 2902;
    /// <summary>
    /// 2801–2804 start the 28xx run; 2805–2809 are declared later among the map and spy ids, so all
    /// of 2801–2809 is taken.
    /// </summary>
    public const short REQUEST_INVITE_LIST = 2801;
    public const short REQUEST_FRESH_INVITE = 2802;
    public const short REQUEST_FRESH_COOLDOWN = 2803;
    public const short REQUEST_INVITE_USER = 2804;
    /// <summary>
    /// 2701–2707 are all taken by the ids declared in this stretch, which follow no numeric order.
    /// </summary>
    public const short SEND_CLEAR_TEST = 2707;
    public const short REQUEST_SERVER_TIME = 2706;
    public const short RequestNewGame = 2702;
    public const short AccountUnBind = 2703;
    public const short SwitchAccount = 2705;            //查询是否切换过账号
    public const short AccountBind = 2701;
    public const short AccountStatus = 2704;
    public const short SEND_GCMID = 2601;
    /// <summary>
    /// 8888 sits outside any run; the nearest named ids are 8870 and 8900.
    /// </summary>
    public const short RECHARGE_REQUIRE_DIAMOND = 8888;
    /// <summary>
    /// 10000 is the largest wire id in the class; as a Packet message id it is written as bytes 27
    /// 10.
    /// </summary>
    public const short GOOGLE_CONSUME_VERIFY_REQUEST = 10000;//android支付成功后客户端发送给gate要验证支付有效性
    /// <summary>
    /// 1000 is the smallest id anywhere in the class.
    /// </summary>
    public const short DEBUG_CMD = 1000;
    public const short LOGIN_ACCOUNT = 1001;
    public const short LOGIN_INFO = 1002;
    public const short OTHERLOGIN = 1005;
    public const short Error = 1006;

    /// <summary>
    /// COSTTEAM below holds the same 1101, so a receiver keyed on the number cannot tell the two
    /// apart, and one switch cannot list both as case labels.
    /// </summary>
    public const short OPENPAY = 1101;
    /// <summary>
    /// 1101–1105 are all named; 1102, 1103 and 1105 are declared further down.
    /// </summary>
    public const short BUILDCOMPLETE = 1104;

    /// <summary>
    /// Resource ids take 1201–1202 and item ids 1301–1302, the only numbers named in those
    /// hundreds.
    /// </summary>
    public const short RESOURCE_DRAW = 1201;
    public const short RESOURCE_ACC = 1202;

    public const short ITEMS_USE = 1301;
	public const short ITEM_COMBINE = 1302;

	/// <summary>
	/// 1701 and FAST_SHOP 1702 are the only 17xx ids; the later shop ids use 5001 and 5002.
	/// </summary>
	public const short BUYGOODS = 1701;

	/// <summary>
	/// From 1400 to 1413 every number is named, counting SoldireNumReq 1413 at the top of the
	/// class.
	/// </summary>
	public const short DeletePush = 1400;
    public const short TRAIN_SOLDIER = 1401;
    public const short ACC_TRAIN_SOLDIER = 1402;
    public const short CANCEL_TRAIN_SOLDIER = 1403;
    public const short REVEIVE_TRAINED_SOLDIER = 1404;
    public const short COMPLETE_TRAIN_PUSH = 1405;
    public const short SetFormation = 1406;
    public const short QueryFormation = 1407;
    public const short QueryArmyStatus = 1408;
    public const short MarchNumPush = 1409;
    public const short SoldireInfoReq = 1410;
    public const short SoldireBattlePush = 1411;
    public const short UserDisbandSoldierReq = 1412;

    /// <summary>
    /// 1601 is the only 16xx id; the wish ids declared later use 6008 and 6009.
    /// </summary>
    public const short WISHPOOL_WISH = 1601;

    public const short COSTTEAM = 1101;
    public const short BUILDREF = 1102; //建筑状态通知， FinishTime为0建造已经完成，否则为建造中

    /// <summary>
    /// With ALLIANCEHELPUPPUSH 1505, the 15xx ids fill 1501–1505.
    /// </summary>
    public const short TECHNOLOGY_UPGRADE = 1501;
    public const short TECHNOLOGY_ACCUPGRADE = 1502;
    public const short TECHNOLOGY_CANCEL = 1503;
    public const short TECHNOLOGY_COMPLETE = 1504;

    public const short ALLIANCEHELPUPPUSH = 1505;

    public const short ADD_ARROW = 1801;

    /// <summary>
    /// Counting ALLIANCE_PUSH 2000 and AllianceBuildReq 2012, every number in 2000–2012 is named;
    /// 2013, 2014 and 2018 are not.
    /// </summary>
    public const short ALLIANCE_INFO = 2001;
    public const short CREATE_ALLIANCE = 2002;
    public const short RECOMMEND_ALLIANCE = 2003;
    public const short SEARCH_ALLIANCE = 2004;
    public const short JOIN_ALLIANCE = 2005;
    public const short APPOINT_VICE_LEADER = 2006;
    public const short DEMOTED_TO_MEMBER = 2007;
    public const short TRANSFER_LEADER = 2008;
    public const short KICK_OUT_ALLIANCE = 2009;
    public const short QUIT_ALLIANCE = 2010;
    public const short REPLACE_LEADER = 2011;
    public const short ALLIANCE_SETTING = 2015;
    public const short ALLIANCE_NEWS = 2016;
    public const short ALLOW_ALLIANCE_APPLY = 2017;
    public const short ALLIANCE_NEWS_PUSH = 2019;
    public const short RECOMMEND_PLAYER_LIST = 2020;
    public const short SEARCH_PLAYER_LIST = 2021;
    public const short REFRESH_RECOMMEND_PLAYER = 2022;
    /// <summary>
    /// Help ids fill 2030–2034; the later shop, tech, box, build and resource ids run from 2041 to
    /// 2092 with gaps, such as 2088.
    /// </summary>
    public const short ALLIANCE_HELP = 2030;
    public const short ALLIANCE_HELP_LIST = 2031;
    public const short HELP_ALLIANCE_PLAYER = 2032;
    public const short PUSH_ALLIANCE_HELP_INFO = 2033;
    public const short PUSH_ALLIANCE_HELP_LIST = 2034;
    public const short ALLIANCE_PUSH = 2000;

    /// <summary>
    /// Quest ids fill 2101–2103; the two ids after them return to the 11xx and 10xx runs.
    /// </summary>
    public const short QUEST_LIST = 2101;
    public const short QUEST_DRAW = 2102;
    public const short QUEST_STATUS = 2103;
    public const short CHANGEPOS = 1105;
    public const short CHANGE_NAME = 1003;
    public const short CHANGE_ICON = 1004;
    /// <summary>
    /// Hospital ids fill 1901–1906 without a gap.
    /// </summary>
    public const short GET_HOSPITAL_STATE = 1901;                //获取医院状态
    public const short QUICK_CURE_SOLIDER = 1902;                //立即治疗
    public const short QUICK_CURE_ALL_SOLIDER = 1903;            //全部治疗
    public const short Get_AUTO_CURE_COMPLETE_SOLIDER = 1904;    //领取自动治疗完成的士兵
    public const short AUTO_CURE_PUSH = 1905;                    //治疗完成推送
    public const short HospitalChangeType = 1906;               //切换医院治疗


    public const short FAST_SHOP = 1702;                        //快速购买物资

    //2300 聊天相关
    public const short WORLDCHAT = 2301;
    public const short USERCHAT = 2302;
    public const short USERPRIVATELISTREQ = 2303;
    public const short USERONCEPRIVATEREQ = 2304;
    public const short SignReq = 2305;
    public const short AllianceAssInfoReq = 2306;
    public const short MessageReadReq = 2308;
    public const short DeleteMessageReq = 2309;

//2500 地图相关
    public const short WALLSTATUSPUSH = 2510;       //城墙状态推送 终焉之战消失
    /// <summary>
    /// The map ids are declared out of numeric order; unnamed slots between 2501 and 2565 include
    /// 2504, 2517, 2527, 2530 and 2537–2539, and MiniMapInfoReq takes 2505 further down.
    /// </summary>
    public const short OUT_FIRE = 2514;              //灭火
    public const short MODIFY_WALL = 2515;                       //夯土
    public const short QUERYMAPINFO = 2501;
    public const short LEAVEMAP = 2531;
    public const short MAPUSERPUSH = 2520;
    public const short MARCHINFOPUSH = 2521;
    public const short GOFORBATTLE = 2502;
    public const short CALLBACKMARCH = 2506;
    public const short ACCCALLBACKMARCH = 2508;
    public const short BATTLERESULTPUSH = 2509;
    public const short EXILEPUSH = 2511;
    public const short QUERYLORDINFO = 2512;
    public const short QUERYARMYINFO = 2513;
    /// <summary>
    /// Every number from 2560 to 2565 is named; MapCrossDoorPush 2565 is declared in the
    /// cross-server block near the end.
    /// </summary>
    public const short MAPRESOURCEPUSH = 2560;
    public const short MAPALLIANCEBUILDPUSH = 2561;
    public const short MapDragonNestUpdatePush = 2562;
    public const short MapWeaponUpdatePush = 2563;
    public const short MapPickResourcePush = 2564;
    public const short BATTLEITEMDELETE = 2525;
    public const short DRAWWARREPORT = 2526;
    public const short MOVECITY = 2540;
    public const short ARMYSTATUSPUSH = 2541;
    public const short REBUILDCITY = 2542;
    public const short WAR_SITUATION = 2503;
    public const short SendMilitary = 2518;
    public const short FINANCEINFO_PUSH = 2516;
    public const short AllianceRelatedBeAttackSituationReq = 2519;
    /// <summary>
    /// The ids just below, 2805–2807 and 2809, belong to the 28xx run, with 2808 named SETMSGLOCK a
    /// few lines further on.
    /// </summary>
    public const short AllianceHelpNum = 2535;                          // 联盟帮助数量
    public const short RedPointInfo = 2536;                             // 红点信息
    public const short RequestInvite = 2805;
    public const short AcceptInvite = 2806;
    public const short RefuseInvite = 2807;
    public const short AllianceMembersListReq = 2809;



    /// <summary>
    /// 8721 and 8722 are named again as UserDarkDoorInfo and UserDarkDoorBattle further down, so
    /// either name yields the same number.
    /// </summary>
    public const short UserDarkDoorInfoReq = 8721;//据点信息
    public const short UserDarkDoorBattleReq = 8722;//占领据点

    /// <summary>
    /// Every number from 2550 to 2557 is named across this group and the next.
    /// </summary>
    public const short SPYINFOREQ = 2550;
    public const short READSPYINFOREQ = 2551;
    public const short DELSPYINFOREQ = 2552;
    public const short ALLIANCECHATMSGREQ = 2553;
    public const short SETMSGLOCK = 2808;

    public const short ContributeInfoRsp = 2554;
    public const short ContributeReq = 2555;
    public const short DrawContributionReq = 2556;
    public const short RemoveCDReq = 2557;

    /// <summary>
    /// Every number from 3001 to 3027 is named, though the 30xx ids are spread over the class.
    /// </summary>
    public const short HEARTBEAT = 3001;

    /// <summary>
    /// Only GOOGLE_CONSUME_VERIFY_REQUEST, at 10000, is a larger wire id.
    /// </summary>
    public const short CommonResult = 9999;

    public const short UNLOCKGRID = 1103;        //拆分过的

    /// <summary>
    /// 3100–3103 form a run of their own, separate from 3001–3027.
    /// </summary>
    public const short QueryAssistanceRsp = 3100;        //离开联盟帮助
    public const short AssistOtherReq = 3101;    //援助其他联盟
    public const short AssistMoveBackReq = 3102; //迁回
    public const short AssistCallBackReq = 3103; //召回 所属城按召回走

    public const short DrawTax = 3005;
    public const short QueryNewbid = 3006; //查询新手营地
    public const short SetNewbie = 3007; //创建营地
    public const short QueryEmptyResource = 3008; //查询可用营地
    public const short JumpNewbie = 3009; //跳过新手引导
    public const short SetNewbieEnd = 3010; //完成新手引导
    public const short UserToGather = 3011; //自动分配
    public const short RepatriateUser = 3012; //分配玩家
    public const short GatherStatus = 3013; //集合状态
    public const short GatherDissolve = 3014; //解散集结
    public const short GatherDissolvePush = 3015; //解散集结推送
    public const short BROADBATTLE = 3016; //战斗广播
    public const short MassOver = 3025;

    public const short ReinforceStatusReq = 3026;   // 援助状态
    public const short QuerySituationNumReq = 3027; // 记录兵数

    /// <summary>
    /// 4001–4004 and ProtectInfo 4101 are the only 4xxx ids.
    /// </summary>
    public const short MissionbarInfo = 4001;
    public const short MissionbarUp = 4002;
    public const short MissionbarRef = 4003;
    public const short MissionbarComplete = 4004;

    //3017-method buy npc attack
    //3018-method March npc Status
    public const short BuyNpcAttack = 3017;
    /// <summary>
    /// With BuyNpcAttack 3017 these continue the 30xx run, which NpcItemPush through SignNumPush
    /// carry on to 3024.
    /// </summary>
    public const short MarchNpcStatus = 3018;
    public const short MapMonsterPush = 3019;//receive map monster list
    public const short QueryMonster = 3020;
    public const short ProtectInfo = 4101;//新手保护

    /// <summary>
    /// 5001 and 5002 are the only 5xxx ids.
    /// </summary>
    public const short ShopQuickBuyReq = 5001; //快速购买
    public const short ShopBuyReq = 5002;      //商店购买


    public const short NpcItemPush = 3021;  //NPC掉落宝箱
    public const short GatherNumPush = 3022; //征收次数推送
    public const short AssNumPush = 3023;   //帮助次数推送
    public const short SignNumPush = 3024;  //出征数量推送

    //联盟商店
    public const short AllianceShopInfo = 2041;
    public const short AllianceShopBuy = 2042;

    //联盟科技
    public const short AllianceTechInfo = 2051;
    /// <summary>
    /// The tech ids are 2051–2053, with the pushes at 2058 and 2059; 2054–2057 carry no name.
    /// </summary>
    public const short AllianceVote = 2052;
    public const short AllianceTechUpgrade = 2053;

    //联盟贡献推送
    public const short AllianceScorePush = 2058;
    //联盟科技推送
    public const short AllianceTechPush = 2059;

    //签到
    public const short SignListReq = 7001; // 签到列表
    /// <summary>
    /// 7001 and 7002 are the only 70xx ids.
    /// </summary>
    public const short SignRewardReq = 7002; // 签到奖励

    //交易所
    public const short DealGemstone = 6003; // 交易玉石
    /// <summary>
    /// 6003 and 6004 continue the run that SEND_DEAL_EQUIP_REQUEST and SEND_EQUIP_REQUEST start at
    /// the top.
    /// </summary>
    public const short CombineGemstone = 6004; // 组合玉石

    //英雄技能
    public const short UserSkillUpgradeReq = 3202;
    /// <summary>
    /// With SEND_USE_SKILL_REQUEST 3205 at the top, the 32xx ids are 3202–3205 and 3208.
    /// </summary>
    public const short UserSkillUpgradeSpeedReq = 3203;
    public const short UserSkillCancelUpdateReq = 3204;
    public const short UserSkillCompleteAck = 3208;

    //商城英雄之影部分
    public const short FreshEquipmentReq = 6006; //刷新 
    /// <summary>
    /// These shop ids take 6005–6007, declared as 6006, 6007, 6005.
    /// </summary>
    public const short LuckyDrawReq = 6007; //抽奖
    public const short BuyEquipmentReq = 6005;//购物

    //锻造
    public const short UserForgeInfoReq = 6020; // 查看全部锻造装备
    /// <summary>
    /// Forge ids fill 6020–6027 without a gap.
    /// </summary>
    public const short SplitEquipmentReq = 6021; //拆分装备
    public const short MaterialComBineReq = 6022; //组合材料
    public const short MaterialSplitReq = 6023; //拆分材料
    public const short ForgeEquipmentReq = 6024; //锻造装备
    public const short ForgeEquipmentSpeedReq = 6025; //锻造加速
    public const short ForgeEquipmentCancelReq = 6026; //取消锻造
    public const short ForgeEquipmentCompleteRes = 6027; //完成锻造

    //熔炼宝石
    public const short SmithGemStoneReq = 6010; //熔炼

    //好友
    public const short UserFriendInfoReq = 7101;                   //好友信息请求
    /// <summary>
    /// Friend, favourite and push ids together name every number from 7101 to 7114, so the next
    /// free number above them is 7115.
    /// </summary>
    public const short FriendApplySendReq = 7102;                   //好友申请
    public const short FriendApplyHandleReq = 7103;                   //处理好友申请
    public const short FriendSearchReq = 7104;                    //搜索好友
    public const short FriendAllianceReq = 7105;                   //联盟好友列表
    public const short FriendApplySendPush = 7111;                 //申请推送
    public const short FriendApplyHandlePush = 7112;                    //申请处理推送
    
    //邮件
    public const short USERMAILLISTREQ = 7201;
    /// <summary>
    /// Mail ids fill 7201–7205, the last one declared further down.
    /// </summary>
    public const short USERREADMAILREQ = 7202;
    public const short USERGIVEMAILREWARDREQ = 7203;
    public const short USERDELMAILREQ = 7204;
    /// <summary>
    /// These two ids sit among the mail ids but, with SmithGemStoneReq 6010 above, complete the
    /// 6001–6010 run.
    /// </summary>
    public const short WishPollFresh = 6008; //刷新心愿
    public const short Wish = 6009; //许愿
    public const short FriendDeleteReq = 7106;
    public const short FriendDeletePush = 7113;

	//VIP
	public const short UserVipInfoReq	=	7301;				//用户vip信息
	/// <summary>
	/// VIP ids fill 7301–7305.
	/// </summary>
	public const short UserVipEndRes	=	7302;				//vip时效推送
	public const short UserVipActiveRes =	7303;				//激活vip
	public const short UserVipAddExpRes =	7304;				//用户增加vip经验
	public const short StartVipGuide    =   7305;               //激活vip引导

    //交易市场
    public const short UserMarketInfoReq = 7401; //请求交易市场信息
    /// <summary>
    /// Market ids fill 7401–7412 without a gap; the transport ids follow later at 7421 and 7422.
    /// </summary>
    public const short AllianceUserListMakectInfoReq = 7402; // 请求市场中联盟人员
    public const short UserAddMakectObjListReq = 7403;//添加市场物资
    public const short UserStartMarketReq = 7404;//开始交易市场交易
    public const short UserLookMarketReq = 7405;//请求查看市场
    public const short UserFinishMarketRes = 7406;//交易结束推送
    public const short UserBuyMarketTraderReq = 7407;//购买交易
    public const short UserLookMarketMoreReq = 7408;//请求更多的市场查看信息
	public const short UserMarketAddSpeed =	7409;				//交易市场加速
	public const short UserMarketArriveOnce =  7410;			//交易市场立即到达

	public const short UserMarketTraderInfo =  7411;        //交易市场自己交易详情     
	public const short UserMarketBookInfo =  7412;      //交易市场预约详情



    //联盟建造请求
    public const short AllianceBuildInfoReq = 2080;             //请求
    /// <summary>
    /// Build ids take 2080–2087 and 2089, leaving 2088 unnamed, while AllianceBuildReq uses 2012.
    /// </summary>
    public const short AllianceBuildPutDownReq = 2081;             //放置
    public const short AllianceBuildAttStatusReq = 2082;             //请求建筑状态
    public const short AllianceBuildDelReq = 2083;             //删除
    public const short AllianceBuildArmyBackReq = 2084;             //军队回撤
    public const short AllianceBuildPlusReq = 2085;             //增兵
    public const short AllianceBuildReBuildReq = 2086;             //重建
    public const short AllianceBuildUpgradeReq = 2087;             //升级
    public const short AllianceBuildReq = 2012;                 //请求建造建筑
    public const short AllianceBuildPlusPush = 2089;                 //增兵


    //月卡
    public const short UserMonthCard = 7501;                //月卡基本信息请求
    /// <summary>
    /// 7501–7502 and the recharge ids 7601–7602 are the only ids in their hundreds.
    /// </summary>
    public const short UserGiveMonthCardReward = 7502;                //月卡领取


    //充值
    public const short UserRechargeGiftInfo = 7601;          //充值信息请求
    public const short UserShowGift = 7602;                 //显示礼包

    //联盟资源显示请求
    public const short AllianceResourceInfo = 2090;          //联盟资源显示信息请求
    /// <summary>
    /// 2090–2092 are all named, the last by SendContributeRankReq below.
    /// </summary>
    public const short AllianceResourceInfoPush = 2091;      //联盟资源显示信息推送


    //获取迷你地图信息
    public const short MiniMapInfoReq = 2505;


    /// <summary>
    /// 7701 is the only 77xx id.
    /// </summary>
    public const short GmAddResource = 7701;                     //测试资源命令

    //查询寻找时间
    public const short MapSearchTime = 2533;
    //请求寻找地图
    public const short SearchMapReq = 2532;
    //寻找时间购买
    public const short MapSearchTimeBuyReq = 2534;


    //联盟仓库     
    public const short AskAllianceDepotReq = 7801;          //请求联盟仓库 数据     
    /// <summary>
    /// Depot ids are 7801, 7802 and 7805–7807; 7803 and 7804 carry no name.
    /// </summary>
    public const short AskUserAllianceDepotReq = 7802;      //个人请求联盟仓库 数据     
    public const short AllianceDepotBackRes = 7805;         //退回仓库
    public const short AllianceDepotDailyRes = 7806;
    public const short TakeAllianceDepotDailyReq = 7807;
    //收藏好友列表 7107 收藏请求
    public const short FaroriteList = 7107;
    public const short Farorite = 7108;    //收藏动作
    public const short FaroriteRemove = 7109;  //移除好友
    public const short FaroriteStatu = 7110;   //在线离线状态           

    //联盟贡献排名
    public const short SendContributeRankReq = 2092;


    //双旦活动
    public const short SlotsInfo = 7900; 
    /// <summary>
    /// With SlotsInfo 7900 these fill 7900–7903.
    /// </summary>
    public const short PlayTurnTable = 7901; 
    public const short PlayBox = 7902;
    public const short BoxDelete = 7903;



    //六天事件活动
    public const short SixDayTask=8000;            //请求刷新
    //领取奖励
    public const short ReceiveSixDayReq=8001;   
    //活动开启请求
    public const short SixDayStartReq = 8002;
    //活动过期推送
    public const short SixDayEndPush = 8003;

    //医院伤兵数量
    public const short HospDeadMsgReq = 8100;    
    //阅读
    public const short ReadHospDeadMsgReq = 8101;
    //删除
    public const short DelHospDeadMsgReq=8102;

    /// <summary>
    /// 1009 and 1010 fall inside the 1000–1011 run.
    /// </summary>
    public const short MigrateLoginReq=1009;
    public const short MigrateMoveCityReq=1010;


    //龙
    public const short UserDragonInfoReq = 8200;//龙的基本信息 
    /// <summary>
    /// Dragon ids are 8200–8207, 8210 and 8211; 8208 and 8209 carry no name.
    /// </summary>
    public const short UserGetEggReq = 8201;//请求2个蛋
    public const short UserUseEggReq = 8202;//请求消耗蛋
    public const short UserGetDragonReq = 8203;//点击技能
    public const short UserSendDragonInfoReq = 8204;//请求龙 出征信息
    public const short UserSendDragonReq = 8205;//请求龙出征
    public const short UserDelDragonReq = 8206;//请求弃养
    public const short UserUseEggNowReq = 8207;//请求立即孵蛋
    public const short UserUseEggPush = 8210;               //孵化推送
    public const short UserSendEggPush = 8211;              //赠送推送

    //查询请求
    public const short CheckPlayerInfo = 1121;                   //请求查询


    /// <summary>
    /// 1121 and 1122 are the only 112x ids.
    /// </summary>
    public const short ChangeSign = 1122;//更改签名

    /// <summary>
    /// 8301–8304 are all named; the activity ids after them resume at 8311.
    /// </summary>
    public const short UserFestlActivityReq = 8301;//节日活动
    public const short FestlActivityChangeRes = 8302;//节日活动推送
    public const short UserFestlActivityGiveReward = 8303;//节日活动领取


    public const short ClearRedPointReq = 8304;//清除红点

    /// <summary>
    /// 1011 is the top of the 1000–1011 run.
    /// </summary>
    public const short BindingInviteRes = 1011; //邀请确认(有人邀请你绑账号)

    /// <summary>
    /// 8401–8403 are the only 84xx ids.
    /// </summary>
    public const short UserInviteInfoReq = 8401; //玩家邀请信息
    public const short UserInviteAllReq = 8402; //所有可领取记录
    public const short UserInviteGetReq = 8403; //一键获取可领取记录


    //军魂之塔
    public const short UserApparatusInfo = 8501; //军魂之塔信息请求
    /// <summary>
    /// Every number from 8501 to 8510 is named; weapon attack ids resume at 8520 and 8521.
    /// </summary>
    public const short UserMakeApparatus = 8502; //制造一级武器
    public const short UserAddMakeApparatus = 8503; //添加制造时间
    public const short UserUpLvApparatus = 8504; //武器升级
    public const short UserAddUpLvApparatus = 8505; //添加升级等级时间
    public const short UserApparatusOverRes = 8506; //军魂之塔制造推送
    public const short UserCancelMakeApparatusReq = 8507; //取消制作
    public const short UserCancelUpLvApparatusReq = 8508; //取消升级

    public const short UserAddWeaponRecoveReq = 8509; //增加恢复率
    public const short UserWeaponBreakRes = 8510; //武器破坏通知

    public const short WeaponAtkCastleReq = 8520; //武器攻击城市
    public const short StopWeaponAtkCastleReq = 8521; //取消武器攻击城市

    //军令
    public const short UserWallSoldierInfoReq = 8701; //城墙士兵信息请求
    /// <summary>
    /// The 87xx ids form short runs with gaps: 8701–8704, 8711–8715, 8721–8722, 8750 and 8760–8763.
    /// </summary>
    public const short UserWallSoldierChangeReq = 8702; //城墙士兵改变请求
    public const short UserResetBreakWallReq = 8703; //还原城墙  
    public const short UserAddWallHpReq = 8704; //增加城墙血量  

    //大本科技
    public const short UserBuildTechnfoReq = 8711;//科技基本信息
    public const short UserBuildTechUpgradeReq = 8712;//科技升级
    public const short UserBuildTechUpgradeSpeedReq = 8713;//科技加速
    public const short UserBuildTechCancelUpdateReq = 8714;//科技取消
    public const short UserBuildTechCompleteRes = 8715;//科技完成
    //据点
    public const short UserDarkDoorInfo = 8721;//据点信息
    public const short UserDarkDoorBattle = 8722;//占领据点

    //交易市场:运输
    public const short TransportInfoReq = 7421; //运输信息请求
    public const short TransportReq = 7422; //运输请求

    //清楚战报接口
    public const short WarReportClearReq = 2528; //清除全部战报接口
    //战报重点
    public const short WarReportBattleDetailReq = 2529; //战报重点


    //王城属性 推送
    public const short UserPropertyPush = 8750; //王城属性 推送

    //联盟宝箱
    public const short AllianceBoxInfoReq = 2061; //联盟宝箱信息
    /// <summary>
    /// Box ids fill 2061–2063, between the tech pushes at 2059 and the build ids from 2080.
    /// </summary>
    public const short AllianceBoxGiveRewardReq = 2062; //联盟宝箱奖励
    public const short AllianceBoxDelReq = 2063; //联盟宝箱删除

    //农场开启
    public const short UserFarmerNumReq = 8760; // 农场信息请求
    /// <summary>
    /// 8760–8763 are all named, 8763 being UserGetAreaFarmerReq a few lines down.
    /// </summary>
    public const short UserFarmerWorkReq = 8761; //区域农场开启请求
    public const short UserChangeFarmerTeamReq = 8762; //修改农场队伍
    //资源征收
    public const short UserBattleMarchListReq = 2522; //战斗队列数据请求
    public const short BattleNumInfoReq = 2507; //战斗次数数据请求

    //医疗帐篷
    public const short MadicalTentAttributeTypeReq = 8870; //兵种类型数据请求

    public const short UserGetAreaFarmerReq = 8763; //区域农场开启请求

    public const short UserMailSendReq = 7205; //发送邮件
    //活动
    public const short UserActivityReq = 8311; //活动入口

    /// <summary>
    /// The activity ids 8311–8325 are declared out of order, leave 8319 unnamed and place 8325 in
    /// the cross-server block.
    /// </summary>
    public const short ActivityChangeRes = 8312; //活动推送
    public const short ActivityInfoReq = 8313;  //活动信息
    public const short ActivityReceiveRewardReq = 8314;  //活动领取 

    public const short ActivityStartCommandReq = 8315; //活动启动


    /// <summary>
    /// Between 8900 and 8960 the ids step by tens: 8900, 8910, 8920, 8930–8933, 8940–8941, 8950 and
    /// 8960.
    /// </summary>
    public const short ClientStatueReq = 8900; //跳转按钮 
    public const short ActivityTaskReq = 8316;

    public const short ActivityTaskHandlerReq = 8322;
    public const short ActivityMyTaskReq = 8318;
    public const short ActivityAcceptReq = 8317;
    public const short ActivityReceiveAwardReq = 8320;

    public const short ActivityRankReq = 8321;
    public const short ActivityMainShowReq = 8323;
    public const short ActivityCrossRankReq = 8324;

    //限时礼包
    public const short TimeGiftInfoReq = 8910; //限时礼包请求

    //领主升级礼包
    public const short LordUpLevelRewardRes = 8920; //领主升级礼包推送
    //自定义小队
    public const short TrainLegionInfoReq = 8930;
    public const short SetTrainLegionSoldiersReq = 8931;
    public const short SetTrainLegionSateReq = 8932;
    public const short pushTrainLegionInfo = 8933; //推送小队状态

    /// <summary>
    ///*********跨服活动**********
    /// </summary>
    public const short CreateCrossDoorReq = 8940;               //创建门
    public const short CrossUserResourceChangeRes = 8941;       //资源变更推送
    public const short MapCrossDoorPush = 2565;                 //跨服城变化
    public const short CrossGoForBattle = 8950;                 //出征
    public const short ActivityCrossHistoryRankReq = 8325;                 //跨服排行榜


    /// <summary>
    ///*********其他**********
    /// </summary>
    public const short SearchUserByBattleReq = 7114;        //战报跳转用户信息
    public const short MapMonsterRefreshReq = 8960;        //地图怪物刷新，需要5分钟延迟


    // Ids of the local Message bus (Message.instance), not of the wire. Where a listener or a
    // sender of the same event writes a number, the constant takes that number; the bus is a
    // separate space from the wire ids above, so 2008 and 3002 here do not mean TRANSFER_LEADER
    // or REQUEST_TALENTS.
    public const short MESSAGE_MOVING_CHANGED = 22701;
    /// <summary>
    /// These ids reach 22706, within the 32767 ceiling of a short, and 22704 carries no name; each
    /// const is copied into its uses at compile time, so no value can change at run time.
    /// </summary>
    public const short MSG_BACKAGE_TAB_SEL = 22702;
    public const short MSG_GUIDE_HIDE = 22703;
    /// <summary>
    /// Neither 9022 nor 9023 is also a wire id in this class.
    /// </summary>
    public const short MSG_ITEM_CHANGE = 9022;      //ItemDatabase: items gained
    public const short MSG_ITEM_RECV = 9023;        //ItemDatabase: one item used up (row index)
    public const short MSG_MAPJUMP = 2008;          //the jump JumpLogic handles
    public const short MSG_SC_ALLIANCE_NEWS_INFO = 3002;        //AllianceNewsInfo, as the member views read it
    /// <summary>
    /// Unlike 3002 and 3003, 3000 has no wire name in this class.
    /// </summary>
    public const short MSG_SC_GET_ALLIANCE_INFO_RESULT = 3000;  //closes the alliance views
    /// <summary>
    /// 3003 equals REQUEST_ACTIVE_TALENT as well; the separation noted above applies.
    /// </summary>
    public const short MSG_SC_HAVE_ATTACK_WAR_URGENCE = 3003;  //MilitaryDatabase: an alliance member is attacked
    /// <summary>
    /// No wire id shares 7134; the friend ids stop at 7114.
    /// </summary>
    public const short MSG_SC_HAVE_MASS_ASSIGN = 7134;          //MilitaryDatabase: rally and reinforcement counts
    public const short MSG_SC_UPDATE_ALLIANCE_INFO = 22705;
    public const short MSG_UI_ALLIANCE_TECH_OPEN_DETAIL_WINDOW = 22706;
}
