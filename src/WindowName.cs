using UnityEngine;

/// <summary>
/// 界面的名称
/// </summary>
public class WindowName 
{
	/// <summary>
	/// 1、loading视图（转圈圈的菊花）置顶显示
	/// </summary>
	public const string WaitView = "WaitView";
	/// <summary>
	/// 作用——通讯等待界面更加通用化一点,
	/// 因为之前用的waitview在grid上，很难再action的down上控制
	/// 原来的waiview不大去动他，有些地方还是可以用的
	/// </summary>
	public const string WaitCommonView = "WaitCommonView";

	/// <summary>
	/// 加载进度页面（资源）加载数据的进度
	/// </summary>
	public const string LoadingView = "LoadingView";

	///登录界面
	public const string LoginView = "LoginView";

	/// <summary>
	/// 切换场景的过渡视图
	/// </summary>
	public const string ChangeSceneView = "ChangeSceneView";

	/// <summary>
	/// 聊天界面
	/// </summary>
	public const string ChatView = "ChatView";

	/// <summary>
	/// UI主界面
	/// </summary>
	public const string MainUIView = "MainUIView";

    /// <summary>
    /// 跨服界面
    /// </summary>
    public const string CrossServerView = "CrossServerView";

	/// <summary>
	/// 建筑物窗口
	/// </summary>
	public const string BuildingView = "BuildingView";

	/// <summary>
	/// 加速升级提示
	/// </summary>
	public const string SpeedUpTipView = "SpeedUpTipView";

	/// <summary>
	/// 资源不足提示购买
	/// </summary>
	public const string BuyLackPropertyView = "BuyLackPropertyView";

	/// <summary>
	/// 迁移城堡
	/// </summary>
	public const string MapMoveCityView = "MapMoveCityView";

	/// <summary>
	/// 地图中间的联盟据点
	/// </summary>
	public const string MapAllianceBuildView = "MapAllianceBuildView";

	/// <summary>
	/// 地图中间进行的操作
	/// </summary>
	public const string MapOperateView = "MapOperateView";

	/// <summary>
	/// 钻石不足提示购买
	/// </summary>
	public const string LackDiamondTipView = "LackDiamondTipView";

	/// <summary>
	/// 地图查找UI
	/// </summary>
	public const string MapFindView = "MapFindView";

	/// <summary>
	/// 战斗详情
	/// </summary>
	public const string BattleDetailsView = "BattleDetailsView";

	/// <summary>
	/// 战斗召回
	/// </summary>
	public const string BattleRecallView = "BattleRecallView";

	/// <summary>
	/// 战斗界面
	/// </summary>
	public const string BattleView = "BattleView";

	/// <summary>
	/// 急行军加速
	/// </summary>
	public const string BattleAccView = "BattleAccView";

	/// <summary>
	/// 战斗队列
	/// </summary>
	public const string BattleQueueView = "BattleQueueView";

	/// <summary>
	/// 资源说明UI
	/// </summary>
	public const string MapResExplainView = "MapResExplainView";

	/// <summary>
	/// 资源采集UI
	/// </summary>
	public const string MapResCollectView = "MapResCollectView";

	/// <summary>
	/// 侦查
	/// </summary>
	public const string SpyView = "SpyView";

	/// <summary>
	/// 侦查野怪
	/// </summary>
	public const string SpyPVEView = "SpyPVEView";
	/// <summary>
	/// pve战斗结果
	/// </summary>
	public const string PVEBattleReport = "PVEBattleReport";

	/// <summary>
	/// 信息邮件
	/// </summary>
	public const string InformationView = "InformationView";

	/// <summary>
	/// 信息侦查
	/// </summary>
	public const string InvestigationView = "InvestigationView";

	/// <summary>
	/// 联盟奖励界面
	/// </summary>
	public const string InfoAlliInviteView = "InfoAlliInviteView";

	/// <summary>
	/// 战报详情
	/// </summary>
	public const string WarInfoView = "WarInfoView";

