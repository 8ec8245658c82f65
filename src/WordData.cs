/// <summary>
/// Declares a static class that only holds public const string fields naming text entries; its own
/// comments describe each one as displayed text. Most values equal their field names, but many
/// fields are aliases whose value is another entry's key: Confirm, GuideSkipSure and
/// MarketSelectCitySure all hold "OK". A few fields hold digit strings instead of names. There are
/// no methods, no shared state and no call order: callers read a constant and pass its value on.
/// Because every member is const, the compiler copies each value into every place that uses it, so
/// a changed value only takes effect where that code is recompiled.
/// </summary>
public static class WordData
{
    //首充
    public const string RECHARGE_FIRSTGIVE = "RECHARGE_FIRSTGIVE";

    /// <summary>
    /// The value adds an _EVERYDAY suffix to the key of the field just above, but the two are
    /// separate entries, so changing one value leaves the other untouched. Like most members, the
    /// value equals the field name, so searching for a key string finds the field that carries it.
    /// </summary>
    public const string RECHARGE_FIRSTGIVE_EVERYDAY = "RECHARGE_FIRSTGIVE_EVERYDAY";

    //下一级
    public const string NEXTLEVEL = "NEXT_LEVEL";

    /// <summary>
    /// The field name and its value differ here. IMMEGRADE holds "UPGRADENOW", the same string the
    /// UPGRADENOW field further down holds, so both lead to one entry. Editing either value later
    /// splits the two uses apart instead of moving both.
    /// </summary>
    public const string IMMEGRADE = "UPGRADENOW";

    /// <summary>
    /// Holds "LEVEL_UP", as do Upgrade and LEVEL_UP further down: three fields for one key. A
    /// search by field name finds only one of them and a search by value finds all three, so
    /// re-pointing the level-up text means checking each alias.
    /// </summary>
    public const string GRADE = "LEVEL_UP";

    public const string GRADETIME = "GRADETIME";

    public const string REQUIREWORD = "REQUIREWORD";

    public const string GRADING = "GRADING";

    /// <summary>
    /// LEVEL_TEXT further down also holds "LEVEL", so either field reaches the same entry. Changing
    /// one of them alone would make the two uses show different text.
    /// </summary>
    public const string LEVEL = "LEVEL";

    /// <summary>
    /// Unlike the upper-case keys around it, this value keeps the field's mixed case. String
    /// equality with == in C# is ordinal and case-sensitive, so "NeedCastleLevel" and an
    /// upper-cased form would not compare equal.
    /// </summary>
    public const string NeedCastleLevel = "NeedCastleLevel";
    //speedup
    public const string SPEEDUP = "SPEEDUP";

    /// <summary>
    /// Four fields hold "SKIP": this one, TaskDailyPopBtn, MapCityExileGoto and Goto. One entry
    /// therefore serves skip buttons and the go-to buttons whose comments call it 前往.
    /// </summary>
    public const string SKIP = "SKIP";

    /// <summary>
    /// GetMore in the bounty section and MoreFarmer near the end also hold "GETMORERES". If only
    /// this value is edited, those two still carry the old key.
    /// </summary>
    public const string GETMORERES = "GETMORERES";

    public const string HURTCOUNT = "HURTCOUNT";

    public const string SINGLECURCOUNT = "SINGLECURCOUNT";

    public const string CUREQUICK = "CUREQUICK";

    public const string AUTOCURE = "AUTOCURE";
    public const string ALLCURE = "ALLCURE";

    /// <summary>
    /// RemainTime and SurplusTime further down both hold "REMAINTIME", so three fields with
    /// different names reach one remaining-time entry.
    /// </summary>
    public const string REMAINTIME = "REMAINTIME";

    //building

    public const string BUILDINGDETAIL = "DEAILS";
    //拆除
    public const string BUILDINGDESTROY = "BUILDINGDESTROY";
    //更多资讯
    public const string MOREINFORMATION = "MOREINFORMATION";

    /// <summary>
    /// The value is "DETAILS". BUILDINGDETAIL, Info, Detail, DEAILS and MapOperateLordDetails hold
    /// "DEAILS" instead. The two strings differ by one letter, so they name two distinct entries
    /// and cannot replace each other.
    /// </summary>
    public const string DETAILS = "DETAILS";

    //建造
    public const string BUILDLABEL = "BUILDLABEL";
    //快速建造
    public const string BUILDQUICKLABEL = "BUILDQUICKLABEL";

    //t建造中
    public const string BUILDINGINGLABEL = "BUILDINGINGLABEL";

    //拆除中
    public const string BUILDINGDESTROYLABEL = "BUILDINGDESTROYLABEL";

    //治疗
    public const string NOCURELABLE = "NOCURELABLE";

    /// <summary>
    /// The value is a digit string rather than a readable name, unlike neighbouring ArrowFull. It
    /// is kept and compared as text like every other member; C# will not compare a string with an
    /// int, so any numeric id must be turned into text before matching.
    /// </summary>
    public const string AddArrow = "2060009";

    public const string ArrowFull = "ArrowFull";

    public const string Increase = "Increase";

    /// <summary>
    /// 加速文本
    /// </summary>
    public const string SpeedUp = "SPEEDUP";
    /// <summary>
    /// 城防加速
    /// </summary>
    public const string Defence = "DEFENCEWALL";
    /// <summary>
    /// 征兵加速
    /// </summary>
    public const string Wish = "Wish";
    /// <summary>
    /// 训练加速
    /// </summary>
    public const string Train = "TRAIN";
    /// <summary>
    /// 科技研发加速
    /// </summary>
    public const string Technology = "TECHNOLOGY";
    /// <summary>
    /// 治疗加速
    /// </summary>
    public const string Cure = "Cure";
    /// <summary>
    /// 征收加速
    /// </summary>
    public const string Harvest = "Harvest";
    /// <summary>
    /// 升級加速
    /// </summary>
    public const string Upgrade = "LEVEL_UP";
    /// <summary>
    /// Holds "DEAILS", the spelling shared with BUILDINGDETAIL, Detail, DEAILS and
    /// MapOperateLordDetails. INFO further down holds the different value "INFO", so Info and INFO
    /// are separate members that differ only in letter case and point to different entries.
    /// </summary>
    public const string Info = "DEAILS";
    /// <summary>
    /// Holds "ALLIANCE_MAIN_MSG_21", the same key as ALLIANCE_MAIN_MSG_21 and GuideSkipCancel. A
    /// generic cancel label thus comes from an entry with an alliance-message name; the value, not
    /// the field name, decides which entry is used.
    /// </summary>
    public const string Cancel = "ALLIANCE_MAIN_MSG_21";




    public const string ConstructionComplete = "ConstructionComplete";

    public const string LevelComplete = "LevelComplete";

    public const string DestoryComplete = "DestoryComplete";


    public const string LevelCompleteTo = "LevelCompleteTo";

    //拆除建筑
    public const string DestoryBuildTitle = "DestoryBuilding";

    public const string DestoryBuild = "DestoryBuild";

    /// <summary>
    /// First of five Cancel* keys, for construction, level-up, demolition, training and research.
    /// Each has its own entry, unlike the plain Cancel field above, which reuses an
    /// alliance-message key.
    /// </summary>
    public const string CancelConstruction = "CancelConstruction";

    public const string CancelLevel = "CancelLevel";

    public const string CancelDestory = "CancelDestory";

    public const string CancelTrain = "CancelTrain";

    public const string CancelTechnology = "CancelTechnology";

    public const string NotUnlock = "NotUnlock";

    public const string CastleLevel = "CastleLevel";

    public const string BuildingCountLimit = "BuildingCountLimit";

    /// <summary>
    /// BUILDING_REQUIRE further down also holds "Need", so the building-requirement label and this
    /// field reach the same entry.
    /// </summary>
    public const string Need = "Need";

    /// <summary>
    /// JumpGridIll later holds "NotFindThisBuild" as well, so two differently named fields lead to
    /// this entry.
    /// </summary>
    public const string NotFindThisBuild = "NotFindThisBuild";

    public const string QueueIsNull = "QueueIsNull";

    public const string MoreDetail = "MoreDetail";

    //建造中建筑点击更多弹出框
    public const string DestoryBuilding = "DestoryBuilding";

    public const string Detail = "DEAILS";
    //升级
    public const string UPGRADENOW = "UPGRADENOW";
    public const string Img = "DETAILS";

    /// <summary>
    /// The value "ATK" is a different string from ATKGroup's "Equip_atk" and Attack's "Attack".
    /// These three attack-related fields map to three separate entries even though their names are
    /// close.
    /// </summary>
    public const string ATK = "ATK";

    public const string HP = "HP";

    public const string TRAINCOST = "TRAINCOST";

    public const string TRAINTIME = "TRAINTIME";

    public const string BURDEN = "BURDEN";

    public const string MOBILITY = "MOBILITY";

    public const string EXP = "EXP";

    public const string GOLD = "GOLD";

    /// <summary>
    /// Upper-case WOOD holds "WOOD", but the later field Wood, which differs only in case, holds
    /// the digit string "6". The same split holds for STONE/Stone ("7") and IRON/Iron ("8"). C#
    /// treats each pair as two members, so the wrong casing compiles and silently gives a different
    /// value.
    /// </summary>
    public const string WOOD = "WOOD";

    public const string STONE = "STONE";

    public const string IRON = "IRON";

    public const string TODAY_FREE_TIMES = "TODAY_FREE_TIMES";

    /// <summary>
    /// NEXTLEVEL above holds the same "NEXT_LEVEL", while NextLevel near the end holds
    /// "Next_Level1". Three similar names lead to two entries, and only the exact value decides
    /// which.
    /// </summary>
    public const string NEXT_LEVEL = "NEXT_LEVEL";

    /// <summary>
    /// OnclickTip in the settings section reuses "CLICK_GET", so both names show the same entry.
    /// </summary>
    public const string CLICK_GET = "CLICK_GET";

    // 已成为最高等级
    public const string NOEW_LEVEL_UP = "NOEW_LEVEL_UP";

    /// <summary>
    /// PLAYER_LEVEL_UP further down is a separate key, not an alias of this one. Only GRADE and
    /// Upgrade share "LEVEL_UP" with this field.
    /// </summary>
    public const string LEVEL_UP = "LEVEL_UP";
    public const string PHYSICAL = "HP";
    /// <summary>
    /// LOAD holds "LOAD", an entry separate from BURDEN's "BURDEN" and from BattleLoad's
    /// "BattleLoad", although all three describe how much an army carries.
    /// </summary>
    public const string LOAD = "LOAD";
    /// <summary>
    /// MOVESPEED and MoveSpeed near the end differ only by case in both name and value. Under C#'s
    /// case-sensitive comparison they name two distinct entries.
    /// </summary>
    public const string MOVESPEED = "MOVESPEED";
    public const string MAGIC = "ATK";
    /* 下一批兵征兵人数 */
    public const string SOLDIER_TRAIN_COUNT = "SOLDIER_TRAIN_COUNT";
    /* 士兵信息 */
    public const string SOLDIER_INFO = "SOLDIER_INFO";
    /* 征兵 */
    public const string TRAIN = "TRAIN";
    /* 立即征兵 */
    public const string NOW_TRAIN = "NOW_TRAIN";

    public const string NeedTrainLevel = "NeedTrainLevel";
    //征兵增加军队
    public const string AddArmy = "AddArmy";

    //征兵完成
    public const string TrainComplete = "TrainComplete";

    //缺少箭塔箭矢标题
    public const string LackArrowTitle = "LackArrowTitle";
    //缺少箭塔箭矢提示
    public const string LackArrowMsg = "LackArrowMsg";


    //联盟
    public const string CONTRIBUTION = "CONTRIBUTION";

    /// <summary>
    /// Search further down holds "SEARCH" too. SEARCH and Search are two members but reach the same
    /// entry, unlike WOOD and Wood, whose values differ.
    /// </summary>
    public const string SEARCH = "SEARCH";

    public const string ALLIANCE = "ALLIANCE";

    /// <summary>
    /// ALLIANCE_POSITION_1 further down holds "LEADER", so the first alliance position label is
    /// this same entry. Positions 2 and 3 keep keys of their own.
    /// </summary>
    public const string LEADER = "LEADER";

    public const string CREATE_ALLIANCE = "CREATE_ALLIANCE";

    /// <summary>
    /// ALLIANCE_JOIN and MarketJoinAlliance reuse "JOIN_ALLIANCE". ALLIANCE_JOIN puts the words in
    /// the other order in its name, but its value does not change order.
    /// </summary>
    public const string JOIN_ALLIANCE = "JOIN_ALLIANCE";

    public const string ALLIANCE_DECLAR = "ALLIANCE_DECLAR";

    public const string ALLIANCE_HONOR = "ALLIANCE_HONOR";

    /// <summary>
    /// ALLIANCE_NEWS_TIP a few fields down holds the same "ALLIANCE_NEWS", so a news heading and
    /// its tip resolve to one text.
    /// </summary>
    public const string ALLIANCE_NEWS = "ALLIANCE_NEWS";

    public const string ALLIANCE_HELP = "ALLIANCE_HELP";

    public const string ALLIANCE_NEWS_TIP = "ALLIANCE_NEWS";

    public const string HELP = "HELP";

    public const string WEAL = "WEAL";

    public const string MANAGE = "MANAGE";

    public const string SHOP = "SHOP";

    public const string TYPE = "TYPE";

    public const string ALLIANCE_MANAGE = "ALLIANCE_MANAGE";

    public const string ALLIANCE_PEOPLE_COUNT = "ALLIANCE_PEOPLE_COUNT";

    //科研
    public const string TECHNOLOGY = "TECHNOLOGY";//科技研发

    /// <summary>
    /// One of three TECHNOLOGY_LOCK_* keys. The third, TECHNOLOGY_LOCK_Army near the end, ends in
    /// mixed case in its value, so each key must be written exactly as stored.
    /// </summary>
    public const string TECHNOLOGY_LOCK_LABORATORY = "TECHNOLOGY_LOCK_LABORATORY";

    public const string TECHNOLOGY_LOCK_TRAINING = "TECHNOLOGY_LOCK_TRAINING";

    /// <summary>
    /// The value contains a space and reads as plain words rather than an identifier-style key.
    /// AllianceTechMax later holds the same "Max Level", so both max-level labels follow this one
    /// string.
    /// </summary>
    public const string TECHNOLOGY_MAX = "Max Level";

    public const string TECHNOLOGY_TITLE = "TECHNOLOGY_TITLE";

    public const string TECHNOLOGY_MAX_TIP = "TECHNOLOGY_MAX_TIP";

    public const string TECHNOLOGY_TIP1 = "TECHNOLOGY_TIP1";

    public const string TECHNOLOGY_TIP2 = "TECHNOLOGY_TIP2";

    //联盟设置
    public const string TERRITORY = "TERRITORY";

    public const string DONATE_RANK = "DONATE_RANK";

    public const string ALLIANCE_RANK = "ALLIANCE_RANK";

    public const string QUIT_ALLIANCE = "QUIT_ALLIANCE";

    public const string OPEN_CALL = "OPEN_CALL";

    public const string POWER_REQUIRED = "ALLIANCE_NEWS_MSG17";

    /// <summary>
    /// INVITE_JOIN_ALLIANCE later also holds "INVITE_JOIN". INVITE_JOIN_BTN and INVITE_JOIN_SENDED
    /// are separate keys despite the shared prefix.
    /// </summary>
    public const string INVITE_JOIN = "INVITE_JOIN";

    public const string MODIFY_TITLE = "MODIFY_TITLE";

    public const string MODIFY_DECLARATION = "MODIFY_DECLARATION";

    public const string MODIFY_FLAG = "MODIFY_FLAG";

    public const string MODIFY_LANGUAGE = "ALLIANCE_NEWS_MSG17";

    /// <summary>
    /// AddAllinceMember in the friends section reuses "ADD_ALLIANCE_MEMBER", so both names show the
    /// same entry.
    /// </summary>
    public const string ADD_ALLIANCE_MEMBER = "ADD_ALLIANCE_MEMBER";

    /// <summary>
    /// ALLIANCE_SETTING_LIMIT_1 holds this same value, and ALLIANCE_SETTING_LIMIT_2 likewise
    /// mirrors ALLIANCE_DEC_LIMIT below. The two setting limits are therefore aliases of these two
    /// fields.
    /// </summary>
    public const string ALLIANCE_NAME_LIMIT = "ALLIANCE_NAME_LIMIT";

    public const string ALLIANCE_DEC_LIMIT = "ALLIANCE_DEC_LIMIT";

    //联盟创建
    public const string ALLIANCE_CREATE_ERROR_1 = "ALLIANCE_CREATE_ERROR_1";

    /// <summary>
    /// The ALLIANCE_CREATE_ERROR_n keys run from 1 to 6; ALLIANCE_CREATE_ERROR has no number and
    /// ALLIANCE_CREATE_ERROR_REPEATNAME comes later, and each is a separate entry. No table here
    /// links an error number to a field. Code that builds the key from a number must produce the
    /// exact text, for example "ALLIANCE_CREATE_ERROR_" plus 4.
    /// </summary>
    public const string ALLIANCE_CREATE_ERROR_2 = "ALLIANCE_CREATE_ERROR_2";

    public const string ALLIANCE_CREATE_ERROR_3 = "ALLIANCE_CREATE_ERROR_3";

    public const string ALLIANCE_CREATE_ERROR_4 = "ALLIANCE_CREATE_ERROR_4";

    public const string ALLIANCE_CREATE_ERROR_5 = "ALLIANCE_CREATE_ERROR_5";

    public const string ALLIANCE_CREATE_ERROR_6 = "ALLIANCE_CREATE_ERROR_6";

    public const string ALLIANCE_CREATE_ERROR = "ALLIANCE_CREATE_ERROR";

    public const string ALLIANCE_CREATE_SUCCESS = "ALLIANCE_CREATE_SUCCESS";

    public const string ALLIANCE_CREATE_LIMIT = "ALLIANCE_CREATE_LIMIT";

    //加入联盟
    public const string ALLIANCE_SEARCE_ERROR = "ALLIANCE_SEARCE_ERROR";
    public const string ALLIANCE_SEARCE_NOT_EXIST = "ALLIANCE_SEARCE_NOT_EXIST";

    public const string ALLIANCE_JOIN = "JOIN_ALLIANCE";

    public const string ALLIANCE_JOIN_REWARD = "ALLIANCE_JOIN_REWARD";

    public const string ALLIANCE_JOIN_FAILED = "ALLIANCE_JOIN_FAILED";

    /// <summary>
    /// ALLIANCE_JOIN_FAILED_DES through DES4 sit together, while DES5 and ALLIANCE_JOIN_FAILED_FULL
    /// are declared much further down. All are separate entries, and the unsuffixed DES has no
    /// digit.
    /// </summary>
    public const string ALLIANCE_JOIN_FAILED_DES = "ALLIANCE_JOIN_FAILED_DES";

    public const string ALLIANCE_JOIN_FAILED_DES2 = "ALLIANCE_JOIN_FAILED_DES2";

    public const string ALLIANCE_JOIN_FAILED_DES3 = "ALLIANCE_JOIN_FAILED_DES3";

    public const string ALLIANCE_JOIN_FAILED_DES4 = "ALLIANCE_JOIN_FAILED_DES4";

    //联盟修改成功
    public const string ALLIANCE_MODIFY_SUCCESS = "ALLIANCE_MODIFY_SUCCESS";

    public const string ALLIANCE_REQUEST_HELP_SUCCESS = "ALLIANCE_REQUEST_HELP_SUCCESS";

    /// <summary>
    /// ALLIANCE_SETTING_SUCCESS_1 to _6 are declared here and _7 appears much later beside
    /// ALLIANCE_SETTING_FAILED_1. Scanning only this block for the highest success number would
    /// miss _7.
    /// </summary>
    public const string ALLIANCE_SETTING_SUCCESS_1 = "ALLIANCE_SETTING_SUCCESS_1";

    public const string ALLIANCE_SETTING_SUCCESS_2 = "ALLIANCE_SETTING_SUCCESS_2";

    public const string ALLIANCE_SETTING_SUCCESS_3 = "ALLIANCE_SETTING_SUCCESS_3";

    public const string ALLIANCE_SETTING_SUCCESS_4 = "ALLIANCE_SETTING_SUCCESS_4";

    public const string ALLIANCE_SETTING_SUCCESS_5 = "ALLIANCE_SETTING_SUCCESS_5";

    public const string ALLIANCE_SETTING_SUCCESS_6 = "ALLIANCE_SETTING_SUCCESS_6";

    public const string ALLIANCE_DECLAR_DEFAULT = "ALLIANCE_DECLAR_DEFAULT";

    public const string ALLIANCE_HELP_ERROR = "ALLIANCE_HELP_ERROR";

    public const string CREATE_ALLIANCE_FREE = "CREATE_ALLIANCE_FREE";

    public const string REFRESH = "REFRESH";

    public const string NAME = "NAME";

    public const string DAY_DONATE = "DAY_DONATE";

    public const string HISTORY_DONATE = "HISTORY_DONATE";

    public const string POWER = "POWER";

    public const string PLEASE_MODIFY = "PLEASE_MODIFY";

    public const string PLEASE_CHOICE = "PLEASE_CHOICE";

    /// <summary>
    /// Seven fields hold "OK": this one, Confirm, ALLIANCE_MAIN_MSG_20, MapBattleQueueCollectSure,
    /// GuideSkipSure, MarketSelectCitySure and MakeSureTitle. Every confirm button therefore shares
    /// one entry. A table keyed by these values would meet "OK" seven times, and Dictionary.Add
    /// throws ArgumentException on a repeated key.
    /// </summary>
    public const string OK = "OK";

    /// <summary>
    /// Save in the army settings section holds "SAVE" as well; SAVE and Save differ only by case
    /// and share one entry.
    /// </summary>
    public const string SAVE = "SAVE";


    //建造建筑
    public const string BUILDING_TIME = "BUILDING_TIME";

    public const string BUILDING_COUNT = "BUILDING_COUNT";

    public const string BUILDING_REQUIRE = "Need";


    /// <summary>
    /// DEFENCEBURNINGOUTFIRE further down reuses "DESTROYEDFIRE", so both fire-out messages come
    /// from one entry.
    /// </summary>
    public const string DESTROYEDFIRE = "DESTROYEDFIRE";
    /// <summary>
    /// DEFENCEFIRE further down reuses "NOTFIRESTATE", so the fire state label and this field show
    /// the same text.
    /// </summary>
    public const string NOTFIRESTATE = "NOTFIRESTATE";
    /// <summary>
    ///  "修建城墙,增加耐久度
    /// </summary>
    public const string ADDDEFENCE = "ADDDEFENCE";

    /// <summary>
    /// 即可修复城墙
    /// </summary>
    public const string FIXWALL = "FIXWALL";

    /// <summary>
    /// 暂无敌人攻击
    /// </summary>
    public const string NOTATK = "NOTATK";

    /// <summary>
    /// 城墙耐久度按钮
    /// </summary>
    public const string DEFENCEWALL = "DEFENCEWALL";

    /// <summary>
    // 增加
    /// </summary>
    public const string ADDDEFENCEWALL = "ADDDEFENCEWALL";

    /// <summary>
    /// The name differs from the value: FIRETIME holds "WallFrieTime". WallFrieTime,
    /// DEFENCEBURNINGTIME and CastleBurnTime hold it too, so four fields point at one burning-time
    /// entry.
    /// </summary>
    public const string FIRETIME = "WallFrieTime";

