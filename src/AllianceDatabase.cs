/*
 * Keeps the client's alliance state between server responses: the player's alliance data, pending
 * invites, help eligibility per type, and gift boxes. The invite handlers RequestInviteRes,
 * AcceptInviteRes, RefuseInviteRes and RefuseInviteList edit InviteList and then call SetPoint.
 * SetPoint pushes the remaining invite count to the track-point database and broadcasts message
 * 9012. SetHelp fills helpDic per type, RemoveHelp drops single ids and IsHelp reads it. Both
 * SetGiftInfo overloads replace or prune GiftList, rebuild deteleList, and then broadcast message
 * 7111.
 */
using System.Collections.Generic;
using Dragon;

public class AllianceDatabase
{
    public bool isScOpenAlView;
    public Dictionary<int, AllianceFlagConfig> AllianceFlagConfig;
    private Dictionary<int, List<int>> helpDic;
    public int curFlagId;
    public bool isOpenAllianceView;
    public List<AllianceInvite> InviteList;
    public List<AllianceNewsInfo> ApplyList;
    public string allianceInviteView;
    private List<MsgAllianceBoxInfo> GiftList;
    private List<MsgAllianceBoxInfo> deteleList;
    public byte[] allianceBuildKey;
    public bool isOpenWealView;
    public bool isOpenAllBuildingView;

    /// <summary>
    /// Defaults to true; SetIsOpen is the only writer, and isOpenCall exposes it read-only.
    /// </summary>
    private bool _IsOpenCall = true;
    public bool isOpenCall { get { return _IsOpenCall; } }
    public void SetIsOpen(bool open) { _IsOpenCall = open; }

    public AllianceDatabase()
    {
        // Loaded once at construction; getFlagIdx scans this map.
        AllianceFlagConfig = ConfigManager.Instance.GetConfigs<AllianceFlagConfig>();
        helpDic = new Dictionary<int, List<int>>();
        InviteList = new List<AllianceInvite>();
        ApplyList = new List<AllianceNewsInfo>();
        GiftList = new List<MsgAllianceBoxInfo>();
        deteleList = new List<MsgAllianceBoxInfo>();
    }
    public GetAllianceResponse MyAllianceData { get; set; }
    public List<AllianceHelpInfo> AllianceHelpInfo { get; set; }
    public AllianceHelpInfo CurrentHelpInfo { get; set; }
    public List<AllianceInfo> SearchAllianceData { get; set; }
    public void Clear()
    {
        InviteList.Clear();
        ApplyList.Clear();
    }

    /// <summary>
    /// Finds the local player's position by matching uid in MyAllianceData's member list. It
    /// returns 0 when there is no alliance data, and -1 after logging when the data lacks the
    /// player's own entry.
    /// </summary>
    public int getMyAlliancePosition()
    {
        if(MyAllianceData != null)
        {
            foreach (AllianceMemberInfo memberInfo in MyAllianceData.info.member_info)
            {
                if (memberInfo.uid == DatabaseManager.PlayerDatabase.Player.uid)
                {
                    return memberInfo.position;
                }
            }
        }
        else
            return 0;
        Debuger.Log("错误数据，自己的联盟中没有自己的信息");
        return -1;
    }
    /// <summary>
    /// Reuses one list per type and refills it with the build ids from data, so earlier ids for
    /// that type are dropped. An empty data list leaves the type registered but empty, which makes
    /// IsHelp true for every id of that type.
    /// </summary>
    public void SetHelp(int type, List<allianceHelp> data)
    {
        List<int> list;
        if (!helpDic.TryGetValue(type, out list))
        {
            list = new List<int>();
            helpDic.Add(type, list);
        }

        list.Clear();
        for (int i = 0, len = data.Count; i < len; i++)
        {
            list.Add(data[i].buildid);
        }
    }
    /// <summary>
    /// type 1建造  2科技
    /// </summary>
    /// <param name="type"></param>
    /// <param name="id"></param>
    public void RemoveHelp(int type, int id)
    {
        List<int> list;
        if (helpDic.TryGetValue(type, out list))
        {
            for (int i = 0, len = list.Count; i < len; i++)
            {
                if (list[i] == id)
                {
                    list.RemoveAt(i);
                    break;
                }
            }
        }
    }
        /// <summary>
        /// 判断是否可以帮助
        /// </summary>
        /// <param name="type">1 建筑  2 科技</param>
        /// <param name="id"></param>
        /// <returns></returns>
    public bool IsHelp(int type, int id)
    {
        List<int> list;
        if (helpDic.TryGetValue(type, out list))
        {
            return list.IndexOf(id) == -1;
        }
        return false;
    }