	/// <summary>
	/// 军情信息
	/// </summary>
	public const string MilitaryInfoView = "MilitaryInfoView";

	/// <summary>
	/// 队列侦查信息
	/// </summary>
	public const string ReconInfoDetailView = "ReconInfoDetailView";

	/// <summary>
	/// 加入联盟界面
	/// </summary>
	public const string JoinAllianceView = "JoinAllianceView";

	/// <summary>
	/// 通用提示界面
	/// </summary>
	public const string TipView = "TipView";

	/// <summary>
	/// 成就界面
	/// </summary>
	public const string TaskView = "TaskView";

	/// <summary>
	/// 背包界面
	/// </summary>
	public const string BackageView = "BackageView";

	/// <summary>
	/// 使用物品界面
	/// </summary>
	public const string UseItemView = "UseItemView";

	/// <summary>
	/// 物品详情
	/// </summary>
	public const string ItemDetailsView = "ItemDetailsView";

	/// <summary>
	/// 加速物品
	/// </summary>
	public const string ItemAccView = "ItemAccView";

	/// <summary>
	/// 联盟福利界面
	/// </summary>
	public const string AllianceWealView = "AllianceWealView";

	/// <summary>
	/// 跑马灯入口界面
	/// </summary>
	public const string SystemTipsView = "SystemTipsView";

	/// <summary>
	/// 大使馆界面
	/// </summary>
	public const string EmbassyView = "EmbassyView";

	//---------------------------------------------------
	//     大使馆界面的那几个
	/// <summary>
	/// 送出援军
	/// </summary>
	public const string SendReinforcementView = "SendReinforcementView";

	/// <summary>
	/// 集结时间
	/// </summary>
	public const string MassTimeView = "MassTimeView";

	/// <summary>
	/// 集结界面
	/// </summary>
	public const string MassView = "MassView";

	/// <summary>
	/// 解锁空地
	/// </summary>
	public const string UnlockGridView = "UnlockGridView";

	/// <summary>
	/// 移城消耗提示
	/// </summary>
	public const string MoveCityTipView = "MoveCityTipView";

	/// <summary>
	/// 合成界面
	/// </summary>
	public const string CompoundView = "CompoundView";

	/// <summary>
	/// 账号设置界面
	/// </summary>
	public const string AccountSettingsView = "AccountSettingsView";

	/// <summary>
	/// 领主详情界面
	/// </summary>
	public const string ThaneDetailView = "ThaneDetailView";

	/// <summary>
	/// 部队详情界面
	/// </summary>
	public const string TroopDetailsView = "TroopDetailsView";

	//----------------------------------------------------
	//  有关财政的

	/// <summary>
	/// 财政
	/// </summary>
	public const string RevenueView = "RevenueView";

	/// <summary>
	/// 签到
	/// </summary>
	public const string ContinueSignInView = "ContinueSignInView";

	//-----------------------------------------------------
	//领主相关

	/// <summary>
	/// 系统消息
	/// </summary>
	public const string SystemInfoView = "SystemInfoView";

	/// <summary>
	/// 系统消息详情
	/// </summary>
	public const string SystemInfoDetailsView = "SystemInfoDetailsView";

	/// <summary>
	/// 更换领主头像
	/// </summary>
	public const string ThaneChangeIconView = "ThaneChangeIconView";

	/// <summary>
	/// 领主天赋界面
	/// </summary>
	public const string ThaneTalentView = "ThaneTalentView";

	/// <summary>
	/// 设置部队界面
	/// </summary>
	public const string SetTroopView = "SetTroopView";

	/// <summary>
	/// 联盟成员的天赋界面
	/// </summary>
	public const string OtherThaneTalentView = "OtherThaneTalentView";

	/// <summary>
	/// 联盟成员信息
	/// </summary>
	public const string OtherThaneDetailView = "OtherThaneDetailView";
	//-------------------------------------------------------
	//联盟

