/*
 * Building, army, technology and home-city enums.
 */

/// <summary>
/// Building types as in BuildingConfig.buildingType: 101 castle, 102/122/123 the three castle levels, 121 arsenal, 124 military school.
/// </summary>
public enum eBuildingType
{
    /// <summary>
    /// None and Null, at the end, are both 0, so ToString on 0 may return either name.
    /// </summary>
    None = 0,
    Castle = 101,
    CastleLevel1 = 102,
    Market = 103,
    Altar = 104,
    Wigwam = 105,
    Training = 106,
    Training2 = 107,
    Training3 = 108,
    Barrack = 109,
    Stable = 110,
    Hunting = 111,
    ResearchRoom = 112,
    HdDiplomacy = 113,
    Pub = 114,
    Laboratory = 115,
    // The watchtower: BattleDetailsView reads its level as the overlook's.
    Monument = Overlook,
    GoldOre = 117,
    IronOre = 118,
    Quarry = 119,
    Sawmill = 120,
    /// <summary>
    /// Values are not declared in numeric order: 125 and 126 come before Arsenal's 121, and 122 to
    /// 124 appear much later. Only the numbers matter, not the order of the lines.
    /// </summary>
    MedicalTent = 125,
    Hospital = 126,
    Arsenal = 121,
    Smithy = 127,
    Wish = 128,
    Wall = 129,
    Dragon = 130,
    DragonPosition1 = 131,
    DragonPosition2 = 132,
    DragonPosition3 = 133,
    DragonPosition4 = 134,
    DragonPosition5 = 135,
    Tower = 136,
    Warehouse = 137,
    DragonCamp = 138,
    Overlook = 139,
    Training_1 = 140,
    /// <summary>
    /// Same value as Wall, 129, so Enum.GetName on 129 may return either.
    /// </summary>
    DefenseBuilding = Wall,
    DefenceTower = 142,
    Embassy = 143,
    // The login asks for the siege weapons (8501) when the lord has the core tent: the siege square, where they are made.
    CoreTent = SiegeSquare,
    Wishing = 145,
    CastleLevel2 = 122,
    CastleLevel3 = 123,
    EquipForge = 146,
    SiegeSquare = 147,
    Cattle = 148,
    ContinueSignIn = 149,
    Ship = 150,
    WarehouseRole = 151,
    Horn = 152,
    Rank = 153,
    SpaceTimeMachine = 154,
    AllianceStorage = 155,
    ForgeHall = 156,
    MilitaryCenter = 157,
    /// <summary>
    /// iTownHallKind_Market, SmuggleHouse and Market are all 103, so a switch may list only one of
    /// the three.
    /// </summary>
    iTownHallKind_Market = Market,
    SmuggleHouse = Market,
    /// <summary>
    /// No member has 116, 141, 144, 158 or 159; an int cast from one of those has no name, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    Barrack_Type = 160,
    SiegeFactory_Type = 161,
    Storage = 162,
    FlagRace = 163,
    MilitaryCamp = 124,
    FlagKingdom = 164,
    BarracksMagic = 165,
    WallTower = 166,
    RochetModelFactory = 167,
    Siege = 168,
    GatePortcullis = 169,
    Trap = 170,
    Stronghold = 171,
    Null = 0
}

public enum eBuildingState
{
    /// <summary>
    /// Normal is 0, so a new or unset state reads as Normal.
    /// </summary>
    Normal = 0,
    Construction = 1,
    Levelup = 2,
    Destroy = 3,
    Idle = 4
}

public enum eBuildingGrid
{
    Vacancy = 0,
    Other = 1,
    Fea = 2,
    Res = 3,
    /// <summary>
    /// NULL is an ordinary member with value 4, not the absence of a value; Vacancy, 0, is the
    /// default.
    /// </summary>
    NULL = 4,
    Level = 5
}

public enum BuildRequestCommand
{
    /// <summary>
    /// Commands run 1 to 15 with no gaps, and None, 0, is the default.
    /// </summary>
    None = 0,
    LevelUp = 1,
    CancleLevelUp = 2,
    LevelUpItem = 3,
    Destroy = 4,
    DestroyItem = 5,
    DestroySpeed = 6,
    CancleBuild = 7,
    DistributionFarmer = 8,
    Build = 9,
    BuildImmediate = 10,
    BuildSpeed = 11,
    BuildItem = 12,
    LevelUpImmediate = 13,
    LevelUpSpeed = 14,
    CancleDestroy = 15
}

