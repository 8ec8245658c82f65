/*
 * Handles incoming server packets for resources, alliance gift boxes and assistance, farmers,
 * march queues, mail, the medical tent, activities including the Sunday alliance event, the
 * trained legion and cross-server doors. Every handler is bound to its packet number by the Packet
 * attribute and turns the byte payload into a typed response with UnitySocket.Deserialize. Most
 * handlers check result.no: zero means the data is written into a DatabaseManager store, after
 * which a view is opened through UIManager or a numbered Message is posted, while other codes go
 * to ErrorCode. The handlers share state only through those stores. Some replies send new requests
 * through ClientSender, and those answers come back here as later packets.
 */
using System;
using UnityEngine;
using Dragon;

public partial class ClientReceiver  {

	[Packet(8750)]
	public  void UserPropertyPush(short messageId, byte[] data){
		// Pushes carry no result code. The owned resources are stored first, and message 2014 is
		// posted only after the store holds the new values.
		UserPropertyPush result = UnitySocket.Deserialize<UserPropertyPush>(data);
		if(result != null){
			DatabaseManager.PlayerDatabase.SetResourceData(result.owned);
			Message.instance.Send(2014);
		}
	}

	[Packet(2306)]
	public void AllianceAssInfoRes(short messageId, byte[] data){
		AllianceAssInfoRes result = UnitySocket.Deserialize<AllianceAssInfoRes>(data);
		if(result != null){
			// No result code is checked here, so any non-null response overwrites the embassy's
			// army number with ass.
			DatabaseManager.EmbassyDatabase.SetArmyNum(result.ass);
		}
	}