	/// <summary>
	/// 联盟
	/// </summary>
	public const string AllianceView = "AllianceView";

	/// <summary>
	/// 联盟
	/// </summary>
	public const string OtherAllianceView = "OtherAllianceView";

	/// <summary>
	/// 引导对话系统
	/// </summary>
	public const string GuideDialogView = "GuideDialogView";
	
	/// <summary>
	/// 对话系统
	/// </summary>
	public const string DialogView = "DialogView";

	/// <summary>
	/// 跳过引导界面
	/// </summary>
	public const string GuideSkipView = "GuideSkipView";
	
	/// <summary>
	/// 建筑移动选框界面
	/// </summary>
	public const string BuildChangePosView = "BuildChangePosView";
	
	/// <summary>
	/// 野怪详情
	/// </summary>
	public const string MapMonsterView = "MapMonsterView";
	
	/// <summary>
	/// 巨龙巢穴详情
	/// </summary>
	public const string MapGreatDragonView = "MapGreatDragonView";
	
	/// <summary>
	/// 小地图
	/// </summary>
	public const string MiniMapView = "MiniMapView";
	
	/// <summary>
	/// 世界地图
	/// </summary>
	public const string WorldMapView = "WorldMapView";
	
	/// <summary>
	/// 购买商品
	/// </summary>
	public const string UIBuyGoodsView = "UIBuyGoodsView";

	/// <summary>
	/// 商城主界面
	/// </summary>
	public const string ShopView = "ShopView";

	/// <summary>
	/// 购买礼包详情界面
	/// </summary>
	public const string GiftDetailsView = "GiftDetailsView";

	/// <summary>
	/// 礼包成就
	/// </summary>
	public const string GiftAchievementView = "GiftAchievementView";

	//-------------------[商城模块]-----------------------

	/// <summary>
	/// 联盟商店界面
	/// </summary>
	public const string AllianceShopView = "AllianceShopView";

	/// <summary>
	/// 抽奖界面
	/// </summary>
	public const string RewardView = "RewardView";

	/// <summary>
	/// 购买钻石 获取道具
	/// </summary>
	public const string UIGetPropView = "UIGetPropView";

	/// <summary>
	/// 购买后弹出的提示窗口（已经使用）
	/// </summary>
	public const string TipMessageView = "TipMessageView";

	//-------------------------------------------------

	/// <summary>
	/// 快捷商店
	/// </summary>
	public const string FastShopView = "FastShopView";

	/// <summary>
	/// 加成员－按钮
	/// </summary>
	public const string AddAllianceMemView = "AddAllianceMemView";

	/// <summary>
	/// 好友界面
	/// </summary>
	public const string FriendView = "FriendView";

	/// <summary>
	/// 装备界面
	/// </summary>
	public const string EquipmentView = "EquipmentView";

	/// <summary>
	/// 装备详情界面
	/// </summary>
	public const string EquipmentDetailView= "EquipmentDetailView";

	/// <summary>
	/// 账户查看详细内容
	/// </summary>
	public const string AccountDetailsSetting = "AccountDetailsSetting";

	/// <summary>
	/// 道具扩充界面
	/// </summary>
	public const string ItemIncreaseView = "ItemIncreaseView";

	/// <summary>
	/// 宝石界面
	/// </summary>
	public const string GemstoneView = "GemstoneView";

	/// <summary>
	/// 联盟科技界面
	/// </summary>
	public const string AllianceTechnologyView = "AllianceTechnologyView";

	/// <summary>
	/// 管理界面
	/// </summary>
	public const string AllianceManageView = "AllianceManageView";

	/// <summary>
	/// 资源界面
	/// </summary>
	public const string ResourceTitleView = "ResourceTitleView";

	/// <summary>
	/// 更换宝石
	/// </summary>
	public const string ChangeGemstoneView = "ChangeGemstoneView";

