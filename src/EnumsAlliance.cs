/*
 * Alliance, chat and social enums.
 */

/// <summary>
/// Alliance building types as in AllianceBuildingConfig.buildingType: 1001 alliance base, 1007 flag.
/// </summary>
public enum eAlliBuildType
{
    None = 0,
    AllianceBase = 1001,
    /// <summary>
    /// The four Super types take 1002 to 1005, in the order gold ore, sawmill, quarry, iron ore.
    /// </summary>
    SuperGoldOre = 1002,
    SuperSawmill = 1003,
    SuperQuarry = 1004,
    SuperIronOre = 1005,
    Warehouse = 1006,
    Flag = 1007,
    CofC = 1008,
    Tower = 1009,
    /// <summary>
    /// Same value as Warehouse, 1006, so the two names compare equal and ToString on 1006 may give
    /// either.
    /// </summary>
    WAREHOUSE = 1006
}

public enum eAlliBuildState
{
    None = 0,
    Destroying = 1,
    Constructioning = 2,
    Repairing = 3,
    LevelUping = 4,
    Stationing = 5,
    Constructioned = 6
}

public enum eAlliBaseParamType
{
    BurnSpeed = 0,
    ResOutput = 1,
    WarehouseVolume = 2
}

public enum eWarehouseOperate
{
    /// <summary>
    /// Store is 0, the default, so an unset operation reads as Store.
    /// </summary>
    Store = 0,
    Take = 1
}

public enum AllianceTechType
{
    /// <summary>
    /// Values run 0 to 13 without gaps: the ATK types are 0 to 4, the HP types 5 to 9 in the same
    /// troop order, and the production types 10 to 13. An HP type is its ATK type plus 5, e.g.
    /// ArcherATK 1 gives ArcherHP 6.
    /// </summary>
    WarriorATK = 0,
    ArcherATK = 1,
    DragonATK = 2,
    KnightATK = 3,
    MagicianATK = 4,
    WarriorHP = 5,
    ArcherHP = 6,
    DragonHP = 7,
    KnightHP = 8,
    MagicianHP = 9,
    GoldProduction = 10,
    WoodProduction = 11,
    StoneProduction = 12,
    SteelProduction = 13
}

public enum AllianceTechnology
{
    AllianceTechnologyGather = 0,
    AllianceTechnologyFortify = 1,
    AllianceTechnologyFortifydef = 2,
    AllianceTechnologyFortifyart = 3,
    AllianceTechnologyFortifycav = 4,
    AllianceTechnologyFortifyinf = 5,
    AllianceTechnologyFortifyarc = 6
}

public enum AlliancePosition
{
    /// <summary>
    /// Numbered like eAlliacnePos: grand_leader and Leader are both 1, deputy_leader and ViceLeader
    /// both 2, so a cast from one enum to the other keeps the rank.
    /// </summary>
    deputy_leader = 2,
    grand_leader = 1
}

public enum AllainceSettingType
{
    SET_PUBLIC_APPLY = 0,
    SET_APPLY_POWER = 1,
    SET_NAME = 2,
    SET_SHORTNAME = 3,
    SET_DECLARATION = 4,
    SET_FOREIGNMANIFESTO = 5,
    SET_FLAG = 6,
    SET_LANGUAGE = 7,
    SET_REAL_LANGUAGE = 8
}

public enum eAlliacnePos
{
    ViceLeader = 2,
    Leader = 1
}

public enum NewType
{
    /// <summary>
    /// Starts at 1, so default(NewType) is 0, which has no name.
    /// </summary>
    Other_Apply = 1,
    Agree_Apply = 2,
    Apply_Exchange = 3,
    Battle = 4,
    NewAllianceLeager = 5,
    NewAlliancemgr = 6,
    Quit = 7,
    Kickmember = 8,
    Removealliancemgr = 9,
    Authority = 10,
    BeKicked = 11,
    Other_Agree_Apply = 12,
    Battle_Info = 13,
    Tech_Upgrade = 14,
    Build_Upgrade = 15
}

public enum ConstructionType
{
    Constructing = 0,
    Collecting = 1,
    /// <summary>
    /// Shares 0 with Constructing, so one switch can't list both labels: C# rejects two case labels
    /// with the same value.
    /// </summary>
    Allies = Constructing // the join row AllianceBuildDestailView builds for a fortress
}

public enum ChatType
{
    Private = 0,
    Alliance = 1,
    World = 2,
    PERSON = 3
}

public enum ChatExtType
{
    None = 0,
    ChatExtType_NoneData = 1,
    Power = 2,
    Activity = 3,
    Alliance = 4,
    ArmyHelp = 5,
    Notice = 6,
    AllianceInvite = 7,
    RollCall = 8,
    Normal = 9,
    SysNotice0 = 10,
    SysNotice1 = 11,
    WarInfoShared = 12,
    Mass = 13,
    RollCallOver = 14,
    /// <summary>
    /// Equals Normal, 9, so a switch can carry only one of the two labels.
    /// </summary>
    Def = Normal, // a plain line as CrossServerView names it (ChatView: Normal)
    /// <summary>
    /// Explicitly 16, leaving 15 without a name.
    /// </summary>
    WarInfo = 16
}

public enum InformationType
{
    InvestigationInfo = 0,
    HospitalInfo = 1,
    SystemInfo = 2,
    AllianceInfo = 3,
    PrivateInfo = 4,
    World = 5,
    AllianceMailInfo = 6
}

public enum DragItemType
{
    CollectionFolderItem = 0,
    AllianceDonate = 1,
    Information = 2,
    Investigation = 3,
    SystemInfo = 4,
    Warinfo = 5
}

public enum SendType
{
    SingleSend = 0,
    Qunfa = 1
}

public enum eFriendState
{
    None = 0,
    ApplyAdded = 1,
    ApplyWaiting = 2
}

public enum eFromWhere
{
    /// <summary>
    /// Single member; any other int cast to this enum has no name.
    /// </summary>
    None = 0
}

public enum AlertId
{
    NORMAL = 0
}
