/*
 * Stores activity state received from the server and routes each activity response to its screen.
 * SetSixDayInfo looks up the activity config by id and branches on interfaceType. Type 1 goes
 * through OpenOldUI, which loads sixdayData, derives isOpen and isOver from status, splits user
 * and alliance targets into lists by receivestatus, and then refreshes or opens SixDayView. Types
 * 3 and 4 forward the response through messages 7151 and 7155. SetRewardInfo applies a claimed
 * reward and moves its id between the lists SetTaskState built.
 */
using System;
using System.Collections.Generic;
using Dragon;

public class SixdayDatabase
{
    private Dictionary<int, ActivityNewConfig> sixdayDic = null;
    private Dictionary<int, AwardConfig> AwardDic = null;
    private Dictionary<int, SystemMailConfig> systemMailConfig = null;
    private Dictionary<int, ActivityTaskConfig> taskConfig = null;
    public SixdayData sixdayData;
    public List<int> sundayitemList;
    //第一次进来加载的taskList
    public List<int> taskidList;

    //第一次进来rewardidList 加载的
    public List<int> rewardidList;

    //第一次进来noReceiveList 加载的
    public List<int> noReceiveList;

    //第一次进来noReceiveRewardList 加载的
    public List<int> noReceiveRewardList;
    /// <summary>
    /// Positions, not target index values, of the first user and alliance targets with
    /// receivestatus 0, set by SetIndex.
    /// </summary>
    public int leftIndex;
    public int rightIndex;
    public bool isOpen;
    public bool isOver;
    public int sunday_score;
    public int LastNum;
    public int BuyNum;
    public int activityId;
    /// <summary>
    /// Id of the last activity passed to SetSixDayInfo; OpenOldUI reads it, so it must be set
    /// before that call.
    /// </summary>
    public int sixDay_id;
    public bool isCanOperate;
    public List<ActivityTaskList> taskList;
    public List<ActivityAward> ActivityAwardlist;
    public bool isAcceptAward; 
    public List<int> rounderIdList;
    public int rounderTurnTimes;
    public bool isGiveUp;
    public bool isAccept;
    public bool isCanReward;
    public int accept_id;
    public bool isOpenPVPUI;

    public bool isOpenTransferDoorActivity = true;

    public SixdayDatabase()
    {
        sixdayData = new SixdayData();
        taskidList = new List<int>();
        rewardidList = new List<int>();
        noReceiveList = new List<int>();
        noReceiveRewardList = new List<int>();
        rounderIdList = new List<int>();
        sundayitemList = new List<int>();
        ActivityAwardlist = new List<ActivityAward>();
        sixdayDic = ConfigManager.Instance.GetConfigs<ActivityNewConfig>();
        AwardDic = ConfigManager.Instance.GetConfigs<AwardConfig>();
        systemMailConfig = ConfigManager.Instance.GetConfigs<SystemMailConfig>();
        taskConfig = ConfigManager.Instance.GetConfigs<ActivityTaskConfig>();
    }

    public ActivityNewConfig GetConfig(int id)
	{
		// TryGetValue leaves tem null for an unknown id, as in the three getters below.
		ActivityNewConfig tem = null;
		sixdayDic.TryGetValue(id,out tem);
		return tem;
	}

    public ActivityTaskConfig GetTaskConfig(int id)
    {
        ActivityTaskConfig tem = null;
        taskConfig.TryGetValue(id, out tem);
        return tem;
    }

    public AwardConfig GetAwardConfig(int id)
    {
        AwardConfig tem = null;
        AwardDic.TryGetValue(id,out tem);
        return tem;
    }

    public SystemMailConfig GetMailConfig(int id)
    {
        SystemMailConfig tem = null;
        systemMailConfig.TryGetValue(id, out tem);
        return tem;
    }

    public void SetSixDayInfo(ActivityInfoRes body)
    {
        sixDay_id = body.id;
		ActivityNewConfig cfg = GetConfig(sixDay_id);
		// cfg is used without a null check, so the id must exist in the activity table.
		// interfaceType values other than 1, 3 and 4 do nothing.
		if (cfg.interfaceType == 1)
		{
			OpenOldUI(cfg, body);
		}
		else if(cfg.interfaceType == 3)
		{
		    // The PVP view opens only when isOpenPVPUI is set, but message 7151 is sent either
		    // way.
		    if (isOpenPVPUI)
		    {
                UIManager.Instance.ShowView("PVPView", new object[] { body });
		    }
			Message.instance.Send(7151, new object[]{body});
		}
		else if(cfg.interfaceType == 4)
		{
			UIManager.Instance.ShowView("ChallengeView", new object[]{});
			Message.instance.Send(7155, new object[]{body});
		}
    }

