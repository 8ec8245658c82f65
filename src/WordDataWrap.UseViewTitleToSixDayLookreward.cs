/*
 * Hands fixed text keys to Lua: every method is a Lua-callable C function that takes the Lua state
 * pointer, pushes one constant string onto that state's stack and returns 1, so the caller
 * receives exactly that value. No method reads its stack arguments or any field, so nothing is
 * shared between them and calls can come in any order with the same result. The pushed literal,
 * not the method name, is what Lua gets. Several methods push a differently named key, a string of
 * digits, or the same key as another method.
 */
using UnityEngine;
using System;
using LuaInterface;

static public partial class WordDataWrap
{
   
    /// <summary>
    /// The attribute ties the method to the LuaCSFunction delegate signature so that, under
    /// ahead-of-time compilation such as IL2CPP, native code can call it through a generated stub.
    /// This needs the method to stay static, and every getter below carries the same attribute for
    /// the same reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseViewTitle(IntPtr L)
    {
        // The key handed to Lua is "UseItem", not the method name, and a Lua lookup keyed on this
        // value has to match it exactly, character for character.
        LuaDLL.lua_pushstring(L, "UseItem");
        // The return value is the count of results taken from the top of the stack: with 1, Lua
        // gets only the string just pushed, and anything the caller passed in below it is dropped.
        // Returning 0 would leave the Lua caller with nil even though the string was pushed.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Warinfo_ResistRewardTitle(IntPtr L)
    {
        // This key, "ResistReward", differs from the one get_RequireTitle pushes further down, so
        // changing one leaves the other as it was.
        LuaDLL.lua_pushstring(L, "ResistReward");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_COMPLETED_BUILDING(IntPtr L)
    {
        // Here and in get_ACTIVITE_SKILL the pushed key is the same text as the name after get_,
        // upper case included. Lua string comparison is case-sensitive, so "completed_building"
        // would not match.
        LuaDLL.lua_pushstring(L, "COMPLETED_BUILDING");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ACTIVITE_SKILL(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ACTIVITE_SKILL");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Vip_On(IntPtr L)
    {
        // get_Vip_On pushes "TALENT_HAS_ACTIVED" while its pair get_Vip_Off pushes "Vip_Off", so
        // the two do not follow one naming pattern. Each literal is independent and must be edited
        // on its own.
        LuaDLL.lua_pushstring(L, "TALENT_HAS_ACTIVED");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Vip_Off(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Vip_Off");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_THANK_YOU(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "THANK_YOU");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BUY_SUCCESS(IntPtr L)
    {
        // The value is "BuyComplted" as written here, and any lookup that receives it must use the
        // same spelling or the match fails.
        LuaDLL.lua_pushstring(L, "BuyComplted");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LevelUpUnLock(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LevelUpUnLock");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LevelUpCondition(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LevelUpCondition");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EnemyOccupy(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "EnemyOccupy");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_Title(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_Title");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_CollectSpeedTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_CollectSpeedTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_CollectTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_CollectTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_RamainTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_RamainTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_CollectingTitle(IntPtr L)
    {
        // Although the name sits in the AllianceResource group, the key pushed is
        // "MapBattleQueueCollecting".
        LuaDLL.lua_pushstring(L, "MapBattleQueueCollecting");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_Send(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_Send");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_Info(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResource_Info");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResource_Remove(IntPtr L)
    {
        // The remove getter pushes "BUILDINGDESTROY", a key unlike the AllianceResource_ names
        // around it.
        LuaDLL.lua_pushstring(L, "BUILDINGDESTROY");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceSocre(IntPtr L)
    {
        // The method name reads AllianceSocre but the pushed key is "AllianceScoreTitle"; callers
        // see only the key.
        LuaDLL.lua_pushstring(L, "AllianceScoreTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AlliBuildLevelUpTip1(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AlliBuildLevelUpTip1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceParticulars(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceParticulars");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorage(IntPtr L)
    {
        // A string of digits is pushed, not a number, so Lua receives a string. For example, x ==
        // 20080 is false when x holds "20080", though arithmetic such as x + 0 coerces it to
        // 20080. Callers that need a number have to convert with tonumber.
        LuaDLL.lua_pushstring(L, "20080");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorageDes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceStorageDes");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorageNum(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceStorageNum");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResourceAllNum(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResourceAllNum");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorageViewTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceStorageViewTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceResourceNum(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceResourceNum");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorageing(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceStorageing");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapAllianceBuildName(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapAllianceBuildName");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_March(IntPtr L)
    {
        // get_March pushes "MapOperateAttack", and get_Explain below pushes "MapOperateExplain".
        // Both keys share that prefix even though the method names do not.
        LuaDLL.lua_pushstring(L, "MapOperateAttack");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBaseLevelUp(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceBaseLevelUp");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Diamond(IntPtr L)
    {
        // Like get_AllianceStorage, this pushes digits as a Lua string. get_LuckyCoin and
        // get_CofCNotMarket below do the same, and the same comparison rule applies to each.
        LuaDLL.lua_pushstring(L, "2001000");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Contribution(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DevoteTitle");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ConstructAlliBuildTip5(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ConstructAlliBuildTip5");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapBuildInTerritoryRange(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapBuildInTerritoryRange");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Take(IntPtr L)
    {
        // get_Take pushes "Extract" while get_Store pushes "Store", so only one of the pair
        // mirrors its name.
        LuaDLL.lua_pushstring(L, "Extract");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Store(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Store");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Explain(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapOperateExplain");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AlreadyFriend(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AlreadyFriend");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HaveArmy(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "HaveArmy");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuildName(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceBuildName");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceStorageTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceStorageTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExtractOrStoreTip1(IntPtr L)
    {
        // The three ExtractOrStoreTip getters each push their own name. get_WarehouseStoreRes,
        // get_WarehouseStoreDestail and get_WarehouseOperateRes further down push these same three
        // keys, so each key reaches Lua through two getters.
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExtractOrStoreTip2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip2");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExtractOrStoreTip3(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip3");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TotalCap(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TotalCap");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TodayStorageLimit(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TodayStorageLimit");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ChangeQueue(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ChangeQueue");
        return 1;
    }

   


   

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuildingTitle(IntPtr L)
    {
        // This pushes "AllianceBuildName", the same key as get_AllianceBuildName above. The two
        // are separate literals, so editing one does not change what the other returns.
        LuaDLL.lua_pushstring(L, "AllianceBuildName");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LevelUpAllianceBuild(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LevelUpAllianceBuild");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuilding_ATKSuccess(IntPtr L)
    {
        // The four AllianceBuilding_ getters push their own names, one key for each pairing of ATK
        // or DEF with Success or Failure.
        LuaDLL.lua_pushstring(L, "AllianceBuilding_ATKSuccess");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuilding_ATKFailure(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceBuilding_ATKFailure");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuilding_DEFSuccess(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceBuilding_DEFSuccess");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceBuilding_DEFFailure(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceBuilding_DEFFailure");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapFindTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapFindTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapFind(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapFind");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LockAllianceBuild(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LockAllianceBuild");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LastUseCountLabel(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LastUseCountLabel");
        // LastUseCountLabel and the other label getters push a key, not a count; no number is read
        // or formatted here.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuyGood(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BuyGood");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_lookGemStones(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "lookGemStones");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SearchBuyCountTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "SearchBuyCountTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllCount(IntPtr L)
    {
        // get_AllCount and get_TadayCount push their names unchanged, "TadayCount" included.
        LuaDLL.lua_pushstring(L, "AllCount");
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TadayCount(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TadayCount");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WarehouseStoreRes(IntPtr L)
    {
        // get_WarehouseStoreRes returns the same key as get_ExtractOrStoreTip1.
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StoreIllTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "StoreIllTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WarehouseStoreDestail(IntPtr L)
    {
        // get_WarehouseStoreDestail takes ExtractOrStoreTip3 and get_WarehouseOperateRes below
        // takes ExtractOrStoreTip2, so in method order the tips run 1, 3, 2 rather than following
        // the tip numbers. Swapping the literals would swap the keys Lua receives.
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip3");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WarehouseOperateRes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ExtractOrStoreTip2");
        return 1;
    }

  

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TakeResSuccess(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TakeResSuccess");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StoreResSuccess(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "StoreResSuccess");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TakeResComplete(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TakeResComplete");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DrawDepotDailyComplete(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DrawDepotDailyComplete");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionFolderTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CollectionFolderTitle");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionEnemyTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CollectionEnemyTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceDonateTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceDonateTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EmptyGround(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "EmptyGround");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PropDetails(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "PropDetails");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionFolderAdd(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CollectionFolderAdd");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionFolderDelete(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CollectionFolderDelete");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NotCollectionFolder(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "NotCollectionFolder");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CollectionFolder(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CollectionFolder");
        return 1;
    }



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SeasonDonate(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "SeasonDonate");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_KickOutAllianceTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "KickOutAllianceTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_JoinAllianceTip1(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "JoinAllianceTip1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_JoinAllianceTip2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "JoinAllianceTip2");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_JoinUs(IntPtr L)
    {
        // get_JoinUs pushes "ALLIANCE_MAIN_MSG_6", an upper-case key with a numeric suffix, unlike
        // the JoinAllianceTip getters just above it.
        LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_6");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StoreIllTip1(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "StoreIllTip1");
        return 1;
    }

    

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WarehouseInterest(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "WarehouseInterest");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WarehouseInterestTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "WarehouseInterestTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyBoxes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyBoxes");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyBoxes_Tip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyBoxes_Tip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Shuffle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Shuffle");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MemoryCrystal(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MemoryCrystal");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GiveUp(IntPtr L)
    {
        // get_GiveUp pushes "Abandon"; the method name does not appear in the key.
        LuaDLL.lua_pushstring(L, "Abandon");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SixDayTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "SixDayTask");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyBoxesMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyBoxesMsg");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyCoinTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyCoinTip");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MakeSureTitle(IntPtr L)
    {
        // get_MakeSureTitle pushes the short key "OK".
        LuaDLL.lua_pushstring(L, "OK");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RequireTitle(IntPtr L)
    {
        // "RESISTREWARD_GOTIT" differs from the "ResistReward" key of
        // get_Warinfo_ResistRewardTitle in case and suffix, so Lua sees two unrelated strings.
        LuaDLL.lua_pushstring(L, "RESISTREWARD_GOTIT");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyCoin(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "2033419");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyRounder(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyRounder");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyRounderTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyRounderTip");
        return 1;
    }



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyRounderPress(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyRounderPress");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyRounderFreeTip(IntPtr L)
    {
        // The LuckyRounder getters push their own names. None takes a count or a flag from the
        // stack, so the free and multiple variants are separate getters rather than one call with
        // a parameter.
        LuaDLL.lua_pushstring(L, "LuckyRounderFreeTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuckyRounderMulTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LuckyRounderMulTip");
        return 1;
    }



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FivePrice(IntPtr L)
    {
        // get_FivePrice and get_TenPrice push keys only; no price value is computed or read here.
        LuaDLL.lua_pushstring(L, "FivePrice");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TenPrice(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TenPrice");
        return 1;
    }



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCDetails(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CofCDetails");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CofCTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCDurability(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CofCDurability");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCProfits(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CofCProfits");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CofCMsg");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CofCNotMarket(IntPtr L)
    {
        // Unlike the other CofC getters, which push their own names, get_CofCNotMarket pushes
        // digits. Lua gets a string here, and a tonumber call would be needed to use it as a
        // number.
        LuaDLL.lua_pushstring(L, "2205209");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SixDayTime(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "SixDayTime");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SixDayLookreward(IntPtr L)
    {
        // get_SixDayTime and get_SixDayLookreward each push their name after get_, as
        // get_SixDayTask above does.
        LuaDLL.lua_pushstring(L, "SixDayLookreward");
        return 1;
    }


}