    /// <summary>
    /// Later fields rename these four keys. LabChangePos holds "CHANGEPOS", BuildChangePos1 holds
    /// "CHANGEPOSFIRST", BuildChangePos2 holds "CHANGEPOSSECOND" and BuildChangePosTip holds
    /// "CHANGEPOSTHIRD", so the swap-position screen reads these same entries.
    /// </summary>
    public const string CHANGEPOS = "CHANGEPOS";
    public const string CHANGEPOSFIRST = "CHANGEPOSFIRST";
    public const string CHANGEPOSSECOND = "CHANGEPOSSECOND";
    public const string CHANGEPOSTHIRD = "CHANGEPOSTHIRD";

    /// <summary>
    /// Holds "DEFENCEWALL", as do Defence and DEFENCEWALL, so three fields reach one
    /// wall-durability entry.
    /// </summary>
    public const string DEFENCELABEL = "DEFENCEWALL";
    /// <summary>
    /// 主城等级不足
    /// </summary>
    public const string CASTLENOTLEVEL = "CASTLENOTLEVEL";
    /// <summary>
    /// 增加 {0}点耐久度
    /// </summary>
    public const string ADDDEFENCESTR = "ADDDEFENCESTR";
    /// <summary>
    /// "你的城墙还健在
    /// </summary>
    public const string YOURWALLNOTFRIE = "YOURWALLNOTFRIE";

    public const string WallFrieTime = "WallFrieTime";
    /// <summary>
    /// DEFENCEBURNINGSPEED and CastleBurnSpeed also hold "WallFrieSpeed", and
    /// DEFENCEBURNINGSPEEDNUM holds the "WallFrieSpeed1" below. The trailing digit is part of the
    /// key, so the two strings are distinct entries.
    /// </summary>
    public const string WallFrieSpeed = "WallFrieSpeed";
    public const string WallFrieSpeed1 = "WallFrieSpeed1";


    /// <summary>
    //可再建造3座供应粮食建筑
    /// </summary>
    public const string BUILD_RES_THREE = "BUILD_RES_THREE";

    /// <summary>
    ///  可再建造5座供应粮食建筑
    /// </summary>
    public const string BUILD_RES_FIVE = "BUILD_RES_FIVE";

    /// <summary>
    ///  可再建造7座供应粮食建筑
    /// </summary>
    public const string BUILD_RES_SEVEN = "BUILD_RES_SEVEN";

    /// <summary>
    /// 可再建造9座供应粮食建筑
    /// </summary>
    public const string BUILD_RES_NINE = "BUILD_RES_NINE";

    /// <summary>
    ///  可再建造11 座供应粮食建筑
    /// </summary>
    public const string BUILD_RES_ELEVEN = "BUILD_RES_ELEVEN";


    /// <summary>
    ///  可再建造3 座军事设施建筑
    /// </summary>
    public const string BUILD_TRAINING_THREE = "BUILD_TRAINING_THREE";

    /// <summary>
    /// 可再建造5座军事设施建筑
    /// </summary>
    public const string BUILD_TRAINING_FIVE = "BUILD_TRAINING_FIVE";

    /// <summary>
    /// 可再建造7 座军事设施建筑
    /// </summary>
    public const string BUILD_TRAINING_SEVEN = "BUILD_TRAINING_SEVEN";

    /// <summary>
    ///  可再建造9 座军事设施建筑
    /// </summary>
    public const string BUILD_TRAINING_NINE = "BUILD_TRAINING_NINE";

    /// <summary>
    /// 可再建造11 座军事设施建筑
    /// </summary>
    public const string BUILD_TRAINING_ELEVEN = "BUILD_TRAINING_ELEVEN";

    public const string CREATE_NUMBER = "CREATE_NUMBER";

    public const string DEAILS = "DEAILS";

    // 等级
    public const string LEVEL_TEXT = "LEVEL";

    public const string REWARD = "REWARD";

    public const string ITEM = "ITEM";

    public const string BackPackName = "BackPackName";

    /// <summary>
    /// Military further down holds "Military", a different string from "MILITARY". The two fields
    /// differ by case in both name and value and name different entries.
    /// </summary>
    public const string MILITARY = "MILITARY";

    /// <summary>
    /// InformationTitle later reuses "INFO". Info, by contrast, holds "DEAILS", so neither
    /// capitalization of this name predicts the value.
    /// </summary>
    public const string INFO = "INFO";
    //战报
    public const string WAR_INFO = "WAR_INFO";
    public const string IsBuy = "IsBuy";
    public const string SpeedUpBuildComplete = "SpeedUpBuildComplete";
    public const string SpeedUpLevelUpComplete = "SpeedUpLevelUpComplete";
    public const string SpeedUpDestroyComplete = "SpeedUpDestroyComplete";
    public const string SpeedUpResTitle = "SpeedUpResTitle";
    public const string SpeedUpResInfo = "SpeedUpResInfo";
    public const string BuyLackProperty = "BuyLackProperty";
    /// <summary>
    /// ALLIANCE_MAIN_MSG_17 reuses "LackDiamond", so one of the numbered alliance messages is this
    /// diamond-shortage entry. The number in a field name does not always mean a key with that
    /// number.
    /// </summary>
    public const string LackDiamond = "LackDiamond";
    public const string GetDiamond = "GetDiamond";
    public const string GotoShop = "GotoShop";
    /// <summary>
    /// HitBuy shares "GotoShop" with the field just above, two names for one shop-jump entry.
    /// </summary>
    public const string HitBuy = "GotoShop";
    public const string TipTile = "TipTile";
    /// <summary>
    /// String literals with equal text are interned, so Confirm and OK refer to the same string
    /// instance. Both == and ReferenceEquals return true when the two fields are compared.
    /// </summary>
    public const string Confirm = "OK";

    /// <summary>
    /// TaskName a few fields down also holds "Task", so the task tab and the task name read one
    /// entry.
    /// </summary>
    public const string Task = "Task";
    public const string Achievement = "Achievement";
    public const string TaskStatus = "TaskStatus";
    public const string TaskScore = "TaskScore";
    /// <summary>
    /// These two titles are numbered from 0, unlike most numbered keys here, which start at 1. Code
    /// appending an index to "TaskAwardTitle" needs 0 for the first title.
    /// </summary>
    public const string TaskAwardTitle0 = "TaskAwardTitle0";
    public const string TaskAwardTitle1 = "TaskAwardTitle1";
    public const string TaskDailyPopBtn = "SKIP";
    public const string TaskName = "Task";
    public const string MainTask = "MainTask";
    public const string DailyTask = "DailyTask";
    public const string TodayScore = "TodayScore";
    public const string AchievementComplete = "AchievementComplete";
    /// <summary>
    /// SystemInfoRecv later reuses "Claimed". The similarly named ClaimedMainTask and
    /// ClaimedDailyTask are separate entries with their own values.
    /// </summary>
    public const string Claimed = "Claimed";

    public const string ClaimedMainTask = "ClaimedMainTask";

    /// <summary>
    /// Six fields hold "ClaimedDailyTask": this one, DayWealSuccessTip, RewordFinish,
    /// DrawContinueLoginComplete, SystemInfoRecvMsg2 and CardReward1. Daily welfare, sign-in, mail
    /// and card rewards all show this single claimed text.
    /// </summary>
    public const string ClaimedDailyTask = "ClaimedDailyTask";
    public const string MapBattleQueueTarget = "MapBattleQueueTarget";
    /// <summary>
    /// Five fields hold "SPEEDUP": SPEEDUP, SpeedUp, this one, MapOperateAcc and ItemAcc. Going
    /// back from the value "SPEEDUP" to a field name is therefore ambiguous.
    /// </summary>
    public const string MapBattleQueueSpeedUp = "SPEEDUP";
    public const string MapBattleQueueMore = "MapBattleQueueMore";

    /// <summary>
    /// Holds the same value as MapMoveCity a few fields down. The Title suffix exists only in the
    /// field name, not in the key.
    /// </summary>
    public const string MapMoveCityTitle = "MapMoveCity";
    public const string MapMoveCityMsg = "MapMoveCityMsg";
    public const string MapOperateLordDetails = "DEAILS";
    public const string MapOperateExplain = "MapOperateExplain";
    public const string MapOperateDetails = "MapOperateDetails";
    /// <summary>
    /// ArmyCallback in the embassy section reuses "MapOperateRecall", so recalling from the map and
    /// from the embassy show one label.
    /// </summary>
    public const string MapOperateRecall = "MapOperateRecall";
    public const string MapOperateInvestigation = "MapOperateInvestigation";
    /// <summary>
    /// BattleTitle, March and AttackSiege also hold "MapOperateAttack". The attack action, the
    /// battle screen title, marching and attacking a siege engine thus share one entry.
    /// </summary>
    public const string MapOperateAttack = "MapOperateAttack";
    public const string MapOperateAcc = "SPEEDUP";

    public const string MapMoveCity = "MapMoveCity";
    public const string MapMoveCitySuccess = "MapMoveCitySuccess";
    public const string MapCityExile = "MapCityExile";
    public const string MapCityExileMsg = "MapCityExileMsg";
    public const string MapCityExileGoto = "SKIP";
    public const string MapRebuildCitySuccess = "MapRebuildCitySuccess";

    /// <summary>
    /// TroopDetails and BtnTroopDetails later hold "BattleDetailsTitle" too, three fields for one
    /// troop-details heading.
    /// </summary>
    public const string BattleDetailsTitle = "BattleDetailsTitle";//军队属性
    /// <summary>
    /// EmbassyArmyTitle and ArmyNumTip reuse "BattleDetailsNum", so three fields display the same
    /// army-count label.
    /// </summary>
    public const string BattleDetailsNum = "BattleDetailsNum";

    public const string BattleAccTitle = "BattleAccTitle";
    public const string BattleAccMsg = "BattleAccMsg";
    public const string BattleAccNumLab = "BattleAccNumLab";
    public const string BattleAccNum = "BattleAccNum";
    public const string BattleRecallTitle = "BattleRecallTitle";
    public const string BattleRecallMsg = "BattleRecallMsg";
    public const string BattleTitle = "MapOperateAttack";
    /// <summary>
    /// MarketSelectCityQuickSelect in the trade section reuses "BattleQuickSelect", sharing one
    /// quick-select label between battle and trade screens.
    /// </summary>
    public const string BattleQuickSelect = "BattleQuickSelect";
    public const string BattleArmyNum = "BattleArmyNum";
    public const string BattleLoad = "BattleLoad";
    public const string BattleMsg = "BattleMsg";
    public const string BattleNoArmy = "BattleNoArmy";
    public const string BattleQueueHide = "BattleQueueHide";

    public const string MianUIChatLabel = "MianUIChatLabel";
    public const string WorldChatTittle = "WorldChatTittle";
    public const string RemoteLogin = "RemoteLogin";
    public const string CloesGame = "CloesGame";
    public const string AccountIll = "AccountIll";
    public const string Tip = "Tip";
    /// <summary>
    /// Disconnect and Reconnect are two separate keys, so a connection-lost dialog and its retry
    /// label can be changed independently.
    /// </summary>
    public const string Disconnect = "Disconnect";
    public const string Reconnect = "Reconnect";
    public const string FrieTime = "FrieTime";
    public const string ChatConnet = "ChatConnet";
    public const string ChatFrequently = "ChatFrequently";
    public const string worldTime = "worldTime";
    public const string InitTime = "InitTime";

    /// <summary>
    /// ThaneMsg1 to ThaneMsg3 are three separate keys with no shared base entry; code choosing one
    /// by number must build the exact suffix.
    /// </summary>
    public const string ThaneMsg1 = "ThaneMsg1";
    public const string ThaneMsg2 = "ThaneMsg2";
    public const string ThaneMsg3 = "ThaneMsg3";

    /* 科技 */
    //立即研发
    public const string TechInstantUpgrade = "TechInstantUpgrade";
    public const string TechResearchTitle = "TechResearchTitle";

    //删除
    public const string DELETE = "DELETE";
    //以前
    public const string AGO = "AGO";
    //分钟
    public const string MINUTE = "MINUTE";
    //小时
    public const string HOUR = "HOUR";
    //天
    public const string DAY = "DAY";

    /// <summary>
    /// 战报－攻击胜利敌方
    /// </summary>
    public const string ATTACK_SUCCESS = "ATTACK_SUCCESS";
    /// <summary>
    /// 战报－攻击失败敌方
    /// </summary>
    public const string ATTACK_FAILURE = "ATTACK_FAILURE";
    /// <summary>
    /// 战报－防守胜利敌方
    /// </summary>
    public const string DEFENCE_SUCCESS = "DEFENCE_SUCCESS";
    /// <summary>
    /// 战报－防守失败敌方
    /// </summary>
    public const string DEFENCE_FAILURE = "DEFENCE_FAILURE";
    /// <summary>
    /// 战报－胜利
    /// </summary>
    public const string WIN = "Win";
    /// <summary>
    /// 战报－失败
    /// </summary>
    public const string LOSE = "Lose";
    /// <summary>
    /// 战报－战斗详情
    /// </summary>
    public const string BATTLE_DETAIL = "BattleDetail";
    /// <summary>
    /// 战报－掠夺资源
    /// </summary>
    public const string HEIST_RESOURCE = "HeistResource";
    /// <summary>
    /// 战报－失去资源
    /// </summary>
    public const string LOSE_RESOURCE = "LoseResource";
    /// <summary>
    /// 战报－抵御奖励
    /// </summary>
    public const string RESIST_REWARD = "ResistReward";
    /// <summary>
    /// 战报－派遣出征
    /// </summary>
    public const string DISPATCH = "Dispatch";
    /// <summary>
    /// 战报－死亡
    /// </summary>
    public const string DIE = "Die";
    /// <summary>
    /// 战报－受伤
    /// </summary>
    public const string HURT = "Hurt";
    /// <summary>
    /// 战报－残余
    /// </summary>
    public const string REVIVAL = "Revival";
    /// <summary>
    /// 战报－战况
    /// </summary>
    public const string FIGHT = "Fight";
    /// <summary>
    /// 战报－无
    /// </summary>
    public const string NONE = "None";
    /// <summary>
    /// 战报－例子
    /// </summary>
    public const string EXAMPLE = "Example";
    /// <summary>
    /// 战报－攻方
    /// </summary>
    public const string ATTACKER = "Attacker";
    /// <summary>
    /// 战报－守方
    /// </summary>
    public const string DEFENCER = "Defencer";

    /// <summary>
    /// ALLIANCE_NEWS_MSG1 through MSG19 hold their own names, but ALLIANCE_NEWS_MSG20 holds
    /// "TECHNOLOGY". Code that builds "ALLIANCE_NEWS_MSG" plus 20 as text would not reach the entry
    /// the MSG20 field names, so a built key and the field can differ.
    /// </summary>
    public const string ALLIANCE_NEWS_MSG1 = "ALLIANCE_NEWS_MSG1";

    public const string ALLIANCE_NEWS_MSG2 = "ALLIANCE_NEWS_MSG2";

    public const string ALLIANCE_NEWS_MSG3 = "ALLIANCE_NEWS_MSG3";

    public const string ALLIANCE_NEWS_MSG4 = "ALLIANCE_NEWS_MSG4";

    public const string ALLIANCE_NEWS_MSG5 = "ALLIANCE_NEWS_MSG5";

    public const string ALLIANCE_NEWS_MSG6 = "ALLIANCE_NEWS_MSG6";

    public const string ALLIANCE_NEWS_MSG7 = "ALLIANCE_NEWS_MSG7";

    public const string ALLIANCE_NEWS_MSG8 = "ALLIANCE_NEWS_MSG8";

    public const string ALLIANCE_NEWS_MSG9 = "ALLIANCE_NEWS_MSG9";

    public const string ALLIANCE_NEWS_MSG10 = "ALLIANCE_NEWS_MSG10";

    public const string ALLIANCE_NEWS_MSG11 = "ALLIANCE_NEWS_MSG11";

    public const string ALLIANCE_NEWS_MSG12 = "ALLIANCE_NEWS_MSG12";

    public const string ALLIANCE_NEWS_MSG13 = "ALLIANCE_NEWS_MSG13";

    public const string ALLIANCE_NEWS_MSG14 = "ALLIANCE_NEWS_MSG14";

    public const string ALLIANCE_NEWS_MSG15 = "ALLIANCE_NEWS_MSG15";

    public const string ALLIANCE_NEWS_MSG16 = "ALLIANCE_NEWS_MSG16";

    public const string ALLIANCE_NEWS_MSG17 = "ALLIANCE_NEWS_MSG17";

    /// <summary>
    /// FarmerWork_Building near the end reuses "ALLIANCE_NEWS_MSG19", so that farmer-work label
    /// shows this news entry.
    /// </summary>
    public const string ALLIANCE_NEWS_MSG18 = "ALLIANCE_NEWS_MSG18";

    public const string ALLIANCE_NEWS_MSG19 = "ALLIANCE_NEWS_MSG19";

    /// <summary>
    /// Worked case: the name suggests "ALLIANCE_NEWS_MSG20", but the value is "TECHNOLOGY", shared
    /// with TECHNOLOGY and Technology. This news slot resolves to the research entry.
    /// </summary>
    public const string ALLIANCE_NEWS_MSG20 = "TECHNOLOGY";

    public const string ALLIANCE_POSITION_1 = "LEADER";

    public const string ALLIANCE_POSITION_2 = "ALLIANCE_POSITION_2";

    public const string ALLIANCE_POSITION_3 = "ALLIANCE_POSITION_3";

    public const string ALLIANCE_SETTING_LIMIT_1 = "ALLIANCE_NAME_LIMIT";

    public const string ALLIANCE_SETTING_LIMIT_2 = "ALLIANCE_DEC_LIMIT";

    /// <summary>
    /// DissolveTitle in the mass section reuses "ALLIANCE_QUIT_MSG_1", so dissolving a mass and
    /// quitting an alliance share one heading.
    /// </summary>
    public const string ALLIANCE_QUIT_MSG_1 = "ALLIANCE_QUIT_MSG_1";

    public const string ALLIANCE_QUIT_MSG_2 = "ALLIANCE_QUIT_MSG_2";

    public const string ALLIANCE_QUIT_MSG_3 = "ALLIANCE_QUIT_MSG_3";

    public const string ALLIANCE_QUIT_MSG_4 = "ALLIANCE_QUIT_MSG_4";

    /// <summary>
    /// ALLIANCE_MAIN_MSG_1 to _21 mostly hold their own names, but _17 holds "LackDiamond" and _20
    /// holds "OK". As with the news messages, the number in a field name and the key it carries can
    /// differ.
    /// </summary>
    public const string ALLIANCE_MAIN_MSG_1 = "ALLIANCE_MAIN_MSG_1";

    public const string ALLIANCE_MAIN_MSG_2 = "ALLIANCE_MAIN_MSG_2";

    public const string ALLIANCE_MAIN_MSG_3 = "ALLIANCE_MAIN_MSG_3";

    public const string ALLIANCE_MAIN_MSG_4 = "ALLIANCE_MAIN_MSG_4";

    public const string ALLIANCE_MAIN_MSG_5 = "ALLIANCE_MAIN_MSG_5";

    /// <summary>
    /// Accept and JoinUs later reuse "ALLIANCE_MAIN_MSG_6", so both buttons display this alliance
    /// message.
    /// </summary>
    public const string ALLIANCE_MAIN_MSG_6 = "ALLIANCE_MAIN_MSG_6";

    public const string ALLIANCE_MAIN_MSG_7 = "ALLIANCE_MAIN_MSG_7";

    public const string ALLIANCE_MAIN_MSG_8 = "ALLIANCE_MAIN_MSG_8";

    public const string ALLIANCE_MAIN_MSG_9 = "ALLIANCE_MAIN_MSG_9";

    public const string ALLIANCE_MAIN_MSG_10 = "ALLIANCE_MAIN_MSG_10";

    public const string ALLIANCE_MAIN_MSG_11 = "ALLIANCE_MAIN_MSG_11";

    public const string ALLIANCE_MAIN_MSG_12 = "ALLIANCE_MAIN_MSG_12";

    public const string ALLIANCE_MAIN_MSG_13 = "ALLIANCE_MAIN_MSG_13";

    public const string ALLIANCE_MAIN_MSG_14 = "ALLIANCE_MAIN_MSG_14";

    public const string ALLIANCE_MAIN_MSG_15 = "ALLIANCE_MAIN_MSG_15";

    public const string ALLIANCE_MAIN_MSG_16 = "ALLIANCE_MAIN_MSG_16";

    public const string ALLIANCE_MAIN_MSG_17 = "LackDiamond";

    public const string ALLIANCE_MAIN_MSG_18 = "ALLIANCE_MAIN_MSG_18";

    public const string ALLIANCE_MAIN_MSG_19 = "ALLIANCE_MAIN_MSG_19";

    public const string ALLIANCE_MAIN_MSG_20 = "OK";

    public const string ALLIANCE_MAIN_MSG_21 = "ALLIANCE_MAIN_MSG_21";
    public const string ALLIANCE_TIP_1 = "ALLIANCE_TIP_1";
    public const string DEFENCENUM = "DEFENCENUM";


    /// <summary>
    /// 完美防御
    /// </summary>
    public const string DEFENCEPERFECT = "NOTATK";
    /// <summary>
    /// 可修复
    /// </summary>
    public const string DEFENCEREPAIR = "FIXWALL";

    /// <summary>
    /// 火焰
    /// </summary>
    public const string DEFENCEFIRE = "NOTFIRESTATE";

    /// <summary>
    /// 增加防御点数
    /// </summary>
    public const string DEFENCEADDNUMDESC = "ADDDEFENCE";

    /// <summary>
    /// 增加{0}耐久度
    /// </summary>
    public const string DEFENCEADDNUMMSG = "ADDDEFENCESTR";
    /// <summary>
    /// 增加耐久度
    /// </summary>
    public const string DEFENCEADDNUMREPAIR = "ADDDEFENCEWALL";
    /// <summary>
    /// 燃烧时间
    /// </summary>
    public const string DEFENCEBURNINGTIME = "WallFrieTime";
    /// <summary>
    /// 你的城墙还健在
    /// </summary>
    public const string DEFENCEBURNINGMSG = "YOURWALLNOTFRIE";

    /// <summary>
    /// 加速—燃料
    /// </summary>
    public const string DEFENCEBURNINGSPEED = "WallFrieSpeed";
    /// <summary>
    /// 灭火—道具
    /// </summary>
    public const string DEFENCEBURNINGSPEEDNUM = "WallFrieSpeed1";
    /// <summary>
    /// 火灾被扑灭>！
    /// </summary>
    public const string DEFENCEBURNINGOUTFIRE = "DESTROYEDFIRE";

    /// <summary>
    /// 城墙未开启火灾
    /// </summary>
    public const string DEFENCENOTFIRE = "DEFENCENOTFIRE";
    /// <summary>
    /// 耐久度已经满了！
    /// </summary>
    public const string DEFENCEFULL = "DEFENCEFULL";
    /// <summary>
    /// //冷却时间
    /// </summary>
    public const string DEFENCEREPAIRCOOLING = "DEFENCEREPAIRCOOLING";
    public const string MapMyCastle = "MapMyCastle";
    //地图战前队列
    public const string MapBattleLimit = "MapBattleLimit";
    public const string BattleDetailsArmyNum = "BattleDetailsArmyNum";

    //瞭望塔
    public const string TowerLockTips = "TowerLockTips";

