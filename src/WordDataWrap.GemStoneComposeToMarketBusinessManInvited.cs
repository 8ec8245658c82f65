/*
 * Exposes a fixed set of string constants to Lua as static getters on the partial class
 * WordDataWrap. Each getter has the LuaCSFunction shape and is marked MonoPInvokeCallback. It
 * pushes one hard-coded string onto the stack of the Lua state it is given and returns 1, so Lua
 * sees exactly one result. The getters read no arguments and share no state, so the order and
 * number of calls never change what they return. Most push the text after "get_" in their own
 * name, but several push a different string, and some distinct getters push the same one.
 */
using System;
using LuaInterface;

public partial class WordDataWrap
{
	/// <summary>
	/// MonoPInvokeCallback lets this static method be handed to native code as a LuaCSFunction
	/// under ahead-of-time compilation, where a managed delegate cannot otherwise be turned into a
	/// native callback. The signature must stay static, take only the lua_State pointer and return
	/// int, or it will not match the LuaCSFunction delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemStoneCompose(IntPtr L)
	{
		// Nothing is read from the stack, so any arguments Lua passes are ignored and left in
		// place. A Lua C function always starts with at least LUA_MINSTACK free slots, so pushing
		// a single value needs no lua_checkstack call.
		LuaDLL.lua_pushstring(L, "GemStoneCompose");
		// The return value counts the results on top of the stack that Lua takes back. Returning 0
		// would make the call yield nothing, and the reader would see nil even though the string
		// was pushed.
		return 1;
	}