	/// <summary>
	/// 领主技能界面
	/// </summary>
	public const string ThaneSkillView = "ThaneSkillView";

	/// <summary>
	/// 领主技能使用界面
	/// </summary>
	public const string ThaneSkillUseView = "ThaneSkillUseView";

	/// <summary>
	/// 合成界面
	/// </summary>
	public const string ComposeView = "ComposeView";

	/// <summary>
	/// 铁匠铺界面
	/// </summary>
	public const string BlacksmithView = "BlacksmithView";

	///<summary>
	///祈愿池界面
	///</summary>
	public const string WishPoolView = "WishPoolView";
	/// <summary>
	/// 联盟莱迪
	/// </summary>
	public const string AllianceConstructView = "AllianceConstructView";
	/// <summary>
	///	联盟建筑升级
	/// </summary>
	public const string AllianceBuildLevelUpView = "AllianceBuildLevelUpView";

	/// <summary>
	/// 联盟建筑详情
	/// </summary>
	public const string AllianceBuildDestailView = "AllianceBuildDestailView";

	/// <summary>
	/// 联盟建筑功能
	/// </summary>
	public const string AllianceBuildFunctionView = "AllianceBuildFunctionView";

    /// <summary>
    /// 联盟建筑功能
    /// </summary>
    public const string UIBuyWeaponView = "UIBuyWeaponView";

	/// <summary>
	/// 联盟建筑功能
	/// </summary>
	public const string UIBuyBoxView = "UIBuyBoxView";

	/// <summary>
	/// 看看界面
	/// </summary>
	public const string StorageBoxView = "StorageBoxView";

	//-----------------------------------------

	/// <summary>
	/// VIP界面
	/// </summary>
	public const string VIPView = "VIPView";

	/// <summary>
	/// VIPChargeView has no summary of its own and sits next to VIPView in the VIP group. As with
	/// every key in this class, its string is the field name spelled out, so a search for either
	/// finds the other. Each key is a const string, so it can serve as a switch case label or an
	/// attribute argument. Its text is copied into calling code at compile time, so an edited
	/// string reaches only code built after the edit.
	/// </summary>
	public const string VIPChargeView = "VIPChargeView";

	/// <summary>
	/// 市场界面
	/// </summary>
	public const string MarketView = "MarketView";
	
	/// <summary>
	/// 商人界面
	/// </summary>
	public const string MarketBusinessManView = "MarketBusinessManView";
	
	/// <summary>
	/// 交易界面选择球数界面
	/// </summary>
	public const string MarketSelectCityView = "MarketSelectCityView";
	
	/// <summary>
	/// 交易中的商队详情界面
	/// </summary>
	public const string MarketDetailsView = "MarketDetailsView";

	/// <summary>
	/// 充值
	/// </summary>
	public const string RechargeView = "RechargeView";
	
	/// <summary>
	/// 测试充值界面
	/// </summary>
	public const string RechargeTestView = "RechargeTestView";

	//--------------------------------------------------

	/// <summary>
	/// 联盟礼物
	/// </summary>
	public const string AllianceGiftView = "AllianceGiftView";
	
	//------------------------------------------------

	/// <summary>
	/// 聊天消息中的扩展消息
	/// </summary>
	public const string ChatExtMsgView = "ChatExtMsgView";
	
	/// <summary>
	/// 聊天消息中的广播消息
	/// </summary>
	public const string ChatNoticeView = "ChatNoticeView";
	
	//-----------------------------------------------

	/// <summary>
	/// 联盟仓库(已经作废)
	/// </summary>
	public const string AllianceWarehouseView = "AllianceWarehouseView";
	
	/// <summary>
	/// 联盟仓库的操作界面(已经作废)
	/// </summary>
	public const string WarehouseOperateView = "WarehouseOperateView";
	
	/// <summary>
	/// 增益查看(已经作废)
	/// </summary>
	public const string WarehouseInterestView = "WarehouseInterestView";

	//------------------------------------------------------------

