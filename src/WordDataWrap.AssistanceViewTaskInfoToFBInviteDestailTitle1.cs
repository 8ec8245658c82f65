/*
 * Exposes a set of read-only values to Lua. Each static callback receives a Lua state pointer,
 * pushes one constant string onto that state's stack and reports one return value. The methods
 * share no fields and keep nothing between calls, so they can be called in any order, any number
 * of times, and always give the same result. Every getter except get_DragonNestExplainContent
 * pushes the exact text that follows get_ in its own name. None of them reads the Lua stack, so
 * any arguments passed from Lua have no effect.
 */
using LuaInterface;using UnityEngine;using System;
public partial class WordDataWrap {
	/// <summary>
	/// This attribute marks the static method as callable from native code through a LuaCSFunction
	/// delegate. AOT-compiled Mono and IL2CPP builds need it for each such callback, so it must
	/// stay on every getter, and each getter must stay static with the (IntPtr) -&gt; int
	/// signature.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssistanceView_TaskInfo(IntPtr L){
		// L is the native Lua state for the current call. The string is pushed on top of that
		// state's stack and becomes the getter's single result; no stack slot below it is read or
		// changed.
		LuaDLL.lua_pushstring(L, "AssistanceView_TaskInfo");
		// The return value tells Lua how many values on top of the stack are results. Returning 1
		// hands back the string just pushed. Returning 0 would leave the Lua caller with no value,
		// so an assignment from this getter would get nil.
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Resources(IntPtr L){
		LuaDLL.lua_pushstring(L, "Resources");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enemys(IntPtr L){
		LuaDLL.lua_pushstring(L, "Enemys");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssistanceView_Title(IntPtr L){
		LuaDLL.lua_pushstring(L, "AssistanceView_Title");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dragon_up(IntPtr L){
		LuaDLL.lua_pushstring(L, "Dragon_up");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dragon_down(IntPtr L){
		LuaDLL.lua_pushstring(L, "Dragon_down");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EmptyTips(IntPtr L){
		LuaDLL.lua_pushstring(L, "EmptyTips");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkipBuildTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "SkipBuildTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssistanceView_HelpTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "AssistanceView_HelpTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeginUse(IntPtr L){
		LuaDLL.lua_pushstring(L, "BeginUse");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Assistanceview_CloseTip(IntPtr L){
		// The lowercase v in the literal matches the getter name exactly. Lua string comparison is
		// case-sensitive, so the text must be copied character for character when it is used or
		// changed.
		LuaDLL.lua_pushstring(L, "Assistanceview_CloseTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalView_DeadLine(IntPtr L){
		LuaDLL.lua_pushstring(L, "HospitalView_DeadLine");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BarTipName(IntPtr L){
		LuaDLL.lua_pushstring(L, "BarTipName");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastNum(IntPtr L){
		LuaDLL.lua_pushstring(L, "LastNum");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReceiveEquip(IntPtr L){
		LuaDLL.lua_pushstring(L, "ReceiveEquip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketTargetNo(IntPtr L){
		LuaDLL.lua_pushstring(L, "MarketTargetNo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketSelectCityDistance(IntPtr L){
		LuaDLL.lua_pushstring(L, "MarketSelectCityDistance");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmemtIsFull(IntPtr L){
		// The literal repeats the getter name's spelling letter for letter, as every getter here
		// except one does. Editing the name or the string alone would make them differ.
		LuaDLL.lua_pushstring(L, "EquipmemtIsFull");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EquipmemtIsFullTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "EquipmemtIsFullTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalView_GetSoldier(IntPtr L){
		LuaDLL.lua_pushstring(L, "HospitalView_GetSoldier");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalView_CureSoldier(IntPtr L){
		LuaDLL.lua_pushstring(L, "HospitalView_CureSoldier");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalView_CureAllSoldier(IntPtr L){
		LuaDLL.lua_pushstring(L, "HospitalView_CureAllSoldier");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketBusinessManInfo(IntPtr L){
		LuaDLL.lua_pushstring(L, "MarketBusinessManInfo");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetGemStone(IntPtr L){
		LuaDLL.lua_pushstring(L, "GetGemStone");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalView_CuringTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "HospitalView_CuringTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Hatching(IntPtr L){
		LuaDLL.lua_pushstring(L, "Hatching");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DragonEggHatch(IntPtr L){
		LuaDLL.lua_pushstring(L, "DragonEggHatch");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AcceptTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "AcceptTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarketTimeLabel(IntPtr L){
		LuaDLL.lua_pushstring(L, "MarketTimeLabel");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasBeenComplete(IntPtr L){
		LuaDLL.lua_pushstring(L, "HasBeenComplete");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MakeSureCollect(IntPtr L){
		LuaDLL.lua_pushstring(L, "MakeSureCollect");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BeginHatch(IntPtr L){
		LuaDLL.lua_pushstring(L, "BeginHatch");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedAlliBaseLevel(IntPtr L){
		LuaDLL.lua_pushstring(L, "NeedAlliBaseLevel");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyDragonEgg(IntPtr L){
		LuaDLL.lua_pushstring(L, "BuyDragonEgg");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThirdTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "ThirdTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceChatTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "AllianceChatTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConvertReward(IntPtr L){
		LuaDLL.lua_pushstring(L, "ConvertReward");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChristmasTopTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "ChristmasTopTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChristmasBottomTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "ChristmasBottomTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChristmasTime(IntPtr L){
		LuaDLL.lua_pushstring(L, "ChristmasTime");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConvertRewardTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "ConvertRewardTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Christmas(IntPtr L){
		LuaDLL.lua_pushstring(L, "Christmas");
		return 1;
	}
	/// <summary>
	/// Despite the name, this returns only the fixed text "StartTime": no clock or date is read.
	/// The same holds for get_EndTime below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StartTime(IntPtr L){
		LuaDLL.lua_pushstring(L, "StartTime");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L){
		LuaDLL.lua_pushstring(L, "EndTime");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EveryDayReward(IntPtr L){
		LuaDLL.lua_pushstring(L, "EveryDayReward");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Service(IntPtr L){
		LuaDLL.lua_pushstring(L, "Service");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Activity(IntPtr L){
		LuaDLL.lua_pushstring(L, "Activity");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetPropsTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "GetPropsTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetPropsBtn(IntPtr L){
		LuaDLL.lua_pushstring(L, "GetPropsBtn");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInvite(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInvite");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteRecord(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteRecord");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerId(IntPtr L){
		// This pushes the literal "ServerId" as a string, not any numeric identifier. Lua code
		// receives the same text on every call.
		LuaDLL.lua_pushstring(L, "ServerId");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NickName(IntPtr L){
		LuaDLL.lua_pushstring(L, "NickName");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Castle(IntPtr L){
		LuaDLL.lua_pushstring(L, "Castle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteShow1(IntPtr L){
		// This getter begins a run of five that differ only in the trailing digit. Each pushes its
		// own numbered literal separately; no loop or shared counter produces them, so adding a
		// sixth means adding another method like these.
		LuaDLL.lua_pushstring(L, "FBInviteShow1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteShow2(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteShow2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteShow3(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteShow3");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteShow4(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteShow4");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteShow5(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteShow5");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOpen(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOpen");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivitying(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivitying");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOver(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOver");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOpenTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOpenTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOpenTip1(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOpenTip1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOpeningTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOpeningTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "ShareTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewTalentTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "NewTalentTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewSkillTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "NewSkillTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "CheckTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoAtk(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoAtk");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoDef(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoDef");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoCollection(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoCollection");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoTrade(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoTrade");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectGetTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectGetTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectDeleteTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectDeleteTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DragonNestExplainContent(IntPtr L){
		// Unlike its neighbours, this getter pushes "dragonhometips" rather than its own name. Lua
		// code reading DragonNestExplainContent therefore receives that text, and searching for
		// the getter name will not find the string it returns.
		LuaDLL.lua_pushstring(L, "dragonhometips");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MassMonsterTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "MassMonsterTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectEmptyTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectEmptyTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BasicIncomeTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "BasicIncomeTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BussinessManGet(IntPtr L){
		LuaDLL.lua_pushstring(L, "BussinessManGet");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectedCityHelp(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectedCityHelp");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteTip(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteTip");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DragonNest(IntPtr L){
		LuaDLL.lua_pushstring(L, "DragonNest");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccountRecorder(IntPtr L){
		LuaDLL.lua_pushstring(L, "AccountRecorder");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoFightDragon(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoFightDragon");
		return 1;
	}
	/// <summary>
	/// List1 and List2 are separate getters with separate literals, and the number in each name
	/// appears only in its pushed text. Nothing is indexed or computed from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoFightDragonList1(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoFightDragonList1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoFightDragonList2(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoFightDragonList2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FightDragonHpTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "FightDragonHpTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyPos(IntPtr L){
		// MyPos pushes the text "MyPos", not a position. No coordinates are read or built, and
		// EnterPos, AlliMemberPos and AlliBuildPos below behave the same way.
		LuaDLL.lua_pushstring(L, "MyPos");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnterPos(IntPtr L){
		LuaDLL.lua_pushstring(L, "EnterPos");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlliMemberPos(IntPtr L){
		LuaDLL.lua_pushstring(L, "AlliMemberPos");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlliBuildPos(IntPtr L){
		LuaDLL.lua_pushstring(L, "AlliBuildPos");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccelerateTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "AccelerateTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheActivityOpeningTip2(IntPtr L){
		LuaDLL.lua_pushstring(L, "TheActivityOpeningTip2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectTradeCityTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "SelectTradeCityTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoMonsterRevengeList1(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoMonsterRevengeList1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoMonsterRevengeList2(IntPtr L){
		LuaDLL.lua_pushstring(L, "WarInfoMonsterRevengeList2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExpectedIncome(IntPtr L){
		// No income value is calculated here. ExpectedIncome and RealIncome each push only their
		// own name as a string, and Lua always sees that same constant whatever the game state.
		LuaDLL.lua_pushstring(L, "ExpectedIncome");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RealIncome(IntPtr L){
		LuaDLL.lua_pushstring(L, "RealIncome");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EventTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "EventTitle");
		return 1;
	}
	/// <summary>
	/// TradeState1 through TradeState3 are three independent constants. A Lua caller cannot pass a
	/// state number to pick one of them, because no stack argument is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeState1(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeState1");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeState2(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeState2");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeState3(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeState3");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeEvent(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeEvent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeIncomeTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeIncomeTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeRefreshTitle(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeRefreshTitle");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MobEvent(IntPtr L){
		LuaDLL.lua_pushstring(L, "MobEvent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RescureEvent(IntPtr L){
		LuaDLL.lua_pushstring(L, "RescureEvent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TradeFailEvent(IntPtr L){
		LuaDLL.lua_pushstring(L, "TradeFailEvent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BussinessManEvent(IntPtr L){
		LuaDLL.lua_pushstring(L, "BussinessManEvent");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScoreReward(IntPtr L){
		LuaDLL.lua_pushstring(L, "ScoreReward");
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoActivityOpen(IntPtr L){
		LuaDLL.lua_pushstring(L, "NoActivityOpen");
		return 1;
	}
	/// <summary>
	/// This getter follows the same pattern as all the others: it pushes a constant that matches
	/// its name and returns one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteDestailTitle1(IntPtr L){
		LuaDLL.lua_pushstring(L, "FBInviteDestailTitle1");
		return 1;
	}

}
