/*
 * Exposes a fixed set of string values to Lua scripts through static getters on the partial
 * WordDataWrap class, each callable from native Lua code. Each getter ignores whatever sits on the
 * Lua stack, pushes one string literal with LuaDLL.lua_pushstring and returns 1, so Lua receives
 * exactly that string as the call's result. The getters share no state and do not depend on one
 * another, so they can be called in any order, any number of times, and always give the same
 * value. Most push the text that follows get_ in their own name, but several push a different name
 * or a string of digits, as noted at those getters.
 */
using LuaInterface;

public partial class WordDataWrap {
	/// <summary>
	/// The MonoPInvokeCallback attribute, typed with LuaCSFunction, marks the method as one native
	/// Lua code may call back into. Mono requires such callbacks to be static, which is why every
	/// getter here is static and takes only the raw state pointer L. L is used only as the target
	/// of the push. Any arguments the Lua caller passed stay below the pushed string and are not
	/// read, so calling with extra arguments still yields the same single string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketBusinessManBuyMsg(System.IntPtr L) {
		// After this push the stack is one slot taller than on entry. Returning 1 tells Lua to
		// take only that top slot as the result. If a getter returned 0 while still pushing, the
		// caller would get no value (nil when assigned). If it returned 2, the slot beneath would
		// also come back as a second result. Keep the return count equal to the number of pushes
		// when editing any getter here.
		LuaDLL.lua_pushstring(L, "MarketBusinessManBuyMsg");
		return 1;
	}

	/// <summary>
	/// Same pattern as above: one push, return 1. The pushed text equals the getter's suffix, so
	/// Lua code sees "MarketBusinessManBuySuccess" when it reads this field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketBusinessManBuySuccess(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketBusinessManBuySuccess");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCityTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketSelectCityTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCityNum(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketSelectCityNum");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCityQuickSelect(System.IntPtr L) {
		// The string pushed here is "BattleQuickSelect", not the getter's own suffix. Lua code
		// reading MarketSelectCityQuickSelect therefore gets a value that a text search for the
		// field name will not turn up.
		LuaDLL.lua_pushstring(L, "BattleQuickSelect");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCitySure(System.IntPtr L) {
		// Pushes the short literal "OK" rather than "MarketSelectCitySure". Lua equality on
		// strings is case-sensitive, so only the exact text "OK" matches this value.
		LuaDLL.lua_pushstring(L, "OK");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCityPos(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketSelectCityPos");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketSelectCityMaxNum(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketSelectCityMaxNum");
		return 1;
	}

	/// <summary>
	/// A plain name-for-name getter. Lua receives "Default", the same text as the suffix after
	/// get_.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Default(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Default");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceRecommend(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceRecommend");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Recommend(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Recommend");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Enemy(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Enemy");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Neighbouring(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Neighbouring");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SameLevel(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "SameLevel");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SameLanguage(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "SameLanguage");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WarInfo_ShadowTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "WarInfo_ShadowTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Vip_ExpireTip(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Vip_ExpireTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NotCanSeek(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "NotCanSeek");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WishPool_LockTip(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "WishPool_LockTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LookGemStone(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "LookGemStone");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LookEquipmeng(System.IntPtr L) {
		// Returns "LookMore" rather than the getter's suffix, so the Lua value for LookEquipmeng
		// and the field name differ.
		LuaDLL.lua_pushstring(L, "LookMore");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MonsterTeamName(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MonsterTeamName");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InputIsNull(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "InputIsNull");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBattleQueueAllianceBaseBackMsg(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapBattleQueueAllianceBaseBackMsg");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapAllianceBaseName(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapAllianceBaseName");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBattleQueueAllianceBase(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapBattleQueueAllianceBase");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBattleQueueMarket(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapBattleQueueMarket");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBattleQueueMarketQuery(System.IntPtr L) {
		// The Market query getter pushes "MapBattleQueueArmyMassQuery". Its value is a different
		// name from the neighbouring MapBattleQueueMarket getter, which pushes its own suffix.
		LuaDLL.lua_pushstring(L, "MapBattleQueueArmyMassQuery");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapOperateMarket(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapOperateMarket");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_Success(System.IntPtr L) {
		// The four TradeInfo state getters map to MarketState strings with a trailing digit.
		// Success pushes "MarketState0" and Failure pushes "MarketState1".
		LuaDLL.lua_pushstring(L, "MarketState0");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_Failure(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketState1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_Positive(System.IntPtr L) {
		// Positive pushes "MarketState3" while Negative, declared after it, pushes "MarketState2".
		// The digit does not follow the order of the getters in this file, so read each getter's
		// literal rather than counting positions.
		LuaDLL.lua_pushstring(L, "MarketState3");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_Negative(System.IntPtr L) {
		// Negative pushes "MarketState2". Together with the three getters above, the values 0 to 3
		// are each used once across Success, Failure, Negative and Positive.
		LuaDLL.lua_pushstring(L, "MarketState2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_ItemTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "TradeInfo_ItemTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_DetailTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "TradeInfo_DetailTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_BaseTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "TradeInfo_BaseTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_AddTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "TradeInfo_AddTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBuildTip1(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBuildTip1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBuildTip2(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBuildTip2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBuildTip3(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBuildTip3");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinAlliBuildDestroy(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "JoinAlliBuildDestroy");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_JoinAlliBuildAttack(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "JoinAlliBuildAttack");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DestoryAlliBuildConfirm(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "DestoryAlliBuildConfirm");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DestoryAlliBuildSucceed(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "DestoryAlliBuildSucceed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlliBuildArmyRecallSucceed(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AlliBuildArmyRecallSucceed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AlliBuildArmyRepatriateSucceed(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AlliBuildArmyRepatriateSucceed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Stationed(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "Stationed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Stationing(System.IntPtr L) {
		// Stationing pushes "MapBattleQueueAllianceBase", the same literal as
		// get_MapBattleQueueAllianceBase. Lua code comparing the two fields' values will find them
		// equal and cannot tell them apart by value.
		LuaDLL.lua_pushstring(L, "MapBattleQueueAllianceBase");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBuildGridNotEnough(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MapBuildGridNotEnough");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketTradeNotEnough(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketTradeNotEnough");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MarketBusinessManBuyLimit(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "MarketBusinessManBuyLimit");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MESSAGE(System.IntPtr L) {
		// get_MESSAGE pushes the uppercase literal "CHAT". Because Lua string comparison is
		// case-sensitive, a comparison against "chat" or "Message" is false.
		LuaDLL.lua_pushstring(L, "CHAT");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ErrorOperate(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ErrorOperate");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NetworkBusy(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "NetworkBusy");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BlockTip(System.IntPtr L) {
		// Pushes the digit string "1000003" as a Lua string, not a number. In Lua, "1000003" ==
		// 1000003 evaluates to false because equality does not convert between strings and
		// numbers. Any Lua comparison with this value must use the quoted form or convert it first
		// with tonumber.
		LuaDLL.lua_pushstring(L, "1000003");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BlockState(System.IntPtr L) {
		// BlockState pushes "1000004", also as a string. The same rule applies as for BlockTip:
		// compare as text, or convert with tonumber before any numeric comparison.
		LuaDLL.lua_pushstring(L, "1000004");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DiscountInLimitedTime(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "DiscountInLimitedTime");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GiftContent(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "GiftContent");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PersonalGain(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "PersonalGain");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceGain(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceGain");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AnonymityBuy(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AnonymityBuy");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GotoMail(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "GotoMail");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallTime(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallTime");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallProgress(System.IntPtr L) {
		// ChatRollCallProgress pushes "MarketBusinessManNum". Its value shares no text with its
		// name, while the surrounding ChatRollCall getters push their own suffixes.
		LuaDLL.lua_pushstring(L, "MarketBusinessManNum");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallSign(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallSign");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtCooling(System.IntPtr L) {
		// Pushes the digit string "220004" as a Lua string. Arithmetic on it in Lua relies on
		// string-to-number coercion, and equality checks against a plain number are false.
		LuaDLL.lua_pushstring(L, "220004");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName1(System.IntPtr L) {
		// ChatExtName1 through ChatExtName8 push "2101" through "2108", with the last digit
		// matching the getter's suffix. For example, ChatExtName5 pushes "2105". All eight are
		// strings, not numbers.
		LuaDLL.lua_pushstring(L, "2101");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName2(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "2102");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName3(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "2103");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName4(System.IntPtr L) {
		// ChatExtName4 continues the series with "2104". Insert any new entry into this series
		// with the same suffix-to-digit pairing.
		LuaDLL.lua_pushstring(L, "2104");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName5(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "2105");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName6(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "2106");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName7(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "2107");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtName8(System.IntPtr L) {
		// ChatExtName8 closes the series with "2108". No getter in this file pushes "2100" or
		// "2109".
		LuaDLL.lua_pushstring(L, "2108");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatShowPower(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatShowPower");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatTodayScore(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatTodayScore");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtMsgNotice(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatExtMsgNotice");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtMsgNoticeNotChar(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatExtMsgNoticeNotChar");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtMsgInvite(System.IntPtr L) {
		// ChatExtMsgInvite pushes the digit string "2032601". Its sibling ChatExtMsgInviteNotChar
		// pushes its own name, so the two Invite values differ in form as well as text.
		LuaDLL.lua_pushstring(L, "2032601");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatExtMsgInviteNotChar(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatExtMsgInviteNotChar");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatSearchAlliance(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatSearchAlliance");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatArmyHelpMsg(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatArmyHelpMsg");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatMassAttackTarget(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatMassAttackTarget");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatMassTimeOver(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatMassTimeOver");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatMassTime(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatMassTime");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatMassArmyNumLimit(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatMassArmyNumLimit");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallClickSign(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallClickSign");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallMsg(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallMsg");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallOver(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallOver");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCalling(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCalling");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallMember(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallMember");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallNum(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallNum");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallAll(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallAll");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChatRollCallHasSign(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChatRollCallHasSign");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "CardTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardInfo1(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "CardInfo1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardInfo2(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "CardInfo2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardRemain(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "CardRemain");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardReward1(System.IntPtr L) {
		// CardReward1 pushes "ClaimedDailyTask", while CardReward2 pushes "CardReward2". The pair
		// does not share a naming pattern on the Lua side.
		LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CardReward2(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "CardReward2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChargeSyccessTip(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "ChargeSyccessTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBaseAtk_Success(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBaseAtk_Success");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBaseAtk_Failure(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBaseAtk_Failure");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBaseDef_Success(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBaseDef_Success");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBaseDef_Failure(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBaseDef_Failure");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBaseName(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBaseName");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InvestigationBase(System.IntPtr L) {
		// InvestigationBase pushes the digit string "20010". The following InvestigationBase
		// getters for Info, HPTitle and ArmyTitle each push their own suffix instead.
		LuaDLL.lua_pushstring(L, "20010");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InvestigationBaseInfo(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "InvestigationBaseInfo");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InvestigationBaseHPTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "InvestigationBaseHPTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InvestigationBaseArmyTitle(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "InvestigationBaseArmyTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceGetTip(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceGetTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TradeInfo_Title(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "TradeInfo_Title");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AllianceBuildDestroyed(System.IntPtr L) {
		LuaDLL.lua_pushstring(L, "AllianceBuildDestroyed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapDataDelted(System.IntPtr L) {
		// The final getter pushes "MapDataDelted", matching its suffix character for character.
		// Lua code comparing against this value must use exactly that spelling, or equality will
		// be false.
		LuaDLL.lua_pushstring(L, "MapDataDelted");
		return 1;
	}
}