	[Packet(2061)]
	public void AllianceBoxInfoRes(short messageId, byte[] data){
		AllianceBoxInfoRes result = UnitySocket.Deserialize<AllianceBoxInfoRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.AllianceDatabase.SetGiftInfo(result.list);
				// The gift view opens only after SetGiftInfo has stored the list, so it is built
				// from this reply's data.
				UIManager.Instance.ShowView("AllianceGiftView");
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(2062)]
	public void AllianceBoxGiveRewardRes(short messageId, byte[] data){
		AllianceBoxGiveRewardRes result = UnitySocket.Deserialize<AllianceBoxGiveRewardRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.AllianceDatabase.SetGiftInfo(result.list);
				// Claiming a box replaces the gift list and adds the reward in one step. Additions
				// pass true, true to SetResourceData, while the cost and delete paths in this
				// class pass false, true.
				DatabaseManager.PlayerDatabase.SetResourceData(result.add,true,true);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(2063)]
	public void AllianceBoxDelRes(short messageId, byte[] data){
		AllianceBoxDelRes result = UnitySocket.Deserialize<AllianceBoxDelRes>(data);
		if(result != null){
			if(result.result.no == 0){
                // This call passes the uuid of the deleted box instead of a list, so a different
                // SetGiftInfo overload handles it.
                DatabaseManager.AllianceDatabase.SetGiftInfo(result.uuid);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}
	
	[Packet(8760)]
	public void UserFarmerNumRes(short messageId, byte[] data){
		UserFarmerNumRes result = UnitySocket.Deserialize<UserFarmerNumRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The free and total farmer counts are stored together from the same reply.
				DatabaseManager.FarmerDatabase.SetFarmer(result.free,result.all);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}
	
	[Packet(8761)]
	public void UserFarmerWorkRes(short messageId, byte[] data){
		UserFarmerWorkRes result = UnitySocket.Deserialize<UserFarmerWorkRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.FarmerDatabase.SetFarmerWorkInfo(result.list);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}
	
	[Packet(8762)]
	public void UserChangeFarmerTeamRes(short messageId, byte[] data){
		UserChangeFarmerTeamRes result = UnitySocket.Deserialize<UserChangeFarmerTeamRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.FarmerDatabase.SetFarmerWorkInfo(result.list);
				// The work list is stored through the same call as UserFarmerWorkRes before the
				// success alert, so a team change leaves the store in the same form as a plain
				// work query.
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("DistributionSucceed"));
			}else{
				ErrorCode(result.result.no);
			}
		}
	}
	
	[Packet(2522)]
	public void UserBattleMarchListRes(short messageId, byte[] data){
		UserBattleMarchListRes result = UnitySocket.Deserialize<UserBattleMarchListRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.BattleDatabase.SetMyBattleData(result.info);
				// The march data is stored before BattleQueueView opens, so the view reads this
				// reply.
				UIManager.Instance.ShowView("BattleQueueView");
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(7205)]
	public void UserMailSendRes(short messageId,byte[] data){
		UserMailSendRes result = UnitySocket.Deserialize<UserMailSendRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// On success the mail screen is closed with Back.
				UIManager.Instance.Back();
			}else{
				// Code 2310103 gets its own localized tip instead of the generic ErrorCode text.
				if(result.result.no == 2310103){
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("MemberMailTips"));
				}else{
					ErrorCode(result.result.no);
				}
                // Back also runs on every failure, so the screen is closed whether or not the mail
                // was sent.
                UIManager.Instance.Back();
            }
		}
	}

	[Packet(8870)]
	public void MadicalTentAttributeTypeRes(short messageId,byte[] data){
		MadicalTentAttributeTypeRes result = UnitySocket.Deserialize<MadicalTentAttributeTypeRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The building is looked up by areaID before the tent state is written, and that
				// reference is sent with message 2004.
				BuildingData _dataMedicalTent = DatabaseManager.BuildingDatabase.GetBuilding(result.info.areaID);
				DatabaseManager.BuildingDatabase.SetMedicalTentState(result.info);
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost,false,true);
				Message.instance.Send(2004,_dataMedicalTent);
				// isChangeMode is reset only on success. After an error it keeps its current
				// value.
				DatabaseManager.BuildingDatabase.isChangeMode = false;
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(2507)]
	public void BattleNumInfoRes(short messageId,byte[] data){
		BattleNumInfoRes result = UnitySocket.Deserialize<BattleNumInfoRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// Kept with the army's march counts (as 1408 keeps them): a hidden main screen shows them on Enable.
				DatabaseManager.ArmyDatabase.CheckUpIsBattle(result.cur, result.max);
				// The queue counts reach the main UI only when a view is registered. Otherwise
				// they stay in ArmyDatabase alone.
				if(DatabaseManager.BattleDatabase.mainUiView != null){
					DatabaseManager.BattleDatabase.mainUiView.SetQueueInfo(result.cur, result.max);
					UIManager.Instance.ReDraw();
				}
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(8763)]
	public void UserGetAreaFarmerRes(short messageId,byte[] data){
		UserGetAreaFarmerRes result = UnitySocket.Deserialize<UserGetAreaFarmerRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The area's farmer info goes straight to the view as its argument and is not
				// stored in any database.
				UIManager.Instance.ShowView("MaintainFarmerView",result.info);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(1400)]
	public void DeletePush(short messageId,byte[] data){
		DeletePush result = UnitySocket.Deserialize<DeletePush>(data);
		if(result != null){
			// A delete push goes through SetResourceData with the same false, true flags as costs,
			// and no result code is checked.
			DatabaseManager.PlayerDatabase.SetResourceData(result.data,false,true);
		}
	}

	[Packet(8311)]
	public void UserActivityRes(short messageId,byte[] data){
		UserActivityRes result = UnitySocket.Deserialize<UserActivityRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.ActivityDatabase.SetActicity(result.list);
				// If the list view is already showing, message 7001 is posted so it can refresh.
				// ShowView is called in both cases.
				if(UIManager.Instance.IsShowView("ActivityListView")){
					Message.instance.Send(7001);
				}
				UIManager.Instance.ShowView("ActivityListView");
			}else{
				ErrorCode(result.result.no);
			}
		}
	}
	[Packet(8312)]
	public void ActivityChangeRes(short messageId,byte[] data){
		ActivityChangeRes result = UnitySocket.Deserialize<ActivityChangeRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.ActivityDatabase.ActicityPush(result);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(8313)]
	public void ActivityInfoRes(short messageId,byte[] data){
		ActivityInfoRes result = UnitySocket.Deserialize<ActivityInfoRes>(data);
		if(result != null){
			if(result.result.no == 0){
				DatabaseManager.SixdayDatabase.SetSixDayInfo(result);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(8314)]
	public void ActivityReceiveRewardRes(short messageId,byte[] data){
		ActivityReceiveRewardRes result = UnitySocket.Deserialize<ActivityReceiveRewardRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The reward is applied once, by SetRewardInfo below.
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"));
				DatabaseManager.SixdayDatabase.SetRewardInfo(result);
				// After a claim the activity info is requested again by id, so fresh six-day data
				// can replace what SetRewardInfo changed.
				Client.Instance.ClientSender.ActivityInfoReq(result.id);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(8315)]
	public void ActivityStartCommandRes(short messageId,byte[] data){
		ActivityStartCommandRes result = UnitySocket.Deserialize<ActivityStartCommandRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// Only the activity id is passed, and SetEndTime works out the end time from it.
				DatabaseManager.SixdayDatabase.SetEndTime(result.id);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	//周日礼包
	[Packet(8316)]
	public void ActivityTaskRes(short messageId,byte[] data){
		ActivityTaskRes result = UnitySocket.Deserialize<ActivityTaskRes>(data);
		if(result != null){

            DatabaseManager.SixdayDatabase.sunday_score = result.aSorce;
			// The base task allowance is read from the parameter table as a string.
			// Convert.ToInt32 gives 0 for null and throws if the text is not a number.
			int buyNum = System.Convert.ToInt32(LanguageManager.Instance.GetParameter("initialAvailableActivityTaskNum"));
			DatabaseManager.SixdayDatabase.BuyNum=result.buyNum;
			// LastNum is the base allowance minus the tasks used beyond the bought ones. For
			// example, base 5, num 4 and buyNum 1 give 5 - (4 - 1) = 2.
			DatabaseManager.SixdayDatabase.LastNum = buyNum-(result.num-result.buyNum);
			DatabaseManager.SixdayDatabase.taskList = result.id_list;
			DatabaseManager.SixdayDatabase.ActivityAwardlist = result.receiveAward;
			// isAcceptAward is true whenever receiveAward has at least one entry, and false for an
			// empty list.
			if(result.receiveAward.Count > 0){
				DatabaseManager.SixdayDatabase.isAcceptAward = true;
			}else{
				DatabaseManager.SixdayDatabase.isAcceptAward = false;
			}

			// Only status 1 enables operating. Any other value, including 0, disables it.
			DatabaseManager.SixdayDatabase.isCanOperate = result.status == 1? true:false;
            // Both branches store taskid into accept_id. Only isAccept differs: it is true for a
            // positive id and false for zero or a negative id.
            if (result.taskid > 0)
            {
                DatabaseManager.SixdayDatabase.isAccept = true;
                DatabaseManager.SixdayDatabase.accept_id = result.taskid;
            }
            else
            {
                DatabaseManager.SixdayDatabase.isAccept = false;
                DatabaseManager.SixdayDatabase.accept_id = result.taskid;
            }
            //告诉界面根据进行判断 是 领取周日礼包界面  还是周日活动界面
            if (result.openstatus == 1)//开启状态  周日活动界面
            {
				DatabaseManager.SixdayDatabase.isCanReward = false;
				// If the Sunday view is already open, message 7127 refreshes it instead of opening
				// it a second time.
				if(UIManager.Instance.IsShowView("Alliance_Sunday")){
					Message.instance.Send(7127);
				}else{
					UIManager.Instance.ShowView("Alliance_Sunday");
				}
              
            }
            else//领奖界面
            {
                // A player with no alliance id still gets the reward view after the
                // NotJoinAlliance alert, because the alert does not return early.
                if (string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
                {
					UIManager.AlertView(LanguageManager.Instance.GetLanguage("NotJoinAlliance"));
                }
				// isCanReward is true only on this branch. The open-event branch clears it.
				DatabaseManager.SixdayDatabase.isCanReward = true;
                UIManager.Instance.ShowView("AllianceSundayRewardView");
            }
		}
	}

	[Packet(8322)]
	public void ActivityTaskHandlerRes(short messageId,byte[] data){
		ActivityTaskHandlerRes result = UnitySocket.Deserialize<ActivityTaskHandlerRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The accepted task id is stored first, and then the task list and the main-screen
				// summary are requested again. activityId here is the value that
				// ActivityMainShowRes last stored.
				DatabaseManager.SixdayDatabase.accept_id = result.tid;
				Client.Instance.ClientSender.ActivityTaskReq(DatabaseManager.SixdayDatabase.activityId);
				Client.Instance.ClientSender.ActivityMainShowReq();
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

   [Packet(8318)]
	public void ActivityMyTaskRes(short messageId,byte[] data){
		ActivityMyTaskRes result = UnitySocket.Deserialize<ActivityMyTaskRes>(data);
		if(result != null){
			UIManager.Instance.ShowView("Alliance_MySunday",result);
		}
	}

	[Packet(8317)]
	public void ActivityAcceptRes(short messageId,byte[] data){
		ActivityAcceptRes result = UnitySocket.Deserialize<ActivityAcceptRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// Accepting sets both BuyNum and LastNum to the returned buyNum. This replaces the
				// LastNum formula from ActivityTaskRes until that packet arrives again.
				DatabaseManager.SixdayDatabase.BuyNum = result.buyNum;
				DatabaseManager.SixdayDatabase.LastNum=result.buyNum;
				DatabaseManager.PlayerDatabase.SetResourceData(result.cost,false,true);
				Message.instance.Send(7127);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}


	[Packet(8320)]
	public void ActivityReceiveAwardRes(short messageId,byte[] data){
		ActivityReceiveAwardRes result = UnitySocket.Deserialize<ActivityReceiveAwardRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The reward is added and isAcceptAward is set directly, the same flag that
				// ActivityTaskRes derives from receiveAward, before message 7130 is posted.
				DatabaseManager.PlayerDatabase.SetResourceData(result.add,true,true);
				DatabaseManager.SixdayDatabase.isAcceptAward = true;
				UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"));
				Message.instance.Send(7130);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

	[Packet(8321)]
	public void ActivityRankRes(short messageId,byte[] data){
		ActivityRankRes result = UnitySocket.Deserialize<ActivityRankRes>(data);
		if(result != null){
			UIManager.Instance.ShowView("AllianceSundayRankView",result);
		}
	}

	[Packet(8323)]
	public void ActivityMainShowRes(short messageId,byte[] data){
        ActivityMainShowRes result = UnitySocket.Deserialize<ActivityMainShowRes>(data);
        // The main-screen activity is marked open only on code zero. On any other code, info is
        // cleared to null and no ErrorCode alert is raised.
        if (result.result.no == 0)
        {
            DatabaseManager.ActivityDatabase.MainisOpen = true;
            DatabaseManager.ActivityDatabase.info = result;
            // The task and activity ids stored here are the ones that ActivityTaskHandlerRes later
            // uses when it requests the task list.
            DatabaseManager.SixdayDatabase.accept_id = result.taskID;
            DatabaseManager.SixdayDatabase.activityId = result.activityID;

            Message.instance.Send(7128);
        }
        else {
            DatabaseManager.ActivityDatabase.MainisOpen = false;
            DatabaseManager.ActivityDatabase.info = null;
        }
 	}

	[Packet(8920)]
	public void LordUpLevelRewardRes(short messageId,byte[] data){
		LordUpLevelRewardRes result = UnitySocket.Deserialize<LordUpLevelRewardRes>(data);
		if(result != null){
			if(result.result.no == 0){
				// The reward resources are added before the new level and experience are set.
				DatabaseManager.PlayerDatabase.SetResourceData(result.add,true,true);
				DatabaseManager.PlayerDatabase.SetLevelExp(result.level,result.exp);
			}else{
				ErrorCode(result.result.no);
			}
		}
	}

    #region 训练军队系统
    [Packet(8930)]
    public void TrainLegionInfoRes(short messageId, byte[] data)
    {
        TrainLegionInfoRes result = UnitySocket.Deserialize<TrainLegionInfoRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
				// The legion view is shown first, and message 7139 is posted after ShowView has
				// run.
				UIManager.Instance.ShowView ("KonoeArmyView");
                Message.instance.Send(7139);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    [Packet(8931)]
    public void SetTrainLegionSoldiersRes(short messageId, byte[] data)
    {
        SetTrainLegionSoldiersRes result = UnitySocket.Deserialize<SetTrainLegionSoldiersRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("KonoeSetArmySuc"));
                // On success the selection view is hidden and the army view is shown again. The
                // returned change then goes to GobackBattle with false.
                UIManager.Instance.HideView("KonoeSelectArmyView");
				UIManager.Instance.ShowView ("KonoeArmyView");
                Message.instance.Send(7139);
				DatabaseManager.ArmyDatabase.GobackBattle(result.change, false);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    [Packet(8932)]
    public void SetTrainLegionSateRes(short messageId, byte[] data)
    {
        SetTrainLegionSateRes result = UnitySocket.Deserialize<SetTrainLegionSateRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SetQueueTip1"));
                // Message 7138 is posted after the success alert.
                Message.instance.Send(7138);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    [Packet(8933)]
    public void PushTrainLegionInfo(short messageId, byte[] data)
    {
        PushTrainLegionInfo result = UnitySocket.Deserialize<PushTrainLegionInfo>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                // The pushed legion info replaces the stored trained army whenever its code is
                // zero.
                DatabaseManager.ArmyDatabase.SetKonoeArmy(result.legionInfo);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }
    #endregion

     #region 远征异世界
    [Packet(8940)]
    public void CreateCrossDoorRes(short messageId, byte[] data)
    {
        CreateCrossDoorRes result = UnitySocket.Deserialize<CreateCrossDoorRes>(data);
        // Code 2207000 is only logged as waiting, with no alert. Every other non-zero code goes to
        // ErrorCode.
        if (result.result.no == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("BuildSrossSuccessTip"));
			Debuger.Log("----------------->  部署成功");
        }
        else if(result.result.no == 2207000)
        {
			Debuger.Log("----------8940-------> 等待中。。。。。");
        }else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(8941)]
    public void UserCrossDoorInfoRes(short messageId, byte[] data)
    {
        UserCrossDoorInfoRes result = UnitySocket.Deserialize<UserCrossDoorInfoRes>(data);
		if (result.result.no == 0) {
			// On success the door info is stored and its cost is deducted with the false, true
			// cost flags.
			DatabaseManager.PlayerDatabase.SetCrossDoorInfo (result);
			DatabaseManager.PlayerDatabase.SetResourceData (result.cost, false, true);
		} else if (result.result.no == 2207000) {
			Debuger.Log ("--------8941---------> 等待中。。。。。");
		} else {
			ErrorCode (result.result.no);
		}
    }

    [Packet(8950)]
    public void CrossGoForBattleRes(short messageId, byte[] data)
    {
        CrossGoForBattleRes result = UnitySocket.Deserialize<CrossGoForBattleRes>(data);
		// A successful reply needs no action here. Only failures are reported.
		if (result.result.no == 0) {
		} else {
			ErrorCode (result.result.no);
		}
    }

	[Packet(8324)]
	public void ActivityCrossRankRes(short messageId, byte[] data)
	{
		ActivityCrossRankRes result = UnitySocket.Deserialize<ActivityCrossRankRes>(data);
		if (result.result.no == 0) {
			// The rank response is passed whole to PVPSelfRankView as its argument.
			UIManager.Instance.ShowView("PVPSelfRankView",result);
		} else {
			ErrorCode (result.result.no);
		}
	}

	[Packet(8325)]
	public void ActivityCrossHistoryRankRes(short messageId, byte[] data)
	{
		ActivityCrossHistoryRankRes result = UnitySocket.Deserialize<ActivityCrossHistoryRankRes>(data);
		if (result.result.no == 0) {
			// History ranks are posted as message 7152 instead of opening a view, so an already
			// open screen receives them.
			Message.instance.Send(7152,result.ranks);
		} else {
			ErrorCode (result.result.no);		
		}
	}

	[Packet(7114)]
	public void SearchUserByBattleRes(short messageId, byte[] data)
	{
		SearchUserByBattleRes result = UnitySocket.Deserialize<SearchUserByBattleRes>(data);
		if (result.result.no == 0) {
			// Message 2008 carries JumpType.MapPos and the found user's x and y, so the map can
			// jump to that position.
			Message.instance.Send(2008,JumpType.MapPos,result.user_x,result.user_y);
		} else {
			ErrorCode (result.result.no);				
		}
	}

	[Packet(2529)]
	public void WarReportBattleDetailResp(short messageId, byte[] data)
	{
		WarReportBattleDetailResp result = UnitySocket.Deserialize<WarReportBattleDetailResp>(data);
		if (result.result.no == 0) {
			// The full battle detail response is handed to WarinfoProcessView.
			UIManager.Instance.ShowView ("WarinfoProcessView",result);	
		} else {
			ErrorCode (result.result.no);					
		}
	}
     #endregion
	[Packet(8960)]
	public void MapMonsterRefreshRes(short messageId,byte[] data){
		MapMonsterRefreshRes result = UnitySocket.Deserialize<MapMonsterRefreshRes>(data);
		if(result.result.no == 0){
			// The monster refresh time is stored per type from nexttime.
			DatabaseManager.MapDatabase.SetMonsterTime(result.type,result.nexttime);
		}else{
			ErrorCode(result.result.no);
		}
	}
}