    private void OpenOldUI(ActivityNewConfig cfg, ActivityInfoRes body)
    {
        sixdayData.SetData(sixDay_id, cfg, body.usertarget, body.alliancetarget, body.ranks, body.endtime, body.score, body.status);
        // Status 0 and 1 set both flags. Status 2 and 3 set isOver but leave isOpen as it was, and
        // other values change neither.
        if (body.status == 0)
        {
            isOpen = false;
            isOver = false;
        }
        else if (body.status == 1)
        {
            isOpen = true;
            isOver = false;
        }
        else if (body.status == 2)
        {
            isOver = true;
        }
        else if (body.status == 3)
        {
            isOver = true;
        }
        SetTaskState();

        // SetTaskState has already sent 6073 without arguments. If the view is showing, a second
        // 6073 carries sixdayData; otherwise the view opens with the id, the data and the
        // response.
        if (UIManager.Instance.IsShowView("SixDayView"))
        {
            Message.instance.Send(6073, new object[] { sixdayData });
        }
        else
        {
            UIManager.Instance.ShowView("SixDayView", new object[] { this.sixDay_id, this.sixdayData, body });
        }	
    }

    public void SetRewardInfo(ActivityReceiveRewardRes body)
    {
        // Only the first finance entry is inspected, and only a Contribution reward shows an
        // alert. RefreshId runs even when no finance is present.
        if(body.add.finance != null && body.add.finance.Count > 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(body.add, true, true);
            eProperty et = (eProperty)body.add.finance[0].type;
            int value = body.add.finance[0].value;
            if (et == eProperty.Contribution)
            {
                string DevoteStrT = LanguageManager.Instance.GetLanguage("DevoteTitle") + value;
                UIManager.AlertView(String.Format(LanguageManager.Instance.GetLanguage("GetGemStone"), DevoteStrT), 260);
            }
        }
        RefreshId(body.type,body.id);
    }

    public void SetTaskState()
    {
        taskidList.Clear();
        rewardidList.Clear();
        noReceiveList.Clear();
        noReceiveRewardList.Clear();
        int targetLength = sixdayData.usertarget.Count;
        if (targetLength > 0)
        {
            for (int i = 0; i < targetLength; i++)
            {
                // Status 1 goes to taskidList and any other value to noReceiveList. The lists hold
                // each target's index field, not its position; the alliance loop below splits the
                // same way.
                if (sixdayData.usertarget[i].receivestatus == 1)
                {
                    taskidList.Add(sixdayData.usertarget[i].index);
                }
                else
                {
                    noReceiveList.Add(sixdayData.usertarget[i].index);
                }
            }
        }
        targetLength = sixdayData.alliancetarget.Count;
        if (targetLength > 0)
        {
            for (int i = 0; i < targetLength; i++)
            {
                if (sixdayData.alliancetarget[i].receivestatus == 1)
                {
                    rewardidList.Add(sixdayData.alliancetarget[i].index);
                }
                else
                {
                    noReceiveRewardList.Add(sixdayData.alliancetarget[i].index);
                }
            }
        }
        SetIndex();
        Message.instance.Send(6073);
    }

    private void SetIndex()
    {
        leftIndex = 0;
        rightIndex = 0;
        int targetLeftLength = sixdayData.usertarget.Count;
        if (targetLeftLength > 0)
        {
            for (int i = 0; i < targetLeftLength; i++)
            {
                // Stops at the first receivestatus 0, so statuses [1, 1, 0, 0] give leftIndex 2.
                // When none is 0 the index stays 0, the same as when the first target matches.
                if (sixdayData.usertarget[i].receivestatus == 0)
                {
                    leftIndex = i;
                    break;
                }
            }
        }
        targetLeftLength = sixdayData.alliancetarget.Count;
        if (targetLeftLength > 0)
        {
            for (int i = 0; i < targetLeftLength; i++)
            {
                if (sixdayData.alliancetarget[i].receivestatus == 0)
                {
                    rightIndex = i;
                    break;
                }
            }
        }
    }

    private void RefreshId(int type, int id)
    {
        if (type == 1)
        {
            // List.Remove drops the first equal id and does nothing if it is absent, while Add
            // appends unconditionally. Calling this twice for one id puts it into taskidList
            // twice.
            noReceiveList.Remove(id);
            taskidList.Add(id);
        }  
        else
        {
            noReceiveRewardList.Remove(id);
            rewardidList.Add(id);
        }
    }

    public void RequestMsg()
    {
    }

    public void SetEndTime(int id)
    {
        // The tip alert appears only for openCondition 2, but the activity is marked open and not
        // over in every case and sixdayData is resent.
        ActivityNewConfig cfg = GetConfig(id);
        if (cfg.openCondition == 2)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("TheActivityOpenTip"), 260);
        }
        isOpen = true;
        isOver = false;
        Message.instance.Send(6073, new object[] { sixdayData });
    }
}