	/// <summary>
	/// 联盟资源宝库
	/// </summary>
	public const string AllianceResourceView = "AllianceResourceView";
	
	/// <summary>
	/// 联盟资源宝库（查看本委外，和他委的存储资源）
	/// </summary>
	public const string AllianceResourceCheckView = "AllianceResourceCheckView";
	
	/// <summary>
	/// 资源宝库的操作界面
	/// </summary>
	public const string ResourceOperateView = "ResourceOperateView";

	//---------------------------------

	/// <summary>
	/// 搜索界面（备用）
	/// </summary>
	public const string SearchView = "SearchView";

	/// <summary>
	/// 联盟bang bang bang
	/// </summary>
	public const string AllianceDonateView = "AllianceDonateView";

	/// <summary>
	/// 抽卡集卡册
	/// </summary>
	public const string CollectionFolderView = "CollectionFolderView";

	/// <summary>
	/// 联盟成员---欢迎你新人==入盟放奖励
	/// </summary>
	public const string FristJoinAllianceView = "FristJoinAllianceView";

	/// <summary>
	/// 远征奖励界面
	/// </summary>
	public const string SixDayView = "SixDayView";
	
	//--------------------------------------------------

	/// <summary>
	/// 幸运宝箱界面-远征（ｖ１。５）
	/// </summary>
	public const string LuckyBoxesView = "LuckyBoxesView";
	
	/// <summary>
	/// 幸运宝箱界面-奖励
	/// </summary>
	public const string LuckyRewardView = "LuckyRewardView";
	
	//--------------------------------------------------

	/// <summary>
	/// C.C点详情
	/// </summary>
	public const string AllianceCofCDetailsView = "AllianceCofCDetailsView";

	/// <summary>
	/// 联盟建筑解锁
	/// </summary>
	public const string AllianceBuildExplainView = "AllianceBuildExplainView";


    /// <summary>
    /// 建设中的建筑
    /// </summary>
    public const string ConstructionView = "ConstructionView";

    /// <summary>
    /// 二级建造界面
    /// </summary>
    public const string BuildingConstructionSecView = "BuildingConstructionSecView";

    /// <summary>
    /// 建筑升级界面
    /// </summary>
    public const string BuildingLevelUpView = "BuildingLevelUpView";

	/// <summary>
	/// 建筑详情界面
	/// </summary>
	public const string BuildingDetailsView = "BuildingDetailsView";

	/// <summary>
	/// 建筑详情界面2
	/// </summary>
	public const string BuildingInfoView = "BuildingInfoView";

	/// <summary>
	/// 远征帮助界面
	/// </summary>
	public const string SixDayHelpView = "SixDayHelpView";
	
	/// <summary>
	/// 远征排行
	/// </summary>
	public const string SixDayRank = "SixDayRank";
	
	//---------------------------
	/// <summary>
	/// 医院信息
	/// </summary>
	public const string HospitalInfoView = "HospitalInfoView";

	/// <summary>
	/// 医院详细信息
	/// </summary>
	public const string HospitalInfoDetailsView = "HospitalInfoDetailsView";
	//----------------------------
	/// <summary>
	/// 黑暗之地
	/// </summary>
	public const string MapBlackLandView = "MapBlackLandView";
	
	//-----------------------------
	/// <summary>
	/// 龙之巢穴
	/// </summary>
	public const string DragonBuffView = "DragonBuffView";
	/// <summary>
	/// 龙之巢穴增益
	/// </summary>
	public const string DragonGiveView = "DragonGiveView";

	//-------------------------------
	/// <summary>
	/// 节点服发布-转服
	/// </summary>
	public const string ServerChangeView = "ServerChangeView";
	
	/// <summary>
	/// PersonalInfoView follows ServerChangeView without a summary. The key is the identifier
	/// itself. A new entry must not reuse the exact text of another constant, or the two names stop
	/// being distinguishable by value even though the fields differ.
	/// </summary>
	public const string PersonalInfoView = "PersonalInfoView";
	
