/*
 * Holds one battle report entry for list and detail display. A constructor sets the identity:
 * either a byte key from a WarReport, or a long key from a MsgWarReportBase together with a battle
 * id and position. One or more Init methods then fill the fields for the report kind: player
 * combat, resource mine, monster kill, collection, trade, supply transport, dragon fight or
 * monster revenge. Several Init methods write the same fields, such as isAttacker, isWinner,
 * attackerList, armyDefencerList, monsterList, propertyType and resourceMineLevel, so the last
 * call wins. Private fields are exposed through getters, while many report-specific fields are
 * public.
 */
using System.Collections.Generic;
using Dragon;
using System;
/// <summary>
/// 战报数据
/// </summary>
[Serializable]
public class WarInfoData
{
    /// <summary>
    /// This string id sits next to exactly one of the two keys below. byteId is set by the
    /// WarReport constructor and longId by the MsgWarReportBase constructor; the other stays null
    /// or 0.
    /// </summary>
    private string id;
    private byte[] byteId;
    private long longId;

    private WarInfoType type;
    private int durationTimer;
    private string warInfoListName;
    private string warInfoName;
    /// <summary>
    /// Only the MsgWarReportBase constructor sets posX and poxY; PosY reads poxY.
    /// </summary>
    private int posX;
    private int poxY;
    private byte[] battle_id;
    private bool isAttacker;//是否是我掠夺(发动资源掠夺、野蛮人掠夺)
    private bool isWinner;//是否是赢家
    /// <summary>
    /// Both constructors reset this to false, and only InitPVPCommon can set it true.
    /// </summary>
    private bool isResistReward;//是否抵抗奖励
    private int resistDamond;//花钻抵抗
    public long attackerUid;//攻击方玩家ID
    private int rewardRate;//资源掠夺比
    public long defencerUid;//防守方ID
    public int defencerIconCode;//防守方头像ID
    public int defencerPosX;//防守方X坐标
    public int defencerPosY;//防守方Y坐标
    public List<PlayerInfo> defencerList;

    private List<PlayerInfo> attackerList = new List<PlayerInfo>();//攻击方兵种信息
    private List<PlayerInfo> armyDefencerList = new List<PlayerInfo>();//防守方兵种信息
    /// <summary>
    /// Starts as an empty dictionary and is replaced by the caller's instance in
    /// InitPVPPlayerCombat, so it is null only if null was passed there.
    /// </summary>
    private Dictionary<eProperty, int> resourceAdd = new Dictionary<eProperty, int>();//资源掠夺
    public WarInfoSortType warInfoSort;//排序字段
    /// <summary>
    /// InitPVPResourceCombat and InitResourceCollection both write this and propertyType, and
    /// whichever runs last decides both.
    /// </summary>
    private int resourceMineLevel;//资源矿的等级
    private eProperty propertyType;  //属性
    private int resourceCollectionNum;//采集量
    private int armyDispatchNum;//行军数量
    public MonsterConfig monsterConfig;//屠杀战报对应的怪物通用信息
    public string monsterName;//屠杀战报的奇特怪物名
    public bool isFirstKill;//是否是首杀
    //屠杀部分
    public int forgValue;//功勋
    /// <summary>
    /// These four collections start empty and are replaced wholesale by InitMonsterCombat with the
    /// caller's instances, which may be null.
    /// </summary>
    public List<ItemRewardInfo> itemList = new List<ItemRewardInfo>();//物品奖励
    public Dictionary<ItemConfig, int> extraItemDic = new Dictionary<ItemConfig, int>();            //额外的资源奖励
    public Dictionary<MaterialConfig, int> materialDic = new Dictionary<MaterialConfig, int>();    //额外的素材奖励
    public Dictionary<PropertyConfig, int> PropertyDic = new Dictionary<PropertyConfig, int>();//额外的属性资源零件奖励
    //贸易部分
    public int baseNum;
    public int addGoldNum;
    public int addWoodNum;
    public int addStoneNum;
    public int addSteelNum;
    /// <summary>
    /// Replaced by the list passed to InitTrade.
    /// </summary>
    public List<TradeInfo> tradeInfoList = new List<TradeInfo>();

