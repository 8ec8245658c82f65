using UnityEngine;

public class SoundId 
{
	/// <summary>
	/// 通用按钮click
	/// </summary>
	public const int ClickCommon = 1;
	
	/// <summary>
	/// 返回按钮click
	/// </summary>
	public const int ClickBack = 2;

	/// <summary>
	/// 二级按钮click
	/// </summary>
	public const int ClickSecondBtn = 3;

	/// <summary>
	/// 主界面空闲队列按钮
	/// </summary>
	public const int ClickGrid = 4;

	/// <summary>
	/// 建筑点击
	/// </summary>
	public const int SelectBuilding = 5;

	/// <summary>
	/// 建筑建设中
	/// </summary>
	public const int Constructing = 6;

	/// <summary>
	/// 建筑建设完成
	/// </summary>
	public const int BuildingUpgradeComplete = 7;

	/// <summary>
	/// 开始升级城堡
	/// </summary>
	public const int CastleUpgrade = 8;

	/// <summary>
	/// 城堡建筑完成
	/// </summary>
	public const int CastleUpgradeComplete = 9;

	/// <summary>
	/// 开始升级领主
	/// </summary>
	public const int ThaneUpgrade = 10;

	/// <summary>
	/// 拆除建筑
	/// </summary>
	public const int DestroyBuilding = 11;

	/// <summary>
	/// 拆除建筑完成
	/// </summary>
	public const int DestroyBuildingComplete = 12;

	/// <summary>
	/// 任务模块点击
	/// </summary>
	public const int ClickTask = 13;

	/// <summary>
	/// 信息邮件
	/// </summary>
	public const int ClickInfomation = 14;

	/// <summary>
	/// 背包点击
	/// </summary>
	public const int ClickBackage = 15;

	/// <summary>
	/// 联盟点击
	/// </summary>
	public const int ClickAlliance = 16;

	/// <summary>
	/// 变换场景
	/// </summary>
	public const int ClickChangeScene = 17;
	
	/// <summary>
	/// 问号头像展开
	/// </summary>
	public const int ClickTaskTip = 18;
	
	/// <summary>
	/// 聊天
	/// </summary>
	public const int ClickChat = 19;

	/// <summary>
	/// 领主头像
	/// </summary>
	public const int ClickThaneHead = 20;

	/// <summary>
	/// 更换领主形象
	/// </summary>
	public const int ChangeThaneFigure = 21;

	/// <summary>
	/// 造兵完成
	/// </summary>
	public const int DrawComplete = 22;

	/// <summary>
	/// 加产完成
	/// </summary>
	public const int IncreaseComplete = 23;

	/// <summary>
	/// 错误提示
	/// </summary>
	public const int ErrorTip = 24;

	/// <summary>
	/// 训练士兵中
	/// </summary>
	public const int Training = 25;

	/// <summary>
	/// 造兵领取
	/// </summary>
	public const int DrawArmy = 26;

	/// <summary>
	/// 升级研究中
	/// </summary>
	public const int Technologying = 27;

	/// <summary>
	/// 研究按钮click
	/// </summary>
	public const int TechnologyComplete = 28;

	/// <summary>
	/// 伤兵治疗中
	/// </summary>
	public const int Cureing = 29;

	/// <summary>
	/// 配置陷阱
	/// </summary>
	public const int AddArrow = 30;

	/// <summary>
	/// 购买装备
	/// </summary>
	public const int BuyEquip = 31;

	/// <summary>
	/// 装备穿戴界面点击（穿上装备）
	/// </summary>
	public const int ClickThaneEquip = 32;

	/// <summary>
	/// 天赋点击
	/// </summary>
	public const int ClickTalent = 33;

	/// <summary>
	/// 领取金币
	/// </summary>
	public const int DrawGold = 34;

	/// <summary>
	/// 领取木头
	/// </summary>
	public const int DrawWood = 35;

	/// <summary>
	/// 领取石料
	/// </summary>
	public const int DrawStone = 36;

	/// <summary>
	/// 领取铁矿
	/// </summary>
	public const int DrawIron = 37;

	/// <summary>
	/// 领取钻石
	/// </summary>
	public const int DrawDiamond = 38;

	/// <summary>
	/// 被攻击
	/// </summary>
	public const int UnderAttack = 39;