    public const string ALLIANCE_HELP_1 = "ALLIANCE_HELP_1";
    public const string ALLIANCE_HELP_2 = "ALLIANCE_HELP_2";
    public const string ALLIANCE_KICIOUT = "ALLIANCE_KICIOUT";


    public const string NeedScroe = "NeedScroe";

    //战报
    public const string BattleAttackWin = "BattleAttackWin";
    /// <summary>
    /// The four Battle{Attack,Defend}{Win,Lose} keys are separate entries. The caller chooses one
    /// by combining side and result; defending and losing, for example, gives BattleDefendLose.
    /// </summary>
    public const string BattleAttackLose = "BattleAttackLose";
    public const string BattleMoveCity = "BattleMoveCity";

    public const string BattleDefendWin = "BattleDefendWin";
    public const string BattleDefendLose = "BattleDefendLose";
    public const string BattleAccLimit = "BattleAccLimit";
    /// <summary>
    /// ConstructAlliBuildTip2 later reuses "NeedBuildLevelTip", so the alliance-building
    /// requirement text and this tip come from one entry.
    /// </summary>
    public const string NeedBuildLevelTip = "NeedBuildLevelTip"; ///建造建筑下面的需求条件
    public const string TechLockTip1 = "TechLockTip1";
    public const string TechLockTip2 = "TechLockTip2";

    //其他设备登录
    public const string BtnOtherLogin = "BtnOtherLogin";
    //版本过低	
    public const string TitleVersionLow = "TitleVersionLow";
    public const string MsgVersionLow = "MsgVersionLow";
    public const string BtnVersionLow = "BtnVersionLow";

    //城墙耐久度
    public const string WallValueTitle = "WallValueTitle";
    /// <summary>
    /// A separate key from the numbered ALLIANCE_CREATE_ERROR_n series, so duplicate-name failures
    /// need this field named directly rather than a number suffix.
    /// </summary>
    public const string ALLIANCE_CREATE_ERROR_REPEATNAME = "ALLIANCE_CREATE_ERROR_REPEATNAME";
    public const string ALLIANCE_PROMOTE_COLEADER = "ALLIANCE_PROMOTE_COLEADER";
    public const string ALLIANCE_SELECT_FLAG = "ALLIANCE_SELECT_FLAG";
    public const string ALLIANCE_REPLACE_LEADER_SUC = "ALLIANCE_REPLACE_LEADER_SUC";
    public const string ALLIANCE_DEMOTION_COLEADER = "ALLIANCE_DEMOTION_COLEADER";

    public const string ALLIANCE_CREATE_FREETIP = "ALLIANCE_CREATE_FREETIP";
    //创建联盟 
    public const string ALLIANCE_CREATE_NAME = "ALLIANCE_CREATE_NAME";
    //联盟申请
    public const string ALLIANCE_APPLY_TIP = "ALLIANCE_APPLY_TIP";
    public const string ALLIANCE_APPLY = "ALLIANCE_APPLY";
    public const string RECHARGE_GET_DIAMONDS = "RECHARGE_GET_DIAMONDS";
    public const string ALLIANCE_JOIN_FAILED_FULL = "ALLIANCE_JOIN_FAILED_FULL";

    public const string DAILYTASKGETSCORE = "DAILYTASKGETSCORE"; //您需要完成每日任务，才可获取积分！
    public const string ALLIANCE_JOIN_SUC = "ALLIANCE_JOIN_SUC";
    public const string ALLIANCE_HELP_ALL = "ALLIANCE_HELP_ALL";

    /// <summary>
    /// AcceptAdfFriend in the friends section reuses "AGREE", so accepting a friend and agreeing to
    /// an alliance request show one label.
    /// </summary>
    public const string REFUSE = "REFUSE";
    public const string AGREE = "AGREE";

    public const string TrainSpeedUpTip = "TrainSpeedUpTip";
    public const string TechnologySpeedUpTip = "TechnologySpeedUpTip";

    public const string GOOGLE_PLAY_INIT_FAILED = "GOOGLE_PLAY_INIT_FAILED";

    /// <summary>
    /// SystemInfoRecv2 and RequireTitle reuse "RESISTREWARD_GOTIT", so three fields share this
    /// got-it entry.
    /// </summary>
    public const string RESISTREWARD_GOTIT = "RESISTREWARD_GOTIT";

    public const string FREE = "FREE";

    public const string NOTIFICATION_TITLE = "NOTIFICATION_TITLE";
    public const string NOTIFICATION_CONTENT = "NOTIFICATION_CONTENT";

    public const string NOTIFICATION_TECH_DONE = "NOTIFICATION_TECH_DONE";
    public const string NOTIFICATION_TRAIN_DONE = "NOTIFICATION_TRAIN_DONE";


    /// <summary>
    /// Holds a digit string, unlike the name-style keys around it; it is passed through unchanged,
    /// and its meaning is not derived anywhere in this class.
    /// </summary>
    public const string ALLIANCE_HELP_DES = "2050002";
    public const string MapResExplainTitle = "MapResExplainTitle";
    public const string MapResExplainTitle1 = "MapResExplainTitle1";
    public const string MapResExplainTitle2 = "MapResExplainTitle2";
    public const string MapResExplainDes1 = "MapResExplainDes1";
    public const string MapResExplainDes2 = "MapResExplainDes2";

    /// <summary>
    /// These five resource-site fields hold digit strings rather than names, and no two of the five
    /// are equal. They stay strings, so matching them with numeric ids needs a conversion; C# does
    /// not compare a string with an int implicitly.
    /// </summary>
    public const string GoldMine = "2040101";
    public const string Sawmill = "2011601";
    public const string Quarry = "2011801";
    public const string IronOre = "2011901";
    public const string DiamondMine = "2040501";

    /// <summary>
    /// ArmyPropertyTitle later reuses "ArmyDetail", so the army property heading and this field
    /// show one text.
    /// </summary>
    public const string ArmyDetail = "ArmyDetail";

    public const string MapCollectResNum = "MapCollectResNum";
    public const string MapCollectSpeed = "MapCollectSpeed";
    public const string MapCollectValue = "MapCollectValue";

    public const string ChangeLanguageMsg = "ChangeLanguageMsg";
    public const string Chinese = "Chinese";
    public const string English = "English";
    /// <summary>
    /// SETTING_CHANGE_LAN in the settings section reuses "ChangeLanguageTitle", so the settings row
    /// and the language dialog title share one entry.
    /// </summary>
    public const string ChangeLanguageTitle = "ChangeLanguageTitle";

    public const string CureArmyTip = "CureArmyTip";
    public const string CureAllArmyTip = "CureAllArmyTip";
    public const string ReceiveCureArmy = "ReceiveCureArmy";

    public const string RESOURCE_COLLECTION_SUCCEED = "RESOURCE_COLLECTION_SUCCEED";
    public const string COLLECTION = "COLLECTION";
    public const string ARMY_DISPATCHED = "ARMY_DISPATCHED";
    public const string COLLECT_RES = "COLLECT_RES";
    public const string MapOperateCollect = "MapOperateCollect";
    public const string MapOperateCapture = "MapOperateCapture";
    /// <summary>
    /// Holds the digit string "2001000", shared with Diamonds and Diamond. Three fields reach one
    /// entry, and the value is used as written.
    /// </summary>
    public const string DEMAND = "2001000";
    public const string CAPTURE_WIN = "CAPTURE_WIN";
    public const string CAPTURE_LOST = "CAPTURE_LOST";
    /// <summary>
    /// DEFENCE_WIN and DEFENCE_LOST are different keys from DEFENCE_SUCCESS and DEFENCE_FAILURE
    /// above. Similar meanings do not make them aliases.
    /// </summary>
    public const string DEFENCE_WIN = "DEFENCE_WIN";
    public const string DEFENCE_LOST = "DEFENCE_LOST";
    public const string HEISTMINE = "HEISTMINE";
    public const string DEFENCEMINE = "DEFENCEMINE";

    public const string MODIFY_SHORT_NAME_RULE = "MODIFY_SHORT_NAME_RULE";
    public const string MODIFY_SHORT_NAME = "MODIFY_SHORT_NAME";
    public const string ALLIANCE_SETTING_SUCCESS_7 = "ALLIANCE_SETTING_SUCCESS_7";
    public const string ALLIANCE_SETTING_FAILED_1 = "ALLIANCE_SETTING_FAILED_1";

    public const string MODIFY_NICKNAME_SUC = "MODIFY_NICKNAME_SUC";
    public const string CHANGE_NICKNAME_DEFAULT = "CHANGE_NICKNAME_DEFAULT";

    #region 设置界面相关词条

    public const string SETTING_TITLE = "SETTING_TITLE";
    public const string SETTING_MUSIC = "SETTING_MUSIC";
    public const string SETTING_SOUND = "SETTING_SOUND";
    public const string SETTING_BIND_ACCOUNT = "SETTING_BIND_ACCOUNT";
    public const string SETTING_CHANGE_NAME = "SETTING_CHANGE_NAME";
    public const string SETTING_CHANGE_LAN = "ChangeLanguageTitle";
    public const string SETTING_FAN_ACT = "SETTING_FAN_ACT";
    public const string SETTING_FB_LIKE = "SETTING_FB_LIKE";
    public const string SETTING_LIKE_BTN = "SETTING_LIKE_BTN";
    #endregion

    #region 账户设置界面

    public const string ACCOUNT_SETTING_TITLE = "ACCOUNT_SETTING_TITLE";
    public const string CASTLE_LEVEL_DES = "CASTLE_LEVEL_DES";
    public const string ACCOUNT_SETTING_BIND_FB = "ACCOUNT_SETTING_BIND_FB";
    public const string ACCOUNT_SETTING_BIND_TIP = "ACCOUNT_SETTING_BIND_TIP";
    public const string ACCOUNT_SETTING_SWICH_ACCOUNT = "ACCOUNT_SETTING_SWICH_ACCOUNT";
    public const string ACCOUNT_SETTING_NEWGAME_BTN = "ACCOUNT_SETTING_NEWGAME_BTN";
    public const string ACCOUNT_SETTING_NEWGAME_TIP = "ACCOUNT_SETTING_NEWGAME_TIP";


    public const string Spy = "Spy";
    public const string Coord = "Coord";
    public const string SpyCost = "SpyCost";
    public const string SpyTime = "SpyTime";

    /// <summary>
    /// MUSIC_OFF/MUSIC_ON and SOUND_OFF/SOUND_ON form two pairs, each state with its own key rather
    /// than one key plus a parameter.
    /// </summary>
    public const string MUSIC_OFF = "MUSIC_OFF";

    public const string MUSIC_ON = "MUSIC_ON";

    public const string SOUND_OFF = "SOUND_OFF";

    public const string SOUND_ON = "SOUND_ON";

    public const string ACCOUNT_IS_BIND = "ACCOUNT_IS_BIND";

    public const string ACCOUNT_IS_NOT_BIND = "ACCOUNT_IS_NOT_BIND";

    public const string ACCOUNT_SETTING_DISBIND = "ACCOUNT_SETTING_DISBIND";

    public const string ACCOUNT_BIND_SUC = "ACCOUNT_BIND_SUC";

    public const string ACCOUNT_UNBIND_SUC = "ACCOUNT_UNBIND_SUC";

    public const string FB_BIND_ANOTHER_ACCOUNT = "FB_BIND_ANOTHER_ACCOUNT";

    public const string WARNING = "WARNING";
    public const string SWICH_ACCOUNT_UNBINGD_WARNING = "SWICH_ACCOUNT_UNBINGD_WARNING";
    public const string SWICH_ACCOUNT_BIND_WARNING = "SWICH_ACCOUNT_BIND_WARNING";
    public const string FIND_GAME_PROGRESS = "FIND_GAME_PROGRESS";
    public const string FB_NOT_BIND_ACCOUNT = "FB_NOT_BIND_ACCOUNT";
    public const string NEW_GAME_WARNING_OK = "NEW_GAME_WARNING_OK";
    public const string NEW_GAME_WARNING = "NEW_GAME_WARNING";
    #endregion


    /// <summary>
    /// Four fields hold "MapBattleQueueCollectBack": this one, MapBattleQueueBack,
    /// MapBattleQueueCollectBack and BuildBack. Several different return actions therefore show one
    /// label.
    /// </summary>
    public const string MapOperateCollectBack = "MapBattleQueueCollectBack";
    public const string MapBattleQueueBack = "MapBattleQueueCollectBack";
    public const string MapBattleQueueCollecting = "MapBattleQueueCollecting";
    public const string MapBattleQueueCollectBack = "MapBattleQueueCollectBack";
    public const string MapBattleQueueCollectBackMsg = "MapBattleQueueCollectBackMsg";
    /// <summary>
    /// Because these fields are const, they can serve as switch case labels. Two aliases with equal
    /// values, such as this field and OK, cannot both appear in one switch, because C# rejects
    /// duplicate case values.
    /// </summary>
    public const string MapBattleQueueCollectSure = "OK";
    public const string MapBattleArmyLittle = "MapBattleArmyLittle";
    #region 玩家信息
    public const string PLAYER_NAME = "PLAYER_NAME";
    public const string PLAYER_LEVEL = "PLAYER_LEVEL";

    #endregion

    public const string ACCOUNT_SWITCH_TIP = "ACCOUNT_SWITCH_TIP";
    public const string OverlookTitle = "OverlookTitle";
    public const string InformationTitle = "INFO";
    public const string InformationWorld = "InformationWorld";
    public const string InformationAlliance = "InformationAlliance";
    public const string InformationAllianceInvite = "InformationAllianceInvite";

    /// <summary>
    /// MarketBusinessManInvited in the trade section reuses "INVITE_JOIN_SENDED", so the escort
    /// invitation and this alliance invitation share one confirmation.
    /// </summary>
    public const string INVITE_JOIN_SENDED = "INVITE_JOIN_SENDED";
    public const string PERMISSION_ERROR = "PERMISSION_ERROR";
    public const string INVITE_USER_SUCCESS = "INVITE_USER_SUCCESS";
    public const string ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR = "ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR";

    public const string REFRESH_INVITE_USER_SUCCESS = "REFRESH_INVITE_USER_SUCCESS";
    public const string INVITE_LIST_EMPTY = "INVITE_LIST_EMPTY";


    public const string InformationAllianceInviteMsg = "InformationAllianceInviteMsg";
    public const string InformationAllianceInviteMsg2 = "InformationAllianceInviteMsg2";
    /// <summary>
    /// Later, InvestigationReport holds "ReconTitle", InvestigationSuccess holds "ReconSuccess" and
    /// InvestigationFail holds "ReconFail". That Investigation trio is a renamed view of these
    /// Recon keys.
    /// </summary>
    public const string ReconTitle = "ReconTitle";
    public const string ReconSuccess = "ReconSuccess";
    public const string ReconFail = "ReconFail";
    public const string ReconWarning = "ReconWarning";
    public const string AntiReconTip = "AntiReconTip";


    public const string CastleInfoTitle = "CastleInfoTitle";
    public const string ResourceMineTitle = "ResourceMineTitle";
    public const string ResourceMineCount = "ResourceMineCount";
    public const string ReconPosition = "ReconPosition";
    public const string ResourceProtectionIndex = "ResourceProtectionIndex";
    public const string OwnTip = "OwnTip";
    public const string HeistTip = "HeistTip";
    /// <summary>
    /// The value is the one-character digit string "2", which Durability near the end also holds.
    /// The two fields are equal strings despite their different names.
    /// </summary>
    public const string CastleDefenceTip = "2"; //主城防御Id
    public const string CastleBurnSpeed = "WallFrieSpeed";
    public const string CastleBurnTime = "WallFrieTime";
    public const string DefenceArmy = "DefenceArmy";
    /// <summary>
    /// Holds a digit string while TowerLevel beside it holds a name, so a tower screen mixes both
    /// kinds of key; both are passed on as text.
    /// </summary>
    public const string TowerTitle = "2011401";
    public const string TowerLevel = "TowerLevel";
    public const string TowerATK = "20";
    public const string OfInformation = "OfInformation";
    public const string InformationMainLock = "InformationMainLock";
    public const string InformationLock = "InformationLock";
    public const string InvestigationReport = "ReconTitle"; //侦查
    public const string InvestigationSuccess = "ReconSuccess"; //侦查成功
    public const string InvestigationFail = "ReconFail"; //侦查失败
    public const string RANKBOARD = "RANKBOARD";

    public const string RANKBOARD_PLAYER = "RANKBOARD_PLAYER";
    public const string RANKBOARD_ALLIANCE = "RANKBOARD_ALLIANCE";
    public const string RANKBOARD_ALREADY_MAX_ZAN = "RANKBOARD_ALREADY_MAX_ZAN";
    public const string RANKBOARD_ALREADY_ZAN = "RANKBOARD_ALREADY_ZAN";
    public const string InvestigationMsg = "InvestigationMsg";
    public const string InvestigationMsg2 = "InvestigationMsg2";
    public const string InvestigationCastle = "2010101"; //侦查目标是玩家
    public const string ALLIANCE_NEWS_BATTLE_INFO1 = "ALLIANCE_NEWS_BATTLE_INFO1";
    public const string ALLIANCE_NEWS_BATTLE_INFO2 = "ALLIANCE_NEWS_BATTLE_INFO2";
    public const string ALLIANCE_NEWS_BATTLE_INFO3 = "ALLIANCE_NEWS_BATTLE_INFO3";
    public const string ALLIANCE_NEWS_BATTLE_INFO4 = "ALLIANCE_NEWS_BATTLE_INFO4";
    /// <summary>
    /// ALLIANCE_HONOR_ADD and ALLIANCE_HONOR_REDUCE are separate entries, so the direction of an
    /// honor change is chosen by picking the field, not by a sign in one text.
    /// </summary>
    public const string ALLIANCE_HONOR_ADD = "ALLIANCE_HONOR_ADD";
    public const string ALLIANCE_HONOR_REDUCE = "ALLIANCE_HONOR_REDUCE";
    public const string ALLIANCE_RANK_TIP1 = "ALLIANCE_RANK_TIP1";
    public const string ALLIANCE_RANK_TIP2 = "ALLIANCE_RANK_TIP2";
	
	#region 背包界面
    public const string Backage = "Backage";
    public const string UseItem = "UseItem";
    public const string UseItemMsg = "UseItemMsg";
    public const string Use = "Use";
    public const string ItemAcc = "SPEEDUP";
    /// <summary>
    /// LastItemAccTime near the end is a different key; ItemAccTime and LastItemAccTime are
    /// separate entries.
    /// </summary>
    public const string ItemAccTime = "ItemAccTime";
    #endregion
    public const string FreeTime = "FreeTime";
    public const string ClaimeReward = "ClaimeReward";
    public const string AccSucceed = "AccSucceed";
   public const string AccOvertimeMsg = "AccOvertimeMsg";

   public const string AllianceWeal = "AllianceWeal";
   public const string AllianceWealTitle = "AllianceWealTitle";
   /// <summary>
   /// AllianceSocre later reuses "AllianceScoreTitle". AllianceHonor holds "AllianceScoreTitle1", a
   /// different entry marked only by the trailing 1.
   /// </summary>
   public const string AllianceScoreTitle = "AllianceScoreTitle";
   /// <summary>
   /// Contribution later reuses "DevoteTitle", so the contribution label and the devotion title
   /// read one entry.
   /// </summary>
   public const string DevoteTitle = "DevoteTitle";
   public const string DayWealTitle = "DayWealTitle";
   public const string RemainGetWeal = "RemainGetWeal";
   public const string AllianceDevoteTitle = "AllianceDevoteTitle";
   public const string AllianceDevoteBuy = "AllianceDevoteBuy";
   public const string DevotionTip = "DevotionTip";
   public const string DevotionCDMsg = "DevotionCDMsg";
   public const string DayWealSuccessTip = "ClaimedDailyTask";
   public const string DayWealFailTip1 = "DayWealFailTip1";
   /// <summary>
   /// GuildShopTip1 in the alliance shop section reuses "DayWealFailTip2", so a shop tip and a
   /// daily-welfare failure share text.
   /// </summary>
   public const string DayWealFailTip2 = "DayWealFailTip2";
   public const string DevotionLockTip = "DevotionLockTip";
   public const string DevotionResult = "DevotionResult";
   public const string DONATE = "DONATE";

   public const string INVITE_JOIN_BTN = "INVITE_JOIN_BTN";
   public const string ImmediatelyCure = "ImmediatelyCure";
  public const string New = "New";
  public const string ArrowComplete = "ArrowComplete";
  public const string MEMBER_EXILED = "MEMBER_EXILED";
  public const string ALLIANCE_VISIT = "ALLIANCE_VISIT";
  public const string Accept = "ALLIANCE_MAIN_MSG_6";

  public const string RepatriationTitle = "RepatriationTitle";
  public const string ArmyPropertyTitle = "ArmyDetail";
  /// <summary>
  /// Holds "ArmyHelp", as do ArmyHelp and MapBattleQueueArmyHelp, three fields for one entry.
  /// </summary>
  public const string EmbassyTitle = "ArmyHelp";
  public const string NoneReinforcement = "NoneReinforcement";
  public const string ReinforcementNum = "ReinforcementNum";
  public const string BtnEmbassyTitle= "BtnEmbassyTitle";
  public const string EmbassyArmyTitle = "BattleDetailsNum";
  public const string ArmyHelp = "ArmyHelp";
  public const string ArmyHelpDetails = "ArmyHelpDetails";
  public const string DeclareWar = "DeclareWar";
  public const string ArmyCallback = "MapOperateRecall";
  public const string SendReinforcementTip1 = "SendReinforcementTip1";
  public const string SendReinforcementTip2 = "SendReinforcementTip2";
  public const string ALLIANCE_JOIN_FAILED_DES5 = "ALLIANCE_JOIN_FAILED_DES5";

    #region levelUp

  public const string PLAYER_LEVEL_UP = "PLAYER_LEVEL_UP";

    #endregion



    /// <summary>
    /// ComposeGem later reuses "Compound", so gem composing and item compounding share one label.
    /// </summary>
    public const string Compound = "Compound";
    public const string ItemCompoundTitle1 = "ItemCompoundTitle1";
    public const string ItemCompoundTitle2 = "ItemCompoundTitle2";
    /// <summary>
    /// QuantityNotSufficient later reuses "CompoundEnoughTip", so the gem-shard shortage message is
    /// this entry.
    /// </summary>
    public const string CompoundEnoughTip = "CompoundEnoughTip";
    public const string CompoundWinTip = "CompoundWinTip";

    public const string UnlockGridTitle = "UnlockGridTitle";
    public const string UnlockGridBtnMsg = "UnlockGridBtnMsg";
    public const string UnlockGridWinTip = "UnlockGridWinTip";
    public const string MassBtnTime="MassBtnTime";
  public const string MassTimeTitle = "MassTimeTitle";
  public const string MassTimeMsg = "MassTimeMsg";

  #region 显示设置
  public const string SETTING_QUALITY = "SETTING_QUALITY";
  public const string SETTING_FRAME = "SETTING_FRAME";
  #endregion

  #region 军队状态
  public const string TroopDetails = "BattleDetailsTitle"; //兵力详情

  #endregion

  #region 军队分类
  /// <summary>
  /// The *IdlePaoInfo keys are separate entries: training, repair, battle and research here, plus
  /// ArrowIdlePaoInfo and PubIdlePaoInfo later. A screen showing these shares must reference each
  /// one by name, since nothing here groups them.
  /// </summary>
  public const string TrainingIdlePaoInfo = "TrainingIdlePaoInfo"; //训练中的占比
  public const string RepairIdlePaoInfo = "RepairIdlePaoInfo"; //治疗中的占比
  public const string BattleIdlePaoInfo = "BattleIdlePaoInfo"; //作战中的占比
  public const string TechnologyIdlePaoInfo = "TechnologyIdlePaoInfo"; //科技研发中的占比