    //星球大战部分
    public long uid;
    public long target_uid;
    public long icon;
    public long target_icon;
    public int transport_coin;//补给金币
    public int transport_wood;//补给木材
    public int transport_stone;//补给石料
    public int transport_steel;//补给精铁
    public string meName;//我的名字
    public string otherName;//他人名字
    public string allianceBaseName;
    public int buildId;//基地港口ID
    public int nestPosX;
    public int nestPosY;
    public bool isMultiPlayer;

    //攻击巨龙信息
    public long dragonOriginalHP;
    public long dragonCurlHP;
    public List<PlayerInfo> monsterList = new List<PlayerInfo>();

    public WarInfoData(string id, WarReport warReport, WarInfoType type, int durationTimer)
    {
        this.id = id;
        // The WarReport key is stored as byteId, while longId, battle_id and the position stay at
        // their default values.
        this.byteId = warReport.key;
        this.type = type;
        this.durationTimer = durationTimer;
        isResistReward = false;
        warInfoSort = warInfoSort;
    }

    public WarInfoData(string id, byte[] battle_id, MsgWarReportBase warReport, WarInfoType type, int durationTimer, int posX, int posY, WarInfoSortType warInfoSort = WarInfoSortType.None)
    {
        this.id = id;
        // This path stores the long key, so ByteId returns null for reports built this way.
        this.longId = warReport.key;
        this.battle_id = battle_id;
        this.type = type;
        this.durationTimer = durationTimer;
        isResistReward = false;
        this.posX = posX;
        this.poxY = posY;
        // The sort field is WarInfoSortType.None when the caller omits it.
        this.warInfoSort = warInfoSort;
    }

    /// <summary>
    /// 初始化该资源的信息
    /// </summary>
    public void InitResourceTransport(long uid, long target_uid, long icon, long target_icon, int coin, int wood, int stone, int steel, string meName, string otherName)
    {
        // These supply transport fields are written by no other method, so they do not interact
        // with the combat Init calls.
        this.uid = uid;
        this.target_uid = target_uid;
        this.icon = icon;
        this.target_icon = target_icon;
        this.transport_coin = coin;
        this.transport_wood = wood;
        this.transport_stone = stone;
        this.transport_steel = steel;
        this.meName = meName;
        this.otherName = otherName;
    }

    public void SetWarInfoNames(string warInfoListName, string warInfoName)
    {
        // warInfoName can also be written through the WarInfoName setter, so either path can
        // overwrite the other.
        this.warInfoListName = warInfoListName;
        this.warInfoName = warInfoName;
    }

    /// <summary>
    /// 初始化玩家间的战报
    /// </summary>
    /// <param name="isAttacker">是否是攻击方</param>
    /// <param name="isWinner">是否胜利</param>
    /// <param name="isResistReward">使用钻石抵抗</param>
    /// <param name="attackerList">攻击方兵种信息(此接口为了显示攻击方攻击后的兵种情况)</param>
    /// <param name="armyDefencerList">防守方兵种信息(此接口为了显示防守方被攻击后的兵种情况)</param>
    public void InitPVPCommon(bool isAttacker, bool isWinner, bool isResistReward, int resistDamond, List<PlayerInfo> attackerList, List<PlayerInfo> armyDefencerList, bool isMultiPlayer, List<PlayerInfo> monsterList = null)
    {
        // These shared flags and lists overwrite anything a previous Init call stored.
        this.isAttacker = isAttacker;
        this.isWinner = isWinner;
        this.isResistReward = isResistReward;
        this.resistDamond = resistDamond;
        this.attackerList = attackerList;
        this.armyDefencerList = armyDefencerList;
        this.isMultiPlayer = isMultiPlayer;
        // The optional monsterList defaults to null, and passing nothing replaces the field's
        // empty list with null.
        this.monsterList = monsterList;
    }

