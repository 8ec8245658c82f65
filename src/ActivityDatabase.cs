/*
 * Holds client-side state for several activity features: the seven-day sign-in, a revenue
 * collection countdown, the list of running and claimable activities, and a server-pushed notice
 * dialog. Server responses enter through handlers such as InitContinueSignIn, SignRewardRes,
 * DrawTaxRes and ActicityPush. These update the fields here, forward results to other databases
 * and the UI, and broadcast numbered messages. SetActicity and ActicityPush both keep the activity
 * list sorted by status and configured order, then move its first sorted entry to the end. The
 * sign-in and notice popups are opened from timer callbacks, and only when no guide is running and
 * the game state checks pass.
 */
using System.Collections.Generic;
using LuaInterface;
using System;
using Dragon;
using UnityEngine;
public class ActivityDatabase
{

    #region 七日登录

    /// <summary>
    /// Reward list from the last sign-in response. It is null until the first response and again
    /// after Clear, which blocks the automatic popup in CheckIsSignIn.
    /// </summary>
    public List<Item> awards;
    private int signInCount;//已登录天数
    public bool isSignIn;//是否已签到
    private Transform eftParent;
    /// <summary>
    /// Text effect instance created at most once by GetContinueEft and released by
    /// ClearContinueEft.
    /// </summary>
    private ParticleEntity Effect_ContinueSign;
    #endregion
    //倒计时相关
    public int endTime;
    /// <summary>
    /// endTime above is the absolute end of the revenue countdown, on the same clock as
    /// DatabaseManager.SysTime; all is the full countdown length, subtracted from endTime to get
    /// the queue start time.
    /// </summary>
    public int all;
    public string PaoName = string.Empty;

    //可以领奖的口袋活动
    public Dictionary<int, ChildActivityConfig> activityChildDict;
    /// <summary>
    /// Configuration tables loaded once in the constructor, keyed by id.
    /// </summary>
    public Dictionary<int, ActivityConfig> activityDict;
	/// <summary>
	/// Kept in sort-and-rotate order; entries whose end time has passed are dropped at the next
	/// ActicityPush.
	/// </summary>
	private List<ActivityObject> idList;//正在进行的与待领取的活动
	private SixdayData otherData;
	public bool isShowWish;
	/// <summary>
	/// Ensures that the delayed sign-in check is scheduled only for the first sign-in list
	/// received.
	/// </summary>
	public bool isFristLogin = true;
    public bool isShowWishPao;
    /// <summary>
    /// Notice dialog state written by SetGameDiaLog and read by ShowLog; the flag stays set until
    /// the dialog is confirmed with status 0 or 1.
    /// </summary>
    bool ShowGameDialog = false;
    string gnTitle;
    string gnContent;
    int status;
    public bool MainisOpen;
    public ActivityMainShowRes info;
    public bool isOpenPVP;

	/// <summary>
	/// Loads both activity config tables from ConfigManager and starts with an empty activity list,
	/// so GetAllActivity does not return null before the first SetActicity.
	/// </summary>
	public ActivityDatabase()
	{
        activityDict = ConfigManager.Instance.GetConfigs<ActivityConfig>();
        activityChildDict= ConfigManager.Instance.GetConfigs<ChildActivityConfig>();
        idList = new List<ActivityObject>();
	}
    
    /// <summary>
    /// Copies the server's reward list, the signed flag (1 means signed) and the day count. Only
    /// the first call after construction registers a timer callback to CheckIsSignIn, so later
    /// refreshes update the data without scheduling the popup again.
    /// </summary>
    [NoToLua]
    public void InitContinueSignIn(SignListRes body)
    {
        awards = body.reward;
        isSignIn = body.signed == 1;
        signInCount = body.count;
        if (isFristLogin)
        {
            isFristLogin = false;
            TimerManager.instance.Add(delegate { CheckIsSignIn(); }, 1, 1);
        }       
    }

