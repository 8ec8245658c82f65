/*
 * World map, march, battle report and recon enums.
 */

public enum eMapType
{
    /// <summary>
    /// Values 0 to 10 with no gap; User, the default 0, is what an unset eMapType field reads as.
    /// </summary>
    User = 0,
    PickResource = 1,
    Resource = 2,
    Monster = 3,
    Alliance = 4,
    Obstacle = 5,
    DragonNest = 6,
    SiegeWeapon = 7,
    TransferDoor = 8,
    CenterCity = 9,
    CenterCityTower = 10
}

public enum eMonsterType
{
    /// <summary>
    /// None at 0 keeps the default value from naming a monster.
    /// </summary>
    None = 0,
    GreatDragon = 1,
    Warrior = 2,
    FaerieDragon = 3,
    Knight = 4,
    SiegeBeast = 5,
    Magician = 6
}

public enum eMapOperate
{
    BlackDoorDetails = 0,
    Investigation = 1,
    Attack = 2,
    LordDetails = 3,
    Defend = 4,
    ArmyHelpDetails = 5,
    ArmyHelp = 6,
    ResourceTransport = 7,
    SiegeAttackCastle = 8,
    DeclareWar = 9,
    CollectDetails = 10,
    CollectBack = 11,
    Explain = 12,
    Collect = 13,
    Capture = 14,
    SiegeStopAttack = 15,
    SiegeGoBack = 16,
    SiegeSupplement = 17,
    GetCastlePos = 18,
    PickResourceInfo = 19,
    PickResource = 20,
    BuildDetails = 21,
    BuildFuction = 22,
    BuildLevelUp = 23,
    BuildDispatch = 24,
    WarehouseTake = 25,
    WarehouseStore = 26,
    CofCDetails = 27,
    MarketDetails = 28,
    ArmyDetails = 29,
    Acc = 30,
    Recall = 31,
    BlackLandDetails = 32,
    TransferDoor = 33,
    CrossMoveCity = 34,
    DeploySiege = 35,
    MoveCity = 36,
    // MapOperateView's lord-details button: the LordDetails that MapOperate offers and handles.
    MapMemberDetails = LordDetails,
    /// <summary>
    /// Numbering resumes at 38 because the alias took no new number, so 37 belongs to no member.
    /// </summary>
    Acceleration = 38,
    WareHouseExtract = 39,
    WareHouseStore = 40,
    WareHouseExplain = 41
}

public enum MapOperateType
{
    BlackDoor = 0,
    Pos = 1,
    Map = 2,
    Army = 3,
    BlackLandLimit = 4,
    MoveCity = 5,
    Position = 6
}

public enum MapGridSpriteType
{
    None = 0,
    Black = 1,
    Green = 2,
    Red = 3,
    White = 4
}

public enum MapLineType
{
    MonsterAttackLine = 0,
    TradeLine = 1,
    PlayerAttackLine = 2,
    AllyLine = 3,
    PlayerDefendLine = 4,
    NoAllyNoAimMeLine = 5
}

public enum MapVersion
{
    New = 0,
    Old_900_900 = 1
}

public enum BattleEvent
{
    /// <summary>
    /// Go events fill 0 to 18 and Back events 19 to 36, but pairs don't share one offset (Player_Go
    /// 2 and Player_Back 19 differ by 17, Monster_Go 10 and Monster_Back 28 by 18), so a Back can't
    /// be had from its Go by adding a constant.
    /// </summary>
    ArmyMass_Go = 0,
    ArmyMass_Recall = 1,
    Player_Go = 2,
    Resource_Go = 3,
    Alliance_Collect_Start = 4,
    Spy_Player_Go = 5,
    Spy_Resource_Go = 6,
    AllianceWarehouse_Go = 7,
    ArmyHelp_Go = 8,
    ArmyMass_Join_Go = 9,
    Monster_Go = 10,
    AllianceBase_Go = 11,
    SiegeBattle_Go = 12,
    RESOURCE_TRANSPORT_GO = 13,
    Spy_Alliance_Go = 14,
    PickResource_Go = 15,
    GuardsAttackSeige_Go = 16,
    SoldierAttackSeige_Go = 17,
    SiegeHelp_Go = 18,
    Player_Back = 19,
    Resource_Back = 20,
    Alliance_Collect_Back = 21,
    Spy_Player_Back = 22,
    Spy_Resource_Back = 23,
    AllianceWarehouse_Back = 24,
    ArmyHelp_Back = 25,
    ArmyMass_Join_Back = 26,
    ArmyMass_Battle_Back = 27,
    Monster_Back = 28,
    AllianceBase_Back = 29,
    SiegeBattle_Back = 30,
    RESOURCE_TRANSPORT_BACK = 31,
    Spy_Alliance_Back = 32,
    SiegeHelp_Back = 33,
    GuardsAttackSeige_Back = 34,
    SoldierAttackSeige_Back = 35,
    PickResource_Back = 36,
    /// <summary>
    /// Members from 37 on fall outside both the Go and the Back run.
    /// </summary>
    Market_Go = 37,
    DragonAtkPlayer_Go = 38,
    SiegeBattle_Stay = 39,
    Resource_Collect = 40,
    Alliance_Collecting = 41,
    ArmyHelp = 42,
    ArmyMass = 43,
    AllianceBase = 44
}

public enum BattleType
{
    CollectSuperRes = 0,
    SiegeBattle = 1,
    SiegeHelp = 2,
    BlackDoor = 3,
    AllianceBuild = 4,
    Battle = 5,
    SoldierAttackSeige = 6,
    Collect = 7,
    PickResource = 8,
    ArmyMassJoin = 9,
    ArmyMass = 10,
    ArmyHelp = 11
}