public enum eBuildSelect
{
    /// <summary>
    /// Each member has an explicit value, 0 to 38 without gaps, so reordering the lines changes
    /// nothing, and a new member needs the next free number, 39.
    /// </summary>
    SignIn = 0,
    LuckyReward = 1,
    FBInvite = 2,
    Info = 3,
    Upgrade = 4,
    ArrowFull = 5,
    AddArrow = 6,
    Cancel = 7,
    ItemAccTrain = 8,
    Train = 9,
    FarmerDistribution = 10,
    Defence = 11,
    CastleDefence = 12,
    MarketAcc = 13,
    Market = 14,
    ResourcesTransport = 15,
    TroopDetails = 16,
    KonoeArmy = 17,
    Embassy = 18,
    Increase = 19,
    IncreaseItem = 20,
    IncreaseCurrency = 21,
    Cure = 22,
    ItemAccTechnology = 23,
    Technology = 24,
    ItemAccForgeEquip = 25,
    Equipment = 26,
    Wish = 27,
    MakeOrStrenfThenAcc = 28,
    Make = 29,
    StrengThen = 30,
    DelayDeadTime = 31,
    CureMoreSoldiers = 32,
    SpeedUpProp = 33,
    MarketDetails = 34,
    SpeedUpCurrency = 35,
    DiamondAccTrain = 36,
    Decompose = 37,
    EveryDayTask = 38
}

public enum BuildingPaoType
{
    ResHarvest = 0,
    Equip = 1,
    BuildFree = 2,
    LaboratoryFree = 3,
    Hospital = 4,
    Laboratory = 5,
    Training = 6,
    AllianceHelp1 = 7,
    AllianceHelp2 = 8,
    Rank = 9,
    Wish = 10,
    DragonCliff = 11,
    Pub = 12,
    SignIn = 13,
    WarehouseRole = 14,
    Activity = 15,
    Revenue = 16
}

public enum eIdlePaoType
{
    Pub = 0,
    PVP = 1,
    Training = 2,
    Technology = 3,
    Battle = 4,
    RepairCastle = 5,
    Arrow = 6
}

public enum eResMode
{
    CureMoreSoldiers = 0,
    ProtectCurrency = 1
}

public enum eBuidingWorkType
{
    Production = 0,
    Build = 1
}

public enum eBuildNotifyType
{
    Building = 0,
    Upgrade = 1,
    Destruction = 2
}

public enum BuildConditionType
{
    Power = 0,
    PreviaBuild = 1,
    Farmer = 2,
    PropertyAndItem = 3
}

public enum eWorkType
{
    CityState = 0,
    MainBuild = 1,
    LaboratoryHuang = 2,
    LaboratoryDi = 3,
    LaboratoryXuan = 4,
    Barrack = 5,
    WallHefu = 6,
    WallUpLv = 7,
    Idle = 8
}

/// <summary>A worker team's param: Maintain keeps its workers (FarmerItem greys Assign), Change may be reassigned.</summary>
public enum eWorkerMaintainState
{
    Maintain = 0,
    Change = 1
}

public enum eMoreFarmerType
{
    Vip = 0,
    Cattle = 1,
    BuildOrUpdate = 2,
    UseFarmerInfo = 3,
    BuildingFarmer = 4
}

public enum getWayType
{
    /// <summary>
    /// Single member at 0, as in UISTATE and eAreaType below; any other int cast to these has no
    /// name.
    /// </summary>
    IMMEGET = 0
}

public enum UISTATE
{
    Destroy = 0
}

public enum eAreaType
{
    PVE = 0
}

public enum HelpType
{
    /// <summary>
    /// Numbers differ from TechnologyType's, where Technology is 0 and Skill is 3, so a cast
    /// between the two changes meaning: (TechnologyType)HelpType.HelpType_Skill is 2, which has no
    /// name there.
    /// </summary>
    Build = 0,
    HelpType_Technology = 1,
    HelpType_Skill = 2,
    HelpType_WallTech = 3
}

