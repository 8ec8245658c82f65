/*
 * Full-screen view of one alliance building. It shows a header panel with guild, captain, level,
 * HP and remaining time, plus a scroll list of the building's marching troops, ending in a join
 * row. Enable subscribes to messages 9051 and 9052, starts a one-second timer and fills everything
 * from an AllianceBuildDesData. The timer ticks the header countdown and re-requests building
 * info, throttled to one request per 5 seconds after 9051 marks the data as changed. Dormancy
 * undoes the subscriptions and timer and resets all request state. The nested AlliBuildDestail
 * keeps the header's live HP and countdown and broadcasts the state change that row items pick up.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// 联盟建筑详情界面
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceBuildDestailView : View,IMessage
{
    AlliBuildDestail buildDestail;

    UILabel mLabTitle;
    UISprite mBtnDestory;

    bool isLeader;
    public bool isSelfBuild;
    ScrollController mScroll;
    UIPanel mPanel;
    List<ScrollData> scrollDataList;
    string gid;
    /// <summary>
    /// Handle of the repeating timer; -1 means none is running, which stops Enable from adding a
    /// second one.
    /// </summary>
    int timeId = -1;
    /// <summary>
    /// First visible scroll index saved before a refresh request, so the list can be restored after
    /// new data arrives; -1 means no restore.
    /// </summary>
    int index = -1;
    byte[] sBuildKey;
    /// <summary>
    /// Set by a 9051 message for this building; the timer turns it into a request at most every 5
    /// seconds.
    /// </summary>
    bool isDataChange;
    float lastReqTime = 0;

    protected override void Start ()
    {
        scrollDataList = new List<ScrollData>();
        mScroll = GetChild("Top/UIScrollView").GetComponent<ScrollController>();
        mPanel = mScroll.transform.GetComponent<UIPanel>();
        mScroll.AddPrefab("AllianceBuildDestailItem", ResourceManager.instance.GetABResource("View", "AllianceBuildDestailItem"));
        mScroll.AddPrefab("AllianceBuildJoinItem", ResourceManager.instance.GetABResource("View", "AllianceBuildJoinItem"));

        GameObject buildInfoGo = GetChild("Top/BuildDesGroup");
        buildDestail = new AlliBuildDestail(buildInfoGo);

        GameObject btn_back = GetChild("Top/Btn_Back");
        UIEventListener.Get(btn_back).onClick = OnClickBack;
        mBtnDestory = GetChild("Bottom/Btn_Destroy").GetComponent<UISprite>();
        UIEventListener.Get(mBtnDestory.gameObject).onClick = OnClickDestroy;
        mBtnDestory.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("BUILDINGDESTROY");

        mLabTitle = GetChild("Top/Lab_Title").GetComponent<UILabel>();
    }

    protected override void Adaptive ()
    {
        int currentHeight = GameMain.deviceHeight - GameMain.designHeight;
        // The panel grows by the difference between device and design heights and is re-centered
        // downward by half. A 800 high panel with 200 extra becomes 1000 high, centered at y =
        // -500.
        mPanel.SetRect(0, -(mPanel.height + currentHeight) * 0.5f, mPanel.width, mPanel.height + currentHeight);
        mScroll.SetParent(mScroll.gameObject);
    }

    public void RecvMsg (int cmd, params object[] data)
    {
        // 9051 only flags a change when its key matches this building, so updates for other
        // buildings are ignored.
        if(cmd == 9051 && GameUtils.BytesEquals(sBuildKey, (byte[])data[0]))
        {
            isDataChange = true;
        }
        else if (cmd == 9052)
        {
            // 9052 re-requests immediately without the 5 second throttle. data[0] selects the tip
            // text and data[1] is a key.
            AllianceBuildInfoReq();
            ArmyRecallTip((int)data[0], (byte[])data[1]);
        }
    }

    protected override void Enable (params object[] data)
    {
        Message.instance.Add(9051, this);
        Message.instance.Add(9052, this);
        // Enable can run again while the view stays open; the guard keeps a single timer.
        if (timeId == -1)
            timeId = TimerManager.instance.Add(TimerCallback, 1f, int.MaxValue);
        if (data.Length > 0)
            SetData((AllianceBuildDesData)data[0]);
    }

    private void TimerCallback (int value)
    {
        // Uses real time since startup. A flag raised 2 seconds after the last request waits until
        // more than 5 seconds have passed.
        if (isDataChange && Time.realtimeSinceStartup - lastReqTime > 5f)
            AllianceBuildInfoReq();
        if (buildDestail != null)
            buildDestail.TimerCallback(value);
    }

    void AllianceBuildInfoReq ()
    {
        // Saves the current scroll position and clears the flag before the request goes out, so
        // later change messages schedule a new one.
        index = mScroll.FirstIndex;
        isDataChange = false;
        lastReqTime = Time.realtimeSinceStartup;
        Client.Instance.ClientSender.AllianceBuildInfoReq(sBuildKey);
    }

    protected override void Dormancy ()
    {
        Message.instance.Remove(9051, this);
        Message.instance.Remove(9052, this);
        TimerManager.instance.Remove(timeId);
        // Clears and releases the header's data, so the header timer does nothing until SetData
        // runs again.
        buildDestail.Dispose();
        timeId = -1;
        index = -1;
        sBuildKey = null;
        isDataChange = false;
        lastReqTime = 0;
    }

    void SetData (AllianceBuildDesData data)
    {
        // The header data must be set first, because SetArmyInfo below reads its state string for
        // every row.
        buildDestail.SetData(data, this);
        sBuildKey = data.sBuildKey;
        string typeName = LanguageManager.Instance.GetLanguage(data.buildCfg.name.ToString());
        mLabTitle.text = string.Format(LanguageManager.Instance.GetLanguage("BuildDesTitle"), typeName);
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Alliance positions 1 and 2 are treated as leaders for recall and destroy rights.
        isLeader = (player.alliancePos == 1 || player.alliancePos == 2);
        isSelfBuild = (player.allianceId == data.sAllianceID);
        mBtnDestory.gameObject.SetActive(isSelfBuild);
        // Non-leaders still see the destroy button, in gray; clicking it only shows a tip.
        mBtnDestory.spriteName = isLeader ? "Btn_red" : "Btn_gray";
        SetArmyInfo(data.captainUser, data.userList, data.iIsHave);
    }

    void SetArmyInfo (Dragon.MarchUser captain, List<Dragon.MarchUser> userList, int iIsHave)
    {
        // The list is rebuilt from scratch on each SetData: captain first if present, then
        // members, then one join row. Each row gets the next index for its own scroll handling.
        mScroll.Clear(true);
        scrollDataList.Clear();
        AlliBuildArmyInfo armyInfo;
        ScrollData data;
        int idx = 0;
        int height = 0;
        string state = buildDestail.GetStateStr();
        if (captain != null)
        {
            armyInfo = new AlliBuildArmyInfo(captain, state, isLeader, isSelfBuild, iIsHave, sBuildKey, idx++);
            // Rows are 610 wide, and each is 10 taller than its info height.
            height = armyInfo.height + 10;
            data = new ScrollData("AllianceBuildDestailItem", 610, height, armyInfo, -305);
            scrollDataList.Add(data);
        }
        if (userList != null && userList.Count > 0)
        {
            for (int i = 0; i < userList.Count; i++)
            {
                armyInfo = new AlliBuildArmyInfo(userList[i], state, isLeader, isSelfBuild, iIsHave, sBuildKey, idx++);
                height = armyInfo.height + 10;
                data = new ScrollData("AllianceBuildDestailItem", 610, height, armyInfo, -305);
                scrollDataList.Add(data);
            }
        }
        // The join row is always appended, so the list is never empty even with no captain or
        // members.
        armyInfo = new AlliBuildArmyInfo(isSelfBuild, iIsHave, idx++, ConstructionType.Constructing, 0, 0);
        height = armyInfo.height + 10;
        scrollDataList.Add(new ScrollData("AllianceBuildJoinItem", 610, height, armyInfo, -305));
        mScroll.SetData(scrollDataList, true);
        if (index != -1)
        {
            // The saved index is clamped to the new list: index 5 with 4 rows moves to row 3.
            index = scrollDataList.Count > index ? index : scrollDataList.Count - 1;
            mScroll.MoveTo(mScroll.GetData(index), false, false, true);
        }
    }

    void ArmyRecallTip (int action, byte[] delKey)
    {
        // Action 1 shows the repatriate-success tip; any other value shows the recall-success tip.
        string tip = action == 1 ? LanguageManager.Instance.GetLanguage("AlliBuildArmyRepatriateSucceed") :
            LanguageManager.Instance.GetLanguage("AlliBuildArmyRecallSucceed");
        UIManager.AlertView(tip, 260);
    }

    void OnClickDestroy (GameObject go)
    {
        if (isLeader)
        {
            // Only after confirming does it send the delete request and return to the main UI,
            // without waiting for the reply.
            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DestoryAlliBuildConfirm"), null, () =>
            {
                Client.Instance.ClientSender.AllianceBuildDelReq(sBuildKey);
                OnClickBack(null);
            }, true);
        }
        else
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DestoryAlliBuildTip"), 260);
    }

    void OnClickBack (GameObject go)
    {
        UIManager.Instance.HideView("AllianceBuildDestailView");
        UIManager.Instance.ShowView("MainUIView");
    }

    /// <summary>
    /// Header panel for the building. It holds the current AllianceBuildDesData, derives live HP
    /// and remaining time from the server time on every tick, and stops ticking once the state
    /// becomes Stationing.
    /// </summary>
    class AlliBuildDestail
    {
        GameObject gameObject;

        Transform transform;

        UILabel mLabguildName;
        UILabel mLabCaptainName;
        UILabel mLabMemNum;
        UILabel mLabState;

        UISprite flagIcon;
        UILabel mLabLevel;
        UILabel mLabHp;
        UISlider mSlider;
        UISprite mSprHp;
        UILabel mLabValum;

        AllianceBuildDesData data;
        AllianceBuildDestailView view;

        public AlliBuildDestail(GameObject go)
        {
            gameObject = go;
            transform = gameObject.transform;
            mLabguildName = transform.Find("Label_guildName").GetComponent<UILabel>();
            mLabCaptainName = transform.Find("Label_captainName").GetComponent<UILabel>();
            mLabMemNum = transform.Find("Label_MemNum").GetComponent<UILabel>();
            flagIcon = transform.Find("BuildLevel").GetComponent<UISprite>();
            mLabLevel = transform.Find("BuildLevel/Lab_Level").GetComponent<UILabel>();
            mLabState = transform.Find("Label_state").GetComponent<UILabel>();
            mLabHp = transform.Find("Label_Hp").GetComponent<UILabel>();
            mSlider = transform.Find("Spr_ProgressBg").GetComponent<UISlider>();
            mSprHp = transform.Find("Spr_ProgressBar").GetComponent<UISprite>();
            mLabValum = transform.Find("ValumeInfo/Lab_Valume").GetComponent<UILabel>();
        }

        public void SetData (AllianceBuildDesData data, AllianceBuildDestailView view)
        {
            this.data = data;
            this.view = view;
            // An iIsHave of 0 hides the state and captain labels.
            mLabState.gameObject.SetActive(data.iIsHave != 0);
            mLabCaptainName.gameObject.SetActive(data.iIsHave != 0);
            mLabguildName.text = data.gfullname;
            if(data.captainUser != null)
            {
                string gName = GameUtils.BytesToString(data.captainUser.gname);
                string uName = GameUtils.BytesToString(data.captainUser.nickname);
                string name = string.IsNullOrEmpty(gName) ? uName : string.Format("({0}){1}", gName, uName);
                mLabCaptainName.text = string.Format(LanguageManager.Instance.GetLanguage("Captain"), name);
            }
            mLabMemNum.text = string.Format(LanguageManager.Instance.GetLanguage("ArmyNum"), data.armyNum);
            mLabValum.text = string.Format("{0}{1}/{2}", LanguageManager.Instance.GetLanguage("BuildValmue"),
                MathUtil.SetDiamondNum(data.currentVolume), MathUtil.SetDiamondNum(data.limitVolume));
            // A building still under construction shows level 0 instead of its configured level.
            int level = data.state == eAlliBuildState.Constructioning ? 0 : data.buildCfg.level;
            int flagId = data.flagId;
            flagIcon.spriteName = flagId.ToString();
            mLabLevel.text = string.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("LEVEL"), level);
            mSprHp.spriteName = (data.state == eAlliBuildState.Destroying) ? "Progress_red" : "Progress_blue";
            SetTimeAndHp();
        }

        /// <summary>
        /// Maps the building state to a localized label; unlisted states give an empty string.
        /// </summary>
        public string GetStateStr ()
        {
            switch (data.state)
            {
                case eAlliBuildState.Constructioning:
                    return LanguageManager.Instance.GetLanguage("Constructioning");
                case eAlliBuildState.Destroying:
                    return LanguageManager.Instance.GetLanguage("Destroying");
                case eAlliBuildState.Repairing:
                    return LanguageManager.Instance.GetLanguage("Repairing");
                case eAlliBuildState.LevelUping:
                    return LanguageManager.Instance.GetLanguage("AllianceTechUpdating");
                case eAlliBuildState.Stationing:
                    return LanguageManager.Instance.GetLanguage("MapBattleQueueAllianceBase");
                default:
                    return string.Empty;
            }
        }

        private void SetTimeAndHp ()
        {
            int sTime = DatabaseManager.SysTime;
            // HP is extrapolated linearly from beginHp at data.speed per second, falling while
            // destroying and rising otherwise. With beginHp 1000, speed 2.5 and 40 s elapsed, that
            // is 1100, or 900 when destroying. With no begin or end time, HP stays at beginHp and
            // no time remains.
            int passTime, currentHp, remTime = 0;
            if (data.beginTime > 0 || data.endTime > 0)
            {
                passTime = sTime - data.beginTime;
                currentHp = (data.state == eAlliBuildState.Destroying) ? data.beginHp - (int)(passTime * data.speed) : data.beginHp + (int)(passTime * data.speed);
                remTime = data.endTime - sTime;
            }
            else
            {
                currentHp = data.beginHp;
                remTime = 0;
            }
            // While time remains, the label shows the state plus a countdown formatted from
            // remTime.
            if (remTime > 0)
                mLabState.text = string.Format("{0}  {1}{2}", GetStateStr(), LanguageManager.Instance.GetLanguage("REMAINTIME"),
                    TimerUtil.SecondsToFormatTime(remTime));
            else if (data.state == eAlliBuildState.Destroying)
            {
                // A destroy timer that has run out closes the detail view and returns to the main
                // UI.
                UIManager.Instance.HideView("AllianceBuildDestailView");
                UIManager.Instance.ShowView("MainUIView");
            }
            else
            {
                // Any other finished timer switches to Stationing. It rewrites the header and
                // broadcasts 9053 so every subscribed row updates its state text. The timer skips
                // Stationing afterwards, so this happens once.
                data.state = eAlliBuildState.Stationing;
                string stateStr = GetStateStr();
                mLabState.text = stateStr;
                Message.instance.Send(9053, stateStr);
            }
            if (data != null)
            {
                mLabHp.text = string.Format("{0}{1}/{2}", LanguageManager.Instance.GetLanguage("BuildHp"),
                    MathUtil.SetDiamondNum(currentHp), MathUtil.SetDiamondNum(data.maxHp));
                // Float division gives the fraction for the bar; 1100 of 2000 HP fills it to 0.55.
                mSlider.value = (float)currentHp / data.maxHp;
            }
        }

        public void TimerCallback (int value)
        {
            if (data != null && data.state != eAlliBuildState.Stationing)
                SetTimeAndHp();
        }

        public void Dispose()
        {
            if (data != null)
            {
                // The data object is cleared as well as released, so it should not be used again
                // after the view goes dormant.
                data.Clear();
                data = null;
            }
            view = null;
        }
    }
}