    /// <summary>
    /// 初始化玩家的资源掠夺战报
    /// </summary>
    /// <param name="resourceAdd">掠夺详细信息</param>
    /// <param name="rewardRate">掠夺比例</param>
    /// <param name="attackerUid">攻击方玩家ID</param>
    /// <param name="defencerUid">防守方玩家ID</param>
    /// <param name="defencerIconCode">防守方头像ID</param>
    /// <param name="defencerPosX">防守方X坐标</param>
    /// <param name="defencerPosY">防守方Y坐标</param>
    public void InitPVPPlayerCombat(Dictionary<eProperty, int> resourceAdd, int rewardRate, long attackerUid, long defencerUid, int defencerIconCode, int defencerPosX, int defencerPosY, List<PlayerInfo> defencerList)
    {
        // Stored by reference, with rewardRate and the defender details kept alongside it for
        // display.
        this.resourceAdd = resourceAdd;
        this.rewardRate = rewardRate;
        this.attackerUid = attackerUid;
        this.defencerUid = defencerUid;
        this.defencerIconCode = defencerIconCode;
        this.defencerPosX = defencerPosX;
        this.defencerPosY = defencerPosY;
        // defencerList is also written by InitMonsterRevenge, so the later of the two calls wins.
        this.defencerList = defencerList;
    }

    /// <summary>
    /// 初始化玩家资源矿战报
    /// </summary>
    /// <param name="propertyType">资源类型(石料/金币/木材/精铁)</param>
    /// <param name="resourceMineLevel">资源矿等级</param>
    public void InitPVPResourceCombat(eProperty propertyType, int resourceMineLevel)
    {
        // Sets only the mine kind and level; the collected amount and the dispatched army count
        // come from InitResourceCollection.
        this.propertyType = propertyType;
        this.resourceMineLevel = resourceMineLevel;
    }

    public void InitMonsterCombat(MonsterConfig monsterConfig, string monsterName, bool isWinner, bool isFirstKill, List<ItemRewardInfo> itemList, List<PlayerInfo> attackerList, List<PlayerInfo> armyDefencerList, int forgValue, Dictionary<ItemConfig, int> extraItemDic, Dictionary<MaterialConfig, int> materialDic, Dictionary<PropertyConfig, int> PropertyDic)
    {
        // Monster kills are recorded from the attacking side.
        this.isAttacker = true;
        this.monsterConfig = monsterConfig;
        this.monsterName = monsterName;
        this.isWinner = isWinner;
        this.isFirstKill = isFirstKill;
        // Every collection argument is stored by reference, replacing the empty defaults.
        this.itemList = itemList;
        this.attackerList = attackerList;
        this.armyDefencerList = armyDefencerList;
        this.forgValue = forgValue;
        this.extraItemDic = extraItemDic;
        this.materialDic = materialDic;
        this.PropertyDic = PropertyDic;
    }

    /// <summary>
    /// 初始化资源采集战报
    /// </summary>
    public void InitResourceCollection(int resourceMineLevel, eProperty propertyType, int resourceCollectionNum, int armyDispatchNum)
    {
        // Overwrites resourceMineLevel and propertyType if InitPVPResourceCombat ran earlier.
        this.resourceMineLevel = resourceMineLevel;
        this.propertyType = propertyType;
        this.resourceCollectionNum = resourceCollectionNum;
        this.armyDispatchNum = armyDispatchNum;
    }

    /// <summary>
    /// 初始化贸易
    /// </summary>
    public void InitTrade(int baseNum, int addGoldNum, int addWoodNum, int addStoneNum, int addSteelNum, List<TradeInfo> tradeInfoList)
    {
        this.baseNum = baseNum;
        this.addGoldNum = addGoldNum;
        this.addWoodNum = addWoodNum;
        this.addStoneNum = addStoneNum;
        this.addSteelNum = addSteelNum;
        // tradeInfoList is stored as given, replacing the empty default list.
        this.tradeInfoList = tradeInfoList;
    }