    /// <summary>
    /// Opens the sign-in popup only when today is unsigned, neither guide is running, the main UI
    /// is visible, the popup is not already open, the state machine is in state 2 and rewards are
    /// loaded. If any condition fails, the popup stays closed and nothing here retries.
    /// </summary>
    [NoToLua]
    public void CheckIsSignIn()
    {
        if(!isSignIn && !GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide && UIManager.Instance.IsShowView("MainUIView") && !UIManager.Instance.IsShowView("ContinueSignInView") && GameMain.instance.fsm.State == 2 && awards != null)
        {
            OpenContinueSignInView();
        }       
    }



    /// <summary>
    /// Shows the Lua view first, then sends message 9050 with a copy of the rewards, the signed
    /// flag and the day count; awards must be non-null because ToArray is called on it.
    /// </summary>
    [NoToLua]
    public void OpenContinueSignInView()
    {
        UIManager.Instance.ShowLuaView("ContinueSignInView", UILayer.Secondary);
        Message.instance.Send(9050, awards.ToArray(), isSignIn, signInCount);
    }

    

    public void SetEftParent(Transform tf)
    {
        eftParent = tf;
    }

    /// <summary>
    /// Only sends the request; local state changes when SignRewardRes arrives.
    /// </summary>
    public void SendSignRewardReq()
    {
        Client.Instance.ClientSender.SendSignRewardReq();
    }

    /// <summary>
    /// Applies the claim locally instead of waiting for a new sign-in list. It marks today signed
    /// and adds one day (count 3 becomes 4), credits the rewards, broadcasts 9049 with the new
    /// count and shows the claimed alert.
    /// </summary>
    [NoToLua]
    public void SignRewardRes(SignRewardRes body)
    {     
        isSignIn = true;   
        signInCount += 1;
		DatabaseManager.PlayerDatabase.SetResourceData(body.reward, true);       
        Message.instance.Send(9049, signInCount);
        UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"), 260);
    }
    
    //显示领取orPda倒计时
    private  void StartCountDown(int endTime)
    {
        // Publishes the countdown to BuildingDatabase as a queue entry that runs from endTime
        // minus all to endTime; endTime 1060 and all 300 give startTime 760. The bubble flag is
        // cleared now, and the callback sets it again and drops the queue entry when time runs
        // out.
        BuildQueueData queue = new BuildQueueData();
        queue.icon = "Jd_libao";        
        queue.startTime = endTime - all;
        queue.endTime = endTime;
        queue.callBack = delegate() { DatabaseManager.BuildingDatabase.revenueTime = null; DatabaseManager.BuildingDatabase.isRevenuePao = true; };
        DatabaseManager.BuildingDatabase.isRevenuePao = false;
        DatabaseManager.BuildingDatabase.revenueTime = queue;
    }

    //领收入
    [NoToLua]
    public void SetReveuneTime(int last, int all)
    {
        // last is the number of seconds remaining. A positive value such as 60 at SysTime 1000
        // gives endTime 1060 and starts the countdown; zero or less skips the countdown and only
        // raises the revenue bubble flag.
        if (last > 0) 
        {
            endTime = last + DatabaseManager.SysTime;
            this.all = all;
            StartCountDown(endTime);
        }
        else
        {
            DatabaseManager.BuildingDatabase.isRevenuePao = true;
        }      
    }
    
    

    [NoToLua]
    public void DrawTaxRes(DrawTaxRes body)
    {
        // Passing last as both arguments makes all equal the remaining time, so the queue start
        // time equals the current SysTime. The method then credits the added resources, plays a
        // sound, opens the revenue view and broadcasts 9037 with the gains.
        SetReveuneTime(body.last,body.last);
        DatabaseManager.PlayerDatabase.SetResourceData(body.add);
        SoundManager.instance.Play(22);
        UIManager.Instance.ShowLuaView("RevenueView", UILayer.Pupop);
        ResData resData = new ResData(body.add);
        Message.instance.Send(9037, resData);
    }