    //联盟帮助加速
    public void AllianceHelpUp(AlliancehelpUpInfo data)
    {
        // Type 1 rebuilds the build-queue entry for the cell from the payload, taking its end time
        // from lastTime. Type 2 updates an army technology using endtime. Any other type is
        // ignored.
        if (data.type == 1)
        {
            BuildQueueData temdata = new BuildQueueData();
            temdata.areaId = data.cell_id;
            temdata.buildingId = data.target_id;
            temdata.endTime = data.lastTime;
            temdata.startTime = data.startTime;
            temdata.needTime = data.needtime;
            temdata.buildngtype = (eBuildingState)data.queuestatus;
            DatabaseManager.BuildQueueDatabase.SetQueue(data.cell_id, temdata);
        }
        else if (data.type == 2)
            DatabaseManager.TechnologyDatabase.UpdateTechnology(data.target_id, 2, data.endtime, data.startTime, data.needtime,TechnologyType.Army);
    }

    //获得盟员数量
    public int GetAlliMemberNum()
    {
        // MyAllianceData must be set before this is called; a null value makes the member access
        // throw.
        return MyAllianceData.info.member_info.Count;
    }

    //人族工会堡垒限制数
    public int getCreateLimitLevel() {
        // int.Parse throws FormatException when the parameter text is not an integer; the same
        // holds for the parameter getters below.
        string value = LanguageManager.Instance.GetParameter("buildGuildCastleLevel");
        return int.Parse(value);
    }

    //人族工会创建花费晶石
    public int getCreateConsum() {
        string value = LanguageManager.Instance.GetParameter("buildGuildPrice"); 
        return int.Parse(value);
    }

    //入盟奖励配置次数
    public int getJoinReward(){
        string value = LanguageManager.Instance.GetParameter("joinGuildReward"); 
        return  int.Parse(value);
    }

    public int getFreeCreateLimit(){
        string value = LanguageManager.Instance.GetParameter("freeBuildGuildCastleLevel"); 
        return int.Parse(value);
    }

    /// <summary>
    /// Scans linearly for the first config whose icon equals flag and returns that config's id, or
    /// -1 when none matches.
    /// </summary>
    public int getFlagIdx(int flag){
        foreach (KeyValuePair<int, AllianceFlagConfig> kvp in AllianceFlagConfig)
        {
            if (kvp.Value.icon == flag) { 
                return kvp.Value.id;
            }
        }
        return -1;
    }

    public void CheckOpenView()
    {
        // One-shot flag: the view opens once and the flag resets, so later calls do nothing until
        // the flag is set again.
        if (this.isOpenAllianceView == true)
        {
            this.isOpenAllianceView = false;
            UIManager.Instance.ShowView("AllianceView");
        }
    }
    public List<AllianceInvite> GetInviteList() 
    {
        return InviteList;
    }
    public string GetInviteAlliName()
    {
        // Returns the name of the last invite. After RequestInviteRes sorts ascending by xt, this
        // is the invite with the largest xt.
        int count = InviteList.Count;
       if(InviteList != null && count > 0)
        {
            return GameUtils.BytesToString(InviteList[count - 1].aname);
        }
        return string.Empty;
    }

    // 获取请求邀请列表返回值
    public void RequestInviteRes(List<AllianceInvite> invites)
    {
        // Keeps the caller's list object itself and sorts it in place.
        InviteList = invites;
        this.InviteList.Sort(new System.Comparison<AllianceInvite>(SortByTime));

        SetPoint();
    }