  public const string AllArmy = "AllArmy"; //全部军队
  public const string IdleArmy = "IdleArmy"; //空闲军队
  public const string HurtArmy = "HurtArmy"; //伤员军队


  #region 快速设置队列

  public const string TroopQueue = "TroopQueue"; //军队队列
  public const string SetQueue = "SetQueue"; //部署队列
  /// <summary>
  /// KonoeSetAutoStateSuc near the end reuses "SetQueueTip1", so that success message is this
  /// auto-queue tip.
  /// </summary>
  public const string SetQueueTip1 = "SetQueueTip1"; //自动设置受伤
  public const string SetQueueTip2 = "SetQueueTip2"; //自动设置未受伤
  #endregion 

  #region 军队设置界面
  public const string Collect = "Collect";
  public const string Kill = "Kill";
  public const string Reinforce = "Reinforce";
  public const string NoneArmy = "NoneArmy";
  public const string Save = "SAVE";
  /// <summary>
  /// GiveUp later reuses "Abandon", so abandoning an army and giving up share one label.
  /// </summary>
  public const string Abandon = "Abandon";
  public const string AbandonSet = "AbandonSet"; //军队设置队列

    #endregion

    #region 军队界面
    public const string BtnEnterMap = "BtnEnterMap";
  #endregion
  #region 选择军队界面
  public const string NoneIdleArmy = "NoneIdleArmy";
  #endregion

  #region 点击军队弹出框
  public const string MapBattleQueueArmyHelp = "ArmyHelp";
  public const string MapBattleQueueArmyHelpBackMsg = "MapBattleQueueCollectBackMsg";
  #endregion
  /// <summary>
  /// This field follows the nested region's close but stays inside the outer army-category region,
  /// whose #endregion comes next. Regions only group source for editors and do not change any
  /// constant.
  /// </summary>
  public const string BtnTroopDetails = "BattleDetailsTitle";
  #endregion


  /// <summary>
  /// CHANGE_ICON_BTN a few fields down holds the same "CHANGE_ICON", so the title and its button
  /// share one entry.
  /// </summary>
  public const string CHANGE_ICON = "CHANGE_ICON";//修改头像
  public const string CURRENT_ICON = "CURRENT_ICON"; //当前勋章
  public const string SELECT_ICON = "SELECT_ICON";//选择头像（勋章）
  public const string CHANGE_ICON_BTN = "CHANGE_ICON";//修改头像按钮
  public const string UPLOAD_PHOTO = "UPLOAD_PHOTO";//上传照片
  public const string THANE_TALENT = "THANE_TALENT";//城主天赋
  public const string NOW_UNOPENED = "NOW_UNOPENED";//明日开放
  public const string NOW_UNLOCKED = "NOW_UNLOCKED";//目前开放
  public const string CHANGE_FIGURE_SUC = "CHANGE_FIGURE_SUC";//成功
  public const string CHANGE_FIGURE_TITLE = "CHANGE_FIGURE_TITLE";//形象提示标题
  public const string CHANGE_FIGURE_DES = "CHANGE_FIGURE_DES";//形象提示描述
  public const string KING = "KING";
  public const string QUEEN = "QUEEN";
  public const string TALENT_HAS_ACTIVED = "TALENT_HAS_ACTIVED";//天赋已经激活
  public const string TALENT_ACTIVE = "TALENT_ACTIVE";//激活天赋
  /// <summary>
  /// TALENT_TIP1 to TALENT_TIP4 are four separate keys; each tip is chosen by its field, with no
  /// shared base entry.
  /// </summary>
  public const string TALENT_TIP1 = "TALENT_TIP1";//修正启动刺激
  public const string TALENT_TIP2 = "TALENT_TIP2";//修整统一步幅动量
  public const string TALENT_TIP3 = "TALENT_TIP3";//修改灯笼
  public const string TALENT_TIP4 = "TALENT_TIP4";//调整平衡器侧板
  /// <summary>
  /// AddFriend in the friends section reuses "ADD_FRIEND", so both names show one label.
  /// </summary>
  public const string ADD_FRIEND = "ADD_FRIEND";//加为好友
  /// <summary>
  /// AlreadyAdded and AddFinish reuse "ALREADY_ADDED", so three fields display this entry.
  /// </summary>
  public const string ALREADY_ADDED = "ALREADY_ADDED";//已经添加
  public const string CHAT = "CHAT";//聊天
  public const string LOOKUP_TALENT_FAILED_TIP = "LOOKUP_TALENT_FAILED_TIP"; //需要侦查城市可以查看敌人领主信息提示文字
  public const string TALENT = "TALENT";//天赋
  public const string Tip_EmbassyEmpty = "Tip_EmbassyEmpty";
  public const string Tip_EmbassyFull = "Tip_EmbassyFull";
  public const string Tip_EmbassyHasSent = "Tip_EmbassyHasSent";

  public const string UPLOAD_COOLDOWN_TIP = "UPLOAD_COOLDOWN_TIP";//Upload cooldown tip
  public const string UPLOAD_PHOTO_SUC = "UPLOAD_PHOTO_SUC";//Upload success
  public const string INVITE_JOIN_ALLIANCE = "INVITE_JOIN";//Invitation to join the alliance
  /// <summary>
  /// WaitForVerification and WaitingAccept reuse "ALLIANCE_WAIT_JOIN", so pending alliance joins
  /// and pending friend requests share one label.
  /// </summary>
  public const string ALLIANCE_WAIT_JOIN = "ALLIANCE_WAIT_JOIN";//Waitting verification
  public const string UPLOADING_WAIT = "UPLOADING_WAIT"; //Photo in upload
  public const string KINGDOM = "KINGDOM";//游戏区服
  public const string Captain = "Captain";//首领【队长】
  public const string MemberTitle = "MemberTitle";//6 members】
  public const string AsisstanceDurationTitle = "AsisstanceDurationTitle";//【Asisstance duration
  public const string ArmyCountTip = "ArmyCountTip";//【Mine
  public const string ArmyNumTip = "BattleDetailsNum";//【Army】
  public const string AssistanceArrived = "AssistanceArrived";//到达
  public const string AssistanceArriving = "AssistanceArriving";//途中
  public const string AssistanceArriveFail = "AssistanceArriveFail";//不能范围

  //出征我们集结的队伍
  public const string ACTIVITY_LOCALNOTIFATION_TIP = "ACTIVITY_LOCALNOTIFATION_TIP";

  //收租提示界面
  public const string RevenueTip1 = "RevenueTip1";
  public const string RevenueTip2 = "RevenueTip2";
  //新手引导
  public const string GuideClickAny = "GuideClickAny";
  public const string GuideSkipMsg = "GuideSkipMsg";
  public const string GuideSkipSure = "OK";
  public const string GuideSkipCancel = "ALLIANCE_MAIN_MSG_21";
  public const string GuideSkip = "GuideSkip";
  //征收提示界面
  public const string DrawRevenue = "DrawRevenue";
  //军队空闲情况战斗
  public const string ArrowIdlePaoInfo = "ArrowIdlePaoInfo";

  //调换位置
  public const string BuildChangePos1 = "CHANGEPOSFIRST";
  public const string BuildChangePos2 = "CHANGEPOSSECOND";
  public const string BuildChangePosTip = "CHANGEPOSTHIRD";
  public const string LabChangePos = "CHANGEPOS";
  public const string MapBattleQueueArmyMass = "MapBattleQueueArmyMass";
  public const string MapBattleQueueArmyMassBackMsg = "MapBattleQueueCollectBackMsg";
  /// <summary>
  /// MassJoinYes and MassJoinNo are two keys, so the join and decline choices come from separate
  /// entries.
  /// </summary>
  public const string MassJoinYes = "MassJoinYes";
  public const string MassJoinNo = "MassJoinNo";

  //集结查看界面
  public const string MapBattleQueueArmyMassQuery = "MapBattleQueueArmyMassQuery";
  public const string JumpGridIll = "NotFindThisBuild";

  //解散，开始
  public const string DissolveTitle = "ALLIANCE_QUIT_MSG_1";
  //集结
  public const string Mass = "Mass";
  //集结目标
  public const string MassTarget = "MassTarget";
  //必须队长发起集结
  public const string MassCaptainTip = "MassMyTeamLimitTip";
  //修正军队数目不可超过上限
  public const string MassArmyLimitTip = "MassArmyLimitTip";
  //修正队伍数目不可超过上线
  public const string MassTeamLimitTip = "MassTeamLimitTip";
  //我的队伍不可超过上线
  public const string MassMyTeamLimitTip = "MassMyTeamLimitTip";
  //解散集结
  public const string MassDissolveTip = "MassDissolveTip";
  public const string QUIT_ALLIANCE_TIP = "QUIT_ALLIANCE_TIP";
  /// <summary>
  /// KickOutAllianceTip later is a different key from KICK_ALLIANCE_TIP; the two are not aliases
  /// despite the similar names.
  /// </summary>
  public const string KICK_ALLIANCE_TIP = "KICK_ALLIANCE_TIP";
  public const string MassDismissSuccessTip = "MassDismissSuccessTip";
    /// <summary>
    /// 描述按钮上的词条
    /// </summary>
  public const string BtnDescribe = "BtnDescribe";
    /// <summary>
    /// "当前没有推荐玩家"
    /// </summary>
  public const string TipRefresh = "TipRefresh";
    /// <summary>
    /// "推荐玩家"
    /// </summary>
  public const string RecommendFriend = "RecommendFriend";
    /// <summary>
    /// "加为好友"
    /// </summary>
  public const string AddFriend = "ADD_FRIEND";
    /// <summary>
    /// "盟友"
    /// </summary>
  public const string AllianceMember = "AllianceMember";
    /// <summary>
    /// "加入盟友"
    /// </summary>
  public const string AddAllinceMember = "ADD_ALLIANCE_MEMBER";
    /// <summary>
    /// "搜索"
    /// </summary>
  public const string Search = "SEARCH";
    /// <summary>
    /// "我的昵称"
    /// </summary>
  public const string MyNiceName = "MyNiceName";
    /// <summary>
    /// "玩家信息"
    /// </summary>
  public const string FriendInfo = "FriendInfo";
    /// <summary>
    /// "好友"
    /// </summary>
  public const string Friend = "Friend";
    /// <summary>
    /// "新的好友"
    /// </summary>
  public const string NewFriend = "NewFriend";
    /// <summary>
    /// "我的好友"
    /// </summary>
  public const string MyFriend = "MyFriend";
    /// <summary>
    /// "通过领主昵称直接搜索好友"
    /// </summary>
  public const string NickSearch = "NickSearch";
    /// <summary>
    /// "已添加"
    /// </summary>
  public const string AlreadyAdded = "ALREADY_ADDED";
    /// <summary>
    /// "待验证"
    /// </summary>
  public const string WaitForVerification = "ALLIANCE_WAIT_JOIN";
    /// <summary>
    /// "接受添加"
    /// </summary>
  public const string AcceptAdd = "AcceptAdd";
    /// <summary>
    /// "已经发送好友请求"
    /// </summary>
  public const string AddTo = "AddTo";

   /// <summary>
   /// 1000031	Celling	屯
   /// </summary>
  public const string Celling = "Celling";

  /// <summary>
  /// 1000019	City	主城
  /// </summary>
  public const string City = "City";

    /// <summary>
    /// 1000020	Military	军队
    /// </summary>
  public const string Military = "Military";
    /// <summary>
    /// 1000018	Other	其他
    /// </summary>
  public const string Other = "Other";



  /// <summary>木材
  /// 1000076	2	木
  /// </summary>
  public const string Wood = "6";

  /// <summary>石
  /// 1000077	1	石头
  /// </summary>
  public const string Stone = "7";

  /// <summary>铁
  /// 1000078	铁
  /// </summary>
  public const string Iron = "8";

  /// <summary>
  /// 1000079	NeedRes	所需资源
  /// </summary>
  public const string NeedRes = "NeedRes";
  
  /// <summary>
  /// 2030002	铁
  /// </summary>
  public const string IronOres = "2030002";
  /// <summary>
  /// 2030003	木
  /// </summary>
  public const string WorHorn = "2030003";
  /// <summary>
  /// 2034010	神龙伏诛
  /// </summary>
  public const string MagicDragonItem = "2034010";

  /// <summary>
  /// 防御塔
  /// </summary>
  public const string ProtectTower = "ProtectTower";
  /// <summary>
   /// 激活vip
   /// </summary>
  public const string SetActiveVIP = "SetActiveVIP";
  /// <summary>
  /// 增加vip点
  /// </summary>
  public const string AddVIPCount = "AddVIPCount";
  /// <summary>
  /// 城市防御说明
  /// </summary>
  public const string TipProtectCity = "TipProtectCity";
  /// <summary>
  /// 正在防护
  /// </summary>
  public const string Protecting = "Protecting";

  /// <summary>
  /// "防护"
  /// </summary>
  public const string Protect = "Protect";

  /// <summary>
  /// 反侦查
  /// </summary>
  public const string CounterDetection = "CounterDetection";
  /// <summary>
  /// 剩余时间
  /// </summary>
  public const string SurplusTime = "REMAINTIME";
  /// <summary>
  /// Four fields hold "TALENT_HAS_ACTIVED": TALENT_HAS_ACTIVED, this one, VIPAcitivited and Vip_On.
  /// Talent and VIP activation states share one entry.
  /// </summary>
  public const string Activited = "TALENT_HAS_ACTIVED";
  public const string VIPAcitivited = "TALENT_HAS_ACTIVED";

  /// <summary>
  /// TipActiviteVIP and VIPCount are distinct from AddVIPCount and SetActiveVIP. Similar VIP names
  /// here do not imply shared values.
  /// </summary>
  public const string TipActiviteVIP = "TipActiviteVIP";
  public const string VIPCount = "VIPCount";

  //主界面 菜单 - 购买资源
  public const string BuyRes = "BuyRes";
  /// <summary>
  /// 使用加速
  /// </summary>
  public const string UseAddRes = "UseAddRes";
  //主界面 菜单 - 钻石
  public const string Diamonds = "2001000";
  /// <summary>
  /// 联盟商店
  /// </summary>
  public const string AllianceShop = "AllianceShop";
  /// <summary>
  /// 我的贡献
  /// 1000026	MyContribution 我的贡献
  /// </summary>
  public const string MyContribution = "MyContribution";
  /// <summary>
  /// 限购1次
  /// 1000028	BuyOnlyOne	限购1次
  /// </summary>
  public const string BuyOnlyOne = "BuyOnlyOne";

  #region 悬赏界面
  /// <summary>
  /// 悬赏
  /// </summary>
  public const string ReWordTask = "ReWordTask";
  /// <summary>
  /// 刷新
  /// </summary>
  public const string RefreshTask = "RefreshTask";
  /// <summary>
  /// 升级
  /// </summary>
  public const string UpdateTask = "UpdateTask";
  /// <summary>
  /// 刷新该任务不包括等级任务，刷新后，同时出现的任务总数不变，其中钻石和金币、木材、石矿、铁矿任务都有一定数量的掉落
  /// 0010001
  /// </summary>
  public const string RefreshTaskDes = "RefreshTaskDes";
  /// <summary>
  /// 任务条件
  /// </summary>
  public const string TaskCondition = "TaskCondition";
  /// <summary>
  /// 领取奖励
  /// </summary>
  public const string GetReword = "GetReword";
  /// <summary>
  /// One of three fields holding "GETMORERES", with GETMORERES and MoreFarmer. The bounty screen's
  /// get-more control shares that entry.
  /// </summary>
  public const string GetMore = "GETMORERES";
  /// <summary>
  /// 今日还剩XX次
  /// </summary>
  public const string TodaySurplusTaskCount = "TodaySurplusTaskCount";
  /// <summary>
  /// 可获得任务
  /// 1000990 
  /// </summary>
  public const string GetMode = "GetMode";
  /// <summary>
  /// 使用钻石购买
  /// </summary>
  public const string UseDiamondsBuy = "UseDiamondsBuy";

  /// <summary>
  /// 前往
  /// </summary>
  public const string Goto = "SKIP";
  /// <summary>
  /// 确信要刷新任务吗？
  /// </summary>
  public const string AreYouRefreshTip = "AreYouRefreshTip";
  /// <summary>
  /// 刷新还有冷却时间，确认要刷新吗？
  /// </summary>
  public const string IsColdingTip = "IsColdingTip";
  /// <summary>
  /// 三个任务全部红的提示
  /// </summary>
  public const string AllRedTip = "AllRedTip";
  /// <summary>
  /// 三个任务不全为红的提示
  /// </summary>
  public const string NotAllRedTip = "NotAllRedTip";
  /// <summary>
  /// 任务没有变红的提示
  /// </summary>
  public const string NotRedTip = "NotRedTip";
  /// <summary>
  /// 每天最大可以升级三次任务哦
  /// </summary>
  public const string UpdateCountTip = "UpdateCountTip";
  /// <summary>
  /// 领取每日任务
  /// </summary>
  public const string RewordFinish = "ClaimedDailyTask";
  #endregion
  /// <summary>
  /// 日常引导
  /// 增益，已经开启10:00和段的
  /// </summary>
  public const string OddsGain = "OddsGain";
  /// <summary>
  /// 攻击
  /// </summary>
  public const string Attack = "Attack";

  #region 战役界面

  //战报popup
  public const string MonsterWarinfoItem = "MonsterWarinfoItem";
  public const string MonsterFirstKill = "MonsterFirstKill";
  public const string MonsterKill = "MonsterKill";
  public const string MonsterFail = "MonsterFail";
  public const string MonsterName = "MonsterName";
  public const string MonsterItem = "MonsterItem"; //{1}

  //战役popup
  public const string MonsterFirstWinTip = "MonsterFirstWinTip";
  /// <summary>
  /// Its comment shows {0} and {1} slots. If the entry has them, a composite-format call needs at
  /// least two arguments; String.Format throws FormatException when an index such as {1} has no
  /// matching argument.
  /// </summary>
  public const string MonsterWinTip = "MonsterWinTip"; //击杀{0}-{1}，可获得以下奖励
  public const string MonsterFailTip = "MonsterFailTip";

  public const string MonsterAmount = "MonsterAmount"; //[ffbd03]×[-]{0} 
  public const string MonsterRemain = "MonsterRemain"; //[ffbd03]剩余[-]{0} 

  #endregion

  /// <summary>
  /// Separate from the CHANGEPOS* keys that the swap-position fields alias, so the success message
  /// can change independently of those labels.
  /// </summary>
  public const string BuildChangePosSuccess = "BuildChangePosSuccess";

  public const string RemainAttackCount = "RemainAttackCount"; //剩余攻城次数
  public const string NeedAttackMonsterLevel = "NeedAttackMonsterLevel"; //点击怪物弹去战役
  public const string FirstAttackReward = "FirstAttackReward";
  public const string AttackReward = "AttackReward";
    /// <summary>
    /// 已成功购买
    /// </summary>
  public const string BuyComplted = "BuyComplted";

  public const string PubIdlePaoInfo = "PubIdlePaoInfo";

  #region 防御建筑升级提示
    /// <summary>
    /// 损坏的城防将无法防御敌人哦！
    /// 2000002
    /// </summary>
  public const string DefendBuildingLevelUpTips = "DefendBuildingLevelUpTips";
    /// <summary>
    /// 维修等级大于城墙，不能升级成功
    /// 2000003
    /// </summary>
    public const string DefendBattleTips = "DefendBattleTips";
  #endregion
   public const string PROTECT_ATTACK_LOCALNOTIFATION_TIP = "PROTECT_ATTACK_LOCALNOTIFATION_TIP";

   public const string MilitaryShop = "MilitaryShop";
   public const string ProtectTip = "ProtectTip";
   public const string CounterDetectionTip = "CounterDetectionTip";

   #region 联盟商店界面提示
   public const string GuildShopTip1 = "DayWealFailTip2";
   public const string GuildShopTip2 = "GuildShopTip2";

  #endregion

   public const string AllianceTechTitle = "AllianceTechTitle";
   public const string AllianceTechTip= "AllianceTechTip";
   public const string BuyFile= "BuyFile";
   #region 装备界面
   //1000996	NOEQUIPMENT	背包里还没有可以使用的装备呢～
   public const string NOEQUIPMENT = "NOEQUIPMENT";
   //1000120	WEAPON	武器
   public const string WEAPON = "WEAPON";
   //1000121	CHEST	胸甲
   public const string CHEST = "CHEST";
   //1000122	HAND	手
   public const string HAND = "HAND";
   //1000123	HEAD 头
   public const string HEAD = "HEAD";
   //1000124	SHOULDER	肩
   public const string SHOULDER = "SHOULDER";
   //1000125	FOOT	脚
   public const string FOOT = "FOOT";

  #endregion

   #region 小地图滑动界面
   //1000503	AllianceMember	盟友
   public const string MiniMapAllianceMembers = "AllianceMember";
   //1000504	MiniMapTerritoryRange	领土范围
   public const string MiniMapTerritoryRange = "MiniMapTerritoryRange";
   //1000505	MiniMapDistributeRessources	资源分布
   public const string MiniMapDistributeRessources = "MiniMapDistributeRessources";
   //1000506	MiniMapResourceRegion	资源区
   public const string MiniMapResourceRegion = "MiniMapResourceRegion";
  #endregion
   #region 盟友科技界面已投票和未投票
   //1000128	NotVoteTitle	未投票
   public const string NotVoteTitle = "NotVoteTitle";
   //1000129	VoteTitle	已投票
   public const string VoteTitle = "VoteTitle";
  #endregion


   //[联盟科技]科技更新提示
   public const string AllianceTechUpdateTip = "AllianceTechUpdateTip";
   //更换宝石界面
   public const string ChangeGemstone = "ChangeGemstone";
   //添加城防界面
   public const string AddCityDefence = "AddCityDefence";
   //2102735
   public const string AllianceTechResTitle = "AllianceTechResTitle";
   /// <summary>
   /// AllianceTechCurLevelTitle and AllianceTechNextTitle are separate keys. AllianceTechMax, two
   /// fields on, is not: it reuses "Max Level" from TECHNOLOGY_MAX.
   /// </summary>
   public const string AllianceTechCurLevelTitle = "AllianceTechCurLevelTitle";
   public const string AllianceTechNextTitle = "AllianceTechNextTitle";
   /// <summary>
   /// LevelUping in the building section reuses "AllianceTechUpdating", so building upgrades and
   /// alliance-tech updates share one in-progress label.
   /// </summary>
   public const string AllianceTechUpdating = "AllianceTechUpdating";
   public const string AllianceTechMax = "Max Level";
   //11000012	[联盟科技]控制投票成功，不可刷新投票状态
   public const string AllianceTechVoteSuccessTip = "AllianceTechVoteSuccessTip";
   //11000012	[联盟科技]控制投票成功，不可刷新投票状态
   public const string AllianceTechVoteFailTip = "AllianceTechVoteFailTip";
   //11000013	[联盟科技]更新弹出确认提示信息
   public const string AllianceTechUpdateAlertTip = "AllianceTechUpdateAlertTip";
   //[联盟科技]升级所需道具不足提示
   public const string AllianceTechLackAlertTip = "AllianceTechLackAlertTip";
   //[联盟科技]更新中不可再更新
   public const string AllianceTechUpdatingAlertTip = "AllianceTechUpdatingAlertTip";
   //11000014	[联盟科技]七日王等游戏上线前的提示
   public const string AllianceTechNotifyTip = "AllianceTechNotifyTip";

