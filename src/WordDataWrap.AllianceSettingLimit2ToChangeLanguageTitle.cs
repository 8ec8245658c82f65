public partial class WordDataWrap {
	/// <summary>
	/// Ahead-of-time compiled Mono runtimes need this attribute on any static method passed to
	/// native code as a callback. The LuaCSFunction type gives the signature that native Lua calls
	/// back through. Every getter in this class carries the same attribute for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_SETTING_LIMIT_2(System.IntPtr L) {
		// The pushed key differs from the getter's name: reading ALLIANCE_SETTING_LIMIT_2 gives
		// Lua the text ALLIANCE_DEC_LIMIT. A text search for the getter name will not find this
		// key.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_DEC_LIMIT");
		// A Lua C function returns the number of results on top of the stack. Returning 1 hands
		// back exactly the string just pushed. Lua drops anything left beneath it, including any
		// arguments passed in.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_QUIT_MSG_1(System.IntPtr L) {
		// Here the key equals the getter name, which holds for most getters in this class. The
		// ones that differ are noted where they occur.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_QUIT_MSG_1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_QUIT_MSG_2(System.IntPtr L) {
		// Like QUIT_MSG_1, pushes a key spelled the same as its getter. Lua string equality is
		// exact, so renaming either side breaks that match.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_QUIT_MSG_2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_QUIT_MSG_3(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_QUIT_MSG_3");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_QUIT_MSG_4(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_QUIT_MSG_4");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_1(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_2(System.IntPtr L) {
		// Same pattern: one string pushed and a result count of 1 returned.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_3(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_3");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_4(System.IntPtr L) {
		// Nothing here depends on the order of calls, so Lua may read these getters in any
		// sequence.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_4");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_5(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_5");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_6(System.IntPtr L) {
		// The push cannot receive input from the caller, so the result is fixed by this literal
		// alone.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_6");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_7(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_7");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_8(System.IntPtr L) {
		// Editing the literal changes the value every Lua reader of MAIN_MSG_8 receives. No other
		// getter is affected.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_8");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_9(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_9");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_10(System.IntPtr L) {
		// Number 10 follows the same name-equals-key rule as the earlier MAIN_MSG getters.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_10");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_11(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_11");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_12(System.IntPtr L) {
		// Adding one stack slot with a return count of 1 keeps the Lua stack balanced from the
		// caller's view.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_12");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_13(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_13");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_14(System.IntPtr L) {
		// Pushes ALLIANCE_MAIN_MSG_14, matching its getter name.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_14");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_15(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_15");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_16(System.IntPtr L) {
		// The last MAIN_MSG getter before the first exception in the series.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_16");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_17(System.IntPtr L) {
		// Exception to the series: MAIN_MSG_17 pushes LackDiamond instead of ALLIANCE_MAIN_MSG_17.
		// Lua code expecting the numbered key will see this different string.
		LuaInterface.LuaDLL.lua_pushstring(L, "LackDiamond");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_18(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_18");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_19(System.IntPtr L) {
		// Back to the name-equals-key rule for 19.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_19");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_20(System.IntPtr L) {
		// Second exception: MAIN_MSG_20 yields OK, not ALLIANCE_MAIN_MSG_20. Any other getter
		// pushing OK would give Lua an identical, indistinguishable string.
		LuaInterface.LuaDLL.lua_pushstring(L, "OK");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_MAIN_MSG_21(System.IntPtr L) {
		// Number 21 is the highest MAIN_MSG getter here and again matches its name.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_21");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_TIP_1(System.IntPtr L) {
		// Pushes ALLIANCE_TIP_1, spelled the same as its getter.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_TIP_1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCENUM(System.IntPtr L) {
		// DEFENCENUM pushes its own name. Several DEFENCE getters that follow do not.
		LuaInterface.LuaDLL.lua_pushstring(L, "DEFENCENUM");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEPERFECT(System.IntPtr L) {
		// DEFENCEPERFECT yields NOTATK, a key with no spelling link to the getter. A search by
		// getter name will not find it.
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTATK");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEREPAIR(System.IntPtr L) {
		// DEFENCEREPAIR yields FIXWALL.
		LuaInterface.LuaDLL.lua_pushstring(L, "FIXWALL");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEFIRE(System.IntPtr L) {
		// DEFENCEFIRE yields NOTFIRESTATE.
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTFIRESTATE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEADDNUMDESC(System.IntPtr L) {
		// DEFENCEADDNUMDESC yields ADDDEFENCE.
		LuaInterface.LuaDLL.lua_pushstring(L, "ADDDEFENCE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEADDNUMMSG(System.IntPtr L) {
		// DEFENCEADDNUMMSG yields ADDDEFENCESTR. It shares the ADDDEFENCE prefix but is a separate
		// string, so Lua equality tells the two apart.
		LuaInterface.LuaDLL.lua_pushstring(L, "ADDDEFENCESTR");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEADDNUMREPAIR(System.IntPtr L) {
		// DEFENCEADDNUMREPAIR yields ADDDEFENCEWALL, a third distinct key in the ADDDEFENCE group.
		LuaInterface.LuaDLL.lua_pushstring(L, "ADDDEFENCEWALL");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEBURNINGTIME(System.IntPtr L) {
		// The literal is pushed exactly as spelled, WallFrieTime. Lua comparisons are exact, so
		// any edit to the spelling changes what every reader compares against.
		LuaInterface.LuaDLL.lua_pushstring(L, "WallFrieTime");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEBURNINGMSG(System.IntPtr L) {
		// DEFENCEBURNINGMSG yields YOURWALLNOTFRIE, again unrelated in spelling to the getter
		// name.
		LuaInterface.LuaDLL.lua_pushstring(L, "YOURWALLNOTFRIE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEBURNINGSPEED(System.IntPtr L) {
		// Pushes WallFrieSpeed. The next getter pushes this same text with a 1 appended.
		LuaInterface.LuaDLL.lua_pushstring(L, "WallFrieSpeed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEBURNINGSPEEDNUM(System.IntPtr L) {
		// WallFrieSpeed1 differs from the previous getter's key by one trailing character. Lua
		// sees two distinct strings, so the two getters are not interchangeable.
		LuaInterface.LuaDLL.lua_pushstring(L, "WallFrieSpeed1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEBURNINGOUTFIRE(System.IntPtr L) {
		// DEFENCEBURNINGOUTFIRE yields DESTROYEDFIRE.
		LuaInterface.LuaDLL.lua_pushstring(L, "DESTROYEDFIRE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCENOTFIRE(System.IntPtr L) {
		// DEFENCENOTFIRE returns to the name-equals-key rule.
		LuaInterface.LuaDLL.lua_pushstring(L, "DEFENCENOTFIRE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEFULL(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "DEFENCEFULL");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DEFENCEREPAIRCOOLING(System.IntPtr L) {
		// Pushes DEFENCEREPAIRCOOLING, matching its getter.
		LuaInterface.LuaDLL.lua_pushstring(L, "DEFENCEREPAIRCOOLING");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapMyCastle(System.IntPtr L) {
		// From here the getter names switch to mixed case. The keys still copy the names exactly,
		// case included.
		LuaInterface.LuaDLL.lua_pushstring(L, "MapMyCastle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapBattleLimit(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapBattleLimit");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleDetailsArmyNum(System.IntPtr L) {
		// The pushed string's case matches the getter name. Lua comparisons are case-sensitive, so
		// altering case here yields a different key.
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleDetailsArmyNum");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TowerLockTips(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "TowerLockTips");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_HELP_1(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_HELP_1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_HELP_2(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_HELP_2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_KICIOUT(System.IntPtr L) {
		// The pushed text is ALLIANCE_KICIOUT, spelled exactly like its getter. Both must keep
		// that spelling to stay equal.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_KICIOUT");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NeedScroe(System.IntPtr L) {
		// Pushes NeedScroe exactly as spelled. Any consumer comparing against this value must use
		// the same spelling.
		LuaInterface.LuaDLL.lua_pushstring(L, "NeedScroe");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleAttackWin(System.IntPtr L) {
		// The BattleAttack and BattleDefend getters each push their own name. Win and Lose come
		// out as separate keys.
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleAttackWin");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleAttackLose(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleAttackLose");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleMoveCity(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleMoveCity");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleDefendWin(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleDefendWin");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleDefendLose(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleDefendLose");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BattleAccLimit(System.IntPtr L) {
		// Pushes BattleAccLimit, matching its getter.
		LuaInterface.LuaDLL.lua_pushstring(L, "BattleAccLimit");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NeedBuildLevelTip(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "NeedBuildLevelTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TechLockTip1(System.IntPtr L) {
		// TechLockTip1 and TechLockTip2 are independent getters with distinct keys.
		LuaInterface.LuaDLL.lua_pushstring(L, "TechLockTip1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TechLockTip2(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "TechLockTip2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BtnOtherLogin(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BtnOtherLogin");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TitleVersionLow(System.IntPtr L) {
		// The three VersionLow getters push Title, Msg and Btn variants, giving Lua three separate
		// strings.
		LuaInterface.LuaDLL.lua_pushstring(L, "TitleVersionLow");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MsgVersionLow(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MsgVersionLow");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BtnVersionLow(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "BtnVersionLow");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WallValueTitle(System.IntPtr L) {
		// Pushes WallValueTitle unchanged.
		LuaInterface.LuaDLL.lua_pushstring(L, "WallValueTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_CREATE_ERROR_REPEATNAME(System.IntPtr L) {
		// Each ALLIANCE getter in this block pushes a key identical to its own name.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_ERROR_REPEATNAME");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_PROMOTE_COLEADER(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_PROMOTE_COLEADER");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_SELECT_FLAG(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_SELECT_FLAG");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_REPLACE_LEADER_SUC(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_REPLACE_LEADER_SUC");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_DEMOTION_COLEADER(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_DEMOTION_COLEADER");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_CREATE_FREETIP(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_FREETIP");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_CREATE_NAME(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_CREATE_NAME");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_APPLY_TIP(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_APPLY_TIP");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_APPLY(System.IntPtr L) {
		// ALLIANCE_APPLY and ALLIANCE_APPLY_TIP push different strings, even though one name is a
		// prefix of the other.
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_APPLY");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RECHARGE_GET_DIAMONDS(System.IntPtr L) {
		// Pushes RECHARGE_GET_DIAMONDS unchanged.
		LuaInterface.LuaDLL.lua_pushstring(L, "RECHARGE_GET_DIAMONDS");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_JOIN_FAILED_FULL(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_FAILED_FULL");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DAILYTASKGETSCORE(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "DAILYTASKGETSCORE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_JOIN_SUC(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_JOIN_SUC");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_HELP_ALL(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "ALLIANCE_HELP_ALL");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_REFUSE(System.IntPtr L) {
		// REFUSE and AGREE are separate getters with their own keys. Neither reads input, so each
		// always yields its fixed word.
		LuaInterface.LuaDLL.lua_pushstring(L, "REFUSE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AGREE(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "AGREE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TrainSpeedUpTip(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "TrainSpeedUpTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TechnologySpeedUpTip(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "TechnologySpeedUpTip");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GOOGLE_PLAY_INIT_FAILED(System.IntPtr L) {
		// Pushes the key text GOOGLE_PLAY_INIT_FAILED. Nothing here contacts that service.
		LuaInterface.LuaDLL.lua_pushstring(L, "GOOGLE_PLAY_INIT_FAILED");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RESISTREWARD_GOTIT(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "RESISTREWARD_GOTIT");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_FREE(System.IntPtr L) {
		// Returns the literal FREE as a Lua string.
		LuaInterface.LuaDLL.lua_pushstring(L, "FREE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NOTIFICATION_TITLE(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTIFICATION_TITLE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NOTIFICATION_CONTENT(System.IntPtr L) {
		// The NOTIFICATION getters push keys matching their names. Title, content, tech and train
		// are four distinct values.
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTIFICATION_CONTENT");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NOTIFICATION_TECH_DONE(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTIFICATION_TECH_DONE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NOTIFICATION_TRAIN_DONE(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "NOTIFICATION_TRAIN_DONE");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ALLIANCE_HELP_DES(System.IntPtr L) {
		// The digits are pushed as a Lua string, not a number. In Lua, == against the numeric
		// value is false, though arithmetic would still coerce the string.
		LuaInterface.LuaDLL.lua_pushstring(L, "2050002");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapResExplainTitle(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapResExplainTitle");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapResExplainTitle1(System.IntPtr L) {
		// The MapResExplain Title and Des getters push their own names, each numbered variant as a
		// separate key.
		LuaInterface.LuaDLL.lua_pushstring(L, "MapResExplainTitle1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapResExplainTitle2(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapResExplainTitle2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapResExplainDes1(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapResExplainDes1");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapResExplainDes2(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapResExplainDes2");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_GoldMine(System.IntPtr L) {
		// GoldMine pushes a string of digits rather than a word. Like the other resource getters
		// below, the value reaches Lua as a string.
		LuaInterface.LuaDLL.lua_pushstring(L, "2040101");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sawmill(System.IntPtr L) {
		// Sawmill likewise pushes a digit string. It is distinct from GoldMine's, so Lua equality
		// can tell them apart.
		LuaInterface.LuaDLL.lua_pushstring(L, "2011601");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Quarry(System.IntPtr L) {
		// Quarry pushes its own digit string, with the same string-versus-number rule in Lua.
		LuaInterface.LuaDLL.lua_pushstring(L, "2011801");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IronOre(System.IntPtr L) {
		// IronOre pushes a digit string of the same length as the other resource keys here.
		LuaInterface.LuaDLL.lua_pushstring(L, "2011901");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DiamondMine(System.IntPtr L) {
		// DiamondMine is the last of the five resource getters that push digit strings instead of
		// names.
		LuaInterface.LuaDLL.lua_pushstring(L, "2040501");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ArmyDetail(System.IntPtr L) {
		// Returns to the name-equals-key pattern with ArmyDetail.
		LuaInterface.LuaDLL.lua_pushstring(L, "ArmyDetail");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapCollectResNum(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapCollectResNum");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapCollectSpeed(System.IntPtr L) {
		// The three MapCollect getters push their own names: ResNum, Speed and Value.
		LuaInterface.LuaDLL.lua_pushstring(L, "MapCollectSpeed");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MapCollectValue(System.IntPtr L) {
		LuaInterface.LuaDLL.lua_pushstring(L, "MapCollectValue");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChangeLanguageMsg(System.IntPtr L) {
		// Pushes ChangeLanguageMsg, matching its getter.
		LuaInterface.LuaDLL.lua_pushstring(L, "ChangeLanguageMsg");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Chinese(System.IntPtr L) {
		// Pushes the word Chinese as a plain key string, like every other getter here.
		LuaInterface.LuaDLL.lua_pushstring(L, "Chinese");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_English(System.IntPtr L) {
		// Pushes English in the same way. It differs from the Chinese getter only in its literal.
		LuaInterface.LuaDLL.lua_pushstring(L, "English");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChangeLanguageTitle(System.IntPtr L) {
		// The last getter pushes ChangeLanguageTitle and returns one result, like every getter in
		// this class.
		LuaInterface.LuaDLL.lua_pushstring(L, "ChangeLanguageTitle");
		return 1;
	}
}
