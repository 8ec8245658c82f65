/*
 * Gives Lua a set of fixed text keys. Each static getter here is a native-callable Lua C function:
 * it ignores any arguments, pushes one constant string onto the stack of Lua state L, and returns
 * 1, so Lua receives that string as its single result. No state is read or written, so the getters
 * can be called in any order and any number of times and always give the same output. Several
 * getters push a key that differs from their own name, and some different getters push the same
 * key, so the getter name alone does not tell which string comes back. The class is partial, so
 * these members are merged with any other partial declarations of WordDataWrap.
 */
using System;
using LuaInterface;
//导出的Lua表对应的类
public partial class WordDataWrap
{
    #region 属性

    /// <summary>
    /// The MonoPInvokeCallback attribute ties this method to the LuaCSFunction delegate type so
    /// that native Lua code can call back into it under ahead-of-time compilation. The method must
    /// therefore stay static and keep the int(IntPtr) signature that matches that delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TALENT_TIP1(IntPtr L)
    {
        // L is the raw Lua state pointer for this call. The push puts the key on top of that
        // call's stack, and the count returned next tells Lua how many values from the top are
        // results.
        LuaDLL.lua_pushstring(L, "TALENT_TIP1");
        // Returning 1 hands back exactly the string just pushed. Returning 0 would leave the Lua
        // caller with no value, so an assignment from this getter would get nil.
        return 1;
    }

