/*
 * Hands Lua a fixed set of text keys, one read-only value for each get_ method. Each method is a
 * Lua C function: Lua calls it with its state pointer L, the method pushes one string literal onto
 * that state's stack and returns 1, the number of results. No method reads its arguments, a field
 * or another member, so calls may come in any order and any number of times and always give the
 * same string. The strings are keys of the kind the views pass to LanguageManager.GetLanguage,
 * such as LEVEL and Max Level in ThaneSkillView.
 */
using System;
using LuaInterface;

public partial class WordDataWrap
{
	/// <summary>
	/// MonoPInvokeCallback names the delegate type through which native Lua code calls this static
	/// method. Ahead-of-time compiled Mono and IL2CPP builds rely on it to produce a native entry
	/// point, so every getter carries it, and a new getter without it cannot be called from Lua on
	/// such builds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RECHARGE_FIRSTGIVE(IntPtr L)
	{
		// lua_pushstring copies the characters into the Lua state, so the pushed value stays valid
		// after this method returns and Lua holds no reference to the C# literal.
		LuaDLL.lua_pushstring(L, "RECHARGE_FIRSTGIVE");
		// Lua takes the top n values of the stack as the results, n being this return value. With
		// 1 it gets exactly the string just pushed. With 0 it would get no value, and the reader
		// would see nil. With 2 it would also get whatever lay below the string on the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RECHARGE_FIRSTGIVE_EVERYDAY(IntPtr L)
	{
		// The whole key RECHARGE_FIRSTGIVE_EVERYDAY is one literal and is not built on the key of
		// get_RECHARGE_FIRSTGIVE. Lua receives two unrelated strings, and editing one literal
		// leaves the other unchanged.
		LuaDLL.lua_pushstring(L, "RECHARGE_FIRSTGIVE_EVERYDAY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NEXTLEVEL(IntPtr L)
	{
		// The member is NEXTLEVEL but the key is NEXT_LEVEL, the same literal get_NEXT_LEVEL
		// pushes. Lua compares strings by content, so a read of either member gives equal strings
		// and NEXTLEVEL == NEXT_LEVEL is true. Changing the literal in only one of the two makes
		// them lead to different text.
		LuaDLL.lua_pushstring(L, "NEXT_LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IMMEGRADE(IntPtr L)
	{
		// IMMEGRADE pushes UPGRADENOW, the key get_UPGRADENOW also pushes. The two members are two
		// names for one entry, and the entry behind this text is UPGRADENOW, not IMMEGRADE.
		LuaDLL.lua_pushstring(L, "UPGRADENOW");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GRADE(IntPtr L)
	{
		// GRADE pushes LEVEL_UP, as get_Upgrade and get_LEVEL_UP do. Three Lua members lead to one
		// key, so the LEVEL_UP text changes for all three at once. Changing this literal moves
		// GRADE alone to another entry.
		LuaDLL.lua_pushstring(L, "LEVEL_UP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GRADETIME(IntPtr L)
	{
		// The key and the member name are equal here, as in most getters, but nothing links them.
		// Renaming the member changes what Lua code reads, and changing the literal changes which
		// entry it leads to.
		LuaDLL.lua_pushstring(L, "GRADETIME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_REQUIREWORD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REQUIREWORD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GRADING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GRADING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEVEL(IntPtr L)
	{
		// LEVEL is also the key ThaneSkillView reads for each skill row, where the text is joined
		// straight to the level number. A text Lv. with level 3 gives Lv.3, so any spacing must be
		// part of the text itself.
		LuaDLL.lua_pushstring(L, "LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedCastleLevel(IntPtr L)
	{
		// The key reaches Lua as plain text with no values filled in. If its text holds a place
		// for the castle level, the Lua caller fills it, since this getter passes no level.
		LuaDLL.lua_pushstring(L, "NeedCastleLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SPEEDUP(IntPtr L)
	{
		// get_SPEEDUP and get_SpeedUp push the same key. Lua names are case-sensitive, so they are
		// separate members on the Lua side that yield equal strings.
		LuaDLL.lua_pushstring(L, "SPEEDUP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SKIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GETMORERES(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GETMORERES");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HURTCOUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HURTCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SINGLECURCOUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SINGLECURCOUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CUREQUICK(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CUREQUICK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AUTOCURE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AUTOCURE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLCURE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLCURE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_REMAINTIME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "REMAINTIME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDINGDETAIL(IntPtr L)
	{
		// BUILDINGDETAIL, get_Info and get_Detail push DEAILS, a different literal from the
		// DETAILS pushed by get_DETAILS and get_Img. These are separate entries: get_Detail and
		// get_DETAILS differ only in case yet lead to different keys, so text set for one is not
		// seen through the other.
		LuaDLL.lua_pushstring(L, "DEAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDINGDESTROY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDINGDESTROY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOREINFORMATION(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MOREINFORMATION");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DETAILS(IntPtr L)
	{
		// DETAILS is shared with get_Img, which reads it under an unrelated name. Both members
		// follow any change to the DETAILS entry.
		LuaDLL.lua_pushstring(L, "DETAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDLABEL(IntPtr L)
	{
		// get_MapAllianceBuild also pushes BUILDLABEL, so the map alliance build member shows the
		// same text as this one.
		LuaDLL.lua_pushstring(L, "BUILDLABEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDQUICKLABEL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDQUICKLABEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDINGINGLABEL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDINGINGLABEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BUILDINGDESTROYLABEL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDINGDESTROYLABEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOCURELABLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOCURELABLE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddArrow(IntPtr L)
	{
		// The key is a run of digits but reaches Lua as a string. type() of it returns string, and
		// comparing it with the number 2060009 by == is false, because Lua converts no types in
		// equality. A table slot indexed by that number is not the slot for this string.
		LuaDLL.lua_pushstring(L, "2060009");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArrowFull(IntPtr L)
	{
		// ArrowFull uses its own name as the key, while AddArrow above uses a digit key, so the
		// arrow texts come from differently named entries.
		LuaDLL.lua_pushstring(L, "ArrowFull");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Increase(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Increase");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedUp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SPEEDUP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Defence(IntPtr L)
	{
		// The member is Defence but the key is DEFENCEWALL, so the entry behind this text is
		// DEFENCEWALL. get_Defense further down pushes Defense, which is another separate key.
		LuaDLL.lua_pushstring(L, "DEFENCEWALL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Wish(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Wish");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Train(IntPtr L)
	{
		// get_Train and get_TRAIN both push TRAIN. Their Lua names differ only in case, so they
		// are separate members with equal values.
		LuaDLL.lua_pushstring(L, "TRAIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Technology(IntPtr L)
	{
		// Same pairing as Train: get_Technology and get_TECHNOLOGY both give TECHNOLOGY through
		// separate members.
		LuaDLL.lua_pushstring(L, "TECHNOLOGY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cure(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Cure");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Harvest(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Harvest");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Upgrade(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LEVEL_UP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Info(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cancel(IntPtr L)
	{
		// Cancel uses the key ALLIANCE_MAIN_MSG_21 rather than one of its own. The text comes from
		// that entry, and an edit to it changes this value and any other use of that key alike.
		LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_21");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConstructionComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConstructionComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LevelComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestoryComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DestoryComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LevelCompleteTo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LevelCompleteTo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestoryBuildTitle(IntPtr L)
	{
		// DestoryBuildTitle pushes DestoryBuilding, the same key as get_DestoryBuilding, while
		// get_DestoryBuild pushes DestoryBuild. The title and the DestoryBuilding member therefore
		// always match, and DestoryBuild is a separate entry.
		LuaDLL.lua_pushstring(L, "DestoryBuilding");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestoryBuild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DestoryBuild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelConstruction(IntPtr L)
	{
		// CancelConstruction through CancelTechnology each push their own name as the key, unlike
		// get_Cancel above, so the five can be worded independently.
		LuaDLL.lua_pushstring(L, "CancelConstruction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelDestory(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelDestory");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelTrain(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelTrain");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelTechnology(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelTechnology");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotUnlock(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotUnlock");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildingCountLimit(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildingCountLimit");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Need(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Need");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotFindThisBuild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotFindThisBuild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QueueIsNull(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "QueueIsNull");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoreDetail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MoreDetail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DestoryBuilding(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DestoryBuilding");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Detail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DEAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UPGRADENOW(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UPGRADENOW");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Img(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DETAILS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATK(IntPtr L)
	{
		// get_MAGIC also pushes ATK, so a Lua read of MAGIC shows the same text as ATK.
		LuaDLL.lua_pushstring(L, "ATK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TRAINCOST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TRAINCOST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TRAINTIME(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TRAINTIME");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BURDEN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BURDEN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOBILITY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MOBILITY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EXP(IntPtr L)
	{
		// EXP is shared with get_ExpGroup further down, which shows the plain EXP text rather than
		// an Equip_ key like the other group members.
		LuaDLL.lua_pushstring(L, "EXP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GOLD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GOLD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WOOD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WOOD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_STONE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "STONE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IRON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IRON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TODAY_FREE_TIMES(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TODAY_FREE_TIMES");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NEXT_LEVEL(IntPtr L)
	{
		// The second member on the NEXT_LEVEL key, with get_NEXTLEVEL above. Here the name and the
		// key agree.
		LuaDLL.lua_pushstring(L, "NEXT_LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CLICK_GET(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CLICK_GET");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOEW_LEVEL_UP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOEW_LEVEL_UP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEVEL_UP(IntPtr L)
	{
		// The third member on the LEVEL_UP key, with get_GRADE and get_Upgrade.
		LuaDLL.lua_pushstring(L, "LEVEL_UP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PHYSICAL(IntPtr L)
	{
		// PHYSICAL pushes HP, the key of get_HP, so it shows the same text as HP. No PHYSICAL
		// entry is reached from here.
		LuaDLL.lua_pushstring(L, "HP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOAD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LOAD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVESPEED(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MOVESPEED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAGIC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ATK");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOLDIER_TRAIN_COUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SOLDIER_TRAIN_COUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOLDIER_INFO(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SOLDIER_INFO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TRAIN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TRAIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOW_TRAIN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOW_TRAIN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedTrainLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedTrainLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TrainComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TrainComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LackArrowTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LackArrowTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LackArrowMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LackArrowMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CONTRIBUTION(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CONTRIBUTION");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SEARCH(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SEARCH");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LEADER(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LEADER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CREATE_ALLIANCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CREATE_ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_JOIN_ALLIANCE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "JOIN_ALLIANCE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_DECLAR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_DECLAR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_HONOR(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_HONOR");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_HELP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_HELP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_NEWS_TIP(IntPtr L)
	{
		// ALLIANCE_NEWS_TIP pushes ALLIANCE_NEWS, the key of get_ALLIANCE_NEWS, so the tip and the
		// news label show one text. A distinct tip text would need a distinct literal here.
		LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS");
		return 1;
	}

	/// <summary>
	/// Every getter returns the same literal on each call, so Lua code may keep a value in a local
	/// once read without missing any change at run time.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HELP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HELP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WEAL(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WEAL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MANAGE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MANAGE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SHOP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SHOP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TYPE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TYPE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_MANAGE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_MANAGE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_PEOPLE_COUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_PEOPLE_COUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TECHNOLOGY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_LOCK_LABORATORY(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_LOCK_LABORATORY");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_LOCK_TRAINING(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_LOCK_TRAINING");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_MAX(IntPtr L)
	{
		// TECHNOLOGY_MAX pushes Max Level, a key containing a space. ThaneSkillView shows the same
		// key on the button of a skill whose next is 0 and in the alert when such a skill is
		// clicked. get_AllianceTechMax pushes it too, so all of these share one text.
		LuaDLL.lua_pushstring(L, "Max Level");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_TITLE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_TITLE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_MAX_TIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_MAX_TIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllRedTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllRedTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotAllRedTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotAllRedTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotRedTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotRedTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateCountTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UpdateCountTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RewordFinish(IntPtr L)
	{
		// RewordFinish pushes ClaimedDailyTask, as get_DrawContinueLoginComplete does, so both
		// finished states read alike.
		LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OddsGain(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OddsGain");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Attack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Attack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterWarinfoItem(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterWarinfoItem");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterFirstKill(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterFirstKill");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterKill(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterKill");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterFail(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterFail");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterName");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterItem(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterItem");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterFirstWinTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterFirstWinTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterWinTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterWinTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterFailTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterFailTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterAmount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterAmount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MonsterRemain(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MonsterRemain");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildChangePosSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildChangePosSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemainAttackCount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RemainAttackCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedAttackMonsterLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedAttackMonsterLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FirstAttackReward(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FirstAttackReward");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackReward(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AttackReward");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyComplted(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyComplted");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PubIdlePaoInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PubIdlePaoInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefendBuildingLevelUpTips(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefendBuildingLevelUpTips");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefendBattleTips(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefendBattleTips");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PROTECT_ATTACK_LOCALNOTIFATION_TIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PROTECT_ATTACK_LOCALNOTIFATION_TIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MilitaryShop(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MilitaryShop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ProtectTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ProtectTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CounterDetectionTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CounterDetectionTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildShopTip1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DayWealFailTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuildShopTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GuildShopTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyFile(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyFile");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOEQUIPMENT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOEQUIPMENT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WEAPON(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WEAPON");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHEST(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHEST");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HAND(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HAND");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEAD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HEAD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SHOULDER(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SHOULDER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FOOT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FOOT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapAllianceMembers(IntPtr L)
	{
		// MiniMapAllianceMembers leads to the key AllianceMember, which is singular and has no
		// MiniMap prefix.
		LuaDLL.lua_pushstring(L, "AllianceMember");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapTerritoryRange(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MiniMapTerritoryRange");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapDistributeRessources(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MiniMapDistributeRessources");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MiniMapResourceRegion(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MiniMapResourceRegion");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NotVoteTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NotVoteTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VoteTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "VoteTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechUpdateTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechUpdateTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeGemstone(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChangeGemstone");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AddCityDefence(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AddCityDefence");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechResTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechResTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechCurLevelTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechCurLevelTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechNextTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechNextTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechUpdating(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechUpdating");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechMax(IntPtr L)
	{
		// Pushes Max Level like get_TECHNOLOGY_MAX, so personal and alliance technology show the
		// same top-level text.
		LuaDLL.lua_pushstring(L, "Max Level");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechVoteSuccessTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechVoteSuccessTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechVoteFailTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechVoteFailTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechUpdateAlertTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechUpdateAlertTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechLackAlertTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechLackAlertTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechUpdatingAlertTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechUpdatingAlertTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceTechNotifyTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceTechNotifyTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_EQUIPMENT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_EQUIPMENT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNLOAD_EQUIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UNLOAD_EQUIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EQUIP(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "EQUIP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InvreaseComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InvreaseComplete");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapAllianceBuild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BUILDLABEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceAreaTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceAreaTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoGM(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SystemInfoGM");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoRecv(IntPtr L)
	{
		// SystemInfoRecv pushes Claimed, a key of its own and not the ClaimedDailyTask key of
		// get_RewordFinish. Lua compares whole strings, so the two never match.
		LuaDLL.lua_pushstring(L, "Claimed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemInfoTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SystemInfoTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ComposeGemStone(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ComposeGemStone");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LookMore(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LookMore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContinueLoginTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ContinueLoginTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContinueLogin(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ContinueLogin");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DrawContinueLogin(IntPtr L)
	{
		// DrawContinueLogin pushes GetReword. Its tip below pushes a digit key and its completion
		// pushes ClaimedDailyTask, so three related members lead to three unrelated entries.
		LuaDLL.lua_pushstring(L, "GetReword");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DrawContinueLoginTip(IntPtr L)
	{
		// The continuous-login tip uses the digit key 2252601, pushed as a string like every other
		// key here.
		LuaDLL.lua_pushstring(L, "2252601");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DrawContinueLoginComplete(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Days(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Days");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasCount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HasCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemStoneLoad(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GemStoneLoad");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GemStoneUnLoad(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GemStoneUnLoad");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_NOT_COOLDOWN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SKILL_NOT_COOLDOWN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_LOCKED(IntPtr L)
	{
		// SKILL_LOCKED is the text ThaneSkillView passes to string.Format with one argument, the
		// unlock level. Its text may hold {0} but no higher index, since a {1} would make that
		// call throw FormatException. With {0} and unlock 10, the alert shows 10 in that place.
		// Lua code reading this key gets the raw text with the placeholder still in it.
		LuaDLL.lua_pushstring(L, "SKILL_LOCKED");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadComplate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LoadComplate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnLoadComplate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UnLoadComplate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadGemStone(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LoadGemStone");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_COOLDOWN(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SKILL_COOLDOWN");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EQUIP_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "EQUIP_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UNLOAD_EQUIP_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UNLOAD_EQUIP_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CHANGE_EQUIP_SUC(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CHANGE_EQUIP_SUC");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WorldMapTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WorldMapTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SignIn(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SignIn");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SignInShip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SignInShip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldHarvestGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoldHarvestGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StoneHarvestGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoldHarvestGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CDGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CDGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WoodHarvestGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoldHarvestGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SteelHarvestGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoldHarvestGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DurationGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DurationGroup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldCollectionGroup(IntPtr L)
	{
		// The collection group members push keys of the Equip_ family for gold, stone, wood and
		// iron instead of their own names. SteelCollectionGroup leads to Equip_iron.
		LuaDLL.lua_pushstring(L, "Equip_gold");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StoneCollectionGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_stone");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WoodCollectionGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_wood");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SteelCollectionGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_iron");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HPGroup(IntPtr L)
	{
		// HPGroup leads to Equip_def, TroopGroup to Equip_troop and ATKGroup to Equip_atk, so
		// these group names share entries with the Equip_ texts.
		LuaDLL.lua_pushstring(L, "Equip_def");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_troop");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ATKGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Equip_atk");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExpGroup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "EXP");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeHourStyle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TimeHourStyle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimeSecondStyle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TimeSecondStyle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SKILL_TYPE3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "USE_SKILL_TYPE3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SKILL_TYPE4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "USE_SKILL_TYPE3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SKILL_TYPE5(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "USE_SKILL_TYPE3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FBInviteDestailTitle2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FBInviteDestailTitle2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DragonNestExplainTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DragonNestExplainTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyRun(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyRun");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyRunAddSpeedTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyRunAddSpeedTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityOver(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityOver");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetPropsTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GetPropsTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ConnectMapServerTip3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ConnectMapServerTip3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanGetDragon(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CanGetDragon");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceWealTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceWealTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RecommendPower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RecommendPower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeSquare(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeSquare");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheTypeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TheTypeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TheTypeUnlock(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TheTypeUnlock");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackPower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AttackPower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MotorPower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MotorPower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HpNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HpNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveSpeed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MoveSpeed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Make(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Make");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DirectManufacturing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DirectManufacturing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Strengthen(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Strengthen");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeCapacity(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeCapacity");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThtTypeIsMakeing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ThtTypeIsMakeing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateMaterial(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UpdateMaterial");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceConsumption(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceConsumption");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondQueue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DiamondQueue");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondQueueDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DiamondQueueDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondQueueBuyDes1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DiamondQueueBuyDes1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondQueueBuyDes2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DiamondQueueBuyDes2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DiamondQueueFreeGet(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DiamondQueueFreeGet");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyAndUse(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyAndUse");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuySucceed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuySucceed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NOResource(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NOResource");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MakeSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MakeSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "StrengthenSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InviteGetQueueItem1(IntPtr L)
	{
		// The four InviteGetQueueItem keys are separate literals. Nothing forms a key from a
		// number, so each item needs its own getter.
		LuaDLL.lua_pushstring(L, "InviteGetQueueItem1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InviteGetQueueItem2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InviteGetQueueItem2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InviteGetQueueItem3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InviteGetQueueItem3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InviteGetQueueItem4(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "InviteGetQueueItem4");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Bind(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Bind");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleHp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleHp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DamageReduction(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DamageReduction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResidentUnit(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResidentUnit");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FDNF(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "FDNF");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LockTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LockTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CityDefence(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CityDefence");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CityDefenceHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CityDefenceHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleDefence(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleDefence");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleDefenceFinish(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleDefenceFinish");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceCut(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceCut");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeAllNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeAllNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SIegeIdelNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SIegeIdelNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoNeSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoNeSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllNoneSiegeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllNoneSiegeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoOutTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoOutTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoOutArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoOutArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeArmyNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChangeArmyNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllArmyNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllArmyNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeSiegeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChangeSiegeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllSiegeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllSiegeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoOutHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoOutHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoOutTipMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GoOutTipMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleDefenceHpTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleDefenceHpTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastleDefenceArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastleDefenceArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedSiegeLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedSiegeLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThtTypeIsStrengthening(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ThtTypeIsStrengthening");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ThtTypeStrengthen(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ThtTypeStrengthen");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CastDiamondRepair(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CastDiamondRepair");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeNumIsfull(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeNumIsfull");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CostTipUseDiamond(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CostTipUseDiamond");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceAddSoldierNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceAddSoldierNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoAddHpLab(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AutoAddHpLab");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceClose(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceClose");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceIsGood(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceIsGood");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RepairSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RepairSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CANNOT_DELETE_WARINFO_WITH_REWARD(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CANNOT_DELETE_WARINFO_WITH_REWARD");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OutOfCommission(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OutOfCommission");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoPropCanUse(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoPropCanUse");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildIsUpdate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildIsUpdate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SoldierUpdate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SoldierUpdate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TechnologyUpdate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TechnologyUpdate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeisMakeing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeisMakeing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SiegeisUpdate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SiegeisUpdate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArrowTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArrowTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelMake(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelMake");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CancelUpdate(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CancelUpdate");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefenceIsClose(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DefenceIsClose");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedDefenceLevel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedDefenceLevel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOLDIER_COUNT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SOLDIER_COUNT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateNeedTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UpdateNeedTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarSituationTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarSituationTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PartisFull(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PartisFull");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PurchaseFailed(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PurchaseFailed");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CenterCityTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CenterCityTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceSNIsNotLegal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceSNIsNotLegal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBuyResources(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IsBuyResources");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isHasGrid(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "isHasGrid");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALLIANCE_SHORT(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ALLIANCE_SHORT");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceShortNameLengthError(IntPtr L)
	{
		// Another digit key, pushed as the string 23018. The member name is the only readable
		// label for it here.
		LuaDLL.lua_pushstring(L, "23018");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyDiamondQueueDes(IntPtr L)
	{
		// BuyDiamondQueueDes pushes DiamondQueueDes, the key of get_DiamondQueueDes, while
		// get_BuyDiamondQueue has a key of its own. The buy description and the plain description
		// therefore always read the same.
		LuaDLL.lua_pushstring(L, "DiamondQueueDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Battlepower(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Battlepower");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Durability(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlackDoor(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BlackDoor");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlackDoorInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BlackDoorInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Plunder(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Plunder");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Defense(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Defense");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuyDiamondQueue(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuyDiamondQueue");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastItemAccTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LastItemAccTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickToGlimpse(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ClickToGlimpse");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRepair(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "isRepair");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResAccHaved(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResAccHaved");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateCondition(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UpdateCondition");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallStay(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WallStay");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObstacleMap(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ObstacleMap");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceReward_haveScore(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceReward_haveScore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceReward_Tip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceReward_Tip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceSunday_SocreNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceSunday_SocreNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TECHNOLOGY_LOCK_Army(IntPtr L)
	{
		// This key keeps the mixed-case Army, unlike the other TECHNOLOGY_LOCK keys. Lua compares
		// strings case by case, so TECHNOLOGY_LOCK_ARMY would be a different value.
		LuaDLL.lua_pushstring(L, "TECHNOLOGY_LOCK_Army");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArmyHave(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ArmyHave");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareWarInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ShareWarInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareAllWarInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ShareAllWarInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareWorldWarInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ShareWorldWarInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedArmyTitle1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedArmyTitle1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedArmyTitle2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NeedArmyTitle2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityNotEnough(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityNotEnough");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityDeleteTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityDeleteTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityGoOutTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityGoOutTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RankNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HaveReached(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HaveReached");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewActivityWaiting(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NewActivityWaiting");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityNotOperat(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityNotOperat");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserArgeement(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UserArgeement");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuitGame(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "QuitGame");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserArgeementDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UserArgeementDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Submit(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Submit");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SixdayRank_right(IntPtr L)
	{
		// SixdayRank_right pushes AllianceReward_alliance, while SixdayRank_left pushes its own
		// name, so the two sides of the pair take their text from differently named entries.
		LuaDLL.lua_pushstring(L, "AllianceReward_alliance");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BtnEnterAllianceWeal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BtnEnterAllianceWeal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LimitGift(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "LimitGift");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GOTO(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "GOTO");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SixdayRank_left(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SixdayRank_left");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_integral(IntPtr L)
	{
		// get_ScoreTip also pushes integral, so ScoreTip and integral read the same.
		LuaDLL.lua_pushstring(L, "integral");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceRankTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceRankTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceBuyTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceBuyTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceNotAllTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceNotAllTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Title(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Title");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceMineCount1(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourceMineCount1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssistDefend(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AssistDefend");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CooperateDefence(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CooperateDefence");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TakePartInMass(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TakePartInMass");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MassedAttack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MassedAttack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ModifyExternalDeclar(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ModifyExternalDeclar");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HospitalNeedAllTime(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HospitalNeedAllTime");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MailSender(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MailSender");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Def(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Def");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IfDownUpEquipTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IfDownUpEquipTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IfDownUpEquipMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IfDownUpEquipMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllSoldierdie(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllSoldierdie");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopkonoeArmyBtn(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopkonoeArmyBtn");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopKonoeArmyInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopKonoeArmyInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopKonoeArmyDes(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopKonoeArmyDes");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopKonoeArmyBarGo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopKonoeArmyBarGo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopKonoeArmyBarHave(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopKonoeArmyBarHave");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TroopKonoeArmyItemBtnLabel(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TroopKonoeArmyItemBtnLabel");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MarbleNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MarbleNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RecoverTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RecoverTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleSiegeTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeScTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleSiegeScTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeArmyScTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleSiegeArmyScTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeBtnDeploy(IntPtr L)
	{
		// BattleSiegeBtnDeploy pushes Btn_DeploySiege, the key of get_Btn_DeploySiege, so both
		// members show one deploy text.
		LuaDLL.lua_pushstring(L, "Btn_DeploySiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_TransferDoor(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_TransferDoor");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_DeploySiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_DeploySiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_SiegeAttackCastle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_SiegeAttackCastle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_SiegeGoBack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_SiegeGoBack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_SiegeStopAttack(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_SiegeStopAttack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_SiegeSupplement(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_SiegeSupplement");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_PickResource(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_PickResource");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_PickResourceInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_PickResourceInfo");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeArmyChangeBtn(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "KonoeArmyChangeBtn");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IFSAVE(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IFSAVE");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IFSAVEMSG(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IFSAVEMSG");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWallRepairCost(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IsWallRepairCost");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WallRepairAll(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WallRepairAll");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWallRepairAll(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IsWallRepairAll");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeSpeedUp(IntPtr L)
	{
		// KonoeSpeedUp and KonoeSpeedNum push the digit keys 30281 and 30291 as strings. A Lua
		// table slot indexed by the number 30281 is not the slot for this string.
		LuaDLL.lua_pushstring(L, "30281");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeSpeedNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "30291");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeSetAutoStateSuc(IntPtr L)
	{
		// KonoeSetAutoStateSuc pushes SetQueueTip1, a key not named after this member. The text
		// behind it is the SetQueueTip1 entry.
		LuaDLL.lua_pushstring(L, "SetQueueTip1");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeSetArmySuc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "KonoeSetArmySuc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurHaveBattleSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CurHaveBattleSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurHaveBattleSiegeNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CurHaveBattleSiegeNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourcePage(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ResourcePage");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pickup(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Pickup");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Packageing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Packageing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Stationed_in(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Stationed_in");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Btn_GetCastlePos(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Btn_GetCastlePos");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AttackSiege(IntPtr L)
	{
		// AttackSiege pushes MapOperateAttack, so it shares that entry, whose name does not
		// mention sieges.
		LuaDLL.lua_pushstring(L, "MapOperateAttack");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoSiegeTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoSiegeTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoFaildForSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoFaildForSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoSucForSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoSucForSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoSiegeFaild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoSiegeFaild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoHaveSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoHaveSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeHaveAllArmy(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleSiegeHaveAllArmy");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurKonoeWorking(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CurKonoeWorking");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MassCount(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MassCount");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceDynamics(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceDynamics");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CannotReinforce(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CannotReinforce");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShareSuccess(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ShareSuccess");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasnoAlliance(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "HasnoAlliance");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoShared(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoShared");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSiegeRecover(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WeaponSiegeRecover");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TransferDoorTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransferDoorTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoSiegeTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoSiegeTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KonoeDefenceHelp(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "KonoeDefenceHelp");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoSiegeSuc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarInfoSiegeSuc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarInfoSiege(IntPtr L)
	{
		// WarInfoSiege pushes WarInfoSiegeTitle, the key of get_WarInfoSiegeTitle, so both members
		// give the same siege report title text.
		LuaDLL.lua_pushstring(L, "WarInfoSiegeTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSiegeAtkPlayerFaild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WeaponSiegeAtkPlayerFaild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSiegeAtkPlayerSuc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WeaponSiegeAtkPlayerSuc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSiegeDefPlayerFaild(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WeaponSiegeDefPlayerFaild");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WeaponSiegeDefPlayerSuc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WeaponSiegeDefPlayerSuc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OpenActivityTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "OpenActivityTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangeTarget(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ChangeTarget");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyCommonSiege(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MyCommonSiege");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RemoveSiegeing(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RemoveSiegeing");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleSiegeBtnHelpMsg(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BattleSiegeBtnHelpMsg");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarSiegeInfoTitleSuc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarSiegeInfoTitleSuc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardSelect(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardSelect");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardHave(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardHave");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardLast(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardLast");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardBtnUseNum(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardBtnUseNum");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardNoEnough(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardNoEnough");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardIfDiamond(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardIfDiamond");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardGetResTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardGetResTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RaidCardMonTitle(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RaidCardMonTitle");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MassionRefeshTimer(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MassionRefeshTimer");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUseDiaRefrshTask(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "IsUseDiaRefrshTask");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WorldRanking(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WorldRanking");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuildSrossSuccessTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "BuildSrossSuccessTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossRealmPersonalRank(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossRealmPersonalRank");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossRealmRankTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossRealmRankTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossRealm(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossRealm");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossScoreTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossScoreTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossRealmTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossRealmTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseItemOpenDoorTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseItemOpenDoorTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Portal(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Portal");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PortalTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "PortalTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoDoorTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoDoorTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ruler(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Ruler");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScoringConditions(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ScoringConditions");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelfScore(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelfScore");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UseDiamindOpenDoorTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "UseDiamindOpenDoorTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TransferDoor(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransferDoor");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TransferDoorClickTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "TransferDoorClickTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ranking(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Ranking");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rank_Self(IntPtr L)
	{
		// Rank_Self pushes CrossRealmPersonalRank, the key of get_CrossRealmPersonalRank, so the
		// two share text. Rank_SelfReward below has its own key.
		LuaDLL.lua_pushstring(L, "CrossRealmPersonalRank");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rank_SelfReward(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "Rank_SelfReward");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RANK3(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RANK3");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllianceScore_Rank(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "AllianceScore_Rank");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyTransDoor(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MyTransDoor");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActivityNotopen(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ActivityNotopen");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loginGameCenter(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "loginGameCenter");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoTransDoorTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NoTransDoorTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossingFunc(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "CrossingFunc");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NewServerNoOpen(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "NewServerNoOpen");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RankReward(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RankReward");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelfRewardTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "SelfRewardTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MyRank(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "MyRank");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CommonChallenges(IntPtr L)
	{
		// CommonChallenges and PFCVWG push the digit keys 2713 and 2714 as strings. Only the
		// literals tie each member to its entry.
		LuaDLL.lua_pushstring(L, "2713");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PFCVWG(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "2714");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScoreTip(IntPtr L)
	{
		// ScoreTip pushes integral, the key of get_integral, rather than a ScoreTip key, while
		// get_ScoreTip2 pushes ScoreTip2. The two score tips therefore come from differently named
		// entries.
		LuaDLL.lua_pushstring(L, "integral");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScoreTip2(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "ScoreTip2");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarinfoProcessTip(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarinfoProcessTip");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WarinfoProcessIndex(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "WarinfoProcessIndex");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RefreshOrder(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "RefreshOrder");
		return 1;
	}

	/// <summary>
	/// A new key is added by a method of this same shape: the attribute, static int with IntPtr L,
	/// one lua_pushstring of the key, and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeleteOther(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, "DeleteOther");
		return 1;
	}
}