    #region 道具
    //1000140	CHANGE_EQUIPMENT	CHANGE_EQUIPMENT
    public const string CHANGE_EQUIPMENT = "CHANGE_EQUIPMENT";
    //1000141	UNLOAD EQUIP	UNLOAD EQUIP
    public const string UNLOAD_EQUIP = "UNLOAD_EQUIP";
    //1000142	EQUIP	EQUIP
    public const string EQUIP = "EQUIP";
   #endregion
   /// <summary>
    /// 征兵立即生成成功
   /// </summary>
   public const string InvreaseComplete = "InvreaseComplete";


   /// <summary>
   /// 打开联盟列表界面的建筑
   /// </summary>
   public const string MapAllianceBuild = "BUILDLABEL";
   /// <summary>
   /// 联盟领域
   /// </summary>
   public const string AllianceAreaTitle = "AllianceAreaTitle";


   #region 系统消息
   public const string SystemInfoGM = "SystemInfoGM";
   /// <summary>
   /// Holds "Claimed", the key declared earlier under Claimed; received system messages show that
   /// entry.
   /// </summary>
   public const string SystemInfoRecv = "Claimed";
   public const string SystemInfoTitle = "SystemInfoTitle";
   #endregion
   /// <summary>
   /// 购买成功
   /// </summary>
   public const string BuyTip = "BuyTip";
    /// <summary>
    /// 宝石碎片制作界面
    /// </summary>
   public const string ComposeGemStone = "ComposeGemStone";
   #region 更多
   /// <summary>
   /// LookEquipmeng later reuses "LookMore", so viewing equipment and viewing more share one label.
   /// </summary>
   public const string LookMore = "LookMore";
   #endregion
   #region 签到界面
   public const string ContinueLoginTitle = "ContinueLoginTitle"; //"七日送好礼"
   public const string ContinueLogin = "ContinueLogin"; //"登录签到"
   /// <summary>
   /// Reuses "GetReword" from the bounty section, so the sign-in claim button shows the same text
   /// as claiming a bounty reward.
   /// </summary>
   public const string DrawContinueLogin = "GetReword"; //"领取奖励"
   /// <summary>
   /// Holds a digit string while its neighbours hold names; it is passed on unchanged like the
   /// other values.
   /// </summary>
   public const string DrawContinueLoginTip = "2252601"; //"补充签到"
   public const string DrawContinueLoginComplete = "ClaimedDailyTask"; //"已签到"
   /// <summary>
   /// Days, DayNum and DAY are three separate entries for day text. Picking one is a matter of
   /// using the right field, since their values differ.
   /// </summary>
   public const string Days = "Days"; //"天"
   public const string HasCount = "HasCount";
   #endregion

   //宝石合成与卸载
   public const string GemStoneLoad = "GemStoneLoad";
   public const string GemStoneUnLoad = "GemStoneUnLoad";
   /// <summary>
   /// SKILL_NOT_COOLDOWN and SKILL_COOLDOWN are two keys, so the cooling and not-cooling messages
   /// are separate entries.
   /// </summary>
   public const string SKILL_NOT_COOLDOWN = "SKILL_NOT_COOLDOWN";
   public const string SKILL_LOCKED = "SKILL_LOCKED";
   public const string LoadComplate = "LoadComplate";
   public const string UnLoadComplate = "UnLoadComplate";
   public const string LoadGemStone = "LoadGemStone";
   public const string SKILL_COOLDOWN = "SKILL_COOLDOWN";
   /// <summary>
   /// EQUIP_SUC, UNLOAD_EQUIP_SUC and CHANGE_EQUIP_SUC give each equipment action its own success
   /// entry.
   /// </summary>
   public const string EQUIP_SUC = "EQUIP_SUC";
   public const string UNLOAD_EQUIP_SUC = "UNLOAD_EQUIP_SUC";
   public const string CHANGE_EQUIP_SUC = "CHANGE_EQUIP_SUC";
   public const string WorldMapTitle = "WorldMapTitle";
   public const string SignIn = "SignIn";
   public const string SignInShip = "SignInShip";


   #region 研发词条
   public const string GoldHarvestGroup= "GoldHarvestGroup";//研发-收益
   public const string StoneHarvestGroup = "GoldHarvestGroup";//研发-收益
   public const string CDGroup = "CDGroup";//研发-收益
   public const string WoodHarvestGroup = "GoldHarvestGroup";//研发-收益
   public const string SteelHarvestGroup = "GoldHarvestGroup";//研发-收益
   public const string DurationGroup = "DurationGroup";//持续时间
   #endregion

   #region 装备界面词条
   /// <summary>
   /// Field names and values diverge in this block: the *CollectionGroup fields hold Equip_* keys.
   /// HPGroup and ATKGroup hold "Equip_def" and "Equip_atk", which Vip_Hp and Vip_Atk later reuse.
   /// ExpGroup holds "EXP", the same as EXP.
   /// </summary>
   public const string GoldCollectionGroup = "Equip_gold";
   public const string StoneCollectionGroup = "Equip_stone";
   public const string WoodCollectionGroup = "Equip_wood";
   public const string SteelCollectionGroup = "Equip_iron";
   public const string HPGroup = "Equip_def";
   public const string TroopGroup = "Equip_troop";
   public const string ATKGroup = "Equip_atk";
   public const string ExpGroup = "EXP";
   #endregion
    ///<summary>
    ///时间小时字符串
    /// </summary>
   public const string TimeHourStyle = "TimeHourStyle";
    ///<summary>
    ///时间秒字符串
    /// </summary>
   public const string TimeSecondStyle = "TimeSecondStyle";

    //加速技能描述字符串
   public const string USE_SKILL_TYPE3 = "USE_SKILL_TYPE3"; //{1}小时
   public const string USE_SKILL_TYPE4 = "USE_SKILL_TYPE3"; //{1}小时
   public const string USE_SKILL_TYPE5 = "USE_SKILL_TYPE3";


   public const string GemStoneCompose = "GemStoneCompose";
   public const string ComposeGem = "Compound";
   public const string NeedGemStone = "NeedGemStone";
   public const string QuantityNotSufficient = "CompoundEnoughTip";//宝石碎片数量不足
   public const string ComposeFail = "ComposeFail"; //合成失败
   public const string ConposeSuccess = "ConposeSuccess";//合成成功
   public const string AddAttack = "AddAttack";//加城墙攻击
   public const string AddHp = "AddHp";//加血量
   public const string AddArmyNum = "AddArmyNum";//加军队数目
   public const string Close = "Close";//关闭
   #region 设置关联词条
   public const string GemStoneShop = "GemStoneShop";//宝石商店
   public const string OnclickTip = "CLICK_GET";//点击获得 
   /// <summary>
   /// Its comment shows {0} and {1} slots. If the entry has both, formatting it needs two arguments
   /// in that order, or String.Format throws FormatException.
   /// </summary>
   public const string CostTip = "CostTip";//{0}钻石加速你的{1}
   public const string USE_SKILL_FAILED_TIP_1 = "USE_SKILL_FAILED_TIP_1";
   public const string USE_SKILL_FAILED_TIP_2 = "USE_SKILL_FAILED_TIP_2";
   /// <summary>
   /// Joins TimeHourStyle and TimeSecondStyle, declared earlier, as a third time-format key; the
   /// three are separate entries.
   /// </summary>
   public const string TimeMinuteStyle = "TimeMinuteStyle";
   #endregion

  #region 装备界面

   /// <summary>
   /// Holds a digit string; the equipment section refers to this entry through that exact text.
   /// </summary>
   public const string Blacksmith = "2011001";

   public const string MyForging = "MyForging";

    #endregion
   public const string NewPropRefreshTime = "NewPropRefreshTime";

   public const string PropBox = "PropBox";

   /// <summary>
   /// Forginglabel later reuses "Forging", so the forging tab and its label share one entry.
   /// </summary>
   public const string Forging = "Forging";

   /// <summary>
   /// StoraBox and StorageBoxLabel reuse "StorageBox", three fields for one storage-box label.
   /// </summary>
   public const string StorageBox = "StorageBox";

   public const string FreeTimesTitle = "FreeTimesTitle";
   public const string CanBuyNumber = "CanBuyNumber";

   public const string BuyOtherNumber = "BuyOtherNumber";
   public const string LevelIsTop = "LevelIsTop";

   public const string BuyCountIsTop = "BuyCountIsTop";
   public const string WhichComprises = "WhichComprises";
   public const string ForgingValues = "ForgingValues";
   public const string BlueQuality = "BlueQuality";
   public const string VioletQuality = "VioletQuality";
   public const string OrangeQuality = "OrangeQuality";

   //许愿池界面，提示付费剩余次数
   public const string WishPayTip = "WishPayTip";
   //许愿池界面付费瞭望台提示msg
   public const string WishPayMsg = "WishPayMsg";

   /// <summary>
   /// MapAllianceBuild also holds "BUILDLABEL", so the build button and the map's alliance-building
   /// entry share text.
   /// </summary>
   public const string BuildConstruct = "BUILDLABEL";

   public const string BuildBack = "MapBattleQueueCollectBack";

   public const string BuildDetails = "BuildDetails";

   public const string BuildFuction = "BuildFuction";
   #region 邮件消息
   public const string SystemInfoRecvMsg = "SystemInfoRecvMsg";
   public const string SystemInfoRecvMsg2 = "ClaimedDailyTask";
   public const string SystemInfoRecv2 = "RESISTREWARD_GOTIT";
   public const string SystemInfoDeleteMsg = "SystemInfoDeleteMsg";
   public const string SystemInfoDeleteMsg2 = "SystemInfoDeleteMsg2";
   #endregion

  #region 探查界面
   /// <summary>
   /// 该玩家还没有可以使用的装备呢～
   /// </summary>
   public const string OTHERS_NOEQUIPMENT = "OTHERS_NOEQUIPMENT";
  #endregion

   #region VIP界面
   public const string VipTitle = "VipTitle";//vip界面
   public const string VipActivationTip = "VipActivationTip";//VIP激活界面

   #region 属性增加
   public const string Vip_Hp = "Equip_def";
   public const string Vip_Atk = "Equip_atk";
   /// <summary>
   /// BettleQueueTitle near the end reuses "Vip_Team", so that battle-queue title shows this VIP
   /// team label.
   /// </summary>
   public const string Vip_Team = "Vip_Team";
   public const string Vip_Speed = "Equip_mSpeed";
   public const string Vip_Output = "Equip_resource";
   public const string Vip_PveSpeed = "Vip_PveSpeed";
   public const string Vip_TradeTimes = "Vip_TradeTimes";
   public const string Vip_buildingTime = "Vip_buildingTime";
   #endregion

   /// <summary>
   /// Vip_Title and VipTitle differ by an underscore in both name and value and are two separate
   /// entries.
   /// </summary>
   public const string Vip_Title = "Vip_Title";
   public const string Vip_TodayTip = "Vip_TodayTip";
   public const string InvestigationDeleteMsg = "InvestigationDeleteMsg";
   public const string Vip_ActivationTitle = "Vip_ActivationTitle";
   public const string Vip_Charge = "Vip_Charge";
   #endregion

   #region 建筑 本身显示词条
    public const string BuildDesTitle= "BuildDesTitle";//建筑说明
    public const string ArmyNum = "ArmyNum";//军队数量
    public const string Constructioning = "Constructioning";//建造中
    public const string Destroying = "Destroying";//拆除中
    public const string Repairing = "Repairing";//维修中
    public const string LevelUping = "AllianceTechUpdating";//升级中
    public const string RemainTime = "REMAINTIME";//剩余时间
    public const string BuildHp = "BuildHp";//等级 %
    public const string BuildValmue = "BuildValmue";//耐久度 %
    public const string DestoryAlliBuildTip = "DestoryAlliBuildTip";//拆除联盟建筑
    public const string ConstructAlliBuildTip1 = "ConstructAlliBuildTip1";//你没有建造联盟建筑的权限
    public const string ConstructAlliBuildTip2 = "NeedBuildLevelTip";//需要联盟领域等级Lv %
    public const string ConstructAlliBuildTip3 = "ConstructAlliBuildTip3";//当前存在 % 个联盟建筑地块,联盟地块达到最大数目
    /// <summary>
    /// Reuses the alliance-tech shortage key, while ConstructAlliBuildTip1, 3 and 5 keep their own
    /// names. The numbered construct tips do not follow one pattern.
    /// </summary>
    public const string ConstructAlliBuildTip4 = "AllianceTechLackAlertTip";//所需联盟宝箱不足,请科技研发中获取
    public const string JoinAlliBuild = "JoinAlliBuild";//参与联盟的占领资源建筑
    public const string InfluenceShow = "InfluenceShow";//影响宝石
    public const string Conflicting = "Conflicting";//影响宝石
    public const string Vip_Collect = "Vip_Collect";//资源征收
    public const string AreYouSureBuyThis = "AreYouSureBuyThis";//是否购买该商品
    public const string StoraBox = "StorageBox";//存储箱
    #endregion

    #region 技能描述
    public const string SKILL_ACTIVING = "SKILL_ACTIVING";
    public const string NotHasEnoughGems = "NotHasEnoughGems";

    #endregion


    //VIP界面-充值  买时间
    public const string VIPCharge_TimeTitle = "SetActiveVIP"; //Buy 1 Day
    public const string VIPCharge_TimeTip1 = "VIPCharge_TimeTip1";  //提升玩家积分
    public const string VIPCharge_TimeTip2 = "VIPCharge_TimeTip2";  //可同时购买2天!最多可同时购买30天
    //VIP界面-充值  买点数
    public const string VIPCharge_PointTitle = "AddVIPCount";  //Buy 1 VIP Point
    public const string VIPCharge_PointTip = "VIPCharge_PointTip";  //提升将延长你VIP的持续时间

    #region 朋友界面
    public const string SendAddFriendSuccess = "SendAddFriendSuccess"; //发送好友请求
    public const string AcceptAdfFriend = "AGREE";//接受添加
    public const string WaitingAccept = "ALLIANCE_WAIT_JOIN";//待验证
    public const string DeleteFriend = "DeleteFriend";
    public const string AddFinish = "ALREADY_ADDED";//已添加
    #endregion

    public const string Forginglabel = "Forging";
    public const string StorageBoxLabel = "StorageBox";

    #region Friend Search
    public const string NotSearchFriend = "NotSearchFriend";
    public const string OnClickSearch = "OnClickSearch";
    #endregion

    #region 发送私聊
    public const string SendPrivateMsg = "SendPrivateMsg";///发送私聊消息
    #endregion

    #region 贸易界面
    public const string MarketTitle = "MarketTitle";///贸易界面
    public const string MarketDetails = "MarketDetails";///贸易说明
    public const string MarketBusinessManWeek = "MarketBusinessManWeek"; ///镖师简介
    public const string MarketBusinessManMore = "MarketBusinessManMore"; ///更多收入
    public const string MarketBusinessManNum = "MarketBusinessManNum"; ///加入联盟数
    public const string MarketOpenMsg = "MarketOpenMsg";///解锁提示
    public const string MarketCityTitle = "MarketCityTitle";///贸易城市界面

    public const string MarketMoneyLabel = "MarketMoneyLabel";///资金
    public const string MarketOverNum = "MarketOverNum";///剩余交易次数
    public const string MarketGo = "MarketGo";///交易
    /// <summary>
    /// MapBattleQueueMarketQuery later reuses "MapBattleQueueArmyMassQuery", so viewing a mass and
    /// viewing a trade share this label.
    /// </summary>
    public const string MarketLook = "MapBattleQueueArmyMassQuery";///查看
    public const string MarketJoinAlliance = "JOIN_ALLIANCE";///加入联盟
    public const string MarketUnlockLevel = "MarketUnlockLevel"; ///解锁主城等级


    public const string MarketNotSelectCity = "MarketNotSelectCity"; ///未选择该城
    /// <summary>
    /// Holds "MarketBusinessManMore", the same key as the more-income field above, so the escort
    /// screen title reads that entry.
    /// </summary>
    public const string MarketBusinessManTitle = "MarketBusinessManMore"; ///镖师界面
    public const string MarketBusinessManTime = "MarketBusinessManTime"; ///剩余有效时间
    public const string MarketBusinessManImplGet = "MarketBusinessManImplGet"; ///直接获得 


    public const string MarketBusinessManWeek2 = "MarketBusinessManWeek2"; ///征收镖局联盟地占领后，可以聘请镖师	
    public const string MarketBusinessManInvited = "INVITE_JOIN_SENDED"; ///征收镖局联盟地占领后，可以聘请镖师
    public const string MarketBusinessManBuyMsg = "MarketBusinessManBuyMsg"; ///购买镖师确认提示	
    public const string MarketBusinessManBuySuccess = "MarketBusinessManBuySuccess"; ///镖师购买成功	

    public const string MarketSelectCityTitle = "MarketSelectCityTitle"; ///选择贸易城界面
    public const string MarketSelectCityNum = "MarketSelectCityNum"; ///已选城市
    public const string MarketSelectCityQuickSelect = "BattleQuickSelect"; ///快速选择
    public const string MarketSelectCitySure = "OK"; ///OK
    public const string MarketSelectCityPos = "MarketSelectCityPos"; ///盟友主城坐标
    public const string MarketSelectCityMaxNum = "MarketSelectCityMaxNum"; ///超出最大选择城数
    #endregion

    #region 朋友界面
    /// <summary>
    /// The trailing comments number these seven keys from 0 to 6, but the values are names, not
    /// numbers. Nothing in this class maps a numeric reason to a field, so each must be picked by
    /// name.
    /// </summary>
    public const string Default = "Default"; //0 默认
    public const string AllianceRecommend = "AllianceRecommend"; //1 请加入我们的联盟
    public const string Recommend = "Recommend"; //2 推荐
    public const string Enemy = "Enemy"; //3 敌人
    public const string Neighbouring = "Neighbouring"; //4 邻近
    public const string SameLevel = "SameLevel"; //5 同级
    public const string SameLanguage = "SameLanguage"; //6 同语言
    #endregion


    public const string WarInfo_ShadowTitle = "WarInfo_ShadowTitle";
    public const string Vip_ExpireTip = "Vip_ExpireTip";


    #region 提示
    public const string NotCanSeek = "NotCanSeek";
    public const string WishPool_LockTip = "WishPool_LockTip";
    #endregion

    /// <summary>
    /// lookGemStones later differs in case and a trailing s and is a separate entry, so the two
    /// gem-viewing keys are not interchangeable.
    /// </summary>
    public const string LookGemStone = "LookGemStone";
    #region 查看装备信息
    public const string LookEquipmeng = "LookMore";
    #endregion

    public const string MonsterTeamName = "MonsterTeamName";//怪物队伍名称            

    public const string InputIsNull = "InputIsNull";


    #region 联盟堡垒
    public const string MapBattleQueueAllianceBaseBackMsg = "MapBattleQueueAllianceBaseBackMsg";//联盟堡垒弹出提示
    public const string MapAllianceBaseName = "MapAllianceBaseName"; //联盟堡垒
    public const string MapBattleQueueAllianceBase = "MapBattleQueueAllianceBase"; //联盟堡垒
    #endregion

    #region 贸易
    public const string MapBattleQueueMarket = "MapBattleQueueMarket";
    public const string MapBattleQueueMarketQuery = "MapBattleQueueArmyMassQuery";
    public const string MapOperateMarket = "MapOperateMarket";
    /// <summary>
    /// The four trade outcome fields map to MarketState keys out of order. Success holds
    /// MarketState0, Failure MarketState1, Negative MarketState2 and Positive MarketState3, so use
    /// the field name rather than counting on the digit order.
    /// </summary>
    public const string TradeInfo_Success = "MarketState0"; //Trading successful
    public const string TradeInfo_Failure = "MarketState1"; //Trading failure
    public const string TradeInfo_Positive = "MarketState3"; //Transaction gain
    public const string TradeInfo_Negative = "MarketState2"; //Transaction loss
    public const string TradeInfo_ItemTitle = "TradeInfo_ItemTitle"; //The figure of the event
    public const string TradeInfo_DetailTitle = "TradeInfo_DetailTitle"; //Detailed information
    public const string TradeInfo_BaseTitle = "TradeInfo_BaseTitle"; //Basic income
    public const string TradeInfo_AddTitle = "TradeInfo_AddTitle"; //Additional revenue
    #endregion

    #region 联盟建筑
    public const string AllianceBuildTip1 = "AllianceBuildTip1";//该建筑被{0}联盟摧毁
    public const string AllianceBuildTip2 = "AllianceBuildTip2";//需要前置建筑{0}
    public const string AllianceBuildTip3 = "AllianceBuildTip3";//需要领地终端
    public const string JoinAlliBuildDestroy = "JoinAlliBuildDestroy";//驻防拆除建筑
    public const string JoinAlliBuildAttack = "JoinAlliBuildAttack";//驻防进攻部队
    public const string DestoryAlliBuildConfirm = "DestoryAlliBuildConfirm";//确认拆除
    public const string DestoryAlliBuildSucceed = "DestoryAlliBuildSucceed";//拆除成功
    public const string AlliBuildArmyRecallSucceed = "AlliBuildArmyRecallSucceed";//召回成功
    public const string AlliBuildArmyRepatriateSucceed = "AlliBuildArmyRepatriateSucceed";//遣返成功
    public const string Stationed = "Stationed";//驻防
    /// <summary>
    /// Stationing holds "MapBattleQueueAllianceBase", the same key as the alliance base queue label
    /// above, while Stationed beside it keeps its own.
    /// </summary>
    public const string Stationing = "MapBattleQueueAllianceBase";//驻扎
    public const string MapBuildGridNotEnough = "MapBuildGridNotEnough";


    #endregion
    public const string MarketTradeNotEnough = "MarketTradeNotEnough";
    /// <summary>
    /// MapOperateResCastleLimit near the end reuses "MarketBusinessManBuyLimit", so a
    /// resource-castle limit message shows this escort buy limit entry.
    /// </summary>
    public const string MarketBusinessManBuyLimit = "MarketBusinessManBuyLimit";




    /// <summary>
    /// MESSAGE holds "CHAT", the same as CHAT, so message and chat labels share one entry.
    /// </summary>
    public const string MESSAGE = "CHAT";
    public const string ErrorOperate = "ErrorOperate";
    public const string NetworkBusy = "NetworkBusy";
    public const string BlockTip = "1000003";//拉黑
    public const string BlockState = "1000004";//黑名单

    // 礼包充值 赞
    public const string DiscountInLimitedTime = "DiscountInLimitedTime";//限时优惠
    public const string GiftContent = "GiftContent";//完成领取直接发送至个人背包
    public const string PersonalGain = "PersonalGain";//购买领取得到道具
    public const string AllianceGain = "AllianceGain";//完成购买得到盟友每日贡献
    public const string AnonymityBuy = "AnonymityBuy";//匿名购买
    public const string GotoMail = "GotoMail";//转五星好评
    //[聊天广播]喊话倒计时
    public const string ChatRollCallTime = "ChatRollCallTime";
    //[聊天广播]喊话签到进度
    public const string ChatRollCallProgress = "MarketBusinessManNum";
    //[聊天广播]喊话签到后的提示
    public const string ChatRollCallSign = "ChatRollCallSign";

