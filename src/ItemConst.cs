using UnityEngine;
using LuaInterface;

/// <summary>
/// 方便后面直接用GO没找到脚本的问题
/// </summary>
[NoToLua]
public class ItemConst
{
	/// <summary>
    /// 普通迁城
    /// </summary>
    public const int AdvancedMoveCity = 1030001;
    /// <summary>
    /// 普通加速行军时间
    /// </summary>
    public const int MarchAcc = 1034506;
    /// <summary>
    /// 高级加速行军时间
    /// </summary>
    public const int AdvancedMarchAcc = 1034508;
    /// <summary>
    /// 普通活动召回道具
    /// </summary>
    public const int MarchRecall = 1030007;
    /// <summary>
    /// 高级活动召回道具
    /// </summary>
    public const int AdvancedMarchRecall = 1030009;
    /// <summary>
    /// 建筑搬迁道具
    /// </summary>
    public const int BuildChangePos = 1030004;
    /// <summary>
    /// 变更玩家名字道具
    /// </summary>
    public const int ChangeName = 1032501;
    /// <summary>
    /// 金矿采集时间减少
    /// </summary>
    public const int GoldOreAcc = 1031501;
    /// <summary>
    /// 木材采集时间减少
    /// </summary>
    public const int SawmillAcc = 1031601;
    /// <summary>
    /// 石料采集时间减少
    /// </summary>
    public const int QuarryAcc = 1031701;
    /// <summary>
    /// 铁矿采集时间减少
    /// </summary>
    public const int IronOreAcc = 1031801;
    /// <summary>
    /// 城墙防御值道具
    /// </summary>
    public const int AddCityDefence = 1032401;
    /// <summary>
    /// 普通传送门
    /// </summary>
    public const int Mnst = 1030002;
    /// <summary>
    /// 战争号角
    /// </summary>
    public const int WarHorn = 1030003;
    /// <summary>
    /// 魔法飞龙
    /// </summary>
    public const int MagicDragonItem = 1034010;
    /// <summary>
    /// 迁城令
    /// </summary>
    public const int MoveCity = 1031901;
    /// <summary>
    /// 联盟迁城令
    /// </summary>
    public const int AllianceMoveCity = 1032001;
    /// <summary>
    /// 跨服迁城令
    /// </summary>
    public const int CrossMoveCity = 1030005;
    /// <summary>
    /// 8小时城墙防御值道具
    /// </summary>
    public const int CityDefense8 = 1032801;
    /// <summary>
    /// vip积分道具
    /// </summary>
    public const int VipPoint10 = 1032101;
    /// <summary>
    /// vip小时道具
    /// </summary>
    public const int VipHour1 = 1032201;
    /// <summary>
    /// 战力道具
    /// </summary>
    public const int Attack = 10005;
    /// <summary>
    /// 生存力道具
    /// </summary>
    public const int Live = 10006;
    /// <summary>
    /// 执政力道具
    /// </summary>
    public const int Goving = 10007;
    /// <summary>
    /// 材料召回道具
    /// </summary>
    public const int Run1 = 1033919;
    /// <summary>
    /// 材料召回道具
    /// </summary>
    public const int Run2 = 1033920;
    /// <summary>
    /// 增加队列道具
    /// </summary>
    public const int DiamondQueue = 1034101;
    /// <summary>
    /// 增加抽蛋次数道具
    /// </summary>
    public const int RaidCard = 1036801;
}