	/// <summary>
	/// 联盟Boss Reboot
	/// </summary>
	public const string AssistanceView = "AssistanceView";
	
	/// <summary>
	/// UnlockNewBuilding
	/// </summary>
	public const string UnlockNewBuildingView = "UnlockNewBuildingView";

	/// <summary>
	/// 医院界面-医治-出兵
	/// </summary>
	public const string HospitalView = "HospitalView";

	/// <summary>
	/// 宝箱界面
	/// </summary>
	public const string UIBoxView = "UIBoxView";
	
	/// <summary>
	/// 商人详情
	/// </summary>
	public const string MarketBusinessManInfoView = "MarketBusinessManInfoView";
	
	/// <summary>
	/// 每日任务奖励
	/// </summary>
	public const string DailyTaskAwardView = "DailyTaskAwardView";

	/// <summary>
	/// 领取1级龙之巢穴界面
	/// </summary>
	public const string AcceptDragonView = "AcceptDragonView";

	/// <summary>
	/// 战斗结果文字界面
	/// </summary>
	public const string BlackView = "BlackView";

	/// <summary>
	/// ThaneLevelUpRewardView keeps the Thane spelling used by ThaneDetailView, ThaneTalentView and
	/// the other Thane keys. Several keys in this class are close but distinct strings, for example
	/// CompoundView and ComposeView, MassView and MassInfoView, SixDayRank and SixdayRankView. Pick
	/// the exact constant rather than retyping a similar literal.
	/// </summary>
	public const string ThaneLevelUpRewardView = "ThaneLevelUpRewardView";
	
	/// <summary>
	/// StartAnimView has no summary. Its value matches the field name like the rest, so renaming
	/// the field without changing the string leaves the key as it was.
	/// </summary>
	public const string StartAnimView = "StartAnimView";
	
	/// <summary>
	/// ActivityListView has no summary. Its string is distinct from every other key shown here, as
	/// each entry's string is.
	/// </summary>
	public const string ActivityListView = "ActivityListView";

	/// <summary>
	/// ChristmasView is paired with ChristmasTipView below, which its line comment describes as a
	/// character tip. The two are separate keys with separate strings, so opening one never implies
	/// the other through the key alone.
	/// </summary>
	public const string ChristmasView = "ChristmasView";
	
	//人物提示
	public const string ChristmasTipView = "ChristmasTipView";

	/// <summary>
	/// 地图迷雾
	/// </summary>
	public const string FogView = "FogView";

	/// <summary>
	/// GetSlgInfoTipView keeps the letters Slg exactly as written, with that capitalisation. A
	/// literal typed elsewhere with other casing is a different string.
	/// </summary>
	public const string GetSlgInfoTipView = "GetSlgInfoTipView";

	/// <summary>
	/// 轮盘抽奖界面
	/// </summary>
	public const string GetPropsView = "GetPropsView";

	/// <summary>
	/// FlyItemView has no summary. The value is the field name, like every constant in this class.
	/// </summary>
	public const string FlyItemView = "FlyItemView";

	/// <summary>
	/// 邀请码
	/// </summary>
	public const string FBInviteView = "FBInviteView";

	/// <summary>
	/// 邀请码记录
	/// </summary>
	public const string FBInviteRecordView = "FBInviteRecordView";


	/**以下为c战相关界面**/

	/// <summary>
	/// 战况界面
	/// </summary>
	public const string WarInfoListView = "WarInfoListView";

	/// <summary>
	/// 详细战报
	/// </summary>
	public const string WarInfoDetailView = "WarInfoDetailView";

	/// <summary>
	/// 帮助界面
	/// </summary>
	public const string HelpView = "HelpView";

	/// <summary>
	/// 邀请界面
	/// </summary>
	public const string FBInviteDestailsView = "FBInviteDestailsView";