public enum TechnologyType
{
    /// <summary>
    /// None is -1, so default(TechnologyType) is 0, which is Army, not None.
    /// </summary>
    None = -1,
    // Army research: the answer handlers record it as Army, TechnologyView and BuildingViewPao
    // test it as Technology, HomeBuildOperate as General, HomeBuildLogic (the academy's tap) as
    // Building, CrossServerView (the farmer button) as Logistic, FarmerItem (the workers' list) as
    // Normal and LocalNotifactionManager as 0, so the seven name one value.
    Army = 0,
    /// <summary>
    /// As an alias of Army, it can't share a switch with Army, Logistic, Normal, Building or
    /// General; one case label covers them all.
    /// </summary>
    Technology = Army,
    /// <summary>
    /// Skill 3, WallTech 4 and Tech 9 are the only values besides -1 and 0, so 1, 2 and 5 to 8 have
    /// no name.
    /// </summary>
    Skill = 3,
    WallTech = 4,
    Logistic = Army,
    Normal = Army,
    Building = Army,
    General = Army,
    Tech = 9
}

public enum ArmyTechnologyState
{
    LockByArsenal = 0,
    LockByBarrack = 1,
    LockByLaboratory = 2,
    LockByTechnology = 3,
    Max = 4,
    Normal = 5,
    LockByTraining = 6
}

/// <summary>
/// No members: every value, the default 0 included, has no name, and ToString prints the number.
/// </summary>
public enum WallTechType
{
}

/// <summary>
/// Empty like WallTechType, so its default 0 prints as the number.
/// </summary>
public enum GeneralTechType
{
}

public enum LordSkillType
{
    /// <summary>
    /// Listed out of order with no member at 0 or 2; Enum.GetValues still returns them sorted:
    /// HarvestCollection 1, EnhanceArmy 3, FastArmy 4, ObGaeaPower 5.
    /// </summary>
    EnhanceArmy = 3,
    HarvestCollection = 1,
    ObGaeaPower = 5,
    FastArmy = 4
}

public enum VipSkillType
{
    /// <summary>
    /// Same names as VipAddType with different numbers, e.g. ATK is 0 here and 4 there, so a cast
    /// from one enum to the other picks a different member.
    /// </summary>
    ATK = 0,
    HP = 1,
    Building = 2,
    Output = 3,
    Speed = 4,
    Collect = 5,
    PveSpeed = 6,
    Team = 7,
    FreeFarmer = 8
}

public enum VipAddType
{
    FreeFarmer = 0,
    Building = 1,
    Team = 2,
    FreeSearch = 3,
    ATK = 4,
    HP = 5,
    Speed = 6,
    PVESpeed = 7,
    Collect = 8,
    Output = 9
}

public enum eAddParam
{
    Attack = 0,
    Hp = 1,
    MoveSpeed = 2,
    Load = 3,
    CostTime = 4,
    TrainCost = 5,
    Defrate = 6
}

// The keys DragonCliffDatabase.SetDragonBuff stores each buff under (GetDragonBuffByType reads by them).
public enum DragonBuff
{
    /// <summary>
    /// Declared 6, 7, then 1 to 5, 8 and 9; Enum.GetValues returns them sorted 1 to 9 with fGoldAdd
    /// first, and 0 has no name.
    /// </summary>
    fAtkAdd = 6,
    fDefAdd = 7,
    fGoldAdd = 1,
    fWoodAdd = 2,
    fStoneAdd = 3,
    fIronAdd = 4,
    fAllAdd = 5,
    fTroopAdd = 8,
    fSpeedAdd = 9
}

public enum EffectType
{
    Power = 0,
    Exp = 1
}

public enum ActionType
{
    Atk01 = 0,
    Stand = 1,
    Act01 = 2,
    Act02 = 3,
    Act03 = 4,
    Walk = 5,
    Run = 6,
    Army_Run_1 = 7,
    Run_Reverse = 8
}

public enum FrameType
{
    Loop = 0,
    Eight = 1,
    KEEP = 2,
    First = 3,
    Current = 4,
    Random = 5
}

public enum DirectionType
{
    U = 0,
    RU = 1,
    R = 2,
    RD = 3,
    D = 4,
    LD = 5,
    L = 6,
    LU = 7
}

