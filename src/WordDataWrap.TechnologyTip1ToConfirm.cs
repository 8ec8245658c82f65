/*
 * Supplies Lua with fixed text keys through static callbacks that all follow one pattern. Each
 * takes the raw Lua state pointer, pushes one constant string onto that state's stack, and returns
 * 1 so Lua takes exactly that string as the single result. No callback reads its arguments,
 * touches a shared field or depends on call order, so they can run any number of times in any
 * sequence. Most push a string equal to the text after their get_ prefix, but several push a
 * different key and some distinct callbacks push the same key, so the literal, not the method
 * name, decides what Lua receives.
 */
using System;
using LuaInterface;

public partial class WordDataWrap
{
	/// <summary>
	/// The attribute marks this static method as a reverse P/Invoke callback matching the
	/// LuaCSFunction delegate, which is what ahead-of-time compiled Mono targets need before native
	/// Lua code can call into it; every callback below carries it for the same reason. The IntPtr
	/// is the Lua state and is used only as the stack to push onto.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_TIP1(IntPtr L)
	{
		// Any arguments Lua passed are left untouched below the new string; because of the return
		// count only the top slot is taken as the result, so extra arguments cannot change what
		// the caller gets.
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_TIP1");
		// The return value is the number of results on top of the stack: 1 hands back the string
		// just pushed, 0 would give Lua no result although the string was pushed, and 2 would also
		// return whatever slot lay beneath it.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_TIP2(IntPtr L)
	{
		// Differs from get_TECHNOLOGY_TIP1 only in the final digit; each numbered key is a
		// separate full literal rather than being built from a base and a number, so a third tip
		// needs its own method.
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_TIP2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TERRITORY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TERRITORY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DONATE_RANK(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DONATE_RANK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_RANK(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_RANK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QUIT_ALLIANCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "QUIT_ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OPEN_CALL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OPEN_CALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_POWER_REQUIRED(IntPtr L)
	{
		// Pushes ALLIANCE_NEWS_MSG17, not a key spelled like the method name, and
		// get_MODIFY_LANGUAGE pushes the very same literal, so Lua gets identical strings from the
		// two callbacks.
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG17");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INVITE_JOIN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_JOIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_TITLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_TITLE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_DECLARATION(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_DECLARATION");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_FLAG(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_FLAG");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_LANGUAGE(IntPtr L)
	{
		// Shares its literal with get_POWER_REQUIRED; editing the text in only one of the two
		// makes their results differ.
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG17");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ADD_ALLIANCE_MEMBER(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ADD_ALLIANCE_MEMBER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NAME_LIMIT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NAME_LIMIT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_DEC_LIMIT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_DEC_LIMIT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_1(IntPtr L)
	{
		// ALLIANCE_CREATE_ERROR_1 through _6 and the unnumbered ALLIANCE_CREATE_ERROR are seven
		// separate callbacks, each with its key written out in full, so another error case means
		// another method with its own literal.
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_4");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_5");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_6(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_6");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR(IntPtr L)
	{
		// The unnumbered key is distinct text from every numbered one above, so Lua gets a
		// different string here than from get_ALLIANCE_CREATE_ERROR_1.
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_SUCCESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_SUCCESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_CREATE_LIMIT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_LIMIT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SEARCE_ERROR(IntPtr L)
	{
		// Lua receives exactly this literal, spelling included; the method name and the pushed
		// text match here, so renaming one without the other makes them diverge.
		LuaDLL.lua_pushstring(L, "ALLIANCE_SEARCE_ERROR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SEARCE_NOT_EXIST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SEARCE_NOT_EXIST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN(IntPtr L)
	{
		// The pushed key reverses the word order of the method name, JOIN_ALLIANCE rather than
		// ALLIANCE_JOIN, so searching the name's text will not find the key this callback gives
		// Lua.
		LuaDLL.lua_pushstring(L, "JOIN_ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_REWARD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_REWARD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_DES(IntPtr L)
	{
		// The first of four related keys carries no number; the next three end in 2, 3 and 4, so
		// the series is DES, DES2, DES3, DES4 with no DES1.
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_DES");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_DES2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_DES2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_DES3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_DES3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_DES4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_DES4");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_MODIFY_SUCCESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_MODIFY_SUCCESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_REQUEST_HELP_SUCCESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_REQUEST_HELP_SUCCESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_1(IntPtr L)
	{
		// The six settings keys differ only in their last digit, 1 to 6; each has its own
		// callback, and Lua cannot pick one by passing a number because no argument is read.
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_4");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_5");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_6(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_6");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_DECLAR_DEFAULT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_DECLAR_DEFAULT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_HELP_ERROR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_HELP_ERROR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CREATE_ALLIANCE_FREE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CREATE_ALLIANCE_FREE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_REFRESH(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REFRESH");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NAME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NAME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DAY_DONATE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DAY_DONATE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HISTORY_DONATE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HISTORY_DONATE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_POWER(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "POWER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLEASE_MODIFY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PLEASE_MODIFY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLEASE_CHOICE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PLEASE_CHOICE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OK(IntPtr L)
	{
		// The same literal is also pushed by get_Confirm at the end, so changing it here alone
		// would leave the two results different.
		LuaDLL.lua_pushstring(L, "OK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SAVE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SAVE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDING_TIME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDING_TIME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDING_COUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDING_COUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDING_REQUIRE(IntPtr L)
	{
		// Pushes the mixed-case key Need instead of text matching BUILDING_REQUIRE; case is kept
		// exactly as written, so NEED and Need are different strings to Lua.
		LuaDLL.lua_pushstring(L, "Need");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DESTROYEDFIRE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DESTROYEDFIRE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOTFIRESTATE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOTFIRESTATE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ADDDEFENCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ADDDEFENCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIXWALL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FIXWALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOTATK(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOTATK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENCEWALL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEFENCEWALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ADDDEFENCEWALL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ADDDEFENCEWALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIRETIME(IntPtr L)
	{
		// Pushes WallFrieTime, the same literal as get_WallFrieTime below, so get_FIRETIME and
		// get_WallFrieTime give Lua identical results.
		LuaDLL.lua_pushstring(L, "WallFrieTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGEPOS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGEPOS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGEPOSFIRST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGEPOSFIRST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGEPOSSECOND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGEPOSSECOND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGEPOSTHIRD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGEPOSTHIRD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENCELABEL(IntPtr L)
	{
		// Pushes DEFENCEWALL, the same literal as get_DEFENCEWALL above, rather than a key based
		// on its own name; the two callbacks return equal strings.
		LuaDLL.lua_pushstring(L, "DEFENCEWALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CASTLENOTLEVEL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CASTLENOTLEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ADDDEFENCESTR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ADDDEFENCESTR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_YOURWALLNOTFRIE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "YOURWALLNOTFRIE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallFrieTime(IntPtr L)
	{
		// Matches get_FIRETIME's literal; a change to one of them alone makes the two callbacks
		// stop agreeing.
		LuaDLL.lua_pushstring(L, "WallFrieTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallFrieSpeed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WallFrieSpeed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallFrieSpeed1(IntPtr L)
	{
		// Differs from get_WallFrieSpeed's key only by the trailing 1, so the two callbacks push
		// distinct strings.
		LuaDLL.lua_pushstring(L, "WallFrieSpeed1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_RES_THREE(IntPtr L)
	{
		// The BUILD_RES keys step through THREE, FIVE, SEVEN, NINE and ELEVEN as words, not
		// digits, and the BUILD_TRAINING group below uses the same five words.
		LuaDLL.lua_pushstring(L, "BUILD_RES_THREE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_RES_FIVE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_RES_FIVE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_RES_SEVEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_RES_SEVEN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_RES_NINE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_RES_NINE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_RES_ELEVEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_RES_ELEVEN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_TRAINING_THREE(IntPtr L)
	{
		// Same five-step word series as the BUILD_RES group, with BUILD_TRAINING in place of
		// BUILD_RES; each pushed key matches its method name.
		LuaDLL.lua_pushstring(L, "BUILD_TRAINING_THREE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_TRAINING_FIVE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_TRAINING_FIVE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_TRAINING_SEVEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_TRAINING_SEVEN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_TRAINING_NINE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_TRAINING_NINE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILD_TRAINING_ELEVEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILD_TRAINING_ELEVEN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CREATE_NUMBER(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CREATE_NUMBER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEAILS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEVEL_TEXT(IntPtr L)
	{
		// Pushes LEVEL, dropping the _TEXT part of the method name, so this callback and any key
		// named LEVEL_TEXT yield different strings.
		LuaDLL.lua_pushstring(L, "LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_REWARD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REWARD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ITEM(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ITEM");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BackPackName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BackPackName");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MILITARY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MILITARY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INFO(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INFO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WAR_INFO(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WAR_INFO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBuy(IntPtr L)
	{
		// From here on most keys are mixed case rather than all capitals; the text reaches Lua
		// with its case exactly as written.
		LuaDLL.lua_pushstring(L, "IsBuy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUpBuildComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedUpBuildComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUpLevelUpComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedUpLevelUpComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUpDestroyComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedUpDestroyComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUpResTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedUpResTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUpResInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedUpResInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyLackProperty(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyLackProperty");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LackDiamond(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LackDiamond");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetDiamond(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GetDiamond");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GotoShop(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GotoShop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HitBuy(IntPtr L)
	{
		// Pushes GotoShop, the same literal as get_GotoShop, so the two callbacks are
		// indistinguishable by result even though their names differ.
		LuaDLL.lua_pushstring(L, "GotoShop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TipTile(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TipTile");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Confirm(IntPtr L)
	{
		// Pushes OK, the literal get_OK also pushes, rather than text spelled like Confirm, so
		// both callbacks hand Lua the same string.
		LuaDLL.lua_pushstring(L, "OK");
		return 1;
	}
}
