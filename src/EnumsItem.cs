/*
 * Item, equipment, shop and property enums.
 */

/// <summary>
/// Property (resource) ids as in PropertyConfig.id and the server's finance types.
/// </summary>
public enum eProperty
{
    /// <summary>
    /// Ids run 1 to 15 without a gap and no member takes 0, so default(eProperty) matches no named
    /// property.
    /// </summary>
    Gold = 1,
    Wood = 2,
    Stone = 3,
    IronOre = 4,
    Currency = 5,
    Exp = 6,
    Battle = 7,
    Contribution = 8,
    AllianceCredits = 9,
    MagicDust = 10,
    Coin = 11,
    Food = 12,
    Iron = 13,
    Mithril = 14,
    AllianceCoin = 15
}

public enum eItemType
{
    /// <summary>
    /// Declaration order is not numeric order: Wood, Stone and IronOre take 25 to 27 though listed
    /// after 28 to 30, so code must go by each member's number; every value from 0 to 45 belongs to
    /// exactly one member.
    /// </summary>
    RunMarketAcc = 0,
    ArmyAcc = 1,
    AlmightyAcc = 2,
    Unknown = 3,
    BuildAcc = 4,
    TechnologyAcc = 5,
    ForgeEquipAcc = 6,
    DefenceHpAcc = 7,
    RecoverAcc = 8,
    EquipMaterial = 9,
    GEM_STONE_NEW_WARRIOR_ATK = 10,
    GEM_STONE_NEW_ARCHER_ATK = 11,
    GEM_STONE_NEW_KNIGHT_ATK = 12,
    GEM_STONE_NEW_DRAGON_ATK = 13,
    GEM_STONE_NEW_ENCHANTER_ATK = 14,
    GEM_STONE_NEW_WARRIOR_DEF = 15,
    GEM_STONE_NEW_ARCHER_DEF = 16,
    GEM_STONE_NEW_KNIGHT_DEF = 17,
    GEM_STONE_NEW_DRAGON_DEF = 18,
    GEM_STONE_NEW_ENCHANTER_DEF = 19,
    GEM_STONE_NEW_WARRIOR_HP = 20,
    GEM_STONE_NEW_ARCHER_HP = 21,
    GEM_STONE_NEW_KNIGHT_HP = 22,
    GEM_STONE_NEW_DRAGON_HP = 23,
    GEM_STONE_NEW_ENCHANTER_HP = 24,
    // The three gems sit among the types ItemDatabase.GetAllGemStone lists (31 to 33).
    AttackGemStone = 31,
    LiveGemStone = 32,
    GoverningStone = 33,
    UseTypeNum = 28,
    BUFF = 29,
    Gold = 30,
    Wood = 25,
    Stone = 26,
    IronOre = 27,
    CityDefense = 34,
    CounterSpy = 35,
    MoveArmyAcc = 36,
    DwellingsVelocity = 37,
    SawmillVelocity = 38,
    QuarryVelocity = 39,
    SmeltVelocity = 40,
    VIPValue = 41,
    Currency = 42,
    NEW_GEMSTONE_ATK = 43,
    NEW_GEMSTONE_DEF = 44,
    NEW_GEMSTONE_LIFE = 45
}

public enum eItemAccess
{
    None = 0,
    CompoundGem = 1,
    Use = 2,
    Compound = 3,
    Christmas = 4
}

public enum eItemID
{
    MoveCityItem = 1030001
}

public enum eEquipParam
{
    ZsHp = 0,
    ZsAtk = 1,
    GsHp = 2,
    GsAtk = 3,
    QbHp = 4,
    QbAtk = 5,
    FlHp = 6,
    FlAtk = 7,
    FsHp = 8,
    FsAtk = 9,
    NjAtk = 10,
    BuildSpped = 11,
    AllResource = 12,
    AllAtk = 13,
    AllDef = 14,
    CCAtk = 15,
    TSCAtk = 16,
    AllArmyAtk = 17,
    CCHp = 18,
    GTHp = 19,
    TScHp = 20,
    AllArmyHp = 21,
    Gold = 22,
    Wood = 23,
    Stone = 24,
    Iron = 25,
    AllArmyCapacity = 26,
    Troop = 27,
    Hospital = 28,
    Load = 29,
    TrainSpeed = 30,
    MoveSpeed = 31,
    ResearchSpped = 32,
    Vip_Collect = 33,
    CastleHp = 34,
    DefenceCut = 35,
    GTArmy = 36,
    AtkMonSpeed = 37,
    EnemyAtkDo = 38,
    EnemyHpDo = 39
}

public enum EquipmentType
{
    /// <summary>
    /// EquipShopView's tabs Tab1 to Tab6 pass these numbers, chest 1 to weapon 6, and its TypeKeys
    /// labels follow the same order; none (0) has no tab.
    /// </summary>
    none = 0,
    chest = 1,
    foot = 2,
    hand = 3,
    head = 4,
    shoulder = 5,
    weapon = 6
}

public enum EquipLock
{
    /// <summary>
    /// The one named lock state is 1; 0, the default, has no name here.
    /// </summary>
    Equip = 1
}

public enum EquipmentNewStatus
{
    Eqiupment = 1,
    Forging = 2
}

public enum ForgeViewType
{
    /// <summary>
    /// The numbers don't follow the listing: Shop is 1, Suit 2 and Card 3.
    /// </summary>
    Card = 3,
    Shop = 1,
    Suit = 2
}

public enum Slot
{
    Red = 0,
    Yellow = 1,
    Green = 2
}

public enum eShopType
{
    /// <summary>
    /// FastShopGold, FastShopWood, FastShopStone and FastShopIronOre are 1, 3, 4 and 5, with
    /// RunAddSpeed taking 2 between them.
    /// </summary>
    None = 0,
    FastShopGold = 1,
    RunAddSpeed = 2,
    FastShopWood = 3,
    FastShopStone = 4,
    FastShopIronOre = 5,
    AllianceShop = 6,
    LuckyCoinShop = 7,
    RewardTicketShop = 8,
    Selling = 9
}

public enum eFastShopType
{
    Vip = 0,
    VipPoint = 1
}

/// <summary>
/// Having no members, every value of this type is an unnamed number; 0 is its default.
/// </summary>
public enum eGoodsViewType
{
}

public enum ThaneEquipDetailType
{
    Other = 0,
    OtherNew = 1
}