	/// <summary>
	/// 收到聊天信息
	/// </summary>
	public const int ReceiveChatInfo = 40;

	/// <summary>
	/// 点击城堡
	/// </summary>
	public const int ClickCastle = 41;

	/// <summary>
	/// 点击兵营
	/// </summary>
	public const int ClickTraining = 42;

	/// <summary>
	/// 点击龙的巢穴
	/// </summary>
	public const int ClickDragonCamp = 43;

	/// <summary>
	/// 点击仓库
	/// </summary>
	public const int ClickWarehouse = 44;

	/// <summary>
	/// 点击大使馆
	/// </summary>
	public const int ClickEmbassy = 45;

	/// <summary>
	/// 点击医院
	/// </summary>
	public const int ClickHospital = 46;

	/// <summary>
	/// 点击研究所
	/// </summary>
	public const int ClickLaboratory = 47;

	/// <summary>
	/// 点击市场
	/// </summary>
	public const int ClickMarket = 48;

	/// <summary>
	/// 点击工伤军械图
	/// </summary>
	public const int ClickArsenal = 49;

	/// <summary>
	/// 点击大锻造车间
	/// </summary>
	public const int ClickSmithy = 50;

	/// <summary>
	/// 点击黑角兽巢穴
	/// </summary>
	public const int ClickHorn = 51;

	/// <summary>
	/// 点击瞭望塔
	/// </summary>
	public const int ClickOverlook = 53;

	/// <summary>
	/// 点击箭塔
	/// </summary>
	public const int ClickTower = 52;

	/// <summary>
	/// 点击金矿
	/// </summary>
	public const int ClickGoldOre = 54;

	/// <summary>
	/// 点击锯木厂
	/// </summary>
	public const int ClickSawmill = 55;

	/// <summary>
	/// 点击石匠铺
	/// </summary>
	public const int ClickWigwam = 56;

	/// <summary>
	/// 点击采石场
	/// </summary>
	public const int ClickQuarry = 57;

	/// <summary>
	/// 点击铁矿
	/// </summary>
	public const int ClickIronOre = 58;

	/// <summary>
	/// 点击城墙
	/// </summary>
	public const int ClickWall = 59;

	/// <summary>
	/// 点击空闲资源点
	/// </summary>
	public const int ClickFeaGrid = 60;

	/// <summary>
	/// 点击资源矿点
	/// </summary>
	public const int ClickResGrid = 61;

	/// <summary>
	/// 地图中，点击钻石图标
	/// </summary>
	public const int ClickMapDiamond = 63;

	/// <summary>
	/// 地图中的联盟据点
	/// </summary>
	public const int ClickAllianceBase = 64;

	/// <summary>
	/// 地图中的联盟旗帜
	/// </summary>
	public const int ClickAllianceFlag = 65;

	/// <summary>
	/// 地图中的野怪：杜雅怪
	/// </summary>
	public const int ClickDuyanguai = 66;

	/// <summary>
	/// 地图中的野怪：射手
	/// </summary>
	public const int ClickSheshou = 67;

	/// <summary>
	/// 地图中的野怪：糊
	/// </summary>
	public const int ClickHu = 68;

	/// <summary>
	/// 地图中的野怪：龙
	/// </summary>
	public const int ClickLong = 69;

	/// <summary>
	/// 地图中的野怪：叶主人
	/// </summary>
	public const int ClickYezhuren = 70;

	/// <summary>
	/// 野怪的攻击声音：杜雅怪
	/// </summary>
	public const int DuyanguaiAtk = 75;

	/// <summary>
	/// 野怪的攻击声音：射手
	/// </summary>
	public const int SheshouAtk = 77;

	/// <summary>
	/// 野怪的攻击声音：糊
	/// </summary>
	public const int HuAtk = 79;

	/// <summary>
	/// 野怪的攻击声音：龙
	/// </summary>
	public const int LongAtk = 81;

	/// <summary>
	/// 野怪的攻击声音：叶主人
	/// </summary>
	public const int YezhurenAtk = 83;

	/// <summary>
	/// 野怪的死亡声音：杜雅怪
	/// </summary>
	public const int DuyanguaiDie = 76;

