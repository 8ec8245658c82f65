/*
 * Exposes a fixed set of strings to Lua. Each static method is a Lua C function that, given the
 * state handle L, pushes one string literal onto that state's stack and returns 1, so Lua receives
 * that string as its only result. None of the methods reads arguments, touches fields or depends
 * on another, so they can be called in any order and as often as needed, and each call gives the
 * same value. Most getters push their own name after the get_ prefix. Several push another
 * literal, or share one literal with a different getter, so the getter name and the pushed value
 * must be checked separately when editing.
 */
using System;
using LuaInterface;
using UnityEngine;
using LuaInterface;
public partial class WordDataWrap
{

    /// <summary>
    /// The attribute marks the method as a native-callable LuaCSFunction, which ahead-of-time
    /// builds such as IL2CPP need before a static method can be passed to Lua as a C function.
    /// Every getter below carries the same attribute and the same static int(IntPtr) shape, and
    /// changing that shape breaks the match with the delegate type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Task(IntPtr L)
    {
        // Nothing is read from the stack before the push, so any arguments Lua supplies are
        // ignored and the result never depends on them. lua_pushstring copies the literal into
        // Lua's own string storage.
        LuaDLL.lua_pushstring(L, "Task");
        // Returning 1 tells Lua that exactly one value, the string just pushed, is the result.
        // This count must stay in step with the number of pushes, so adding a second push means
        // returning 2.
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Achievement(IntPtr L)
    {
        // Each getter owns its own literal, so editing this one changes only the value Lua reads
        // for Achievement, not related getters such as AchievementComplete.
        LuaDLL.lua_pushstring(L, "Achievement");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskStatus(IntPtr L)
    {
        // TaskStatus and TaskScore push their own names unchanged; for getters of this kind the
        // value Lua receives equals the method name minus get_.
        LuaDLL.lua_pushstring(L, "TaskStatus");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskScore(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TaskScore");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskAwardTitle0(IntPtr L)
    {
        // TaskAwardTitle0 and TaskAwardTitle1 are separate getters with separate literals; the
        // trailing digit is part of each string, so Lua sees two distinct values.
        LuaDLL.lua_pushstring(L, "TaskAwardTitle0");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskAwardTitle1(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TaskAwardTitle1");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskDailyPopBtn(IntPtr L)
    {
        // The pushed value is SKIP rather than the getter's own name. get_MapCityExileGoto pushes
        // the same SKIP literal, so the two give Lua equal strings even though nothing in code
        // links them.
        LuaDLL.lua_pushstring(L, "SKIP");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TaskName(IntPtr L)
    {
        // get_TaskName pushes Task, the same string as get_Task, so a Lua comparison of the two
        // results is true; changing one literal leaves the other as it is.
        LuaDLL.lua_pushstring(L, "Task");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MainTask(IntPtr L)
    {
        // MainTask, DailyTask and TodayScore push their own names with the case kept exactly,
        // which matters because Lua string comparison is case-sensitive.
        LuaDLL.lua_pushstring(L, "MainTask");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DailyTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DailyTask");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TodayScore(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TodayScore");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_AchievementComplete(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AchievementComplete");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Claimed(IntPtr L)
    {
        // Claimed is a prefix of the next two literals, but each getter returns a whole, separate
        // string and nothing here joins them.
        LuaDLL.lua_pushstring(L, "Claimed");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ClaimedMainTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ClaimedMainTask");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ClaimedDailyTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ClaimedDailyTask");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapBattleQueueTarget(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapBattleQueueTarget");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapBattleQueueSpeedUp(IntPtr L)
    {
        // This pushes SPEEDUP, not the getter name. get_MapOperateAcc pushes the identical
        // literal, so both properties give Lua the same string.
        LuaDLL.lua_pushstring(L, "SPEEDUP");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapBattleQueueMore(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapBattleQueueMore");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapMoveCityTitle(IntPtr L)
    {
        // get_MapMoveCityTitle pushes MapMoveCity, the same literal that get_MapMoveCity returns
        // further down, so the Title suffix does not appear in the value Lua reads.
        LuaDLL.lua_pushstring(L, "MapMoveCity");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapMoveCityMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapMoveCityMsg");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateLordDetails(IntPtr L)
    {
        // The value is DEAILS, spelled exactly as written, and it differs from the getter name;
        // any Lua check on this result must match these six letters.
        LuaDLL.lua_pushstring(L, "DEAILS");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateExplain(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapOperateExplain");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateDetails(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapOperateDetails");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateRecall(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapOperateRecall");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateInvestigation(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapOperateInvestigation");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateAttack(IntPtr L)
    {
        // get_BattleTitle later returns this same MapOperateAttack literal, so both getters yield
        // equal strings.
        LuaDLL.lua_pushstring(L, "MapOperateAttack");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapOperateAcc(IntPtr L)
    {
        // This is the same SPEEDUP literal as get_MapBattleQueueSpeedUp; the two stay equal only
        // because the same text is written twice.
        LuaDLL.lua_pushstring(L, "SPEEDUP");
        return 1;
    }
    
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapMoveCity(IntPtr L)
    {
        // This returns the same MapMoveCity string as get_MapMoveCityTitle; the two getters differ
        // only in the name Lua uses to reach them.
        LuaDLL.lua_pushstring(L, "MapMoveCity");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapMoveCitySuccess(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapMoveCitySuccess");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapCityExile(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapCityExile");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapCityExileMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapCityExileMsg");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapCityExileGoto(IntPtr L)
    {
        // This is the second getter returning SKIP, alongside get_TaskDailyPopBtn.
        LuaDLL.lua_pushstring(L, "SKIP");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MapRebuildCitySuccess(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapRebuildCitySuccess");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleDetailsTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleDetailsTitle");
        return 1;

    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleDetailsNum(IntPtr L)
    {
        // The BattleDetails and BattleAcc getters each push their own name unchanged, so for
        // example get_BattleAccNum gives Lua BattleAccNum.
        LuaDLL.lua_pushstring(L, "BattleDetailsNum");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleAccTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleAccTitle");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleAccMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleAccMsg");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleAccNumLab(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleAccNumLab");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleAccNum(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleAccNum");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleRecallTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleRecallTitle");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleRecallMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleRecallMsg");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleTitle(IntPtr L)
    {
        // BattleTitle pushes MapOperateAttack instead of its own name, matching
        // get_MapOperateAttack character for character.
        LuaDLL.lua_pushstring(L, "MapOperateAttack");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleQuickSelect(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleQuickSelect");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleArmyNum(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleArmyNum");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleLoad(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleLoad");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleMsg");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleNoArmy(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleNoArmy");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BattleQueueHide(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BattleQueueHide");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MianUIChatLabel(IntPtr L)
    {
        // MianUIChatLabel is pushed exactly as spelled in the getter name; the same holds for
        // WorldChatTittle, CloesGame, FrieTime and ChatConnet below, and Lua receives those exact
        // characters.
        LuaDLL.lua_pushstring(L, "MianUIChatLabel");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_WorldChatTittle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "WorldChatTittle");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RemoteLogin(IntPtr L)
    {
        // RemoteLogin, CloesGame and AccountIll push their own names, so renaming a literal
        // without renaming its getter changes what Lua reads while the property name stays the
        // same.
        LuaDLL.lua_pushstring(L, "RemoteLogin");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_CloesGame(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CloesGame");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_AccountIll(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AccountIll");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Tip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Tip");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Disconnect(IntPtr L)
    {
        // Disconnect, Reconnect, ChatFrequently and InitTime push their own names; none reads
        // connection or clock state, so each returns only the fixed word.
        LuaDLL.lua_pushstring(L, "Disconnect");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Reconnect(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Reconnect");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_FrieTime(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "FrieTime");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ChatConnet(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ChatConnet");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ChatFrequently(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ChatFrequently");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_worldTime(IntPtr L)
    {
        // worldTime starts with a lower-case letter in both the getter name and the literal, so a
        // Lua comparison against WorldTime would be false.
        LuaDLL.lua_pushstring(L, "worldTime");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_InitTime(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "InitTime");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ThaneMsg1(IntPtr L)
    {
        // ThaneMsg1 to ThaneMsg3 are three separate getters, and the digit is part of each
        // literal, giving Lua three distinct strings.
        LuaDLL.lua_pushstring(L, "ThaneMsg1");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ThaneMsg2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ThaneMsg2");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ThaneMsg3(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ThaneMsg3");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TechInstantUpgrade(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TechInstantUpgrade");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TechResearchTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TechResearchTitle");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DELETE(IntPtr L)
    {
        // The upper-case getters from here on follow two patterns: some push their name unchanged,
        // such as DELETE, and others push a mixed-case form, such as WIN pushing Win.
        LuaDLL.lua_pushstring(L, "DELETE");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_AGO(IntPtr L)
    {
        // AGO, MINUTE, HOUR and DAY each return their upper-case name. No number is formatted
        // here; each getter returns only the fixed word.
        LuaDLL.lua_pushstring(L, "AGO");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_MINUTE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MINUTE");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_HOUR(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "HOUR");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DAY(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DAY");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ATTACK_SUCCESS(IntPtr L)
    {
        // ATTACK_SUCCESS through DEFENCE_FAILURE keep the underscores and upper case in the pushed
        // value, unlike the WIN group that follows.
        LuaDLL.lua_pushstring(L, "ATTACK_SUCCESS");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ATTACK_FAILURE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ATTACK_FAILURE");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DEFENCE_SUCCESS(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DEFENCE_SUCCESS");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DEFENCE_FAILURE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DEFENCE_FAILURE");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_WIN(IntPtr L)
    {
        // The getter is upper-case WIN but pushes Win, so a Lua check of this value against WIN is
        // false because string comparison is case-sensitive.
        LuaDLL.lua_pushstring(L, "Win");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_LOSE(IntPtr L)
    {
        // LOSE pushes Lose, the same change from name to mixed case as WIN.
        LuaDLL.lua_pushstring(L, "Lose");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_BATTLE_DETAIL(IntPtr L)
    {
        // Here the underscore is dropped as well as the case changed, so BATTLE_DETAIL becomes
        // BattleDetail; HEIST_RESOURCE, LOSE_RESOURCE and RESIST_REWARD below follow the same
        // rule.
        LuaDLL.lua_pushstring(L, "BattleDetail");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_HEIST_RESOURCE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "HeistResource");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_LOSE_RESOURCE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "LoseResource");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RESIST_REWARD(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ResistReward");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DISPATCH(IntPtr L)
    {
        // DISPATCH, DIE, HURT, REVIVAL and FIGHT each push a capitalised word; for example,
        // DISPATCH gives Dispatch.
        LuaDLL.lua_pushstring(L, "Dispatch");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DIE(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Die");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_HURT(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Hurt");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_REVIVAL(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Revival");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_FIGHT(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Fight");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_NONE(IntPtr L)
    {
        // NONE pushes the string None. This is an ordinary non-empty string, not Lua nil, so a Lua
        // truth test on the result succeeds.
        LuaDLL.lua_pushstring(L, "None");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_EXAMPLE(IntPtr L)
    {
        // EXAMPLE, ATTACKER and DEFENCER follow the capitalised pattern, giving Example, Attacker
        // and Defencer.
        LuaDLL.lua_pushstring(L, "Example");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ATTACKER(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Attacker");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_DEFENCER(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Defencer");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG1(IntPtr L)
    {
        // ALLIANCE_NEWS_MSG1 to ALLIANCE_NEWS_MSG19 each push their own name unchanged, digit
        // included; MSG20 is the one in the series that departs from this.
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG1");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG2");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG3(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG3");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG4(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG4");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG5(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG5");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG6(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG6");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG7(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG7");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG8(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG8");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG9(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG9");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG10(IntPtr L)
    {
        // Numbering continues with two digits here. ALLIANCE_NEWS_MSG10 is a distinct string from
        // ALLIANCE_NEWS_MSG1, and no name in the series is built from a counter.
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG10");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG11(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG11");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG12(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG12");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG13(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG13");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG14(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG14");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG15(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG15");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG16(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG16");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG17(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG17");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG18(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG18");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG19(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_NEWS_MSG19");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_NEWS_MSG20(IntPtr L)
    {
        // ALLIANCE_NEWS_MSG20 pushes TECHNOLOGY rather than its own name, so its value does not
        // follow the numbered pattern of MSG1 to MSG19.
        LuaDLL.lua_pushstring(L, "TECHNOLOGY");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_POSITION_1(IntPtr L)
    {
        // ALLIANCE_POSITION_1 pushes LEADER, while positions 2 and 3 push their own names, so the
        // three position getters do not share one naming rule.
        LuaDLL.lua_pushstring(L, "LEADER");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_POSITION_2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_POSITION_2");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_POSITION_3(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ALLIANCE_POSITION_3");
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_ALLIANCE_SETTING_LIMIT_1(IntPtr L)
    {
        // ALLIANCE_SETTING_LIMIT_1 pushes ALLIANCE_NAME_LIMIT, a string different from its own
        // name. Like every getter here, it is a fixed literal, and the returned count of 1 matches
        // the single push.
        LuaDLL.lua_pushstring(L, "ALLIANCE_NAME_LIMIT");
        return 1;
    }
}
