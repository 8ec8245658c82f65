/*
 * Gives Lua a fixed set of text keys. Each static callback takes the Lua state handle, pushes one
 * constant string onto that state's stack and returns 1, so Lua receives exactly that single
 * value. The callbacks share no state, need no call order, ignore any arguments on the stack and
 * return the same string on every call. Most push the text of their own name after the get_
 * prefix, but several push a different or shared string, so the method name alone does not tell a
 * maintainer what Lua gets back.
 */
using System;
using LuaInterface;

public partial class WordDataWrap {
	/// <summary>
	/// The MonoPInvokeCallback attribute, together with the static modifier and the LuaCSFunction
	/// signature of one IntPtr in and one int out, is what lets native Lua code call this method
	/// back in ahead-of-time compiled builds. Every getter below repeats the same pattern, and
	/// dropping the attribute or making a method non-static would break that callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RANKBOARD_ALREADY_MAX_ZAN(IntPtr L)
	{
		// L is the handle of the calling Lua state, and the string is pushed onto that state's
		// stack. The method never reads L's existing contents, so extra arguments left by the
		// caller have no effect on the result.
		LuaDLL.lua_pushstring(L, "RANKBOARD_ALREADY_MAX_ZAN");
		// Following the Lua C function convention, the return value is the count of results left
		// on the stack. Returning 1 hands back the string just pushed; returning 0 would give the
		// Lua caller no value, so an assignment would get nil.
		return 1;
	}