    public const string ChatExtCooling = "220004";
    /// <summary>
    /// The eight ChatExtName fields hold four-character digit strings running from "2101" for
    /// ChatExtName1 to "2108" for ChatExtName8. Field n maps to "210" joined with n as text, so a
    /// built key must use string concatenation, not arithmetic on a number.
    /// </summary>
    public const string ChatExtName1 = "2101"; //    [聊天表情广播]申请救援信息

    public const string ChatExtName2 = "2102"; //    [聊天表情广播]紧急集合信息

    public const string ChatExtName3 = "2103"; //    [聊天表情广播]请求进攻信息

    public const string ChatExtName4 = "2104"; //    [聊天表情广播]请求驱逐信息

    public const string ChatExtName5 = "2105"; //    [聊天表情广播]请求侦查信息

    public const string ChatExtName6 = "2106"; //    [聊天表情广播]请求撤兵信息

    public const string ChatExtName7 = "2107"; //    [聊天表情广播]请求粮食信息

    public const string ChatExtName8 = "2108"; //    [聊天表情广播]前来攻击信息

    public const string ChatShowPower = "ChatShowPower";//坐标（军队总战斗力 ：%）

    public const string ChatTodayScore = "ChatTodayScore";//（军队今日损失指数 %）

    public const string ChatExtMsgNotice =
        "ChatExtMsgNotice"; //公告： 领地范围：x.xxx 联盟总建设值 ：xx 指挥中心：lv.x开启时间x:x 点医疗所：lv.x开启时间x:x点  （已过小时 , x分）

    public const string ChatExtMsgNoticeNotChar =
        "ChatExtMsgNoticeNotChar"; //联盟盟主尚未开启领土！

    public const string ChatExtMsgInvite = "2032601";
    public const string ChatExtMsgInviteNotChar = "ChatExtMsgInviteNotChar";

    //[    聊天广播]搜索联盟信息解释
    public const string ChatSearchAlliance = "ChatSearchAlliance";        
    //[聊天广播]求援信息发送成功提示
    public const string ChatArmyHelpMsg = "ChatArmyHelpMsg";      
    //[聊天广播]集结群呼信息   当集结目标不为空时，在群呼信息中表示出集结目标  集结队长开始集结时的发言     集结队长达到最大出征次数时信息
    public const string ChatMassAttackTarget = "ChatMassAttackTarget";
    public const string ChatMassTimeOver = "ChatMassTimeOver";
    public const string ChatMassTime = "ChatMassTime";
    //[聊天广播]集结数量限制
    public const string ChatMassArmyNumLimit = "ChatMassArmyNumLimit";
    /// <summary>
    /// The ChatRollCall* keys are separate entries for the countdown, sign button, messages, member
    /// line and counts. A roll-call screen must reference each by its own field.
    /// </summary>
    public const string ChatRollCallClickSign = "ChatRollCallClickSign"; //点击签到
    public const string ChatRollCallMsg = "ChatRollCallMsg"; //I‘m here！
    public const string ChatRollCallOver = "ChatRollCallOver"; //I‘m leaving.
    public const string ChatRollCalling = "ChatRollCalling"; //Roll calls timing , please sign in - %
    public const string ChatRollCallMember = "ChatRollCallMember"; //#c{0}#r{1}
    public const string ChatRollCallNum = "ChatRollCallNum"; //# 当前签到人员
    public const string ChatRollCallAll = "ChatRollCallAll"; //# 签到人数
    public const string ChatRollCallHasSign = "ChatRollCallHasSign"; //# 已签到
    public const string CardTitle = "CardTitle"; //修改资源加成
    public const string CardInfo1 = "CardInfo1"; //点击下同意推广成功
    public const string CardInfo2 = "CardInfo2"; //接下按钮合作上线
    public const string CardRemain = "CardRemain"; //可使用次数
    public const string CardReward1 = "ClaimedDailyTask"; //已获得奖励
    public const string CardReward2 = "CardReward2"; //获得奖励到时候发邮件通知

    public const string ChargeSyccessTip = "ChargeSyccessTip"; //充值成功


    
    
    
    //联盟要塞
    //"要塞攻击成功/也是屯没的图片"=>攻打方胜利
    public const string AllianceBaseAtk_Success = "AllianceBaseAtk_Success"; //[联盟堡垒] 攻击胜利
    //"要塞攻击失败/也是屯没的图片"=>攻打方失败
    public const string AllianceBaseAtk_Failure = "AllianceBaseAtk_Failure"; //要塞攻击失败
    //"要塞防守失败/也是屯没的图片"=>防守方胜利
    public const string AllianceBaseDef_Success = "AllianceBaseDef_Success"; //要塞防守失败
    //"要塞防守成功/也是屯没的图片"=>防守方失败
    public const string AllianceBaseDef_Failure = "AllianceBaseDef_Failure"; //要塞防守成功
    //战报-联盟要塞
    public const string AllianceBaseName = "AllianceBaseName"; //要塞名称{}
    //侦查属性
    public const string InvestigationBase = "20010"; //侦查联盟要塞
    public const string InvestigationBaseInfo = "InvestigationBaseInfo"; //侦查联盟要塞信息
    public const string InvestigationBaseHPTitle = "InvestigationBaseHPTitle";
    public const string InvestigationBaseArmyTitle = "InvestigationBaseArmyTitle";
    //事件
    public const string AllianceGetTip = "AllianceGetTip"; //获得玩家{0}救援信息
    public const string TradeInfo_Title = "TradeInfo_Title"; //事件
    public const string AllianceBuildDestroyed = "AllianceBuildDestroyed"; //建筑被摧毁
    public const string MapDataDelted = "MapDataDelted"; //{ 玩家名称 }已被清空，下次侦查结果将不再显示
    public const string UseViewTitle = "UseItem";
    /// <summary>
    /// Holds "ResistReward", the same key as RESIST_REWARD earlier, so the war-report reward title
    /// and the battle-report label share one entry.
    /// </summary>
    public const string Warinfo_ResistRewardTitle = "ResistReward"; 
    public const string COMPLETED_BUILDING = "COMPLETED_BUILDING"; // 1000146	COMPLETED_BUILDING	{1}{0} 等级 {2}{0}
    public const string ACTIVITE_SKILL = "ACTIVITE_SKILL"; 
    public const string Vip_On = "TALENT_HAS_ACTIVED"; // 词条为“已激活
    public const string Vip_Off = "Vip_Off"; // 2210802	Vip_Off	已过期
    public const string THANK_YOU = "THANK_YOU"; // 1001212	THANK_YOU	感谢您	THANK_YOU

    /// <summary>
    /// Holds "BuyComplted", the key of BuyComplted, so both purchase-success fields show one text.
    /// </summary>
    public const string BUY_SUCCESS = "BuyComplted"; // 道具购买成功
    public const string LevelUpUnLock = "LevelUpUnLock";

    public const string LevelUpCondition = "LevelUpCondition";

//侦察界面：
    public const string EnemyOccupy = "EnemyOccupy"; // 敌人占地

    public const string AllianceResource_Title = "AllianceResource_Title"; //4210402		盟官	采集资源
    public const string AllianceResource_CollectSpeedTitle = "AllianceResource_CollectSpeedTitle"; //1000504	AllianceResource_CollectSpeedTitle	采集速度:
    public const string AllianceResource_CollectTitle = "AllianceResource_CollectTitle"; //1000505	AllianceResource_CollectTitle	采集中
    public const string AllianceResource_RamainTitle = "AllianceResource_RamainTitle"; //1000506	AllianceResource_RamainTitle	剩余资源:
    public const string AllianceResource_CollectingTitle = "MapBattleQueueCollecting"; //1000536	MapBattleQueueCollecting	征收中
    public const string AllianceResource_Send = "AllianceResource_Send";
    public const string AllianceResource_Info = "AllianceResource_Info";
    public const string AllianceResource_Remove = "BUILDINGDESTROY"; //1000607	BUILDINGDESTROY	拆除
    public const string AllianceSocre = "AllianceScoreTitle";
    public const string AlliBuildLevelUpTip1 = "AlliBuildLevelUpTip1";
    public const string AllianceParticulars = "AllianceParticulars";
    public const string AllianceStorage = "20080"; //联盟仓库
    public const string AllianceStorageDes = "AllianceStorageDes"; //联盟仓库 1000468
    public const string AllianceStorageNum = "AllianceStorageNum"; //联盟仓库 1000469
    public const string AllianceResourceAllNum = "AllianceResourceAllNum"; //联盟仓库 1000469
    public const string AllianceStorageViewTip = "AllianceStorageViewTip"; //联盟仓库 1000470
    public const string AllianceResourceNum = "AllianceResourceNum";
    public const string AllianceStorageing = "AllianceStorageing";
    public const string MapAllianceBuildName = "MapAllianceBuildName";
    public const string March = "MapOperateAttack"; //1000509	MapOperateAttack	发兵
    public const string AllianceBaseLevelUp = "AllianceBaseLevelUp";
    public const string Diamond = "2001000";
    public const string Contribution = "DevoteTitle";
    public const string ConstructAlliBuildTip5 = "ConstructAlliBuildTip5";
    public const string MapBuildInTerritoryRange = "MapBuildInTerritoryRange";
    /// <summary>
    /// The field is named Take but holds "Extract", while Store holds "Store". In this pair only
    /// one value matches its field name.
    /// </summary>
    public const string Take = "Extract";
    public const string Store = "Store";
    public const string Explain = "MapOperateExplain";
    public const string AlreadyFriend = "AlreadyFriend";
    public const string HaveArmy = "HaveArmy";
    public const string AllianceBuildName = "AllianceBuildName";

    public const string AllianceStorageTip = "AllianceStorageTip";
    /// <summary>
    /// WarehouseStoreRes, WarehouseOperateRes and WarehouseStoreDestail later hold
    /// ExtractOrStoreTip1, 2 and 3 respectively, so the warehouse fields are aliases of these three
    /// tips.
    /// </summary>
    public const string ExtractOrStoreTip1 = "ExtractOrStoreTip1";
    public const string ExtractOrStoreTip2 = "ExtractOrStoreTip2";
    public const string ExtractOrStoreTip3 = "ExtractOrStoreTip3";
    public const string TotalCap = "TotalCap";
    public const string TodayStorageLimit = "TodayStorageLimit";
    public const string ChangeQueue = "ChangeQueue";

    #region 联盟建筑词条

    /// <summary>
    /// Holds "AllianceBuildName", so this title and AllianceBuildName resolve to one entry.
    /// </summary>
    public const string AllianceBuildingTitle = "AllianceBuildName"; //取{房间名称}
    public const string LevelUpAllianceBuild = "LevelUpAllianceBuild";
    /// <summary>
    /// The AllianceBuilding_* outcome keys are separate from AllianceBaseAtk_* and
    /// AllianceBaseDef_*. Building and base battles report through different entries.
    /// </summary>
    public const string AllianceBuilding_ATKSuccess = "AllianceBuilding_ATKSuccess"; //[联盟堡垒] 攻击胜利
    public const string AllianceBuilding_ATKFailure = "AllianceBuilding_ATKFailure"; //[联盟堡垒] 攻击失败
    public const string AllianceBuilding_DEFSuccess = "AllianceBuilding_DEFSuccess"; //[联盟堡垒] 守卫胜利
    public const string AllianceBuilding_DEFFailure = "AllianceBuilding_DEFFailure"; //[联盟堡垒] 守卫失败

    public const string MapFindTitle = "MapFindTitle";
    public const string MapFind = "MapFind";
    public const string LockAllianceBuild = "LockAllianceBuild";

    public const string LastUseCountLabel = "LastUseCountLabel";

    public const string BuyGood = "BuyGood";

    public const string lookGemStones = "lookGemStones";

    #endregion

    public const string SearchBuyCountTip = "SearchBuyCountTip";
    public const string AllCount = "AllCount";
    public const string TadayCount = "TadayCount";

    public const string WarehouseStoreRes = "ExtractOrStoreTip1"; //取{房间名称}
    public const string StoreIllTip = "StoreIllTip";
    public const string WarehouseStoreDestail = "ExtractOrStoreTip3";
    public const string WarehouseOperateRes = "ExtractOrStoreTip2";
    public const string TakeResSuccess = "TakeResSuccess";
    public const string StoreResSuccess = "StoreResSuccess";
    public const string TakeResComplete = "TakeResComplete";
    public const string DrawDepotDailyComplete = "DrawDepotDailyComplete";

    public const string CollectionFolderTitle = "CollectionFolderTitle";
    public const string CollectionEnemyTitle = "CollectionEnemyTitle";

    public const string AllianceDonateTip = "AllianceDonateTip";
    public const string EmptyGround = "EmptyGround";
    public const string PropDetails = "PropDetails";
    public const string CollectionFolderAdd = "CollectionFolderAdd";
    public const string CollectionFolderDelete = "CollectionFolderDelete";
    public const string NotCollectionFolder = "NotCollectionFolder";
    public const string CollectionFolder = "CollectionFolder";
    public const string SeasonDonate = "SeasonDonate";

    #region 联盟相关词条

    public const string KickOutAllianceTip = "KickOutAllianceTip";
    public const string JoinAllianceTip1 = "JoinAllianceTip1";
    public const string JoinAllianceTip2 = "JoinAllianceTip2";
    public const string JoinUs = "ALLIANCE_MAIN_MSG_6";

    #endregion

    /// <summary>
    /// StoreIllTip1 and StoreIllTip are distinct entries; the trailing 1 is part of the key.
    /// </summary>
    public const string StoreIllTip1 = "StoreIllTip1";
    public const string WarehouseInterest = "WarehouseInterest";
    public const string WarehouseInterestTip = "WarehouseInterestTip";
    public const string LuckyBoxes = "LuckyBoxes";
    public const string LuckyBoxes_Tip = "LuckyBoxes_Tip";
    public const string Shuffle = "Shuffle";
    public const string MemoryCrystal = "MemoryCrystal";
    public const string GiveUp = "Abandon"; //词条“[Abandon] 放弃

    public const string SixDayTask = "SixDayTask"; //Task词条“[SixDayTask]七日乐”

    public const string LuckyBoxesMsg = "LuckyBoxesMsg"; //Task词条“[LuckyBoxesMsg]随机以下谋士”
    public const string LuckyCoinTip = "LuckyCoinTip"; //Task词条“[LuckyCoinTip]兑换奖励

    public const string MakeSureTitle = "OK"; //Task词条“[MakeSureTitle]确认
    public const string RequireTitle = "RESISTREWARD_GOTIT"; //Task词条“[RequireTitle]知道了
    public const string LuckyCoin = "2033419"; //Task词条“[LuckyCoin]幸运币

    public const string LuckyRounder = "LuckyRounder"; //Task词条“[LuckyRounder]幸运大转盘

    public const string LuckyRounderTip = "LuckyRounderTip"; //Task词条“[LuckyRounderTip]转盘产生奖励物品的时候，需要显示出来
    public const string LuckyRounderPress = "LuckyRounderPress"; //Task词条“[LuckyRounderPress]再转10次
    public const string LuckyRounderFreeTip = "LuckyRounderFreeTip"; //Task词条“[LuckyRounderFreeTip]今日免费转动次数已满
    public const string LuckyRounderMulTip = "LuckyRounderMulTip"; //Task词条“[LuckyRounderMulTip]复制
    /// <summary>
    /// FivePrice and TenPrice are two keys, one per draw count, rather than one key filled with a
    /// number.
    /// </summary>
    public const string FivePrice = "FivePrice"; //Task词条“[FivePrice]抽5次
    public const string TenPrice = "TenPrice"; //Task词条“[TenPrice]抽10次

    public const string CofCDetails = "CofCDetails"; //Task词条“[CofCDetails]战损词条”
    public const string CofCTitle = "CofCTitle"; //Task词条“[CofCTitle]战损界面标题词条”
    public const string CofCDurability = "CofCDurability"; //Task词条“[CofCDurability]耐久度
    public const string CofCProfits = "CofCProfits"; //Task词条“[CofCProfits]修理收益
    public const string CofCMsg = "CofCMsg"; //[CofCMsg]巨额装配（180007）词条
    public const string CofCNotMarket = "2205209"; //Task词条“[CofCNotMarket]未解锁贸易功能
    public const string SixDayTime = "SixDayTime"; //Task词条“[SixDayTime]定时
    public const string SixDayLookreward = "SixDayLookreward"; //Task词条“[SixDayLookreward]奖励划分”
    public const string SixDayHonorRank = "SixDayHonorRank"; //Task词条“[SixDayHonorRank]联盟联盟排行
    public const string AllianceHonor = "AllianceScoreTitle1"; //Task词条“[AllianceHonor]联盟荣耀
    public const string MyScore = "MyScore"; //Task词条“[MyScore]我的积分
    public const string GotoMap = "GotoMap"; //Task词条“[GotoMap]去地图
    /// <summary>
    /// The field is TargetReward but holds "MyScoreReward", a key no other field here carries.
    /// </summary>
    public const string TargetReward = "MyScoreReward"; //Task词条“[TargetReward]目标奖励
    /// <summary>
    /// AllianceScore_Rank later holds the same "AllianceScore_Rank", so the honor reward and the
    /// alliance score ranking share one entry.
    /// </summary>
    public const string HonorReward = "AllianceScore_Rank"; //Task词条“[HonorReward]荣誉奖励
    public const string NeedHonor = "NeedHonor"; //Task词条“[NeedHonor]所需荣誉
    public const string NeedScoreCondiction = "NeedScoreCondiction"; //Task词条“[NeedScoreCondiction]获取积分条件
    public const string CofCDesc = "CofCDesc"; //Task词条“[CofCDesc]装配度越高，效果越好！
    public const string LuckyBoxItemTitle = "LuckyBoxItemTitle"; //Task词条“[LuckyBoxItemTitle]随机道具”

    public const string MapBuildGridBlackLand = "MapBuildGridBlackLand"; //Task词条“[MapBuildGridBlackLand]建造神龙之城需要的是至少100个空建筑点
    public const string SixDayHelp1 = "SixDayHelp1"; //Task词条“[SixDayHelp1]积分达到要求，就可以获得对应的积分奖励
    public const string SixDayHelp2 = "SixDayHelp2"; //Task词条“[SixDayHelp2]战斗力达到设置
    public const string SixDayHelp3 = "SixDayHelp3"; //Task词条“[SixDayHelp3]战斗力排名为依据，对所有参加者置于战力排名的奖励
    public const string SixDayHelp4 = "SixDayHelp4"; //Task词条“[SixDayHelp4]神龙之城是七日内开启，其他功能按照战役进度开启
    public const string SixDayHelp5 = "SixDayHelp5"; //Task词条“[SixDayHelp5]在火热的龙焰中苟延残喘吧！（因为有间隔时间的木桩打击
    public const string SixDayHelp6 = "SixDayHelp6"; //Task词条“[SixDayHelp6]醒目机会提示弹框

    public const string GainProp = "GainProp"; //Task词条“[GainProp]获得道具！                           

    public const string RewardTicketPurchaseTitle =
        "RewardTicketPurchaseTitle"; //Task词条“[RewardTicketPurchaseTitle]兑换奖励券（默认状态-商店中）

    /// <summary>
    /// Task词条“[LuckyCoinPurchaseTitle]选择利息 （默认状态-商店中）
    /// </summary>
    public const string LuckyCoinPurchaseTitle = "LuckyCoinPurchaseTitle";

    public const string HospitalInfoTitle = "HospitalInfoTitle"; //Task词条；“[HospitalInfoTitle]兑换奖励
    public const string HospitalInfoName = "HospitalInfoName"; //Task词条“[HospitalInfoName]大力士[@游戏昵称]
    public const string HospitalInfoDesc = "HospitalInfoDesc"; //Task词条“[HospitalInfoDesc]积分战力排行榜正式计算排名啦！
    public const string HospitalInfoContent = "HospitalInfoContent"; //Task词条“[HospitalInfoContent]领主您好，您只有（@用户剩余有效积分）积分达到要求，就可以获得对应的积分奖励
    public const string HospitalInfoOTitle = "HospitalInfoOTitle"; //Task词条；“[HospitalInfoOTitle]兑换奖励
    public const string HospitalInfoDTitle = "HospitalInfoDTitle"; //Task词条；“[HospitalInfoDTitle]兑换奖励
    public const string RewardRank = "RewardRank"; //Task词条；领主个人积分排行榜
    public const string OnClickProp = "OnClickProp"; //Task词条“[OnClickProp]兑换奖励
    public const string OpenActivity = "OpenActivity"; //Task词条“[OpenActivity]神龙之城
    /// <summary>
    /// Three numbered rank keys plus RankNemberOther. Nothing here chooses among them, so the
    /// caller decides which rank gets which field.
    /// </summary>
    public const string RankNember1 = "RankNember1"; //Task词条；皇帝
    public const string RankNember2 = "RankNember2"; //Task词条；亲王
    public const string RankNember3 = "RankNember3"; //Task词条；公爵
    public const string RankNemberOther = "RankNemberOther"; //Task词条；侯爵
    public const string HospitalInfoGoto = "HospitalInfoGoto"; //Task词条；前往
    public const string NotJoinAlliance = "NotJoinAlliance"; //Task词条；未加入
    public const string LuckyCoinTitle = "LuckyCoinTitle"; //Task词条；“[LuckyCoinTitle]兑换奖励券（发奖励的时候发起通知）
    public const string RewardTicketTitle = "RewardTicketTitle"; //Task词条；“[LuckyCoinTitle]领取奖励券（发奖励的时候发起通知）

    public const string MapBlackLandTitle = "MapBlackLandTitle"; //Task词条；“[MapBlackLandTitle]黑土地
    public const string MapBlackLandDetails = "MapBlackLandDetails"; //Task词条；“[MapBlackLandDetails]从神殿任务指引中，生成的黑土地；

    public const string NotStoreRes = "NotStoreRes"; //Task词条；“[NotStoreRes]请选择要存储的部队";
    public const string EndUpWith = "EndUpWith"; //Task词条；“[EndUpWith]后完成"
    public const string RounderStopTip = "RounderStopTip"; //Task词条“[RounderStopTip]幸运大转盘停止了转动，但是你可以继续抽取。

    public const string AllianceTitle = "AllianceTitle"; //Task词条；“[AllianceTitle]联盟要塞"
    public const string AllianceTip = "AllianceTip"; //Task词条；“[AllianceTip]联盟要塞时间"

    /// <summary>
    /// ServerTranNewTip further down is a separate key with a comment close to this one's, so the
    /// two tips can carry different text.
    /// </summary>
    public const string ServerTranTip = "ServerTranTip"; //Task词条；“[ServerTranTip]随机以下传送门兑换如下奖励“
    public const string ServerTimeTip = "ServerTimeTip"; //Task词条；“[ServerTimeTip]下一个完整时间点，至少有一个军队处于部署状态，否则将自动撤兵。

    public const string Give = "Give"; //Task词条；“[Give]有一只神龙守护着这里
    public const string InputTip = "InputTip"; //Task词条；“[InputTip]请输入您选择玩家的昵称

    public const string RestDragon = "RestDragon"; //Task词条；“[RestDragon]请领取神龙蛋，10分钟摧毁神龙蛋可获得额外奖励
    public const string ActivityBeginTime = "ActivityBeginTime"; //Task词条；“[ActivityBeginTime]神龙之城距离开始还剩=>提示距离开始时间
    public const string DayNum = "DayNum"; //Task词条；“[DayNum]天
    public const string DragonCliff = "DragonCliff"; //Task词条；“[DragonCliff]神龙口
    public const string NoEggTip = "NoEggTip"; //Task词条；“[NoEggTip]没有神龙蛋可攻击
    /// <summary>
    /// ConnectMapServerTip1 and Tip2 sit here, and ConnectMapServerTip3 is declared much later; all
    /// three are separate entries.
    /// </summary>
    public const string ConnectMapServerTip1 = "ConnectMapServerTip1"; //Task词条；“[ConnectMapServerTip1]军队战时，禁止退出游戏
    public const string ConnectMapServerTip2 = "ConnectMapServerTip2"; //Task词条；“[ConnectMapServerTip2]军队班师回城后才可退出游戏