    /// <summary>
    /// The four talent-tip getters differ only in the trailing digit of their key. Because a getter
    /// takes no argument from Lua, a further tip needs its own method rather than an index.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TALENT_TIP2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TALENT_TIP2");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TALENT_TIP3(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TALENT_TIP3");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TALENT_TIP4(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TALENT_TIP4");
        return 1;
    }

    //好友
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ADD_FRIEND(IntPtr L)
    {
        // get_AddFriend further down pushes this same key, so both Lua names give identical text;
        // changing the key in only one of them makes the two diverge.
        LuaDLL.lua_pushstring(L, "ADD_FRIEND");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ALREADY_ADDED(IntPtr L)
    {
        // get_AlreadyAdded pushes this same key as well, so both getters stay in step only while
        // their literals match.
        LuaDLL.lua_pushstring(L, "ALREADY_ADDED");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CHAT(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CHAT");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LOOKUP_TALENT_FAILED_TIP(IntPtr L)
    {
        // The key string is the only thing that varies between getters; the rest of the body is
        // the same push-then-return-one pattern.
        LuaDLL.lua_pushstring(L, "LOOKUP_TALENT_FAILED_TIP");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TALENT(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TALENT");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Tip_EmbassyEmpty(IntPtr L)
    {
        // These embassy keys keep mixed case. Lua compares strings byte for byte, so
        // Tip_EmbassyEmpty and TIP_EMBASSYEMPTY would be two different keys.
        LuaDLL.lua_pushstring(L, "Tip_EmbassyEmpty");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Tip_EmbassyFull(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Tip_EmbassyFull");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Tip_EmbassyHasSent(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Tip_EmbassyHasSent");
        return 1;
    }

    //头像
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UPLOAD_COOLDOWN_TIP(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "UPLOAD_COOLDOWN_TIP");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UPLOAD_PHOTO_SUC(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "UPLOAD_PHOTO_SUC");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_INVITE_JOIN_ALLIANCE(IntPtr L)
    {
        // The getter is named INVITE_JOIN_ALLIANCE but pushes the shorter key INVITE_JOIN, so Lua
        // code that reads INVITE_JOIN_ALLIANCE gets the string INVITE_JOIN.
        LuaDLL.lua_pushstring(L, "INVITE_JOIN");//邀请你加入联盟(Text)
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ALLIANCE_WAIT_JOIN(IntPtr L)
    {
        // get_WaitForVerification pushes this same key, so the alliance join wait and the friend
        // verification wait share one key.
        LuaDLL.lua_pushstring(L, "ALLIANCE_WAIT_JOIN");//你的加入申请已经提交请等待审核
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UPLOADING_WAIT(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "UPLOADING_WAIT");//头像正在上传，请稍后...
        return 1;
    }
    //领土
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_KINGDOM(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "KINGDOM");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Captain(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Captain");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MemberTitle(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MemberTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AsisstanceDurationTitle(IntPtr L)
    {
        // The key is pushed exactly as written, and any lookup that uses it has to match it
        // character for character.
        LuaDLL.lua_pushstring(L, "AsisstanceDurationTitle");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArmyCountTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ArmyCountTip");//部队数量
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArmyNumTip(IntPtr L)
    {
        // The getter name ends in NumTip, but the pushed key is BattleDetailsNum, which is a
        // different key from the one get_ArmyCountTip pushes just above.
        LuaDLL.lua_pushstring(L, "BattleDetailsNum");//士兵数量
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistanceArrived(IntPtr L)
    {
        // The three assistance getters push keys identical to their own names minus the get_
        // prefix.
        LuaDLL.lua_pushstring(L, "AssistanceArrived");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistanceArriving(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AssistanceArriving");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssistanceArriveFail(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AssistanceArriveFail");
        return 1;
    }

    //活动
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ACTIVITY_LOCALNOTIFATION_TIP(IntPtr L)
    {
        // Only this key is pushed; nothing in the method schedules or reads a notification.
        LuaDLL.lua_pushstring(L, "ACTIVITY_LOCALNOTIFATION_TIP");
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RevenueTip1(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RevenueTip1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RevenueTip2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RevenueTip2");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideClickAny(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "GuideClickAny");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideSkipMsg(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "GuideSkipMsg");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideSkipSure(IntPtr L)
    {
        // The getter has a Guide prefix, yet it pushes the general key OK, so its text is whatever
        // that shared key holds.
        LuaDLL.lua_pushstring(L, "OK");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideSkipCancel(IntPtr L)
    {
        // The cancel getter borrows the key ALLIANCE_MAIN_MSG_21 from the alliance message family
        // instead of using a guide key.
        LuaDLL.lua_pushstring(L, "ALLIANCE_MAIN_MSG_21");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GuideSkip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "GuideSkip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DrawRevenue(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "DrawRevenue");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ArrowIdlePaoInfo(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ArrowIdlePaoInfo");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuildChangePos1(IntPtr L)
    {
        // The three building-position getters map to CHANGEPOSFIRST, CHANGEPOSSECOND and
        // CHANGEPOSTHIRD in order, and the Tip getter is the one that gives the third key.
        LuaDLL.lua_pushstring(L, "CHANGEPOSFIRST");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuildChangePos2(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CHANGEPOSSECOND");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuildChangePosTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CHANGEPOSTHIRD");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LabChangePos(IntPtr L)
    {
        // The lab getter pushes the plain CHANGEPOS key, which has no ordinal suffix, unlike the
        // building-position keys above.
        LuaDLL.lua_pushstring(L, "CHANGEPOS");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapBattleQueueArmyMass(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapBattleQueueArmyMass");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapBattleQueueArmyMassBackMsg(IntPtr L)
    {
        // The getter name mentions ArmyMass, but the pushed key is MapBattleQueueCollectBackMsg,
        // so it shares that key's text rather than having a mass-specific one.
        LuaDLL.lua_pushstring(L, "MapBattleQueueCollectBackMsg");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassJoinYes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassJoinYes");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassJoinNo(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassJoinNo");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MapBattleQueueArmyMassQuery(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MapBattleQueueArmyMassQuery");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_JumpGridIll(IntPtr L)
    {
        // JumpGridIll pushes NotFindThisBuild, so the Lua name and the key have nothing in common.
        LuaDLL.lua_pushstring(L, "NotFindThisBuild");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DissolveTitle(IntPtr L)
    {
        // The dissolve title reuses ALLIANCE_QUIT_MSG_1 from the alliance quit keys.
        LuaDLL.lua_pushstring(L, "ALLIANCE_QUIT_MSG_1");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Mass(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Mass");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassTarget(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassTarget");
        return 1;
    }


    //集结===========
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassCaptainTip(IntPtr L)
    {
        // This getter pushes MassMyTeamLimitTip, the same key as get_MassMyTeamLimitTip below, so
        // the captain tip and the own-team limit tip return the same string.
        LuaDLL.lua_pushstring(L, "MassMyTeamLimitTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassArmyLimitTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassArmyLimitTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassTeamLimitTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassTeamLimitTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassMyTeamLimitTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassMyTeamLimitTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassDissolveTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassDissolveTip");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_QUIT_ALLIANCE_TIP(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "QUIT_ALLIANCE_TIP");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_KICK_ALLIANCE_TIP(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "KICK_ALLIANCE_TIP");
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MassDismissSuccessTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MassDismissSuccessTip");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BtnDescribe(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BtnDescribe");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TipRefresh(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TipRefresh");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RecommendFriend(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RecommendFriend");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddFriend(IntPtr L)
    {
        // This gives the same key as get_ADD_FRIEND above.
        LuaDLL.lua_pushstring(L, "ADD_FRIEND");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceMember(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceMember");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddAllinceMember(IntPtr L)
    {
        // The getter name and the pushed key ADD_ALLIANCE_MEMBER are spelled differently, so
        // searching the code for one will not find the other.
        LuaDLL.lua_pushstring(L, "ADD_ALLIANCE_MEMBER");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Search(IntPtr L)
    {
        // The getter is in mixed case while the key is upper-case SEARCH; only the pushed literal
        // matters to whatever consumes the result.
        LuaDLL.lua_pushstring(L, "SEARCH");
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MyNiceName(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MyNiceName");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FriendInfo(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "FriendInfo");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Friend(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Friend");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NewFriend(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "NewFriend");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MyFriend(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MyFriend");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NickSearch(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "NickSearch");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AlreadyAdded(IntPtr L)
    {
        // This duplicates the key from get_ALREADY_ADDED; the two Lua names are interchangeable.
        LuaDLL.lua_pushstring(L, "ALREADY_ADDED");//已向他发送请求
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WaitForVerification(IntPtr L)
    {
        // This reuses ALLIANCE_WAIT_JOIN from get_ALLIANCE_WAIT_JOIN, even though this getter's
        // own name concerns friend verification.
        LuaDLL.lua_pushstring(L, "ALLIANCE_WAIT_JOIN");//等待对方验证
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AcceptAdd(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AcceptAdd");//接受你的添加
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddTo(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AddTo");//将TA加为好友
        return 1;
    }




    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Celling(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Celling");//上限
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_City(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "City");//城市
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Military(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Military");//军队
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Other(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Other");//其他
        return 1;
    }

    //资源
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Wood(IntPtr L)
    {
        // These resource getters push digit strings, not numbers. Lua's == does not convert
        // between strings and numbers, so comparing the result with 6 is false while comparing it
        // with "6" is true, and tonumber is needed for arithmetic comparison.
        LuaDLL.lua_pushstring(L, "6");//木头
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Stone(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "7");//石头
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Iron(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "8");//铁矿
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NeedRes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "NeedRes");//需要训练{n1}，{n2}，{n3}资源
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IronOres(IntPtr L)
    {
        // The Chinese comment matches the one on get_Iron, but this getter pushes a different
        // seven-digit string, so the two getters do not return the same value.
        LuaDLL.lua_pushstring(L, "2030002");//铁矿
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WorHorn(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "2030003");//战争号角
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MagicDragonItem(IntPtr L)
    {
        // Like the other numeric keys, this is pushed as a Lua string, so callers receive type
        // string rather than number.
        LuaDLL.lua_pushstring(L, "2034010");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ProtectTower(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ProtectTower");//瞭望塔处于开启状态，您受到保护
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SetActiveVIP(IntPtr L)
    {
        // The getter supplies only the key; nothing here fills the {n1} placeholder named in the
        // trailing comment.
        LuaDLL.lua_pushstring(L, "SetActiveVIP");//您激活了一个{n1}
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AddVIPCount(IntPtr L)
    {
        // The {n} placeholder in the described text is not filled here either; the method pushes
        // the bare key.
        LuaDLL.lua_pushstring(L, "AddVIPCount");//您截获一个敌方的vip激活器（{n} 个）
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TipProtectCity(IntPtr L)
    {
        // The trailing comment describes nearly the same text as get_ProtectTower, but the two
        // getters push different keys, ProtectTower and TipProtectCity.
        LuaDLL.lua_pushstring(L, "TipProtectCity");//瞭望塔处于开启状态，你受到保护
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Protecting(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Protecting");//保护中
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Protect(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "Protect");//保护
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CounterDetection(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "CounterDetection");//反侦查
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SurplusTime(IntPtr L)
    {
        // The getter name SurplusTime differs from the pushed key REMAINTIME.
        LuaDLL.lua_pushstring(L, "REMAINTIME");//剩余时间
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Activited(IntPtr L)
    {
        // get_VIPAcitivited below pushes this same TALENT_HAS_ACTIVED key, so a talent that is
        // already active and an active VIP item show one shared string.
        LuaDLL.lua_pushstring(L, "TALENT_HAS_ACTIVED");//已激活
        return 1;
    }

    /// <summary>
    /// 已激活
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VIPAcitivited(IntPtr L)
    {
        // This is the same key as get_Activited, reused for the VIP case.
        LuaDLL.lua_pushstring(L, "TALENT_HAS_ACTIVED");//已激活
        return 1;
    }

    /// <summary>
    /// 激活VIP激活器确认信息提示
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TipActiviteVIP(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TipActiviteVIP");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VIPCount(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "VIPCount");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuyRes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BuyRes");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseAddRes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "UseAddRes");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Diamonds(IntPtr L)
    {
        // The diamond getter, like the resource getters, returns a digit string, and numeric
        // comparisons need a conversion first.
        LuaDLL.lua_pushstring(L, "2001000");
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AllianceShop(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AllianceShop");//联盟商店
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MyContribution(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "MyContribution");//我的贡献值
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BuyOnlyOne(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "BuyOnlyOne");//（限量购买1个）
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ReWordTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "ReWordTask");//刷新任务确认提示
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefreshTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RefreshTask");//刷新任务
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UpdateTask(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "UpdateTask");//刷新
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefreshTaskDes(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "RefreshTaskDes");//刷新将重新获得所有挑战任务
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TaskCondition(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "TaskCondition");//任务条件
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GetReword(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "GetReword");//领取任务奖励
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GetMore(IntPtr L)
    {
        // The getter GetMore pushes the upper-case key GETMORERES.
        LuaDLL.lua_pushstring(L, "GETMORERES");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TodaySurplusTaskCount(IntPtr L)
    {
        // The x in the described text is not substituted here; the returned value is only the key.
        LuaDLL.lua_pushstring(L, "TodaySurplusTaskCount");//今日剩余任务次数：x
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GetMode(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "GetMode");//使用元宝重置任务冷却时间
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseDiamondsBuy(IntPtr L)
    {
        // The {x1} placeholder is left for the consumer of the key; this method neither receives
        // nor inserts an amount.
        LuaDLL.lua_pushstring(L, "UseDiamondsBuy");//将花费{x1}元宝购买，无法拒绝
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Goto(IntPtr L)
    {
        // The Goto getter pushes the key SKIP.
        LuaDLL.lua_pushstring(L, "SKIP");//跳转
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AreYouRefreshTip(IntPtr L)
    {
        LuaDLL.lua_pushstring(L, "AreYouRefreshTip");//是否前往刷新
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsColdingTip(IntPtr L)
    {
        // The key matches the getter name. The trailing comment gives the text it stands for,
        // which this method never reads or checks.
        LuaDLL.lua_pushstring(L, "IsColdingTip");//当前任务正在冷却，无法受领
        return 1;
    }

    #endregion
}
