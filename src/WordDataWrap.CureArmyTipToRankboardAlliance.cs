/*
 * Exposes a fixed set of string constants to Lua: every static method here is a Lua-callable
 * function that reads nothing from the Lua state it is given, pushes one literal string onto that
 * state's stack and reports one result. The methods share no state and need no call order, so each
 * call gives back the same string however often or whenever Lua asks. Most getters push their own
 * name without the get_ prefix. Several push a different word or a string of digits instead, and
 * some separate getters push the same string, so Lua code comparing their results will see those
 * as equal.
 */
using System;
using LuaInterface;

public partial class WordDataWrap
{

	/// <summary>
	/// MonoPInvokeCallback marks the method as one that native Lua code may call back through a
	/// LuaCSFunction delegate. On ahead-of-time compiled Mono targets, a static method handed to
	/// native code needs this attribute, and every getter below carries it for the same reason, so
	/// a new getter needs it too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CureArmyTip(IntPtr L)
	{
		// L is the Lua state that made the call. Nothing is read from its stack, so any arguments
		// Lua passed are ignored, and the string goes on top of them. Lua then takes the top value
		// as the result.
		LuaDLL.lua_pushstring(L, "CureArmyTip");
		// The return value is the number of results left on the Lua stack and must stay 1 to match
		// the single push above. A count of 0 would make the call return nothing to Lua, and a
		// larger count would hand Lua extra values from below the pushed string.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CureAllArmyTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CureAllArmyTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReceiveCureArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReceiveCureArmy");
		return 1;
	}