	/// <summary>
	/// 野怪的死亡声音：射手
	/// </summary>
	public const int SheshouDie = 78;

	/// <summary>
	/// 野怪的死亡声音：糊
	/// </summary>
	public const int HuDie = 80;

	/// <summary>
	/// 野怪的死亡声音：龙
	/// </summary>
	public const int LongDie = 82;

	/// <summary>
	/// 野怪的死亡声音：叶主人
	/// </summary>
	public const int YezhurenDie = 84;

	/// <summary>
	/// 地图中，点击自己的军队
	/// </summary>
	public const int ClickMapArmy = 71;

	/// <summary>
	/// 地图中，点击侦查中的自己的军队
	/// </summary>
	public const int ClickSpyArmy = 72;

	/// <summary>
	/// 地图中，点击采集中的自己的军队
	/// </summary>
	public const int ClickCollectArmy = 73;
	
	/// <summary>
	/// 地图中，点击交易中的自己的军队
	/// </summary>
	public const int ClickTradeArmy = 74;
	
	/// <summary>
	/// 部队攻击
	/// </summary>
	public const int ArmyAtk = 85;
	
	/// <summary>
	/// 部队死亡
	/// </summary>
	public const int ArmyDie = 86;

	/// <summary>
	/// 装备分解，播放音效
	/// </summary>
	public const int equipment = 87;

	/// <summary>
	/// 装备分解，装备飞向熔炉的音效
	/// </summary>
	public const int equipmentFly = 88;

	/// <summary>
	/// 装备分解，物品飞回原背包格子
	/// </summary>
	public const int equipmentUpdate = 89;

	/// <summary>
	/// 装备分解，物品launch前播闪光音效
	/// </summary>
	public const int ShowLight = 90;

	/// <summary>
	/// 点击活动
	/// </summary>
	public const int OnClickActivity = 91;

	/// <summary>
	/// 点击龙蛋
	/// </summary>
	public const int OnClickDragon = 92;

	/// <summary>
	/// 点击龙蛋
	/// </summary>
	public const int EggHight = 93;

	/// <summary>
	/// 龙蛋爆炸播放音效
	/// </summary>
	public const int DragonHit= 94;

	/// <summary>
	/// 龙出现
	/// </summary>
	public const int Dragonfly = 95;
	/// <summary>
	/// 幸运宝箱的弹出
	/// </summary>
	public const int LuckBoxShow = 99;

	//幸运宝箱的操作音
	/// <summary>
	/// 幸运宝箱
	/// 翻牌
	/// </summary>
	public const int CheckCard = 100;


	//幸运宝箱的洗牌
	/// <summary>
	/// 幸运宝箱
	/// 洗牌
	/// </summary>
	public const int Shuffle = 101;


	//幸运宝箱的转盘
	/// <summary>
	/// 幸运宝箱
	/// 转盘
	/// </summary>
	public const int Roundle = 102;

	//幸运宝箱的领奖播放音
	/// <summary>
	///幸运宝箱
	///领奖
	/// </summary>
	public const int GetBox = 103;

	//幸运宝箱的文字播放音
	/// <summary>
	///幸运宝箱领取物品的音效
	/// </summary>
	public const int NumChange = 104;

	//飞龙UI
	///龙飞的音效
	public const int DragonFly=95;
	///云移动的音效
	public const int Cloud=96;
	///龙叫的音效
	public const int DragonRoars=97;
	///龙吐火的音效
	public const int DragonSpitFire=98;
	/// <summary>
	/// 军械广场
	/// </summary>
	public const int SiegeSquare=106;
	/// <summary>
	/// 酒馆音效
	/// </summary>
	public const int Pub=107;
	/// <summary>
	/// 排行榜
	/// </summary>
	public const int Rank=108;
	/// <summary>
	/// 港口
	/// </summary>
	public const int wharf=109;
	/// <summary>
	/// 黑门界面打开
	/// </summary>
	public const int BlackDoor=110;
	/// <summary>
	/// 祈愿池界面打开
	/// </summary>
	public const int Wish=111;
	/// <summary>
	/// 黑门战斗开始
	/// </summary>
	public const int BlackDoor_Battle=112;

	/// <summary>
	/// 军械队列攻击出现的声音
	/// </summary>
	public const int SiegeAttack=113;
}
