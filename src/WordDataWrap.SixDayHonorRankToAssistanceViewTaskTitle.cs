/*
 * Gives Lua scripts a set of fixed text keys: every method below is a native-callable Lua function
 * that pushes one constant string onto the stack of the Lua state it receives and reports one
 * return value. The methods share no fields or state and read none of their Lua arguments, so they
 * can be called in any order, or repeatedly, with the same result. Most push a string equal to
 * their own name without the get_ prefix, but a few push a different string, so the method name is
 * not a reliable guide to the value Lua receives.
 */
using LuaInterface;
using System;

public partial class WordDataWrap
{
	/// <summary>
	/// The attribute matches the method to the LuaCSFunction delegate shape, an int result from an
	/// IntPtr argument, so native Lua code can call it. On ahead-of-time compiled platforms such as
	/// IL2CPP, this is what lets native code call back into a static managed method, which is why
	/// every getter here is static and touches no instance data. Changing the signature or dropping
	/// the attribute breaks that match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHonorRank(IntPtr L)
	{
		// L is the raw Lua state pointer the interpreter passes in. The string goes on top of that
		// state's stack, above any arguments the caller supplied, and those arguments are left as
		// they are.
		LuaDLL.lua_pushstring(L, "SixDayHonorRank");
		// The return value tells Lua how many values on top of the stack are results. Here 1 means
		// only the pushed string comes back and anything beneath it is dropped. Returning 0 would
		// give the caller nothing, and returning 2 would also hand back the topmost caller
		// argument as an extra result.
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceHonor(IntPtr L)
	{
		// The pushed text is AllianceScoreTitle1, not the method's own name, so Lua code calling
		// this function gets AllianceScoreTitle1. Renaming the method leaves that value unchanged,
		// while editing this literal changes what every caller of this getter receives.
		LuaDLL.lua_pushstring(L, "AllianceScoreTitle1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MyScore(IntPtr L)
	{
		// Returns the text MyScore itself. No score is looked up or computed, and the player's
		// state is not read.
		LuaDLL.lua_pushstring(L, "MyScore");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GotoMap(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GotoMap");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TargetReward(IntPtr L)
	{
		// Here too the value differs from the name: a call returns MyScoreReward, which is also a
		// different string from the MyScore pushed by get_MyScore.
		LuaDLL.lua_pushstring(L, "MyScoreReward");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HonorReward(IntPtr L)
	{
		// The result is AllianceScore_Rank rather than HonorReward. Like get_AllianceHonor, this
		// pushes a key starting with AllianceScore, so the two methods return related but
		// different strings.
		LuaDLL.lua_pushstring(L, "AllianceScore_Rank");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedHonor(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedHonor");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedScoreCondiction(IntPtr L)
	{
		// The literal is pushed exactly as spelled. Lua receives the same characters, so any
		// change to the spelling changes the key the caller gets.
		LuaDLL.lua_pushstring(L, "NeedScoreCondiction");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CofCDesc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CofCDesc");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LuckyBoxItemTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LuckyBoxItemTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MapBuildGridBlackLand(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBuildGridBlackLand");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp1(IntPtr L)
	{
		// SixDayHelp1 through SixDayHelp6 are six separate methods rather than one method that
		// takes an index, because none of these callbacks reads an argument from the Lua stack. A
		// seventh key would need another method of this same shape.
		LuaDLL.lua_pushstring(L, "SixDayHelp1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SixDayHelp2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SixDayHelp3");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SixDayHelp4");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SixDayHelp5");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SixDayHelp6(IntPtr L)
	{
		// Last of the numbered SixDayHelp keys. The digit is part of the literal, so
		// get_SixDayHelp5 and get_SixDayHelp6 return strings that differ only in their final
		// character.
		LuaDLL.lua_pushstring(L, "SixDayHelp6");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GainProp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GainProp");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RewardTicketPurchaseTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RewardTicketPurchaseTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LuckyCoinPurchaseTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LuckyCoinPurchaseTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoTitle(IntPtr L)
	{
		// The HospitalInfo getters from here on each push their own key. None depends on another
		// having been called first, since no method keeps anything between calls.
		LuaDLL.lua_pushstring(L, "HospitalInfoTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalInfoName");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoDesc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalInfoDesc");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoContent(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalInfoContent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoOTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalInfoOTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoDTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalInfoDTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RewardRank(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RewardRank");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnClickProp(IntPtr L)
	{
		// Despite the name, no click is handled here. The callback only returns the string
		// OnClickProp and has no other effect.
		LuaDLL.lua_pushstring(L, "OnClickProp");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OpenActivity(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OpenActivity");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RankNember1(IntPtr L)
	{
		// RankNember1, RankNember2, RankNember3 and RankNemberOther are four fixed keys. The
		// spelling stays as it is because the string goes to Lua unchanged.
		LuaDLL.lua_pushstring(L, "RankNember1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RankNember2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RankNember2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RankNember3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RankNember3");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RankNemberOther(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RankNemberOther");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HospitalInfoGoto(IntPtr L)
	{
		// HospitalInfoGoto sits apart from the other HospitalInfo getters but behaves the same
		// way. Where a method appears in the file has no effect on what it returns.
		LuaDLL.lua_pushstring(L, "HospitalInfoGoto");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotJoinAlliance(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotJoinAlliance");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LuckyCoinTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LuckyCoinTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RewardTicketTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RewardTicketTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MapBlackLandTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBlackLandTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MapBlackLandDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBlackLandDetails");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotStoreRes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotStoreRes");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EndUpWith(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "EndUpWith");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RounderStopTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RounderStopTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerTranTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ServerTranTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerTimeTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ServerTimeTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Give(IntPtr L)
	{
		// Nothing is given or sent by this call. It returns the literal Give and leaves all game
		// data untouched.
		LuaDLL.lua_pushstring(L, "Give");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_InputTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InputTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RestDragon(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RestDragon");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityBeginTime(IntPtr L)
	{
		// Returns the literal ActivityBeginTime, not a time value. No clock or server data is
		// read.
		LuaDLL.lua_pushstring(L, "ActivityBeginTime");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DayNum(IntPtr L)
	{
		// Nothing is computed here: the method returns the text DayNum itself, not a number of
		// days.
		LuaDLL.lua_pushstring(L, "DayNum");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragonCliff(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DragonCliff");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NoEggTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoEggTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ConnectMapServerTip1(IntPtr L)
	{
		// ConnectMapServerTip1 and ConnectMapServerTip2 are separate literals. Neither opens or
		// checks any connection.
		LuaDLL.lua_pushstring(L, "ConnectMapServerTip1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ConnectMapServerTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConnectMapServerTip2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AttackMonsterTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AttackMonsterTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GiveError(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GiveError");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GiveSuccess(IntPtr L)
	{
		// GiveError and GiveSuccess are independent constants. Neither method looks at the outcome
		// of any operation; each only hands back its own string.
		LuaDLL.lua_pushstring(L, "GiveSuccess");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeleteDragonSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DeleteDragonSuccess");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragonTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DragonTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerTranNewTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ServerTranNewTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CrossMoveCity(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossMoveCity");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CrossMoveCityTimeOut(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossMoveCityTimeOut");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotGiveMe(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotGiveMe");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CrossClickAllianceBase(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossClickAllianceBase");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Connecting(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Connecting");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AcceptDragon(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AcceptDragon");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GiveOther(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GiveOther");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DeleteDragon(IntPtr L)
	{
		// No deletion happens here. Calling get_DeleteDragon only returns the text DeleteDragon
		// and has no side effects.
		LuaDLL.lua_pushstring(L, "DeleteDragon");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PersonalInfoTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PersonalInfoTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DragonIsFull(IntPtr L)
	{
		// DragonIsFull is pushed as a string, not a boolean. Because Lua treats every string as
		// true in a condition, a caller testing this result directly always gets true, whatever
		// any dragon count is.
		LuaDLL.lua_pushstring(L, "DragonIsFull");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CrossMoveCityError(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossMoveCityError");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PersonalSignChangeSuc(IntPtr L)
	{
		// PersonalSignChangeSuc and its neighbour PersonalSignChangeFai are separate keys. The
		// pushed text keeps these endings exactly as written.
		LuaDLL.lua_pushstring(L, "PersonalSignChangeSuc");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PersonalSignChangeFai(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PersonalSignChangeFai");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_BattleRank(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_BattleRank");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_Member(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_Member");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_Elimination(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_Elimination");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_Casualty(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_Casualty");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChatWorld(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChatWorld");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChatAlliance(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChatAlliance");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_GoldProtection(IntPtr L)
	{
		// The four PlayerInfo_ Protection getters differ only in the resource word inside the
		// literal. Each returns one string and nothing about the player's actual resources.
		LuaDLL.lua_pushstring(L, "PlayerInfo_GoldProtection");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_WoodProtection(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_WoodProtection");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_StoneProtection(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_StoneProtection");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_SteelProtection(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_SteelProtection");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartNewGame(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "StartNewGame");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_StartNewGameSecnedTip(IntPtr L)
	{
		// Pushed verbatim with this spelling, so the caller must compare against exactly
		// StartNewGameSecnedTip.
		LuaDLL.lua_pushstring(L, "StartNewGameSecnedTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CrossClickAllianceDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossClickAllianceDes");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_ResourceTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_ResourceTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_MilitaryTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_MilitaryTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_DevelopmentTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_DevelopmentTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_TreatSpeedTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_TreatSpeedTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_HurtTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_HurtTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_MarchTeamTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_MarchTeamTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_MarchArmyTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_MarchArmyTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_MarchSpeedTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_MarchSpeedTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_RecruitTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_RecruitTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerInfo_MarchMonsterTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerInfo_MarchMonsterTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Equipped(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equipped");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_GoInto(IntPtr L)
	{
		// From here to the end, the AssistanceView_ getters come in Title and Info pairs for
		// Construct, March, Recruit, Tech and Trade, while GoInto, QuitTip, FullTitle and
		// TaskTitle stand alone. Each pair is still two unrelated methods that share nothing.
		LuaDLL.lua_pushstring(L, "AssistanceView_GoInto");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_QuitTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_QuitTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnlockNewBuildingTitle(IntPtr L)
	{
		// UnlockNewBuildingTitle has no AssistanceView_ prefix even though it sits among those
		// getters. Its pushed string is exactly UnlockNewBuildingTitle.
		LuaDLL.lua_pushstring(L, "UnlockNewBuildingTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_FullTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_FullTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_ConstructTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_ConstructTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_ConstructInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_ConstructInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_MarchTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_MarchTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_MarchInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_MarchInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_RecruitTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_RecruitTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_RecruitInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_RecruitInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_TechTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_TechTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_TechInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_TechInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_TradeTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_TradeTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_TradeInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistanceView_TradeInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AssistanceView_TaskTitle(IntPtr L)
	{
		// TaskTitle has no matching Info getter. It pushes AssistanceView_TaskTitle and, like the
		// other methods, reports a single result.
		LuaDLL.lua_pushstring(L, "AssistanceView_TaskTitle");
		return 1;
	}
}