	//获取倒计时文本，考虑到本地倒计时显示文本动态变化，这里取本地数据（倒计时结束也应如此）
    public string GetEveryDayTime()
    {
        // Recomputes from endTime on every call, so the text shrinks as SysTime advances; returns
        // an empty string once the remaining time is zero or negative.
        int time = endTime - DatabaseManager.SysTime;
		if (time > 0)
		{
            return TimerUtil.SecondsToFormatDayTime(time);
		}
        return string.Empty;
    }


	//获取文字特效
	public void GetContinueEft(Transform trans)
	{
		// Creates the effect under trans only when none exists. A second call with another parent
		// keeps the first effect, so call ClearContinueEft before re-parenting.
		if (Effect_ContinueSign ==null )
		{
			Effect_ContinueSign = ParticleManager.instance.Add("Prefabs/Effect", "Effect_ContinueSign", -1, trans);
			Effect_ContinueSign.transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Removes the effect through ParticleManager and nulls the field so the next GetContinueEft
	/// creates a fresh one.
	/// </summary>
	public void ClearContinueEft()
	{
		if (Effect_ContinueSign != null)
		{
			ParticleManager.instance.Remove(Effect_ContinueSign);
			Effect_ContinueSign = null;
		}
	}

    /// <summary>
    /// Drops only the rewards; sign-in flags, the countdown and the activity list keep their
    /// values.
    /// </summary>
    public void Clear()
    {
        awards = null;
    }

	//建立活动列表
    public void SetActicity(List<ActivityObject> idList)
    {
        // Sorts the given list, then moves its first element to the end: statuses 0, 1, 2 become
        // 1, 2, 0. The list object itself is stored, not a copy, so later changes by the caller
        // show up here.
        idList.Sort(SortList);
        List<ActivityObject> temp = new List<ActivityObject>();
        if (idList.Count > 0)
        {
            temp.Add(idList[0]);
            idList.RemoveAt(0);
            idList.Add(temp[0]);
        }
        //重置活动列表
        this.idList = idList;
    }

    /// <summary>
    /// Orders by status ascending, and by configured order ascending when status is equal. If
    /// either config is missing, it logs the id and treats the pair as equal.
    /// </summary>
    private int SortList(ActivityObject info1, ActivityObject info2)
    {
        if (info2.status > info1.status)
        {
            return -1;
        }
        else if (info2.status < info1.status)
        {
            return 1;
        }
        else
        {
            if (info2.status == info1.status)
            {
                ActivityNewConfig cfg1 = DatabaseManager.SixdayDatabase.GetConfig(info1.id);
                ActivityNewConfig cfg2 = DatabaseManager.SixdayDatabase.GetConfig(info2.id);
                if (cfg1 == null)
                {
                    Debuger.LogError("this ActivityNewConfig is null ,id=" + info1.id);
                    return 0;
                }
                if (cfg2 == null)
                {
                    Debuger.LogError("this ActivityNewConfig is null ,id=" + info2.id);
                    return 0;
                }
                if (cfg1.order > cfg2.order)
                {
                    return 1;
                }
                else if (cfg1.order < cfg2.order)
                {
                    return -1;
                }
                
            }
        }   
        
        
        return 0;
    }

    /// <summary>
    /// Returns the internal list itself; a caller that modifies it changes this database's state.
    /// </summary>
    public List<ActivityObject> GetAllActivity() 
    {
        return idList;
    }

    public void ActicityPush(ActivityChangeRes body)
    {        
        bool isHave = false;//原活动/新活动
        // Drops every entry whose end time is at or before SysTime; the index is decremented after
        // each removal so the entry that shifts into that slot is still checked.
        for (int i = 0; i < idList.Count; i++)
        {
            if (idList[i].endtime <= DatabaseManager.SysTime)
            {
                idList.Remove(idList[i]);
                i--;
            }
        }
        for (int i = 0; i < idList.Count; i++)
        {
            // An existing entry with the same id is updated in place, so no second entry is added
            // for that id.
            if (idList[i].id == body.info.id)
            {
                isHave = true;
                idList[i].status = body.info.status;
                idList[i].starttime = body.info.starttime;
                idList[i].endtime = body.info.endtime;
                break;
            }
        }
        // An unknown id is added only if it has not already ended, so a push for a finished
        // activity that is not listed changes nothing.
        if (!isHave)
        {
            if (body.info.endtime > DatabaseManager.SysTime)
            {
                ActivityObject info = new ActivityObject();
                info.id = body.info.id;
                info.endtime = body.info.endtime;
                info.status = body.info.status;
                info.starttime = body.info.starttime;
                info.openbytype = body.info.openbytype;
                idList.Add(info);
            }
           
        }
		//每次加入新活动，重新排列活动列表
        idList.Sort(SortList);
        // Same rotation as SetActicity, so both paths produce the same order. SetPVPState may then
        // request cross-door info, and message 7001 tells listeners the list changed.
        List<ActivityObject> temp = new List<ActivityObject>();
        if (idList.Count > 0)
        {
            temp.Add(idList[0]);
            idList.RemoveAt(0);
            idList.Add(temp[0]);
        }
        SetPVPState(body);
        Message.instance.Send(7001);
    }
    /// <summary>
    /// 通过口袋活动活动id获取活动相关的数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ActivityConfig GetActivityCfg(int id)
    {
        // Returns null when the id has no config; GetChildActivityCfg behaves the same for child
        // ids.
        ActivityConfig data = null;
        activityDict.TryGetValue(id, out data);
        return data;
    }
    /// <summary>
    /// 通过口袋活动子活动id获取活动相关的数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ChildActivityConfig GetChildActivityCfg(int id)
    {
        ChildActivityConfig data = null;
        activityChildDict.TryGetValue(id, out data);
        return data;
    }

    public void SendToServer(int  id,int childid, int num)
    {
        Client.Instance.ClientSender.ActivityReceiveRewardReq(id,childid, num);
    }

    private void SetPVPState(ActivityChangeRes body)
    {
        // Requests cross-door info from the server only when the pushed activity's config has
        // activityType 11; a config for that id is expected to exist.
        ActivityNewConfig cfg = DatabaseManager.SixdayDatabase.GetConfig(body.info.id);
        if (cfg.activityType==11)
        {
            Client.Instance.ClientSender.UserCrossDoorInfoReq();
        }
    }

    //服务器推送GM消息
    public void SetGameDiaLog(Dictionary<string, object> data,int status)
    {
        // Reads the title and content from the nested GameNotice dictionary under the keys MsTitle
        // and MsCotent, keeps the status for the confirm callback and arms ShowLog. Nothing
        // appears until the timer from ShowGameDialogs calls ShowLog.
        ShowGameDialog = true;
        Dictionary<string, object> GameNotice = data["GameNotice"] as Dictionary<string, object>;//GM公告
        gnTitle = GameNotice["MsTitle"].ToString();
        gnContent = GameNotice["MsCotent"].ToString();

        this.status = status;
    }
    
    public void ShowGameDialogs()
    {
        // Registers a timer callback to ShowLog, which decides on each call whether the notice can
        // be shown.
        TimerManager.instance.Add(delegate { ShowLog(); }, 1, 60);
    }

    //显示GM消息
    private void ShowLog()
    {
        // Shows the notice only while it is armed, no guide is running, the state machine is in
        // state 2, the player is not in exile, and both title and content are set; otherwise the
        // call does nothing.
        if (ShowGameDialog)
        {
            if (!GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide && GameMain.instance.fsm.State == 2 && !DatabaseManager.MapDatabase.isExile && gnTitle != null && gnContent !=string.Empty)
            {
                UIManager.DialogCallBack cb = delegate ()
                {
                    // Confirming disarms and hides the notice only for status 0 or 1; with any
                    // other status the flag stays set, so a later ShowLog call can show the notice
                    // again.
                    if (status == 0 || status == 1)
                    {
                        ShowGameDialog = false;
                        UIManager.Instance.HideView<NoticeDialogView>("NoticeDialogView");
                    }
                   

                };
                if (ShowGameDialog)
                {
                    UIManager.NoticeDialog(gnTitle, gnContent, LanguageManager.Instance.GetLanguage("OK"), cb);
                }
            }
        } 
    }
}