public enum eSiegeWeaponStateType
{
    SiegeWeapon_Package = 0,
    SiegeWeapon_UnPackage = 1,
    SiegeWeapon_Attack = 2,
    SiegeWeapon_Idle = 3
}

public enum eMilitaryType
{
    /// <summary>
    /// Unknown takes 19, the last number, rather than the default 0, which None holds.
    /// </summary>
    None = 0,
    AllianceBuild = 1,
    MapsiegeWeapon = 2,
    DragonAttackPlayer = 3,
    PlayerAttackDragonMassing = 4,
    PlayerAttackDragonMassed = 5,
    DefenseAllianceBuild = 6,
    OccupyAlliance = 7,
    MassAllianceBuild = 8,
    MassAttackAllianceBuild = 9,
    AttackAllianceBuild = 10,
    Attack = 11,
    Defense = 12,
    Reinforce = 13,
    BeReinforce = 14,
    Mass = 15,
    BeMass = 16,
    MassAttack = 17,
    MapsiegeWeaponDefense = 18,
    Unknown = 19
}

public enum WarInfoType
{
    FightDragon = 0,
    MonsterRevenge = 1,
    ResourceCollection = 2,
    ResourceTransport = 3,
    Trade = 4,
    PVPPlayerCombat = 5,
    PVPResourceCombat = 6,
    AllianceBaseCombat = 7,
    PVPSiegePlayer = 8,
    PVPArmyAtkSiege = 9,
    MonsterCombat = 10
}

public enum WarInfoSortType
{
    None = 0,
    Attacker = 1,
    Defender = 2,
    Collection = 3,
    ResourceTransport = 4,
    Trade = 5
}

public enum TradeEventType
{
    /// <summary>
    /// Success is 0, so an unset TradeEventType reads as Success rather than as Fail.
    /// </summary>
    Success = 0,
    Add = 1,
    Fail = 2,
    Reduce = 3
}

// SpyInfo.spy_type as InvestigationItem reads it: 1 a castle, 2 a resource, 3 an alliance building, 4 a siege weapon.
public enum ReconType
{
    /// <summary>
    /// eSpyType gives the same four targets the same numbers 1 to 4 in the same order, so a value
    /// carries over between them by cast; neither has a member at 0.
    /// </summary>
    CastleType = 1,
    ResourceMineType = 2,
    AllianceBase = 3,
    WeaponSiege = 4
}

public enum CastleReconTowerLevel
{
    // No step of ReconInfoDetailView reads this one (only the five-army rows), so it stands above the tower levels it walks.
    SoldierNumLevel = 10,
    SoldierLevelAndTypeLevel = 1,
    SoldierSingleNumLevel = 2,
    ResouceLevel = 3,
    DefenceLevel = 4,
    // Below the type rows, which read the count it takes (as in ResourceReconTowerLevel).
    SoldierAmountLevel = 0,
    /// <summary>
    /// After DefenceLevel (4) the numbers skip 5; every value from 0 to 10 except 5 names one
    /// member.
    /// </summary>
    DefenceWeaponInfoLevel = 6,
    DefenceArmyInfoLevel = 7,
    ReinforceInfoLevel = 8,
    TowerInfoLevel = 9
}

public enum ResourceReconTowerLevel
{
    /// <summary>
    /// Its three values match the castle enum's SoldierAmountLevel, SoldierLevelAndTypeLevel and
    /// SoldierSingleNumLevel (0 to 2), so the numbers agree between the two enums.
    /// </summary>
    SoldierAmountLevel = 0,
    SoldierLevelAndTypeLevel = 1,
    SoldierSingleNumLevel = 2
}

public enum AttackInAssemblyArmyState
{
    /// <summary>
    /// DIE is 0, the default, so an unset state reads as DIE.
    /// </summary>
    DIE = 0,
    DISPATCH = 1,
    HURT = 2,
    REVIVAL = 3
}

public enum eSpyType
{
    Base = 1,
    Resource = 2,
    Build = 3,
    Siege = 4
}

public enum eResourceType
{
    /// <summary>
    /// Gold to Iron (1 to 4) reuse the numbers eProperty gives Gold, Wood, Stone and IronOre,
    /// Diamond takes 0, and the sites that produce resources take 5 to 9.
    /// </summary>
    Diamond = 0,
    Gold = 1,
    Wood = 2,
    Stone = 3,
    Iron = 4,
    GoldMine = 5,
    IronOre = 6,
    Quarry = 7,
    Sawmill = 8,
    DiamondMine = 9
}

/// <summary>
/// MapResource.mine_type: 0 is a plain field and 1 the market merchant's spot (MapOperate.cs:101).
/// </summary>
public enum eResType
{
    /// <summary>
    /// The one named value is 2; any other mine_type is an unnamed number of this type.
    /// </summary>
    PickResource = 2
}

public enum eUnitKind
{
    KingDom = 0
}

public enum EmbassyDataType
{
    Player = 0,
    AlliancePlayer = 1,
    Monster = 2
}

public enum AssistanceStyle
{
    Arrived = 0,
    Arriving = 1
}

public enum JumpType
{
    Building = 0,
    MapPos = 1,
    BuildingGrid = 2
}

public enum eMapState
{
    jointSvr = 0
}

public enum eCrossReqType
{
    Reconnect = 0
}

public enum IncomeType
{
    None = 0,
    Up = 1,
    Down = 2
}