    // 接受邀请返回
    public void AcceptInviteRes(string aid)
    {
        // Opens the alliance view, closes the invite view, refreshes military data and requests
        // alliance build bonuses before pruning the accepted invite.
        UIManager.Instance.ShowView<AllianceView>("AllianceView");
        UIManager.Instance.HideView("InfoAlliInviteView");

        DatabaseManager.MilitaryDatabase.RefrshMilitary();  // 加入联盟时，刷新一次军队信息
        Client.Instance.ClientSender.AllianceBuildPlusReq();

        // Ids are compared as strings decoded from bytes; only the first matching invite is
        // removed.
        for (int i = 0; i < InviteList.Count; i++)
        {
            if (GameUtils.BytesToString(InviteList[i].aid) == aid)
            {
                InviteList.Remove(InviteList[i]);
                break;
            }
        }

        SetPoint();
    }

    // 拒绝邀请返回
    public void RefuseInviteRes(string aid)
    {
        for (int i = 0; i < InviteList.Count; i++ )
        {
            if (GameUtils.BytesToString(InviteList[i].aid) == aid)
            {
                InviteList.Remove(InviteList[i]);
                break;
            }
        }
        SetPoint();
    }

    public void RefuseInviteList(List<byte[]> List)
    {
        // Removes every invite whose aid matches any id in List. i is stepped back after each
        // removal so that the element shifted into slot i is still checked.
        for (int i = 0; i < InviteList.Count; i++)
        {
            for (int j = 0; j < List.Count; j++)
            {
                if (GameUtils.BytesToString(InviteList[i].aid) == GameUtils.BytesToString(List[j]))
                {
                    InviteList.Remove(InviteList[i]);
                    i--;
                    break;
                }
            }
        }
        SetPoint();
    }

    void SetPoint(){
        // Sets the invite track point to the remaining invite count; every invite handler above
        // ends by calling this.
        DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceInvite, InviteList.Count, 0);
        Message.instance.Send(9012);
    }

    /// <summary>
    /// Orders invites ascending by xt; equal xt compare as 0.
    /// </summary>
    int SortByTime(AllianceInvite invite1, AllianceInvite invite2)
    {
        if (invite1.xt > invite2.xt)
            return 1;
        if (invite1.xt < invite2.xt)
            return -1;
        return 0;
    }
    public void SendRefreshAllianceDonate()
    {
        if (UIManager.Instance.IsShowView("AllianceDonateView"))
        {
            Client.Instance.ClientSender.ContributeRankReq();
        }
    }
    public void SetGiftInfo(List<MsgAllianceBoxInfo> list)
    {
        // Keeps the caller's list as GiftList, then rebuilds the status-1 subset before
        // broadcasting 7111.
        GiftList = list;
        SetDeleteInfo();
        Message.instance.Send(7111);
    }
    //刷新列表删除的宝箱
    public void SetGiftInfo(List<long> uuidlist)
    {
        // Uses the same removal pattern as RefuseInviteList: boxes are matched by uuid, and i
        // steps back after each removal.
        for (int i = 0; i < GiftList.Count; i++)
        {
            for (int j = 0; j < uuidlist.Count; j++)
            {
                if (GiftList[i].uuid == uuidlist[j])
                {
                    GiftList.Remove(GiftList[i]);
                    i--;
                    break;
                }
            }
        }
        SetDeleteInfo();
        Message.instance.Send(7111);
    }
    public List<MsgAllianceBoxInfo> GetGiftInfo()
    {
        return GiftList;
    }
    public void SetDeleteInfo()
    {
        // Rebuilt from scratch on each call, so deteleList holds exactly the GiftList boxes that
        // have status 1 at that moment.
        deteleList.Clear();
        for (int i = 0; i < GiftList.Count; i++)
        {
            if(GiftList[i].status == 1)
            {
                deteleList.Add(GiftList[i]);
            }
        }
    }
    public List<MsgAllianceBoxInfo> GetdeteleInfo()
    {
        return deteleList;
    }
}