    public const string AttackMonsterTip = "AttackMonsterTip"; //Task词条；“[AttackMonsterTip]点击怪物即可把空闲并处于部署状态的部队发送出去进行战斗

    public const string GiveError = "GiveError"; //Task词条；“[GiveError]玩家昵称无效，请重新输入
    public const string GiveSuccess = "GiveSuccess"; //Task词条；“[GiveSuccess]设置成功,神龙初始状态下自动生长10分钟，生长完毕后，玩家可以摧毀神龍至初

    public const string DeleteDragonSuccess = "DeleteDragonSuccess"; //Task词条；“[DeleteDragonSuccess]神龙已摧毁

    public const string DragonTip =
        "DragonTip"; //Task词条；“[DragonTip]神龙状态【Normal】【未被玩家祝福排名第一已产蛋【领土领主首次选择状态】

    /// <summary>
    /// Task词条；“[ServerTranNewTip]随机以下传送门兑换如下奖励
    /// </summary>
    public const string ServerTranNewTip = "ServerTranNewTip";

    public const string CrossMoveCity = "CrossMoveCity";
    public const string CrossMoveCityTimeOut = "CrossMoveCityTimeOut";

    public const string NotGiveMe = "NotGiveMe";

    #region 举办跨服活动词条

    /// <summary>
    /// CrossClickAllianceDes later has the same trailing comment but its own key, so the two
    /// cross-server notices are separate entries.
    /// </summary>
    public const string CrossClickAllianceBase = "CrossClickAllianceBase"; //该功能是限时活动的专属功能。
    public const string Connecting = "Connecting"; //连接中...

    #endregion

    public const string AcceptDragon = "AcceptDragon";
    public const string GiveOther = "GiveOther";
    public const string DeleteDragon = "DeleteDragon";
    public const string PersonalInfoTitle = "PersonalInfoTitle";

    public const string DragonIsFull = "DragonIsFull"; //您现在已经没有神龙了，请等2520520结束再来。

    public const string CrossMoveCityError = "CrossMoveCityError"; //迁城失败,非2010易名殿版本!

    #region 签名编辑失败成功词条

    public const string PersonalSignChangeSuc = "PersonalSignChangeSuc"; //编辑个人签名成功
    public const string PersonalSignChangeFai = "PersonalSignChangeFai"; //个性签名修改失败

    #endregion

    #region 个人信息界面相关词条

    public const string PlayerInfo_BattleRank = "PlayerInfo_BattleRank"; //我的战力排行

    public const string PlayerInfo_Member = "PlayerInfo_Member"; //盟员

    public const string PlayerInfo_Elimination = "PlayerInfo_Elimination"; //王国「1」第「2」位领主被「3」淘汰。

    /// <summary>
    /// 您今天因179自损损失了「©FF0000」「1」「-」点游戏币，寿命消耗「©FF0000」「2」「-」点
    /// </summary>
    public const string PlayerInfo_Casualty = "PlayerInfo_Casualty";

    #region 聊天左上角世界和联盟

    /// <summary>
    /// ChatWorld and ChatAlliance are separate from WorldChatTittle declared earlier, so the chat
    /// corner label and the world chat title can differ.
    /// </summary>
    public const string ChatWorld = "ChatWorld"; //世界
    public const string ChatAlliance = "ChatAlliance"; //联盟
    #endregion

    #region 
    /// <summary>
    /// Four PlayerInfo_*Protection keys follow, for gold, wood, stone and steel. Each resource
    /// picks its own field; none is built from a shared template key here.
    /// </summary>
    public const string PlayerInfo_GoldProtection = "PlayerInfo_GoldProtection"; //golden so far under the protection of「0」hours.

    public const string PlayerInfo_WoodProtection = "PlayerInfo_WoodProtection"; //The current wood protection of 「0」hours left.

    public const string PlayerInfo_StoneProtection = "PlayerInfo_StoneProtection"; //The current stone protection of 「0」hours left.

    public const string PlayerInfo_SteelProtection = "PlayerInfo_SteelProtection"; //The current steel protection of 「0」hours left.

    #endregion

    public const string StartNewGame = "StartNewGame";
    public const string StartNewGameSecnedTip = "StartNewGameSecnedTip";
    public const string CrossClickAllianceDes = "CrossClickAllianceDes"; //该功能是限时活动的专属功能。
    public const string PlayerInfo_ResourceTitle = "PlayerInfo_ResourceTitle"; //生产加成
    public const string PlayerInfo_MilitaryTitle = "PlayerInfo_MilitaryTitle"; //军备研发
    public const string PlayerInfo_DevelopmentTitle = "PlayerInfo_DevelopmentTitle"; //文明研发
    public const string PlayerInfo_TreatSpeedTitle = "PlayerInfo_TreatSpeedTitle"; //恢复速度提升
    public const string PlayerInfo_HurtTitle = "PlayerInfo_HurtTitle"; //重伤率
    public const string PlayerInfo_MarchTeamTitle = "PlayerInfo_MarchTeamTitle"; //队伍带兵上限
    public const string PlayerInfo_MarchArmyTitle = "PlayerInfo_MarchArmyTitle"; //个人行军速度

    public const string PlayerInfo_MarchSpeedTitle = "PlayerInfo_MarchSpeedTitle";
    //个人研发行军速度

    public const string PlayerInfo_RecruitTitle = "PlayerInfo_RecruitTitle"; //征兵速度

    public const string PlayerInfo_MarchMonsterTitle = "PlayerInfo_MarchMonsterTitle"; //讨伐部队带兵上限加成

    public const string Equipped = "Equipped"; //已装备
    #endregion

    #region 自动化协助界面

    public const string AssistanceView_GoInto = "AssistanceView_GoInto";
    public const string AssistanceView_QuitTip = "AssistanceView_QuitTip";

    public const string UnlockNewBuildingTitle = "UnlockNewBuildingTitle"; //解锁新建筑
    public const string AssistanceView_FullTitle = "AssistanceView_FullTitle"; //任务列表已满
    /// <summary>
    /// Each assisted task has a Title/Info pair (construct, march, recruit, tech, trade and task),
    /// and the two halves of each pair are separate keys.
    /// </summary>
    public const string AssistanceView_ConstructTitle = "AssistanceView_ConstructTitle"; //建造已解锁的所有类型建筑各1座
    public const string AssistanceView_ConstructInfo = "AssistanceView_ConstructInfo";

    public const string AssistanceView_MarchTitle = "AssistanceView_MarchTitle"; //使用军队征收或占领资源点
    public const string AssistanceView_MarchInfo = "AssistanceView_MarchInfo";

    public const string AssistanceView_RecruitTitle = "AssistanceView_RecruitTitle"; //征兵
    public const string AssistanceView_RecruitInfo = "AssistanceView_RecruitInfo";

    public const string AssistanceView_TechTitle = "AssistanceView_TechTitle"; //研发科技/联盟科技
    public const string AssistanceView_TechInfo = "AssistanceView_TechInfo";

    public const string AssistanceView_TradeTitle = "AssistanceView_TradeTitle"; //贸易
    public const string AssistanceView_TradeInfo = "AssistanceView_TradeInfo";

    public const string AssistanceView_TaskTitle = "AssistanceView_TaskTitle"; //领取和刷新日常任务和悬赏任务
    public const string AssistanceView_TaskInfo = "AssistanceView_TaskInfo";

    public const string Resources = "Resources";
    public const string Enemys = "Enemys";

    public const string AssistanceView_Title = "AssistanceView_Title";
    public const string Dragon_up = "Dragon_up";
    public const string Dragon_down = "Dragon_down";
    public const string EmptyTips = "EmptyTips";
    public const string SkipBuildTip = "SkipBuildTip";

    public const string AssistanceView_HelpTitle = "AssistanceView_HelpTitle";
    #endregion

    public const string BeginUse = "BeginUse";
    public const string Assistanceview_CloseTip = "Assistanceview_CloseTip";


    #region 医院界面
    public const string HospitalView_DeadLine = "HospitalView_DeadLine";
    #endregion

    #region 消息提示界面
    public const string BarTipName = "BarTipName";
    #endregion

    public const string LastNum = "LastNum";
    public const string ReceiveEquip = "ReceiveEquip";

    public const string MarketTargetNo = "MarketTargetNo";
    public const string MarketSelectCityDistance = "MarketSelectCityDistance";

    /// <summary>
    /// EquipmemtIsFull and EquipmemtIsFullTip carry the same trailing comment but different values,
    /// so they are two entries.
    /// </summary>
    public const string EquipmemtIsFull = "EquipmemtIsFull"; //你背包里的装备已满，无法继续打开神殿补给箱。
    public const string EquipmemtIsFullTip = "EquipmemtIsFullTip"; //你背包里的装备已满，无法继续打开神殿补给箱。
    /// <summary>
    /// 伤兵恢复界面
    /// </summary>
    public const string HospitalView_GetSoldier = "HospitalView_GetSoldier";
    public const string HospitalView_CureSoldier = "HospitalView_CureSoldier";
    public const string HospitalView_CureAllSoldier = "HospitalView_CureAllSoldier";

    public const string MarketBusinessManInfo = "MarketBusinessManInfo"; //预计镖师收益{MarketBusinessManIntrestContent}

    public const string GetGemStone = "GetGemStone"; //您已被选择为{0}所选，焚化典章方可获得宝石

    public const string HospitalView_CuringTitle = "HospitalView_CuringTitle"; //治疗中标志


    /// <summary>
    /// 1001991	Hatching	神龙自动生成中，获得次数越多，神龙越强
    /// </summary>
    public const string Hatching = "Hatching";
    /// <summary>
    /// 1001991	Hatching	神龙自动生成中，获得次数越多，神龙越强
    /// </summary>
    public const string DragonEggHatch = "DragonEggHatch";

    /// <summary>
    /// 1001392	AcceptTip	接受时，会发起邮件提示玩家我被人选中，并且发送祝福；可以从此看到我当前的祝福信息
    /// </summary>
    public const string AcceptTip = "AcceptTip";
    public const string MarketTimeLabel = "MarketTimeLabel";
    /// <summary>
    /// 词条为“已完成
    /// </summary>
    public const string HasBeenComplete = "HasBeenComplete";
    /// <summary>
    /// 是否确认收集蛋的信息，收集50%的有25%的收益，50%-99.9%有50%的蛋占领收益
    /// </summary>
    public const string MakeSureCollect = "MakeSureCollect";
    /// <summary>
    /// 1000125	BeginHatch	自动生成中.....
    /// </summary>
    public const string BeginHatch = "BeginHatch";
    public const string NeedAlliBaseLevel = "NeedAlliBaseLevel";
    /// <summary>
    /// 1000049	BuyDragonEgg	购买神龙蛋
    /// </summary>
    public const string BuyDragonEgg = "BuyDragonEgg";

    public const string ThirdTitle = "ThirdTitle";

    /// <summary>
    /// 1000585 利率发生变化时的提示文字
    /// </summary>
    public const string AllianceChatTip = "AllianceChatTip";

    /// <summary>
    /// //兑换奖励
    /// </summary>
    public const string ConvertReward = "ConvertReward";
    /// <summary>
    /// //%s-hour[s] left for christmas event
    /// </summary>
    public const string ChristmasTopTip = "ChristmasTopTip";
    /// <summary>
    /// //Only obtain during the %s- [day] %s~[day] %s:[time]—[time] %s:[time] every day
    /// </summary>
    public const string ChristmasBottomTip = "ChristmasBottomTip";
    /// <summary>
    /// //不固定的时间和两个数字的组合
    /// </summary>
    public const string ChristmasTime = "ChristmasTime";
    /// <summary>
    /// //%s 个丝带 ->%s雪鹿蛋糕
    /// </summary>
    public const string ConvertRewardTip = "ConvertRewardTip";
    /// <summary>
    /// //圣诞节
    /// </summary>
    public const string Christmas = "Christmas";

    /// <summary>
    /// //开始时间
    /// </summary>
    public const string StartTime = "StartTime";
    /// <summary>
    /// //结束时间
    /// </summary>
    public const string EndTime = "EndTime";
    /// <summary>
    /// //每日奖励
    /// </summary>
    public const string EveryDayReward = "EveryDayReward";
    /// <summary>
    /// //客服
    /// </summary>
    public const string Service = "Service";
    /// <summary>
    /// //活动
    /// </summary>
    public const string Activity = "Activity";


    ///<summary>
    ///1001952	GetPropsTip	今天领取道具成功
    /// </summary>
    public const string GetPropsTip = "GetPropsTip";
    ///<summary>
    ///1001067	GetPropsBtn	每日领取
    /// </summary>
    public const string GetPropsBtn = "GetPropsBtn";


    #region FB 邀请界面

    /// <summary>
    /// FBINVITE
    /// </summary>
    public const string FBInvite = "FBInvite";

    /// <summary>
    /// FBINVITE TITLE
    /// </summary>
    public const string FBInviteTitle = "FBInviteTitle";

    /// <summary>
    /// FBINVITE_RECORD
    /// </summary>
    public const string FBInviteRecord = "FBInviteRecord";

    /// <summary>
    /// ServerId
    /// </summary>
    public const string ServerId = "ServerId";

    /// <summary>
    /// NickName
    /// </summary>
    public const string NickName = "NickName";

    /// <summary>
    /// Castle
    /// </summary>
    public const string Castle = "Castle";

    /// <summary>
    /// FBInviteShow1 to FBInviteShow5 are five separate keys; code cycling through them must build
    /// the suffix text exactly.
    /// </summary>
    public const string FBInviteShow1 = "FBInviteShow1";

    public const string FBInviteShow2 = "FBInviteShow2";

    public const string FBInviteShow3 = "FBInviteShow3";

    public const string FBInviteShow4 = "FBInviteShow4";

    public const string FBInviteShow5 = "FBInviteShow5";

    #endregion

    #region 活动提示界面

    public const string TheActivityOpen = "TheActivityOpen";

    public const string TheActivitying = "TheActivitying";

    public const string TheActivityOver = "TheActivityOver";

    public const string TheActivityTip = "TheActivityTip";

    public const string TheActivityOpenTip = "TheActivityOpenTip";

    public const string TheActivityOpenTip1 = "TheActivityOpenTip1";

    public const string TheActivityOpeningTip = "TheActivityOpeningTip";

    public const string ShareTitle = "ShareTitle";



    #endregion

    public const string NewTalentTip = "NewTalentTip";

    public const string NewSkillTip = "NewSkillTip";

    #region 查看战报英雄列表

    public const string CheckTitle = "CheckTitle";

    #endregion

    #region 战报类型

    /// <summary>
    /// WarInfoAtk, WarInfoDef, WarInfoCollection and WarInfoTrade are one key per war report type;
    /// a report type is mapped to its field by the caller.
    /// </summary>
    public const string WarInfoAtk = "WarInfoAtk";

    public const string WarInfoDef = "WarInfoDef";

    public const string WarInfoCollection = "WarInfoCollection";

    public const string WarInfoTrade = "WarInfoTrade"; //[1]

    #endregion

    #region 选择界面通用提示

    public const string SelectTip = "SelectTip";

    public const string SelectGetTip = "SelectGetTip";

    public const string SelectDeleteTip = "SelectDeleteTip";

    #endregion

    /// <summary>
    /// //dragonhometips
    /// </summary>
    public const string DragonNestExplainContent = "dragonhometips";

    public const string MassMonsterTip = "MassMonsterTip";

    public const string SelectEmptyTip = "SelectEmptyTip";

    public const string BasicIncomeTitle = "BasicIncomeTitle";

    public const string BussinessManGet = "BussinessManGet";

    public const string SelectedCityHelp = "SelectedCityHelp";

    public const string FBInviteTip = "FBInviteTip";

    public const string DragonNest = "DragonNest";

    public const string AccountRecorder = "AccountRecorder";

    public const string WarInfoFightDragon = "WarInfoFightDragon";

    public const string WarInfoFightDragonList1 = "WarInfoFightDragonList1";

    public const string WarInfoFightDragonList2 = "WarInfoFightDragonList2";

    public const string FightDragonHpTitle = "FightDragonHpTitle";

    public const string MyPos = "MyPos";

    public const string EnterPos = "EnterPos";

    public const string AlliMemberPos = "AlliMemberPos";

    public const string AlliBuildPos = "AlliBuildPos";

    public const string AccelerateTitle = "AccelerateTitle";

    public const string TheActivityOpeningTip2 = "TheActivityOpeningTip2";

    public const string SelectTradeCityTitle = "SelectTradeCityTitle";

    public const string WarInfoMonsterRevengeList1 = "WarInfoMonsterRevengeList1";

    public const string WarInfoMonsterRevengeList2 = "WarInfoMonsterRevengeList2";

    public const string ExpectedIncome = "ExpectedIncome"; ///预期收益

    public const string RealIncome = "RealIncome"; ///实际收益

    public const string EventTitle = "EventTitle"; ///事件

    /// <summary>
    /// TradeState1 to TradeState3 are numbered from 1 and are distinct from the MarketState keys
    /// that the TradeInfo_* fields use.
    /// </summary>
    public const string TradeState1 = "TradeState1";

    public const string TradeState2 = "TradeState2";

    public const string TradeState3 = "TradeState3";

    public const string TradeEvent = "TradeEvent";

    public const string TradeIncomeTitle = "TradeIncomeTitle";

    public const string TradeRefreshTitle = "TradeRefreshTitle";

    public const string MobEvent = "MobEvent";

    public const string RescureEvent = "RescureEvent";

    public const string TradeFailEvent = "TradeFailEvent";

    public const string BussinessManEvent = "BussinessManEvent";

    public const string ScoreReward = "ScoreReward";

    #region 实例化节日界面

    public const string NoActivityOpen = "NoActivityOpen";

    public const string FBInviteDestailTitle1 = "FBInviteDestailTitle1";

    public const string FBInviteDestailTitle2 = "FBInviteDestailTitle2";

    public const string DragonNestExplainTitle = "DragonNestExplainTitle";

    public const string BuyRun = "BuyRun";

    public const string BuyRunAddSpeedTip = "BuyRunAddSpeedTip";

    /// <summary>
    /// ActivityOver is a separate key from TheActivityOver in the activity tip section, although
    /// the names overlap.
    /// </summary>
    public const string ActivityOver = "ActivityOver";

    public const string GetPropsTitle = "GetPropsTitle";


    #endregion

    public const string ConnectMapServerTip3 = "ConnectMapServerTip3";

    public const string CanGetDragon = "CanGetDragon";

    public const string AllianceWealTip = "AllianceWealTip";

    public const string RecommendPower = "RecommendPower";

    public const string SiegeSquare = "SiegeSquare";

    public const string TheTypeNum = "TheTypeNum";

    public const string TheTypeUnlock = "TheTypeUnlock";

    public const string AttackPower = "AttackPower";

    public const string MotorPower = "MotorPower";

    public const string HpNum = "HpNum";

    public const string MoveSpeed = "MoveSpeed";

    public const string Make = "Make";

    public const string DirectManufacturing = "DirectManufacturing";

    public const string Strengthen = "Strengthen";

    public const string SiegeCapacity = "SiegeCapacity";

    public const string ThtTypeIsMakeing = "ThtTypeIsMakeing";

    public const string UpdateMaterial = "UpdateMaterial";

    public const string ResourceConsumption = "ResourceConsumption";

    /// <summary>
    /// BuyDiamondQueueDes later reuses "DiamondQueueDes", while BuyDiamondQueue keeps a key of its
    /// own.
    /// </summary>
    public const string DiamondQueue = "DiamondQueue";

    public const string DiamondQueueDes = "DiamondQueueDes";

    public const string DiamondQueueBuyDes1 = "DiamondQueueBuyDes1";

    public const string DiamondQueueBuyDes2 = "DiamondQueueBuyDes2";

    public const string DiamondQueueFreeGet = "DiamondQueueFreeGet";

    public const string BuyAndUse = "BuyAndUse";

    public const string BuySucceed = "BuySucceed";

    public const string NOResource = "NOResource";

    public const string MakeSuccess = "MakeSuccess";

    public const string StrengthenSuccess = "StrengthenSuccess";

    public const string BattleTip = "BattleTip";

    public const string BattleHelp = "BattleHelp";

    /// <summary>
    /// InviteGetQueueItem1 to InviteGetQueueItem4 run from 1 to 4 and are separate entries.
    /// </summary>
    public const string InviteGetQueueItem1 = "InviteGetQueueItem1";

    public const string InviteGetQueueItem2 = "InviteGetQueueItem2";

    public const string InviteGetQueueItem3 = "InviteGetQueueItem3";

    public const string InviteGetQueueItem4 = "InviteGetQueueItem4";

    public const string Bind = "Bind";

    public const string CastleHp = "CastleHp";

    public const string DamageReduction = "DamageReduction";

    public const string ResidentUnit = "ResidentUnit";

    public const string FDNF = "FDNF";

    public const string LockTip = "LockTip";

    public const string CityDefence = "CityDefence";

    public const string CityDefenceHelp = "CityDefenceHelp";

    public const string CastleDefence = "CastleDefence";

    public const string CastleDefenceFinish = "CastleDefenceFinish";

    public const string DefenceCut = "DefenceCut";

    public const string SiegeAllNum = "SiegeAllNum";

    public const string SIegeIdelNum = "SIegeIdelNum";

    public const string NoNeSiege = "NoNeSiege";

    public const string SiegeNum = "SiegeNum";

    public const string AllNoneSiegeNum = "AllNoneSiegeNum";

    public const string GoOutTip = "GoOutTip";

    public const string GoOutArmy = "GoOutArmy";

    public const string ChangeArmyNum = "ChangeArmyNum";

    public const string AllArmyNum = "AllArmyNum";

    public const string ChangeSiegeNum = "ChangeSiegeNum";

    public const string AllSiegeNum = "AllSiegeNum";

    public const string GoOutHelp = "GoOutHelp";

    public const string GoOutTipMsg = "GoOutTipMsg";

    public const string CastleDefenceHpTip = "CastleDefenceHpTip";

    public const string CastleDefenceArmy = "CastleDefenceArmy";

    public const string NeedSiegeLevel = "NeedSiegeLevel";

    public const string ThtTypeIsStrengthening = "ThtTypeIsStrengthening";

    public const string ThtTypeStrengthen = "ThtTypeStrengthen";

    public const string CastDiamondRepair = "CastDiamondRepair";

    public const string SiegeNumIsfull = "SiegeNumIsfull";

    public const string CostTipUseDiamond = "CostTipUseDiamond";

    public const string DefenceAddSoldierNum = "DefenceAddSoldierNum";

    public const string AutoAddHpLab = "AutoAddHpLab";

    public const string DefenceClose = "DefenceClose";

    public const string DefenceIsGood = "DefenceIsGood";

    public const string RepairSuccess = "RepairSuccess";

    public const string CANNOT_DELETE_WARINFO_WITH_REWARD = "CANNOT_DELETE_WARINFO_WITH_REWARD";

    public const string OutOfCommission = "OutOfCommission";

    public const string NoPropCanUse = "NoPropCanUse";

    public const string BuildIsUpdate = "BuildIsUpdate";

    public const string SoldierUpdate = "SoldierUpdate";

