// One type under two names: eItemQuality and eAllianceStatus live in namespace Dragon (beside the
// messages whose fields they describe); these aliases let the files without `using Dragon;` name them.
global using eItemQuality = Dragon.eItemQuality;
global using eAllianceStatus = Dragon.eAllianceStatus;

/*
 * UI, loading, login and other small enums.
 */

/// <summary>
/// The six UI layers; UIManager builds one panel per value 0..5 in this order (depth i*50+1).
/// </summary>
public enum UILayer
{
    Scene = 0,
    Default = 1,
    Secondary = 2,
    Pupop = 3,
    Guide = 4,
    TipAndWraning = 5
}

public enum LoadState
{
    Success = 0,
    Fail = 1,
    Progress = 2
}

public enum LoadPathType
{
    PersistentDataPath = 0,
    StreamingAssetsPath = 1,
    Web = 2
}

public enum ResourceType
{
    Object = 0,
    AssetBundle = 1,
    DependObject = 2,
    SpriteAtlas = 3
}

public enum eLoginType
{
    Facebook = 0,
    Google = 1,
    Apple = 2,
    Default = 3,
    Account = 4,
    Visitors = 5,
    TYPE_DEVICE = 6
}

public enum eOSType
{
    Android = 1
}

public enum eChangeAnim
{
    None = 0,
    Mask = 1,
    BeginMask = 2,
    EndMask = 3
}

public enum eConfigDataType
{
    INT = 0,
    LONG = 1,
    STR = 2,
    FLOAT = 3,
    LIST_INT = 4,
    LIST_STR = 5,
    LIST_FLOAT = 6,
    LIST_DICT_INT_INT = 7,
    LIST_DICT_INT_STR = 8,
    LIST_DICT_INT_FLOAT = 9,
    LIST_DICT_STR_STR = 10,
    LIST_DICT_STR_INT = 11,
    LIST_DICT_STR_FLOAT = 12,
    LIST_DICT_FLOAT_FLOAT = 13,
    LIST_DICT_FLOAT_INT = 14,
    LIST_DICT_FLOAT_STR = 15,
    DICT_INT_INT = 16,
    DICT_INT_STR = 17,
    DICT_INT_FLOAT = 18,
    DICT_INT_LIST_INT = 19,
    DICT_INT_LIST_STR = 20,
    DICT_INT_LIST_FLOAT = 21,
    DICT_STR_STR = 22,
    DICT_STR_INT = 23,
    DICT_STR_FLOAT = 24,
    DICT_STR_LIST_INT = 25,
    DICT_STR_LIST_STR = 26,
    DICT_STR_LIST_FLOAT = 27,
    DICT_FLOAT_FLOAT = 28,
    DICT_FLOAT_INT = 29,
    DICT_FLOAT_STR = 30,
    DICT_FLOAT_LIST_INT = 31,
    DICT_FLOAT_LIST_STR = 32,
    DICT_FLOAT_LIST_FLOAT = 33,
    Unknown = 34
}

public enum eGuideType
{
    Enter = 0
}

public enum GuideType
{
    Bag_Building = 0,
    TeamForTask_Building = 1,
    TeamForCheck_Building = 2,
    OverlayResource = 3
}

public enum ePopupType
{
    // The guide condition HomeBuildOperate adds (6) when the research button opens TechnologyView,
    // which TechnologyView removes again when it closes.
    Technology = 6
}

public enum ActivityStatus
{
    Wait = 0,
    Doing = 1,
    End = 2,
    Close = 3
}

public enum CheckPoint
{
    Operation_Search_Obtain_Button_Move = 0,
    Operation_Search_Type_Button_Click = 1,
    Operation_Search_Icon_Button_Click = 2,
    Operation_Search_Add_Button_Click = 3,
    Operation_Search_Button_Click = 4
}

namespace Dragon
{
    /// <summary>
    /// Item quality as in ItemConfig.quality and the server's item fields (1 white .. 6 red).
    /// </summary>
    public enum eItemQuality
    {
        White = 1,
        Green = 2,
        Blue = 3,
        Violet = 4,
        Orange = 5,
        Red = 6
    }

    /// <summary>
    /// A member's position in the alliance as in the server's position field (1 leads, as
    /// AllianceMemberView.ShowMember and DonateItem read it).
    /// </summary>
    public enum eAllianceStatus
    {
        Leader = 1,
        Assistant = 2,
        Member = 3
    }

    /// <summary>
    /// Spy report message id on the Message bus (the same value as MessageID.SpyInfoDetailShow).
    /// </summary>
    public enum TYPE
    {
        SPYED_INF = MessageID.SpyInfoDetailShow
    }

    /// <summary>
    /// Resource type numbers of the spy report's total_resource (the eProperty numbers).
    /// </summary>
    public enum RESOURCE_TYPE
    {
        GOLD = 1,
        GEM = 5
    }
}