    /// <summary>
    /// 攻击巨龙战报
    /// </summary>
    public void InitFightDragon(bool isWinner, List<PlayerInfo> attackerList)
    {
        // Dragon fights are recorded from the attacking side.
        this.isAttacker = true;
        this.isWinner = isWinner;
        this.attackerList = attackerList;
        // isMultiPlayer becomes true only when there is more than one attacker entry: a list of 2
        // gives true, and 1 or 0 gives false. A null list throws on Count.
        this.isMultiPlayer = false;
        if (attackerList.Count > 1) this.isMultiPlayer = true;
    }

    public void InitMonsterRevenge(bool isWinner, List<PlayerInfo> attackerList, List<PlayerInfo> armyDefencerList, List<PlayerInfo> defencerList, List<PlayerInfo> monsterList, bool isMultiPlayer)
    {
        // This is the only Init that sets isAttacker to false. It also writes defencerList, which
        // InitPVPPlayerCombat otherwise sets.
        this.isAttacker = false;
        this.isWinner = isWinner;
        this.attackerList = attackerList;
        this.armyDefencerList = armyDefencerList;
        this.defencerList = defencerList;
        this.isMultiPlayer = isMultiPlayer;
        this.monsterList = monsterList;
    }

    public long LongId
    {
        get
        {
            return longId;
        }
    }

    public string Id
    {
        get
        {
            return id;
        }
    }

    public byte[] Battle_id
    {
        get
        {
            return battle_id;
        }
    }

    public byte[] ByteId
    {
        get
        {
            return byteId;
        }
    }

    public bool IsAttacker
    {
        get
        {
            return isAttacker;
        }
    }

    public WarInfoType Type
    {
        get
        {
            return type;
        }
    }

    public int DurationTimer
    {
        get
        {
            return durationTimer;
        }
        // DurationTimer and WarInfoName are the only private-backed properties with setters; the
        // other private values change only through the constructors and Init calls.
        set
        {
            this.durationTimer = value;
        }
    }

    public bool IsWinner
    {
        get
        {
            return isWinner;
        }
    }

    public bool IsResistReward
    {
        get
        {
            return isResistReward;
        }
    }

    public string WarInfoName
    {
        set
        {
            this.warInfoName = value;
        }
        get
        {
            return warInfoName;
        }
    }

    public int ResistDamond
    {
        get
        {
            return resistDamond;
        }
    }

    public int ResourceCollectionNum
    {
        get
        {
            return resourceCollectionNum;
        }
    }

    public int ArmyDispatchNum
    {
        get
        {
            return armyDispatchNum;
        }
    }

    public int ResourceMineLevel
    {
        get
        {
            return resourceMineLevel;
        }
    }

    public eProperty PropertyType
    {
        get
        {
            return propertyType;
        }
    }

    public string WarInfoListName
    {
        get
        {
            return warInfoListName;
        }
    }

    public Dictionary<eProperty, int> ResourceAdd
    {
        get
        {
            return resourceAdd;
        }
    }

    public int RewardRate
    {
        get
        {
            return rewardRate;
        }
    }

    /// <summary>
    /// Returns the list from the most recent of InitPVPCommon, InitMonsterCombat, InitFightDragon
    /// or InitMonsterRevenge, or the initial empty list if none of them ran.
    /// </summary>
    public List<PlayerInfo> AttackerList
    {
        get
        {
            return attackerList;
        }
    }

    public List<PlayerInfo> ArmyDefencerList
    {
        get
        {
            return armyDefencerList;
        }
    }

    public int PosX
    {
        get
        {
            return posX;
        }
    }

    public int PosY
    {
        get
        {
            // Reads poxY, the field set from the posY constructor argument.
            return poxY;
        }
    }
}