    public const string TechnologyUpdate = "TechnologyUpdate";

    public const string SiegeisMakeing = "SiegeisMakeing";

    public const string SiegeisUpdate = "SiegeisUpdate";

    public const string ArrowTitle = "ArrowTitle";

    public const string CancelMake = "CancelMake";

    public const string CancelUpdate = "CancelUpdate";

    public const string DefenceIsClose = "DefenceIsClose";

    public const string NeedDefenceLevel = "NeedDefenceLevel";

    public const string SOLDIER_COUNT = "SOLDIER_COUNT";

    public const string UpdateNeedTime = "UpdateNeedTime";

    public const string WarSituationTip = "WarSituationTip";

    public const string PartisFull = "PartisFull";

    public const string PurchaseFailed = "PurchaseFailed";

    public const string CenterCityTip = "CenterCityTip";

    public const string AllianceSNIsNotLegal = "AllianceSNIsNotLegal";

    public const string IsBuyResources = "IsBuyResources";

    public const string isHasGrid = "isHasGrid";

    public const string ALLIANCE_SHORT = "ALLIANCE_SHORT";

    /// <summary>
    /// Holds a digit string, unlike ALLIANCE_SHORT just above, which holds a name; both are used as
    /// text.
    /// </summary>
    public const string AllianceShortNameLengthError = "23018";

    public const string BuyDiamondQueueDes = "DiamondQueueDes";

    public const string Battlepower = "Battlepower"; ///战斗力

    public const string Durability = "2"; ///耐久度

    public const string BlackDoor = "BlackDoor"; ///神秘之门

    public const string BlackDoorInfo = "BlackDoorInfo"; ///神秘之门说明

    public const string Plunder = "Plunder"; ///掠夺

    /// <summary>
    /// Defense, Def further down and the DEFENCE* keys are all different strings, so these
    /// spellings of defence name different entries.
    /// </summary>
    public const string Defense = "Defense"; ///防御

    public const string BuyDiamondQueue = "BuyDiamondQueue";

    public const string LastItemAccTime = "LastItemAccTime";

    public const string ClickToGlimpse = "ClickToGlimpse";

    public const string isRepair = "isRepair";

    public const string ResAccHaved = "ResAccHaved";

    public const string UpdateCondition = "UpdateCondition";

    public const string WallStay = "WallStay";

    public const string ObstacleMap = "ObstacleMap";
    
    public const string KingdomCity = "KingdomCity";

    /// <summary>
    /// Six tower keys follow, one per colour from White to Black. Each stands alone and none
    /// aliases another.
    /// </summary>
    public const string WhiteTower = "WhiteTower";

    public const string GreenTower = "GreenTower";

    public const string BlueTower = "BlueTower";

    public const string RedTower = "RedTower";

    public const string BronzeTower = "BronzeTower";
    
    public const string BlackTower = "BlackTower";

    public const string VipFreeSearchCount = "VipFreeSearchCount";

    public const string ResourceTransport = "ResourceTransport";

    public const string Transporter = "Transporter";

    public const string Transport = "Transport";

    public const string Receiver = "Receiver";

    public const string AllNeedTime = "AllNeedTime";

    /// <summary>
    /// TaxRate, TaxRateNum and TaxRateMsg are three separate entries, for the label, the number
    /// text and the message.
    /// </summary>
    public const string TaxRate = "TaxRate";

    public const string ChangeAllianceNum = "ChangeAllianceNum";

    public const string ResourceTransportDes = "ResourceTransportDes";

    public const string TaxRateNum = "TaxRateNum";

    public const string TransportFinish = "TransportFinish";

    public const string MarketLevel = "MarketLevel";

    public const string TransportNum = "TransportNum";

    public const string TaxRateMsg = "TaxRateMsg";

    public const string SpeedAddRate = "SpeedAddRate";

    public const string SelectAllEquipName = "SelectAllEquipName";

    public const string SelectSuitEquipName = "SelectSuitEquipName";

    public const string SelectBagEquipName = "SelectBagEquipName";

    public const string DayDevote = "DayDevote";

    public const string SelectEquipPro = "SelectEquipPro";

    public const string SelectSuitEquip = "SelectSuitEquip";

    public const string NowForge = "NowForge";

    /// <summary>
    /// Decompose, Disassembly and EquipDisassembly are three distinct keys, even though they
    /// describe similar actions.
    /// </summary>
    public const string Decompose = "Decompose";

    public const string Combine = "Combine";

    public const string MaterialCombine = "MaterialCombine";

    public const string MaterialSource = "MaterialSource";

    public const string Disassembly = "Disassembly";

    public const string EquipDisassembly = "EquipDisassembly";

    public const string Avaliable = "Avaliable";

    public const string DisassemblyDes = "DisassemblyDes";

    public const string MaterialSourceMonster = "MaterialSourceMonster";

    public const string MaterialSourceStore = "MaterialSourceStore";

    public const string ForgeEquipCancleDes = "ForgeEquipCancleDes";

    public const string NoEquipCanDecompose = "NoEquipCanDecompose";

    public const string ChoiceEquipDecompose = "ChoiceEquipDecompose";

    public const string ChargedItem = "ChargedItem";

    public const string SelectTitle = "SelectTitle";

    public const string SelectEquipTypeHint = "SelectEquipTypeHint";

    public const string SelectEquipTypeHit2 = "SelectEquipTypeHit2";

    public const string ResourceTransportTip = "ResourceTransportTip";

    public const string UseThaneTalentItemTip = "UseThaneTalentItemTip";

    public const string ResourceTransportTip1 = "ResourceTransportTip1";

    public const string TransportMsg = "TransportMsg";

    public const string NoHornHall = "NoHornHall";

    public const string AllianceGift = "AllianceGift";

    public const string PlayerLevelIsNone = "PlayerLevelIsNone";

    public const string LastGift = "LastGift";

    public const string AllDelete = "AllDelete";

    /// <summary>
    //联盟领域建筑功能解锁
    /// </summary>
    public const string FarmerWork_Building = "ALLIANCE_NEWS_MSG19";

    public const string FarmerWorkTitle = "FarmerWorkTitle";

    public const string FarmerWork_BuildingMaintain = "FarmerWork_BuildingMaintain";

    public const string Distribution = "Distribution";

    public const string FullWithdrawal = "FullWithdrawal";

    /// <summary>
    /// DistributionTip1 to DistributionTip6 run from 1 to 6 and are separate entries.
    /// </summary>
    public const string DistributionTip1 = "DistributionTip1";

    public const string DistributionTip2 = "DistributionTip2";

    public const string DistributionTip3 = "DistributionTip3";

    public const string DistributionTip4 = "DistributionTip4";

    public const string DistributionTip5 = "DistributionTip5";

    public const string DistributionTip6 = "DistributionTip6";

    public const string Farmer = "Farmer";

    public const string BettleQueueTitle = "Vip_Team";

    public const string Monster_Go = "Monster_Go";

    /// <summary>
    /// A separate key from AllianceStorage, which holds a digit string, and from
    /// AllianceStorageDes; the three warehouse names lead to three entries.
    /// </summary>
    public const string AllianceWarehouse = "AllianceWarehouse"; ///联盟仓库

    #region 删除相关词条

    public const string CanNotDelete = "CanNotDelete";

    public const string UpdateCanNotDelete = "UpdateCanNotDelete";

    #endregion

    public const string MapOperateResCastleLimit = "MarketBusinessManBuyLimit";

    public const string MaterialCombineCondition = "MaterialCombineCondition";

    public const string MonthCardTip = "MonthCardTip"; //月卡提示

    public const string BattleRecallMsg1 = "BattleRecallMsg1";

    public const string ItemCompoundTitle3 = "ItemCompoundTitle3";

    public const string NeedPushDownEquip = "NeedPushDownEquip";

    public const string WinnerGift = "WinnerGift";

    public const string MoreDes = "MoreDes";

    public const string MonthCardGift = "MonthCardGift";

    public const string PurchaseTip = "PurchaseTip";

    public const string BattleUseAcMsg = "BattleUseAcMsg";

    public const string DontAttAllFriendResource = "DontAttAllFriendResource";

    public const string BestValue = "BestValue";

    /// <summary>
    /// QuitGame further down is a separate key, so the exit confirmation and the quit button can
    /// carry different text.
    /// </summary>
    public const string CloseGameTip = "CloseGameTip";//退出确认界面提示：（是否确认退出游戏？）

    public const string Equip_time = "Equip_time";//装备界面，时间加速说明

    public const string Equip_fast = "Equip_fast";//装备界面，时间加速说明

    public const string Equip_tab1 = "Equip_tab1";//装备界面，（资源加成）

    public const string Equip_tab2 = "Equip_tab2";//装备界面，（城墙加成）

    public const string DistributionSucceed = "DistributionSucceed";

    public const string NotEnoughtFarmer = "NotEnoughtFarmer";

    public const string MoreFarmer = "GETMORERES";

    /// <summary>
    /// Holds "Next_Level1", a different string from NEXT_LEVEL's "NEXT_LEVEL"; this field and
    /// NEXT_LEVEL are not aliases.
    /// </summary>
    public const string NextLevel = "Next_Level1";

    public const string WaitForRecharge = "WaitForRecharge";

    /// <summary>
    //联盟邮件界面
    /// </summary>
    public const string AllianceMail = "AllianceMail";

    public const string AllianceMailTitle = "AllianceMailTitle";

    public const string SendMail = "SendMail";

    public const string ResendMail = "ResendMail";

    public const string MailTitle = "MailTitle";

    public const string UseMailLimited = "UseMailLimited";

    public const string MailTitleTipsMsg = "MailTitleTipsMsg";

    public const string MailContentTipsMsg = "MailContentTipsMsg";

    public const string MemberMailTips = "MemberMailTips";

    /// <summary>
    /// MailTitleIsNull and MailContentIsNull give empty-title and empty-content cases their own
    /// messages, apart from the general InputIsNull.
    /// </summary>
    public const string MailTitleIsNull = "MailTitleIsNull";

    public const string MailContentIsNull = "MailContentIsNull";

    public const string MainlyLanguage = "MainlyLanguage";

    public const string ChoiceLanguage = "ChoiceLanguage";

    public const string AllLanguage = "AllLanguage";

    //联盟七日王任务界面

    public const string AllianceSunday_title = "2711";

    public const string AllianceSunday_accect = "AllianceSunday_accect";

    public const string AllianceSunday_myTask = "AllianceSunday_myTask";

    public const string AllianceSunday_taskNum = "AllianceSunday_taskNum";

    public const string AllianceRank_left = "AllianceRank_left";

    public const string AllianceRank_right = "AllianceRank_right";

    public const string AllianceReward_score = "AllianceReward_score";

    public const string AllianceReward_alliance = "AllianceReward_alliance";

    public const string AllianceReward_haveScore = "AllianceReward_haveScore";

    public const string AllianceReward_Tip = "AllianceReward_Tip";

    public const string AllianceSunday_SocreNum = "AllianceSunday_SocreNum";

    public const string TECHNOLOGY_LOCK_Army = "TECHNOLOGY_LOCK_Army";

    public const string ArmyHave = "ArmyHave";

    public const string ShareWarInfo = "ShareWarInfo";

    public const string ShareAllWarInfo = "ShareAllWarInfo";

    public const string ShareWorldWarInfo = "ShareWorldWarInfo";

    public const string NeedArmyTitle1 = "NeedArmyTitle1";

    public const string NeedArmyTitle2 = "NeedArmyTitle2";

    public const string ActivityNotEnough = "ActivityNotEnough";

    public const string ActivityDeleteTip = "ActivityDeleteTip";

    public const string ActivityGoOutTip = "ActivityGoOutTip";

    public const string RankNum = "RankNum";

    public const string HaveReached = "HaveReached";

    public const string NewActivityWaiting = "NewActivityWaiting";

    public const string ActivityNotOperat = "ActivityNotOperat";

    public const string UserArgeement = "UserArgeement";

    public const string QuitGame = "QuitGame";

    public const string UserArgeementDes = "UserArgeementDes";

    public const string Submit = "Submit";

    /// <summary>
    /// SixdayRank_right holds "AllianceReward_alliance", the key of AllianceReward_alliance, while
    /// SixdayRank_left keeps its own name. The left and right sides therefore follow different
    /// rules.
    /// </summary>
    public const string SixdayRank_right = "AllianceReward_alliance";

    public const string BtnEnterAllianceWeal = "BtnEnterAllianceWeal";

    public const string LimitGift = "LimitGift";

    /// <summary>
    /// Upper-case GOTO holds "GOTO", while Goto holds "SKIP". The two members differ by case and
    /// lead to different entries.
    /// </summary>
    public const string GOTO = "GOTO";

    public const string SixdayRank_left = "SixdayRank_left";

    /// <summary>
    /// ScoreTip near the end reuses "integral". The lower-case value is stored exactly as written,
    /// and a case-sensitive comparison sees it only in that form.
    /// </summary>
    public const string integral = "integral";

    public const string AllianceRankTip = "AllianceRankTip";

    public const string AllianceBuyTip = "AllianceBuyTip";

    public const string AllianceNotAllTip = "AllianceNotAllTip";

    public const string Title = "Title";

    public const string ResourceMineCount1 = "ResourceMineCount1";

    public const string AssistDefend = "AssistDefend";

    public const string CooperateDefence = "CooperateDefence";

    public const string TakePartInMass = "TakePartInMass";

    public const string MassedAttack = "MassedAttack";

    public const string ModifyExternalDeclar = "ModifyExternalDeclar";

    public const string HospitalNeedAllTime = "HospitalNeedAllTime";

    public const string MailSender = "MailSender";



    public const string Def="Def";

    public const string IfDownUpEquipTitle="IfDownUpEquipTitle";

    public const string IfDownUpEquipMsg="IfDownUpEquipMsg";




    public const string AllSoldierdie="AllSoldierdie";
    /// <summary>
    /// TroopkonoeArmyBtn has a lower-case k in both name and value, unlike TroopKonoeArmyInfo and
    /// the other TroopKonoeArmy* members. The stored value keeps that casing.
    /// </summary>
    public const string TroopkonoeArmyBtn="TroopkonoeArmyBtn";
    public const string TroopKonoeArmyInfo="TroopKonoeArmyInfo";








    public const string TroopKonoeArmyDes="TroopKonoeArmyDes";
    public const string TroopKonoeArmyBarGo="TroopKonoeArmyBarGo";

    public const string TroopKonoeArmyBarHave="TroopKonoeArmyBarHave";

    public const string TroopKonoeArmyItemBtnLabel="TroopKonoeArmyItemBtnLabel";

    public const string MarbleNum="MarbleNum";

    public const string RecoverTip= "RecoverTip";


    public const string BattleSiegeTitle= "BattleSiegeTitle";

    public const string BattleSiegeScTitle= "BattleSiegeScTitle";

    public const string BattleSiegeArmyScTitle= "BattleSiegeArmyScTitle";

    /// <summary>
    /// BattleSiegeBtnDeploy holds "Btn_DeploySiege", the same as Btn_DeploySiege a few fields down,
    /// so both deploy buttons share one entry.
    /// </summary>
    public const string BattleSiegeBtnDeploy= "Btn_DeploySiege";

    public const string Btn_TransferDoor= "Btn_TransferDoor";

    public const string Btn_DeploySiege= "Btn_DeploySiege";

    public const string Btn_SiegeAttackCastle= "Btn_SiegeAttackCastle";

    public const string Btn_SiegeGoBack= "Btn_SiegeGoBack";

    public const string Btn_SiegeStopAttack= "Btn_SiegeStopAttack";

    public const string Btn_SiegeSupplement= "Btn_SiegeSupplement";

    public const string Btn_PickResource= "Btn_PickResource";

    public const string Btn_PickResourceInfo= "Btn_PickResourceInfo";


    public const string KonoeArmyChangeBtn= "KonoeArmyChangeBtn";

    public const string IFSAVE= "IFSAVE";

    public const string IFSAVEMSG= "IFSAVEMSG";

    public const string IsWallRepairCost= "IsWallRepairCost";

    public const string WallRepairAll= "WallRepairAll";

    public const string IsWallRepairAll= "IsWallRepairAll";



    /// <summary>
    /// KonoeSpeedUp and KonoeSpeedNum below hold digit strings rather than names; both are passed
    /// on as text.
    /// </summary>
    public const string KonoeSpeedUp= "30281";

    public const string KonoeSpeedNum="30291";


    ///设置队列成功
    public const string KonoeSetAutoStateSuc= "SetQueueTip1";

    //调派军队成功   
    public const string KonoeSetArmySuc= "KonoeSetArmySuc";




    //当前没有可用城门	
    public const string CurHaveBattleSiege= "CurHaveBattleSiege";


    //[[gold]{0}[-]] 个可用城门	       
    public const string CurHaveBattleSiegeNum = "CurHaveBattleSiegeNum";

    //资源点详情界面
    public const string ResourcePage = "ResourcePage";
    public const string Pickup = "Pickup";
    public const string Packageing = "Packageing";
    public const string Stationed_in = "Stationed_in";

    //获取皇城坐标
    public const string Btn_GetCastlePos = "Btn_GetCastlePos";

    //攻打攻城器
    public const string AttackSiege = "MapOperateAttack";

    /// <summary>
    /// WarInfoSiege later reuses "WarInfoSiegeTitle", so two fields display this siege report
    /// heading.
    /// </summary>
    public const string WarInfoSiegeTitle = "WarInfoSiegeTitle";

    public const string WarInfoFaildForSiege = "WarInfoFaildForSiege";
    
    public const string WarInfoSucForSiege = "WarInfoSucForSiege";

    public const string WarInfoSiegeFaild = "WarInfoSiegeFaild";

    public const string NoHaveSiege = "NoHaveSiege";

    public const string BattleSiegeHaveAllArmy= "BattleSiegeHaveAllArmy";

    public const string CurKonoeWorking = "CurKonoeWorking";

    public const string MassCount = "MassCount";

    public const string AllianceDynamics = "AllianceDynamics";

    public const string CannotReinforce = "CannotReinforce";
    
    public const string ShareSuccess = "ShareSuccess";
    
    public const string HasnoAlliance = "HasnoAlliance";
        
    public const string WarInfoShared = "WarInfoShared";   ///已分享


    public const string WeaponSiegeRecover = "WeaponSiegeRecover";

    public const string TransferDoorTip = "TransferDoorTip";//点击传送城门，可以瞬移到敌方城门，进行战斗
    public const string NoSiegeTip= "NoSiegeTip";

    public const string KonoeDefenceHelp= "KonoeDefenceHelp";

    public const string WarInfoSiegeSuc= "WarInfoSiegeSuc";

    public const string WarInfoSiege = "WarInfoSiegeTitle";

    /// <summary>
    /// Four WeaponSiege*Player keys cover attack and defence, each with success and failure. The
    /// caller picks one by combining side and result.
    /// </summary>
    public const string WeaponSiegeAtkPlayerSuc = "WeaponSiegeAtkPlayerSuc";

    public const string WeaponSiegeAtkPlayerFaild = "WeaponSiegeAtkPlayerFaild";

    public const string WeaponSiegeDefPlayerSuc= "WeaponSiegeDefPlayerSuc";

    public const string WeaponSiegeDefPlayerFaild= "WeaponSiegeDefPlayerFaild";


    public const string OpenActivityTip = "OpenActivityTip";

    public const string ChangeTarget = "ChangeTarget";

    public const string MyCommonSiege = "MyCommonSiege";

    public const string RemoveSiegeing = "RemoveSiegeing";
    public const string BattleSiegeBtnHelpMsg = "BattleSiegeBtnHelpMsg";
    public const string WarSiegeInfoTitleSuc = "WarSiegeInfoTitleSuc";
    public const string RaidCardTitle = "RaidCardTitle";
    public const string RaidCardSelect = "RaidCardSelect";
    public const string RaidCardHave = "RaidCardHave";
    public const string RaidCardLast = "RaidCardLast";

    public const string RaidCardBtnUseNum = "RaidCardBtnUseNum";
    public const string RaidCardNoEnough = "RaidCardNoEnough";
    public const string RaidCardIfDiamond = "RaidCardIfDiamond";
    public const string RaidCardGetResTitle = "RaidCardGetResTitle";
    public const string RaidCardMonTitle = "RaidCardMonTitle";

    public const string MassionRefeshTimer = "MassionRefeshTimer";
    public const string IsUseDiaRefrshTask = "IsUseDiaRefrshTask";
    
    public const string WorldRanking = "WorldRanking";
    
    public const string BuildSrossSuccessTip = "BuildSrossSuccessTip";
    

    /// <summary>
    /// Rank_Self later reuses "CrossRealmPersonalRank", so the personal rank tab and this
    /// cross-realm heading share one entry.
    /// </summary>
    public const string CrossRealmPersonalRank = "CrossRealmPersonalRank";
    
    public const string CrossRealmRankTip = "CrossRealmRankTip";
        
    public const string CrossRealm = "CrossRealm";
    public const string CrossScoreTip = "CrossScoreTip";
    
    public const string CrossRealmTip = "CrossRealmTip";

    public const string UseItemOpenDoorTip = "UseItemOpenDoorTip";

    
    
    public const string Portal = "Portal";
    public const string PortalTip = "PortalTip";
    
    public const string NoDoorTip = "NoDoorTip";
    
    public const string Ruler = "Ruler";

    
    public const string ScoringConditions = "ScoringConditions";

    public const string SelfScore = "SelfScore";

    public const string UseDiamindOpenDoorTip = "UseDiamindOpenDoorTip";

    public const string TransferDoor = "TransferDoor";

    public const string TransferDoorClickTip = "TransferDoorClickTip";


    public const string Ranking = "Ranking";
    public const string Rank_Self = "CrossRealmPersonalRank";
    public const string Rank_SelfReward = "Rank_SelfReward";
    public const string RANK3 = "RANK3";
    public const string AllianceScore_Rank = "AllianceScore_Rank";

    public const string MyTransDoor = "MyTransDoor";

    /// <summary>
    /// ActivityNotopen and ActivityNotOperat declared earlier are different strings and separate
    /// entries.
    /// </summary>
    public const string ActivityNotopen= "ActivityNotopen";
    //平台关联相关

    public const string loginGameCenter  = "loginGameCenter";

    public const string NoTransDoorTip= "NoTransDoorTip";

    public const string CrossingFunc= "CrossingFunc";

    public const string NewServerNoOpen= "NewServerNoOpen";

    public const string RankReward = "RankReward";

    public const string SelfRewardTip= "SelfRewardTip";


    public const string MyRank= "MyRank";

    /// <summary>
    /// Holds "2713", and PFCVWG below holds "2714". These follow the same four-digit form as the
    /// "2711" held by AllianceSunday_title and are used as text.
    /// </summary>
    public const string CommonChallenges = "2713";

    public const string PFCVWG = "2714";

    public const string ScoreTip= "integral";

    /// <summary>
    /// Holds "ScoreTip2", while ScoreTip holds "integral". The 2 suffix in the field names does not
    /// mean the two values follow one pattern.
    /// </summary>
    public const string ScoreTip2= "ScoreTip2";



    public const string WarinfoProcessTip= "WarinfoProcessTip";
    
    public const string WarinfoProcessIndex= "WarinfoProcessIndex";

    public const string RefreshOrder= "RefreshOrder";

    /// <summary>
    /// Last member of the class. New keys added after it follow the same rule as the rest: a const
    /// string whose value, not whose name, reaches the caller.
    /// </summary>
    public const string DeleteOther= "DeleteOther";
    
}
