/*
 * Exposes a fixed set of text keys to Lua. Every static method here is a native Lua callback that
 * ignores its arguments, pushes one constant string onto the stack of the Lua state L, and reports
 * one result. The methods keep no state and share none, so they can be called in any order and any
 * number of times, and each call gives the same string. Most push the part of the method name
 * after get_, but some push a different string, and Lua only ever sees the pushed value, not the
 * method name.
 */
using System;
using LuaInterface;

public partial class WordDataWrap
{
	/// <summary>
	/// The MonoPInvokeCallback attribute with the LuaCSFunction delegate type marks this static
	/// method as one that native code may call back into through a function pointer, which
	/// ahead-of-time compiled Mono and IL2CPP builds need for reverse P/Invoke. The signature
	/// (IntPtr in, int out) must stay exactly as the delegate requires.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_KingdomCity(IntPtr L)
	{
		// Pushes onto the top of L's stack without reading or popping anything, so any arguments
		// the caller left on the stack stay below the new string and are ignored.
		LuaDLL.lua_pushstring(L, "KingdomCity");
		// The return value is the count of results Lua takes from the top of the stack. It must
		// stay 1 to match the single push: 0 would drop the string, and 2 would also hand back
		// whatever value sat just below it.
		return 1;
	}

	/// <summary>
	/// WhiteTower and the five getters after it (GreenTower, BlueTower, RedTower, BronzeTower,
	/// BlackTower) follow the same pattern, and each pushes exactly its own name. Nothing is shared
	/// between them, so adding another key means adding one more method of this shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WhiteTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WhiteTower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GreenTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GreenTower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BlueTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BlueTower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RedTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RedTower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BronzeTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BronzeTower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BlackTower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BlackTower");
		return 1;
	}

	/// <summary>
	/// The value pushed is the text VipFreeSearchCount, not a count. Lua's type() on the result
	/// gives string, and arithmetic on it fails because the text is not numeric.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VipFreeSearchCount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VipFreeSearchCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResourceTransport(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceTransport");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Transporter(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Transporter");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Transport(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Transport");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Receiver(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Receiver");
		return 1;
	}

	/// <summary>
	/// Pushes the key text only. No time is computed or read here, whatever the name suggests.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllNeedTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllNeedTime");
		return 1;
	}

	/// <summary>
	/// TaxRate, TaxRateNum and TaxRateMsg push three distinct strings that differ only by suffix,
	/// so code matching on them must compare the full text, not a prefix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TaxRate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TaxRate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChangeAllianceNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChangeAllianceNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResourceTransportDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceTransportDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TaxRateNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TaxRateNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TransportFinish(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransportFinish");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MarketLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketLevel");
		return 1;
	}

	/// <summary>
	/// Like the other Num getters, this returns the key string TransportNum rather than any
	/// quantity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TransportNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransportNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TaxRateMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TaxRateMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SpeedAddRate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SpeedAddRate");
		return 1;
	}

	/// <summary>
	/// SelectAllEquipName, SelectSuitEquipName and SelectBagEquipName each push their own name,
	/// with no equipment data involved.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectAllEquipName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectAllEquipName");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectSuitEquipName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectSuitEquipName");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectBagEquipName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectBagEquipName");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DayDevote(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DayDevote");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectEquipPro(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectEquipPro");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectSuitEquip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectSuitEquip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NowForge(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NowForge");
		return 1;
	}

	/// <summary>
	/// Decompose, Combine and the Material getters below only push key text. No item is decomposed
	/// or combined by calling them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Decompose(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Decompose");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Combine(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Combine");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaterialCombine(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MaterialCombine");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaterialSource(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MaterialSource");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Disassembly(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Disassembly");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EquipDisassembly(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "EquipDisassembly");
		return 1;
	}

	/// <summary>
	/// The pushed key is spelled letter for letter like the method name. Any Lua-side comparison or
	/// table lookup on the result must use that same spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Avaliable(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Avaliable");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DisassemblyDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DisassemblyDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaterialSourceMonster(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MaterialSourceMonster");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaterialSourceStore(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MaterialSourceStore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ForgeEquipCancleDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ForgeEquipCancleDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NoEquipCanDecompose(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoEquipCanDecompose");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChoiceEquipDecompose(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChoiceEquipDecompose");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChargedItem(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChargedItem");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectEquipTypeHint(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectEquipTypeHint");
		return 1;
	}

	/// <summary>
	/// Pushes SelectEquipTypeHit2, as in the method name, which is a different string from the
	/// SelectEquipTypeHint pushed just above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SelectEquipTypeHit2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelectEquipTypeHit2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResourceTransportTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceTransportTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UseThaneTalentItemTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseThaneTalentItemTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResourceTransportTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceTransportTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TransportMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransportMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NoHornHall(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoHornHall");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceGift(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceGift");
		return 1;
	}

	/// <summary>
	/// Only pushes the key PlayerLevelIsNone. No player level is read or tested here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerLevelIsNone(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PlayerLevelIsNone");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastGift(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LastGift");
		return 1;
	}

	/// <summary>
	/// Pushes the key AllDelete. Calling it deletes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllDelete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllDelete");
		return 1;
	}

	/// <summary>
	/// This getter pushes a string unrelated to its name: calling it yields ALLIANCE_NEWS_MSG19,
	/// not FarmerWork_Building. The method name and the pushed text are independent, so renaming
	/// the method leaves the value Lua receives unchanged, and editing the string changes it for
	/// every caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FarmerWork_Building(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG19");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FarmerWorkTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FarmerWorkTitle");
		return 1;
	}

	/// <summary>
	/// By contrast with the getter just above, this one pushes its own name,
	/// FarmerWork_BuildingMaintain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FarmerWork_BuildingMaintain(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FarmerWork_BuildingMaintain");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Distribution(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Distribution");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FullWithdrawal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FullWithdrawal");
		return 1;
	}

	/// <summary>
	/// DistributionTip1 through DistributionTip6 are six separate getters, each pushing its own
	/// numbered key. There is no indexed lookup, so a seventh tip needs its own method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip4");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip5");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionTip6(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionTip6");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Farmer(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Farmer");
		return 1;
	}

	/// <summary>
	/// The pushed string is Vip_Team, not BettleQueueTitle, so the result does not follow the
	/// method name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BettleQueueTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Vip_Team");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Monster_Go(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Monster_Go");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceWarehouse(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceWarehouse");
		return 1;
	}

	/// <summary>
	/// CanNotDelete and UpdateCanNotDelete only push key text. Neither one checks or blocks a
	/// deletion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CanNotDelete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CanNotDelete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UpdateCanNotDelete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UpdateCanNotDelete");
		return 1;
	}

	/// <summary>
	/// Pushes MarketBusinessManBuyLimit, which differs from the method name
	/// MapOperateResCastleLimit. Code that expects the name back will get this other string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MapOperateResCastleLimit(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarketBusinessManBuyLimit");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MaterialCombineCondition(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MaterialCombineCondition");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MonthCardTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonthCardTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattleRecallMsg1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleRecallMsg1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ItemCompoundTitle3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ItemCompoundTitle3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedPushDownEquip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedPushDownEquip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WinnerGift(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WinnerGift");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoreDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MoreDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MonthCardGift(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonthCardGift");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PurchaseTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PurchaseTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BattleUseAcMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleUseAcMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DontAttAllFriendResource(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DontAttAllFriendResource");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BestValue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BestValue");
		return 1;
	}

	/// <summary>
	/// Returns the CloseGameTip key only. Nothing is closed by this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CloseGameTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CloseGameTip");
		return 1;
	}

	/// <summary>
	/// Equip_time, Equip_fast, Equip_tab1 and Equip_tab2 keep their underscores in the pushed text,
	/// so they do not match keys written without underscores.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Equip_time(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_time");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Equip_fast(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_fast");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Equip_tab1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_tab1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Equip_tab2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_tab2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_DistributionSucceed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DistributionSucceed");
		return 1;
	}

	/// <summary>
	/// The pushed key keeps exactly the spelling of the method name, NotEnoughtFarmer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NotEnoughtFarmer(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotEnoughtFarmer");
		return 1;
	}

	/// <summary>
	/// Pushes GETMORERES, not MoreFarmer. The upper-case text is a different Lua string from any
	/// mixed-case form, because Lua string comparison is case-sensitive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MoreFarmer(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GETMORERES");
		return 1;
	}

	/// <summary>
	/// Pushes Next_Level1, which adds an underscore and a trailing digit to the method name
	/// NextLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NextLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Next_Level1");
		return 1;
	}

	/// <summary>
	/// Pushes the key WaitForRecharge. Nothing here waits, blocks or polls.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WaitForRecharge(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WaitForRecharge");
		return 1;
	}

	/// <summary>
	/// AllianceMail through MailContentIsNull push mail-related keys, and each is the method name
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceMail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceMail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllianceMailTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceMailTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SendMail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SendMail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ResendMail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResendMail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MailTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UseMailLimited(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseMailLimited");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MailTitleTipsMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailTitleTipsMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MailContentTipsMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailContentTipsMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MemberMailTips(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MemberMailTips");
		return 1;
	}

	/// <summary>
	/// MailTitleIsNull and MailContentIsNull only push key strings. Neither one inspects a title or
	/// content, so they perform no null or empty check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MailTitleIsNull(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailTitleIsNull");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MailContentIsNull(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailContentIsNull");
		return 1;
	}

	/// <summary>
	/// MainlyLanguage, ChoiceLanguage and AllLanguage push fixed keys and read no language setting,
	/// so the result is the same whatever locale is active.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MainlyLanguage(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MainlyLanguage");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChoiceLanguage(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChoiceLanguage");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllLanguage(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllLanguage");
		return 1;
	}

    /// <summary>
    /// System.IntPtr here is the same type as the IntPtr used above through using System, so this
    /// method still matches the LuaCSFunction signature despite the different spelling and
    /// indentation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceSunday_title(System.IntPtr L)
    {
        // Pushes the digits 2711 as a Lua string, not a number. In Lua, the comparison "2711" ==
        // 2711 is false because == does not convert between types, although arithmetic such as
        // adding 0 would convert the text to a number.
        LuaDLL.lua_pushstring(L, "2711");
        return 1;
    }

    /// <summary>
    /// The AllianceSunday getters push their names unchanged, including the spelling accect here,
    /// so the earlier spelling rule applies to them as well.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceSunday_accect(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceSunday_accect");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceSunday_myTask(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceSunday_myTask");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceSunday_taskNum(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceSunday_taskNum");
        return 1;
    }

    /// <summary>
    /// AllianceRank_left and AllianceRank_right push two distinct keys that differ only in their
    /// suffix.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceRank_left(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceRank_left");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceRank_right(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceRank_right");
        return 1;
    }

    /// <summary>
    /// AllianceReward_score and AllianceReward_alliance are the final pair of getters and follow
    /// the same single-push, return-1 pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceReward_score(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceReward_score");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AllianceReward_alliance(System.IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceReward_alliance");
        // As everywhere in this class, the string is pushed before returning, and the returned 1
        // refers to it.
        return 1;
    }

}