/// <summary>
/// Army types as in ArmyConfig.armyType: 2xx troops (tiers 20x..23x), 206 the gunner trap, 3xx siege weapons (above ARMY_CLASS_WEAPON_SIEGE), 4xx special units.
/// </summary>
public enum eArmyType
{
    None = 0,
    /// <summary>
    /// Troop types follow base plus 10 times (tier minus 1), with bases Warrior 201, FaerieDragon
    /// 202, Knight 203, SiegeBeast 204 and Magician 205: Knight3 is 203 + 20 = 223.
    /// </summary>
    Warrior = 201,
    Knight = 203,
    Magician = 205,
    FaerieDragon = 202,
    SiegeBeast = 204,
    Arrow = 206,
    Warrior2 = 211,
    Knight2 = 213,
    Magician2 = 215,
    FaerieDragon2 = 212,
    SiegeBeast2 = 214,
    Warrior3 = 221,
    Knight3 = 223,
    Magician3 = 225,
    FaerieDragon3 = 222,
    SiegeBeast3 = 224,
    Warrior4 = 231,
    Knight4 = 233,
    Magician4 = 235,
    FaerieDragon4 = 232,
    SiegeBeast4 = 234,
    /// <summary>
    /// Siege weapons start at 301, above ARMY_CLASS_WEAPON_SIEGE, 300: Blowing at 301 falls on the
    /// siege side, SiegeBeast4 at 234 does not.
    /// </summary>
    Blowing = 301,
    StoneThrower = 302,
    SiegeTower = 303,
    SiegeWeaponCommon = 304,
    /// <summary>
    /// The 4xx units are above 300 too, so a test of below 300 separates troops from both the siege
    /// weapons and these.
    /// </summary>
    AtkInf = 401,
    DefInf = 402,
    AtkCav = 403,
    DefCav = 404,
    Arch = 405
}

/// <summary>
/// Army type bounds: types below ARMY_CLASS_WEAPON_SIEGE are troops.
/// </summary>
public enum ARMY_CLASS
{
    ARMY_CLASS_WEAPON_SIEGE = 300
}

/// <summary>
/// No members, so any value, its default 0 included, prints as a number.
/// </summary>
public enum eArmySort
{
}

public enum eAccType
{
    None = 0,
    ArmyAcc = 1,
    RunMarketAcc = 2,
    BuildAcc = 3,
    DefenceHpAcc = 4,
    RecoverAcc = 5,
    ForgeEquipAcc = 6,
    TechnologyAcc = 7,
    SiegeAcc = 8
}

public enum eTaskType
{
    Main = 0,
    Daily = 1,
    Achievement = 2,
    DailyReword = 3
}

public enum eTaskStatus
{
    /// <summary>
    /// Numbered 0, 1, 2, so a test of status &gt;= Complete matches both Complete and Claimed.
    /// </summary>
    Incomplete = 0,
    Complete = 1,
    Claimed = 2
}

public enum eTaskSkip
{
    MapGold = 0,
    MapWood = 1,
    MapStone = 2,
    MapIronOre = 3,
    UseItem = 4,
    DrawMonthCard = 5,
    AllianceHelp = 6,
    AllianceDonate = 7,
    RankList = 8,
    Revenue = 9,
    PubTask = 10,
    Training = 11,
    AccArmy = 12,
    Wish = 13,
    Hospital = 14,
    Arsenal = 15,
    AccTechnology = 16,
    IncreaseGold = 17,
    IncreaseWood = 18,
    IncreaseStone = 19,
    IncreaseIron = 20,
    AllianceTrade = 21,
    Siege = 22
}

public enum eTaskSkipBtn
{
    None = 0,
    MapColloct = 1,
    PubGetMore = 2,
    PubReceive = 3,
    MainUIBar = 4,
    ShortCutSearch = 5,
    AccTrain = 6,
    AccTechnology = 7,
    Train = 8,
    Technology = 9,
    Upgrade = 10,
    siege = 11,
    AccUpgrade = 12,
    TaskScroll = 13,
    TaskTower = 14
}

public enum MainTaskFind
{
    DragonCliff = 0
}

public enum ePointType
{
    /// <summary>
    /// Contiguous 0 to 21, so an array indexed by point type needs 22 slots.
    /// </summary>
    AllianceInvite = 0,
    AllianceGift = 1,
    AllianceWealCount = 2,
    AllianceApply = 3,
    WarInfo = 4,
    AllianceHelp = 5,
    FriendInfo = 6,
    Investigation = 7,
    AllianceTips = 8,
    Task = 9,
    Alliance = 10,
    Information = 11,
    Military = 12,
    Info = 13,
    SystemInfo = 14,
    HospitalInfo = 15,
    Backage = 16,
    UnderAttack = 17,
    MainTask = 18,
    AchievementTask = 19,
    Service = 20,
    PrivateInfo = 21
}

public enum eSeverState
{
    /// <summary>
    /// Maintaining is 0, so an unset state reads as Maintaining, not On.
    /// </summary>
    Maintaining = 0,
    On = 1
}