	/// <summary>
	/// The pushed string is "Compound", not the getter's own name, so Lua code comparing against
	/// "ComposeGem" would not match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComposeGem(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Compound");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedGemStone(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedGemStone");
		return 1;
	}

	/// <summary>
	/// The name and the pushed value differ here: the getter yields "CompoundEnoughTip".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuantityNotSufficient(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CompoundEnoughTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComposeFail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ComposeFail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConposeSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConposeSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddAttack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddAttack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddHp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddHp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddArmyNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddArmyNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Close(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Close");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemStoneShop(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GemStoneShop");
		return 1;
	}

	/// <summary>
	/// Yields the uppercase string "CLICK_GET". Lua string comparison is case-sensitive, so the
	/// exact casing is part of the value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnclickTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CLICK_GET");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CostTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CostTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SKILL_FAILED_TIP_1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "USE_SKILL_FAILED_TIP_1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SKILL_FAILED_TIP_2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "USE_SKILL_FAILED_TIP_2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeMinuteStyle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TimeMinuteStyle");
		return 1;
	}

	/// <summary>
	/// Pushes the digit string "2011001" as a Lua string, not a number. In Lua, comparing it with
	/// == to the number 2011001 gives false, so callers must compare it as a string or convert it
	/// with tonumber first.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Blacksmith(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "2011001");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyForging(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MyForging");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewPropRefreshTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NewPropRefreshTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PropBox(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PropBox");
		return 1;
	}

	/// <summary>
	/// get_Forginglabel further down pushes the same "Forging" string, so a change here does not
	/// carry over to that getter on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Forging(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Forging");
		return 1;
	}

	/// <summary>
	/// Three getters push "StorageBox": this one, get_StoraBox and get_StorageBoxLabel. Each
	/// literal is separate and would have to be edited on its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StorageBox(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "StorageBox");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FreeTimesTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FreeTimesTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanBuyNumber(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CanBuyNumber");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyOtherNumber(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyOtherNumber");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelIsTop(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LevelIsTop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyCountIsTop(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyCountIsTop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WhichComprises(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WhichComprises");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForgingValues(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ForgingValues");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlueQuality(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BlueQuality");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VioletQuality(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VioletQuality");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OrangeQuality(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OrangeQuality");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WishPayTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WishPayTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WishPayMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WishPayMsg");
		return 1;
	}

	/// <summary>
	/// Pushes "BUILDLABEL" rather than a string built from the getter name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildConstruct(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDLABEL");
		return 1;
	}

	/// <summary>
	/// The value is "MapBattleQueueCollectBack", which shares nothing with the getter name
	/// "BuildBack".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildBack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildDetails");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildFuction(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildFuction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoRecvMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SystemInfoRecvMsg");
		return 1;
	}

	/// <summary>
	/// Despite the "2" suffix, this is not a variant of get_SystemInfoRecvMsg's value. It pushes
	/// the unrelated "ClaimedDailyTask".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoRecvMsg2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
		return 1;
	}

	/// <summary>
	/// Pushes "RESISTREWARD_GOTIT", unrelated to either SystemInfoRecvMsg getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoRecv2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RESISTREWARD_GOTIT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoDeleteMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SystemInfoDeleteMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoDeleteMsg2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SystemInfoDeleteMsg2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OTHERS_NOEQUIPMENT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OTHERS_NOEQUIPMENT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VipTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VipActivationTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VipActivationTip");
		return 1;
	}

	/// <summary>
	/// Four Vip_ getters push Equip_ strings instead of their own names: Hp gives "Equip_def", Atk
	/// gives "Equip_atk", Speed gives "Equip_mSpeed" and Output gives "Equip_resource". The other
	/// Vip_ getters push their own names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Hp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_def");
		return 1;
	}

	/// <summary>
	/// Pairs with get_Vip_Hp: both push Equip_ strings, here "Equip_atk".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Atk(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_atk");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Team(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_Team");
		return 1;
	}

	/// <summary>
	/// The pushed value uses "mSpeed", not the "Speed" in the getter name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Speed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_mSpeed");
		return 1;
	}

	/// <summary>
	/// Pushes "Equip_resource", not a string containing "Output".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Output(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_resource");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_PveSpeed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_PveSpeed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_TradeTimes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_TradeTimes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_buildingTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_buildingTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Title(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_Title");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_TodayTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_TodayTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvestigationDeleteMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InvestigationDeleteMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_ActivationTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_ActivationTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Charge(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_Charge");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildDesTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildDesTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Constructioning(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Constructioning");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Destroying(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Destroying");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Repairing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Repairing");
		return 1;
	}

	/// <summary>
	/// Pushes "AllianceTechUpdating" rather than "LevelUping".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelUping(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechUpdating");
		return 1;
	}

	/// <summary>
	/// Pushes the all-caps "REMAINTIME". A case-sensitive lookup for "RemainTime" would not match
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemainTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REMAINTIME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildHp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildHp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildValmue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildValmue");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestoryAlliBuildTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DestoryAlliBuildTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConstructAlliBuildTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConstructAlliBuildTip1");
		return 1;
	}

	/// <summary>
	/// Of the four ConstructAlliBuildTip getters, only Tip1 and Tip3 push their own names. This one
	/// pushes "NeedBuildLevelTip".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConstructAlliBuildTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedBuildLevelTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConstructAlliBuildTip3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConstructAlliBuildTip3");
		return 1;
	}

	/// <summary>
	/// Pushes "AllianceTechLackAlertTip" rather than "ConstructAlliBuildTip4".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConstructAlliBuildTip4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechLackAlertTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_JoinAlliBuild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "JoinAlliBuild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InfluenceShow(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InfluenceShow");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Conflicting(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Conflicting");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Vip_Collect(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_Collect");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AreYouSureBuyThis(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AreYouSureBuyThis");
		return 1;
	}

	/// <summary>
	/// Yields "StorageBox", the same value as get_StorageBox and get_StorageBoxLabel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StoraBox(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "StorageBox");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_ACTIVING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SKILL_ACTIVING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotHasEnoughGems(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotHasEnoughGems");
		return 1;
	}

	/// <summary>
	/// The VIPCharge title getters push action-like strings: this one pushes "SetActiveVIP", and
	/// get_VIPCharge_PointTitle pushes "AddVIPCount". The tip getters beside them push their own
	/// names.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPCharge_TimeTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SetActiveVIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPCharge_TimeTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VIPCharge_TimeTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPCharge_TimeTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VIPCharge_TimeTip2");
		return 1;
	}

	/// <summary>
	/// Pushes "AddVIPCount", not the getter's name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPCharge_PointTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddVIPCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VIPCharge_PointTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VIPCharge_PointTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SendAddFriendSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SendAddFriendSuccess");
		return 1;
	}

	/// <summary>
	/// Pushes the generic "AGREE" rather than a friend-specific string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AcceptAdfFriend(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AGREE");
		return 1;
	}

	/// <summary>
	/// Pushes "ALLIANCE_WAIT_JOIN" even though the getter sits among the friend getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WaitingAccept(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_WAIT_JOIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeleteFriend(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DeleteFriend");
		return 1;
	}

	/// <summary>
	/// Yields "ALREADY_ADDED".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddFinish(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALREADY_ADDED");
		return 1;
	}

	/// <summary>
	/// Same value as get_Forging. The two literals are independent copies of "Forging".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Forginglabel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Forging");
		return 1;
	}

	/// <summary>
	/// Third getter yielding "StorageBox", alongside get_StorageBox and get_StoraBox.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StorageBoxLabel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "StorageBox");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotSearchFriend(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotSearchFriend");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnClickSearch(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OnClickSearch");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SendPrivateMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SendPrivateMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketDetails(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketDetails");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManWeek(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManWeek");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManMore(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManMore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketOpenMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketOpenMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketCityTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketCityTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketMoneyLabel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketMoneyLabel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketOverNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketOverNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketGo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketGo");
		return 1;
	}

	/// <summary>
	/// Pushes "MapBattleQueueArmyMassQuery", which is unrelated to the "MarketLook" name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketLook(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MapBattleQueueArmyMassQuery");
		return 1;
	}

	/// <summary>
	/// Yields the uppercase "JOIN_ALLIANCE".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketJoinAlliance(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "JOIN_ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketUnlockLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketUnlockLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketNotSelectCity(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketNotSelectCity");
		return 1;
	}

	/// <summary>
	/// Pushes "MarketBusinessManMore", the same string as get_MarketBusinessManMore, so the title
	/// and that getter stay equal only while both literals match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManMore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManImplGet(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManImplGet");
		return 1;
	}

	/// <summary>
	/// Pushes its own distinct string "MarketBusinessManWeek2", separate from
	/// get_MarketBusinessManWeek's value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManWeek2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManWeek2");
		return 1;
	}

	/// <summary>
	/// Pushes "INVITE_JOIN_SENDED" rather than "MarketBusinessManInvited". Like every getter here,
	/// it returns 1 for the single pushed string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManInvited(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "INVITE_JOIN_SENDED");
		return 1;
	}

}