	/// <summary>
	/// From here many values are upper case with underscores. Lua string comparison is
	/// case-sensitive, so a caller must match each value exactly as written, for example COLLECTION
	/// and not Collection.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESOURCE_COLLECTION_SUCCEED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RESOURCE_COLLECTION_SUCCEED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_COLLECTION(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "COLLECTION");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ARMY_DISPATCHED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ARMY_DISPATCHED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_COLLECT_RES(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "COLLECT_RES");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapOperateCollect(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapOperateCollect");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapOperateCapture(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapOperateCapture");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEMAND(IntPtr L)
	{
		// Unlike its neighbours, this getter pushes a string of digits rather than its name, and
		// Lua receives that literal text. It stays a Lua string, so comparing it with a Lua number
		// by == gives false even when the digits match.
		LuaDLL.lua_pushstring(L, "2001000");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CAPTURE_WIN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CAPTURE_WIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CAPTURE_LOST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CAPTURE_LOST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENCE_WIN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEFENCE_WIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENCE_LOST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEFENCE_LOST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEISTMINE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HEISTMINE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFENCEMINE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEFENCEMINE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_SHORT_NAME_RULE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_SHORT_NAME_RULE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_SHORT_NAME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_SHORT_NAME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_SUCCESS_7(IntPtr L)
	{
		// The trailing _7 here and _1 in the next getter are part of the pushed strings, so these
		// two values differ from each other and from any string without a suffix.
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_SUCCESS_7");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SETTING_FAILED_1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SETTING_FAILED_1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MODIFY_NICKNAME_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MODIFY_NICKNAME_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_NICKNAME_DEFAULT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_NICKNAME_DEFAULT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_TITLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_TITLE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_MUSIC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_MUSIC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_SOUND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_SOUND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_BIND_ACCOUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_BIND_ACCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_CHANGE_NAME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_CHANGE_NAME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_CHANGE_LAN(IntPtr L)
	{
		// Lua code reading SETTING_CHANGE_LAN gets ChangeLanguageTitle, not its own name. Anything
		// that looks up or compares this result has to use that string.
		LuaDLL.lua_pushstring(L, "ChangeLanguageTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_FAN_ACT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_FAN_ACT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_FB_LIKE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_FB_LIKE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SETTING_LIKE_BTN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SETTING_LIKE_BTN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_TITLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_TITLE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CASTLE_LEVEL_DES(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CASTLE_LEVEL_DES");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_BIND_FB(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_BIND_FB");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_BIND_TIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_BIND_TIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_SWICH_ACCOUNT(IntPtr L)
	{
		// The value keeps the SWICH spelling exactly as the name has it, while ACCOUNT_SWITCH_TIP
		// further down uses SWITCH. The two spellings give different strings, so a lookup written
		// with the other spelling does not match.
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_SWICH_ACCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_NEWGAME_BTN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_NEWGAME_BTN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_NEWGAME_TIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_NEWGAME_TIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Spy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Spy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Coord(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Coord");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpyCost(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpyCost");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpyTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpyTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MUSIC_OFF(IntPtr L)
	{
		// MUSIC_OFF and MUSIC_ON, like the SOUND_OFF and SOUND_ON pair after them, push two
		// distinct strings. Code choosing between them by a flag always gets a different value for
		// each state.
		LuaDLL.lua_pushstring(L, "MUSIC_OFF");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MUSIC_ON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MUSIC_ON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOUND_OFF(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SOUND_OFF");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOUND_ON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SOUND_ON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_IS_BIND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_IS_BIND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_IS_NOT_BIND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_IS_NOT_BIND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SETTING_DISBIND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SETTING_DISBIND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_BIND_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_BIND_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_UNBIND_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_UNBIND_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FB_BIND_ANOTHER_ACCOUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FB_BIND_ANOTHER_ACCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WARNING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WARNING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SWICH_ACCOUNT_UNBINGD_WARNING(IntPtr L)
	{
		// As with SWICH above, the value reproduces the name's spelling letter for letter, so any
		// Lua comparison must use SWICH_ACCOUNT_UNBINGD_WARNING as written.
		LuaDLL.lua_pushstring(L, "SWICH_ACCOUNT_UNBINGD_WARNING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SWICH_ACCOUNT_BIND_WARNING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SWICH_ACCOUNT_BIND_WARNING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FIND_GAME_PROGRESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FIND_GAME_PROGRESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FB_NOT_BIND_ACCOUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FB_NOT_BIND_ACCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NEW_GAME_WARNING_OK(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NEW_GAME_WARNING_OK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NEW_GAME_WARNING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NEW_GAME_WARNING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapOperateCollectBack(IntPtr L)
	{
		// MapOperateCollectBack pushes the same string as MapBattleQueueBack and
		// MapBattleQueueCollectBack below, so all three give equal values in Lua. Changing one of
		// these literals makes it differ from the other two.
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueBack(IntPtr L)
	{
		// Same string as MapOperateCollectBack and MapBattleQueueCollectBack. The getter name
		// lacks Collect, but its value contains it.
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueCollecting(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollecting");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueCollectBack(IntPtr L)
	{
		// Of the three getters that share this string, this is the only one whose name matches the
		// value it pushes.
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueCollectBackMsg(IntPtr L)
	{
		// The Msg suffix makes this a separate string, so it is not equal to the shared
		// CollectBack value above.
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBackMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleQueueCollectSure(IntPtr L)
	{
		// Pushes the literal OK instead of its name. Its result is the two-letter string OK, not
		// MapBattleQueueCollectSure.
		LuaDLL.lua_pushstring(L, "OK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapBattleArmyLittle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBattleArmyLittle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLAYER_NAME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PLAYER_NAME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLAYER_LEVEL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PLAYER_LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACCOUNT_SWITCH_TIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ACCOUNT_SWITCH_TIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OverlookTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OverlookTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationTitle(IntPtr L)
	{
		// InformationTitle yields INFO, a value unlike its name. The neighbouring Information
		// getters, by contrast, push their own names.
		LuaDLL.lua_pushstring(L, "INFO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationWorld(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationWorld");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationAlliance(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationAlliance");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationAllianceInvite(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationAllianceInvite");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INVITE_JOIN_SENDED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_JOIN_SENDED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PERMISSION_ERROR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PERMISSION_ERROR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INVITE_USER_SUCCESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_USER_SUCCESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_INVITE_REFRESH_PERMISSION_ERROR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_REFRESH_INVITE_USER_SUCCESS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REFRESH_INVITE_USER_SUCCESS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_INVITE_LIST_EMPTY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_LIST_EMPTY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationAllianceInviteMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationAllianceInviteMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationAllianceInviteMsg2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationAllianceInviteMsg2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReconTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReconTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReconSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReconSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReconFail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReconFail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReconWarning(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReconWarning");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AntiReconTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AntiReconTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleInfoTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleInfoTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceMineTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceMineTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceMineCount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceMineCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReconPosition(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ReconPosition");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceProtectionIndex(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceProtectionIndex");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OwnTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OwnTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeistTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HeistTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleDefenceTip(IntPtr L)
	{
		// Pushes the one-character digit string 2. As with the other digit values, Lua receives a
		// string, so equality tests against the number 2 are false, while arithmetic on it depends
		// on Lua's string-to-number coercion.
		LuaDLL.lua_pushstring(L, "2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleBurnSpeed(IntPtr L)
	{
		// The CastleBurn getters push WallFrie-prefixed strings: Lua sees WallFrieSpeed here and
		// WallFrieTime in the next getter, not names built from CastleBurn.
		LuaDLL.lua_pushstring(L, "WallFrieSpeed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleBurnTime(IntPtr L)
	{
		// Like the speed getter above, this value shares no text with the getter name, so a search
		// for CastleBurnTime among the pushed strings finds nothing.
		LuaDLL.lua_pushstring(L, "WallFrieTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerTitle(IntPtr L)
	{
		// Another digit string takes the place of the name. TowerTitle therefore returns text of
		// seven digits, unlike TowerLevel just below, which returns its own name.
		LuaDLL.lua_pushstring(L, "2011401");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TowerLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TowerATK(IntPtr L)
	{
		// Pushes the two-character string 20. Lua code that needs a number must convert it, for
		// example with tonumber, before comparing it numerically.
		LuaDLL.lua_pushstring(L, "20");
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OfInformation(IntPtr L)
    {
        // This getter and the two lock getters that follow push their own names. Their different
        // indentation from the getters above has no effect on behaviour.
        LuaDLL.lua_pushstring(L, "OfInformation");
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InformationMainLock(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InformationMainLock");
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InformationLock(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "InformationLock");
        return 1;
    }



    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InvestigationReport(IntPtr L)
    {
        // The three Investigation getters reuse the Recon strings. InvestigationReport returns the
        // same value as ReconTitle, so Lua cannot tell the two apart by value.
        LuaDLL.lua_pushstring(L, "ReconTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InvestigationSuccess(IntPtr L)
    {
        // Equal to the value of ReconSuccess; changing either literal alone makes the pair
        // diverge.
        LuaDLL.lua_pushstring(L, "ReconSuccess");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_InvestigationFail(IntPtr L)
    {
        // Equal to the value of ReconFail, completing the three Investigation-to-Recon pairs.
        LuaDLL.lua_pushstring(L, "ReconFail");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RANKBOARD(IntPtr L)
    {
        // The three RANKBOARD getters close the set. Each pushes its own name, and the _PLAYER and
        // _ALLIANCE suffixes are kept in the values, so the three strings are all distinct.
        LuaDLL.lua_pushstring(L, "RANKBOARD");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RANKBOARD_PLAYER(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RANKBOARD_PLAYER");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RANKBOARD_ALLIANCE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RANKBOARD_ALLIANCE");
        return 1;
    }
}