	/// <summary>
	/// 巨龙巢穴详情
	/// </summary>
	public const string DragonNestExplainView = "DragonNestExplainView";

	/// <summary>
	/// 加速建筑时间界面
	/// </summary>
	public const string BuyQueueTimeView = "BuyQueueTimeView";

	/// <summary>
	/// 军械广场界面
	/// </summary>
	public const string SiegeSquareView="SiegeSquareView";
	
	//--------------------------------------------------城门界面
	/// <summary>
	/// 城门攻防
	/// </summary>
	public const string CastleDefenceView="CastleDefenceView";
	/// <summary>
	/// 城门攻防
	/// </summary>
	public const string CityDefenceView="CityDefenceView";
	
	//---------------------------------------------------外出
	/// <summary>
	/// 外出
	/// </summary>
	public const string GoOutView="GoOutView";
	//---------------------------------------------------训练
	/// <summary>
	/// 训练士兵
	/// </summary>
	public const string TrainSoldierView="TrainSoldierView";
	//--------------------------------------------------科技
	/// <summary>
	/// 科技
	/// </summary>
	public const string TechnologyView="TechnologyView";
//--------------------------------------------------公告界面
	/// <summary>
	/// 对话界面
	/// </summary>
	public const string NoticeDialogView="NoticeDialogView";
//测试UI
	public const string OtherInfoView="OtherInfoView";
    /// <summary>
    /// 资源运输界面
    /// </summary>
    public const string ResourceTransportView = "ResourceTransportView";

    /// <summary>
    /// 联盟极速
    /// </summary>
    public const string AllianceListView = "AllianceListView";

    //--------------------------------装备相关界面
    /// <summary>
    /// 装备商店
    /// </summary>
    public const string EquipShopView = "EquipShopView";

    /// <summary>
    /// 选择装备
    /// </summary>
    public const string EquipSelectEquipView = "EquipSelectEquipView";

    /// <summary>
    /// 装备锻造
    /// </summary>
    public const string EquipmentForgeView = "EquipmentForgeView";

    /// <summary>
    /// 材料合成
    /// </summary>
    public const string MaterialCombineView = "MaterialCombineView";

    /// <summary>
    /// 装备分解
    /// </summary>
    public const string EquipmentDecomposeView = "EquipmentDecomposeView";

    /// <summary>
    /// 装备套装一览表
    /// </summary>
    public const string EquipSuitView = "EquipSuitView";

    //--------------------------------------------（军备商店里的界面）
    /// <summary>
    /// 宝石充值界面
    /// </summary>
    public const string ResourceDiamondView = "ResourceDiamondView";

    /// <summary>
    /// 奖励详细Could
    /// </summary>
    public const string RewardDetailsView = "RewardDetailsView";

    /// <summary>
    /// 奖励详细Item
    /// </summary>
    public const string GiftItemDetailsView = "GiftItemDetailsView";

    //--------------------------------------------（农民打工相关界）
    /// <summary>
    /// 农民打工界面
    /// </summary>
    public const string FarmerWorkView = "FarmerWorkView";

    /// <summary>
    /// 农民打工界面之维护农民界面
    /// </summary>
    public const string MaintainFarmerView = "MaintainFarmerView";

    /// <summary>
    /// 农民打工界面之请求帮助农民界面
    /// </summary>
    public const string AllianceHelpView = "AllianceHelpView";

    /// <summary>
    /// 农民打工界面之获取更多农民界面
    /// </summary>
    public const string MoreFarmerView = "MoreFarmerView";

    /// <summary>
    /// 好友添加界面
    /// </summary>
    public const string NewFriendView = "NewFriendView";

    /// <summary>
    /// 联盟邮件界面
    /// </summary>
    public const string AllianceMailView = "AllianceMailView";
    
    /// <summary>
    /// 发送邮件信息界面
    /// </summary>
    public const string AllianceMailInfoView = "AllianceMailInfoView";