	/// <summary>
	/// This key differs from the one above only by the MAX_ part. Nothing in the code checks or
	/// validates the text, so a mistyped literal reaches Lua unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RANKBOARD_ALREADY_ZAN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RANKBOARD_ALREADY_ZAN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvestigationMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InvestigationMsg");
		return 1;
	}

	/// <summary>
	/// Numbered variants such as Msg and Msg2 are separate getters with separate literals; no index
	/// parameter chooses between them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvestigationMsg2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InvestigationMsg2");
		return 1;
	}

	/// <summary>
	/// Unlike its neighbours, this getter pushes a string of digits instead of its own name.
	/// Because lua_pushstring is used, Lua receives a string value, not a number, and must convert
	/// it itself if it needs arithmetic.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvestigationCastle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "2010101");
		return 1;
	}
	/// <summary>
	/// The four ALLIANCE_NEWS_BATTLE_INFO getters each push the key that matches their own suffix.
	/// A fifth entry would need a new method, since no getter here builds a key from a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS_BATTLE_INFO1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_BATTLE_INFO1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS_BATTLE_INFO2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_BATTLE_INFO2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS_BATTLE_INFO3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_BATTLE_INFO3");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS_BATTLE_INFO4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_BATTLE_INFO4");
		return 1;
	}
	/// <summary>
	/// The add and reduce getters form a pair whose keys differ only in their last word.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_HONOR_ADD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_HONOR_ADD");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_HONOR_REDUCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_HONOR_REDUCE");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_RANK_TIP1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_RANK_TIP1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_RANK_TIP2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_RANK_TIP2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Backage(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Backage");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseItem(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseItem");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseItemMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseItemMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Use(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Use");
		return 1;
	}

	/// <summary>
	/// The name says ItemAcc but the pushed value is SPEEDUP. Renaming the method does not change
	/// what Lua receives, and changing the literal does not rename the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemAcc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SPEEDUP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemAccTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ItemAccTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FreeTime");
		return 1;
	}

	/// <summary>
	/// The pushed text copies the method name character for character. Lua compares strings
	/// exactly, so any change to the spelling produces a different key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClaimeReward(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ClaimeReward");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccSucceed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AccSucceed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccOvertimeMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AccOvertimeMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceWeal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceWeal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceWealTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceWealTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceScoreTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceScoreTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DevoteTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DevoteTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DayWealTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DayWealTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemainGetWeal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RemainGetWeal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceDevoteTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceDevoteTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceDevoteBuy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceDevoteBuy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DevotionTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DevotionTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DevotionCDMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DevotionCDMsg");
		return 1;
	}

	/// <summary>
	/// This success tip pushes ClaimedDailyTask, a key unrelated to its DayWeal name. The two
	/// failure tips below, by contrast, push their own names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DayWealSuccessTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
		return 1;
	}

	/// <summary>
	/// Fail tips 1 and 2 are independent getters. Nothing here picks between them by reason or by
	/// number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DayWealFailTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DayWealFailTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DayWealFailTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DayWealFailTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DevotionLockTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DevotionLockTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DevotionResult(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DevotionResult");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DONATE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DONATE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INVITE_JOIN_BTN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_JOIN_BTN");
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImmediatelyCure(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ImmediatelyCure");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_New(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "New");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArrowComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArrowComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MEMBER_EXILED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MEMBER_EXILED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_VISIT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_VISIT");
		return 1;
	}

	/// <summary>
	/// get_Accept does not push Accept; it pushes ALLIANCE_MAIN_MSG_6, so looking for an Accept key
	/// will not find what this getter returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Accept(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_6");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RepatriationTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RepatriationTitle");
		return 1;
	}

	/// <summary>
	/// The name ends in PropertyTitle but the pushed key is ArmyDetail.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyPropertyTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyDetail");
		return 1;
	}

	/// <summary>
	/// This getter pushes ArmyHelp, the same string as get_ArmyHelp and get_MapBattleQueueArmyHelp.
	/// Each literal is separate, so editing one leaves the other two unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EmbassyTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoneReinforcement(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoneReinforcement");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReinforcementNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReinforcementNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BtnEmbassyTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BtnEmbassyTitle");
		return 1;
	}

	/// <summary>
	/// EmbassyArmyTitle pushes BattleDetailsNum, a key whose text shares nothing with the method
	/// name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EmbassyArmyTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleDetailsNum");
		return 1;
	}

	/// <summary>
	/// The key here matches the method name, and it is one of three getters that return ArmyHelp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyHelpDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyHelpDetails");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeclareWar(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DeclareWar");
		return 1;
	}

	/// <summary>
	/// ArmyCallback pushes MapOperateRecall rather than a key built from its own name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyCallback(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapOperateRecall");
		return 1;
	}

	/// <summary>
	/// Reinforcement tips 1 and 2 follow the numbered-pair pattern, with one literal per method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SendReinforcementTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SendReinforcementTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SendReinforcementTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SendReinforcementTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_DES5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_DES5");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLAYER_LEVEL_UP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PLAYER_LEVEL_UP");
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Compound(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Compound");
		return 1;
	}

	/// <summary>
	/// The two compound titles are separate keys that differ only by their trailing digit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemCompoundTitle1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ItemCompoundTitle1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemCompoundTitle2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ItemCompoundTitle2");
		return 1;
	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompoundEnoughTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CompoundEnoughTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CompoundWinTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CompoundWinTip");
		return 1;
	}


	/// <summary>
	/// The three UnlockGrid getters each push their own name, for a title, a button message and a
	/// success tip.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockGridTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UnlockGridTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockGridBtnMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UnlockGridBtnMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnlockGridWinTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UnlockGridWinTip");
		return 1;
	}


    /// <summary>
    /// These getters are indented with spaces instead of tabs, but they follow the same
    /// push-one-string, return-1 pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassBtnTime(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassBtnTime");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassTimeTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassTimeTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassTimeMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassTimeMsg");
        return 1;
    }


	/// <summary>
	/// Both setting getters return upper-case keys that match their method names exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_QUALITY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_QUALITY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_FRAME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_FRAME");
		return 1;
	}

	/// <summary>
	/// TroopDetails pushes BattleDetailsTitle, the same string that get_BtnTroopDetails pushes
	/// further down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleDetailsTitle");
		return 1;
	}

	/// <summary>
	/// The four IdlePaoInfo getters push keys that match their names, one each for training,
	/// repair, battle and technology.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TrainingIdlePaoInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TrainingIdlePaoInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RepairIdlePaoInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RepairIdlePaoInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleIdlePaoInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleIdlePaoInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TechnologyIdlePaoInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TechnologyIdlePaoInfo");
		return 1;
	}

	/// <summary>
	/// AllArmy, IdleArmy and HurtArmy each return a distinct key. Nothing here derives them from a
	/// shared stem.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllArmy");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IdleArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IdleArmy");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HurtArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HurtArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopQueue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopQueue");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetQueue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SetQueue");
		return 1;
	}

	/// <summary>
	/// SetQueueTip1 and SetQueueTip2 are plain numbered variants, with no logic that selects
	/// between them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetQueueTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SetQueueTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SetQueueTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SetQueueTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Collect(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Collect");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Kill(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Kill");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Reinforce(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Reinforce");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoneArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoneArmy");
		return 1;
	}

	/// <summary>
	/// get_Save pushes SAVE in upper case. Because Lua string comparison is case-sensitive, Save
	/// would be a different value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Save(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SAVE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Abandon(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Abandon");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AbandonSet(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AbandonSet");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BtnEnterMap(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BtnEnterMap");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoneIdleArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoneIdleArmy");
		return 1;
	}
	/// <summary>
	/// The third getter that pushes ArmyHelp; its text is the same as that of get_EmbassyTitle and
	/// get_ArmyHelp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueArmyHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyHelp");
		return 1;
	}

	/// <summary>
	/// The method name contains ArmyHelp but the pushed key contains Collect. Lua sees only the
	/// pushed text, never the method name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueArmyHelpBackMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBackMsg");
		return 1;
	}

	/// <summary>
	/// This getter shares its BattleDetailsTitle value with get_TroopDetails, so the two always
	/// return the same string until one literal is changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BtnTroopDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleDetailsTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_ICON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_ICON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CURRENT_ICON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CURRENT_ICON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SELECT_ICON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SELECT_ICON");
		return 1;
	}

	/// <summary>
	/// The _BTN getter pushes CHANGE_ICON, the same string as get_CHANGE_ICON, not a key ending in
	/// _BTN.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_ICON_BTN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_ICON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UPLOAD_PHOTO(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UPLOAD_PHOTO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_THANE_TALENT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "THANE_TALENT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOW_UNOPENED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOW_UNOPENED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOW_UNLOCKED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOW_UNLOCKED");
		return 1;
	}

	/// <summary>
	/// The three CHANGE_FIGURE getters push the success, title and description keys that match
	/// their method names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_FIGURE_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_FIGURE_SUC");
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_FIGURE_TITLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_FIGURE_TITLE");
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_FIGURE_DES(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_FIGURE_DES");
		return 1;
	}

	/// <summary>
	/// KING and QUEEN are plain one-word keys that match their method names exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "KING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QUEEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "QUEEN");
		return 1;
	}

	/// <summary>
	/// The last two getters push TALENT_HAS_ACTIVED and TALENT_ACTIVE, each exactly as written, and
	/// close the set exposed to Lua here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TALENT_HAS_ACTIVED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TALENT_HAS_ACTIVED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TALENT_ACTIVE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TALENT_ACTIVE");
		return 1;
	}
}