    /// <summary>
    /// 联盟语言设置界面
    /// </summary>
    public const string AllianceLanguageView = "AllianceLanguageView";

    /// <summary>
    /// 联盟成员界面
    /// </summary>
    public const string AllianceMemberView = "AllianceMemberView";
    /// <summary>
    /// 联盟周日大作战主界面
    /// </summary>
    public const string Alliance_Sunday = "Alliance_Sunday";
    /// <summary>
    /// 联盟周日大作战排行界面
    /// </summary>
    public const string AllianceSundayRankView = "AllianceSundayRankView";

    /// <summary>
    /// 联盟周日大作战奖励界面
    /// </summary>
    public const string AllianceSundayRewardView = "AllianceSundayRewardView";

    /// <summary>
    /// 联盟规则界面
    /// </summary>
    public const string AgreementView = "AgreementView";

    /// <summary>
    /// 我周日大作战个人界面
    /// </summary>
    public const string Alliance_MySunday = "Alliance_MySunday";

    /// <summary>
    /// 周日大作战界面道具说明
    /// </summary>
    public const string SundayItemDetailsView = "SundayItemDetailsView";

    /// <summary>
    /// 集结界面
    /// </summary>
    public const string MassInfoView = "MassInfoView";

    /// <summary>
    /// 集结界面子界面
    /// </summary>
    public const string MassDetailView = "MassDetailView";

    /// <summary>
    /// 限时礼包界面
    /// </summary>
    public const string TimeLimitGiftView = "TimeLimitGiftView";
    /// <summary>
    /// 远征戏曲排行界面
    /// </summary>
    public const string SixdayRankView = "SixdayRankView";


    /// <summary>
    /// 联盟申请界面
    /// </summary>
    public const string AllianceApplyView = "AllianceApplyView";

    /// <summary>
    /// 增援信息界面
    /// </summary>
    public const string ReinforceInfoView = "ReinforceInfoView";

    /// <summary>
    /// 增援详细界面
    /// </summary>
    public const string ReinforceDetailView = "ReinforceDetailView";

    /// <summary>
    /// 联盟动态界面
    /// </summary>
    public const string AllianceDynamicsView = "AllianceDynamicsView";

    /// <summary>
    /// 联盟动态界面
    /// </summary>
    public const string KonoeArmyView = "KonoeArmyView";

    /// <summary>
    /// 联盟动态界面
    /// </summary>
    public const string KonoeSelectArmyView = "KonoeSelectArmyView";
    //PVP战斗界面
    public const string BattleSiegeView = "BattleSiegeView";
    /// <summary>
    /// 兑换资源界面
    /// </summary>
    public const string MapResourceView = "MapResourceView";
    ///<summary>
    ///云图探测卡片界面
    ///</summary>
    public const string RaidCardView = "RaidCardView";
    ///<summary>
    ///云图探测卡片领取物品界面
    ///</summary>
    public const string GetPropsRaidView = "GetPropsRaidView";
    //服务器排行界面
    public const string ServerRankView= "ServerRankView";

	//联盟pvp奖励界面
	public const string PVPRewardView ="PVPRewardView";

	//联盟周收益界面
	public const string PVPView ="PVPView";

	//联盟周个人界面
	public const string PVPSelfRankView ="PVPSelfRankView";


	//服务器排行
	//联盟周个人界面
	public const string PVPWorldView ="PVPWorldView";

	/// <summary>
	/// 挑战
	/// </summary>
	public const string ChallengeView = "ChallengeView";



	/// <summary>
	/// 挑战排行
	/// </summary>
	public const string ChallengeRankView = "ChallengeRankView";


    /// <summary>
    /// The field and string here are spelled Warinfo with a lower-case i, unlike WarInfoView,
    /// WarInfoListView and WarInfoDetailView. Under ordinal comparison the case difference makes it
    /// a separate string, so use this constant rather than typing the name by hand.
    /// </summary>
    public const string WarinfoProcessView="WarinfoProcessView";
}
