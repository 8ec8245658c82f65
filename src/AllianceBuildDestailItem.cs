/*
 * Drives one scrollable row in the alliance building detail list for a single marching player:
 * their head icon, name with guild tag, troop count and state. SetData takes an AlliBuildArmyInfo
 * from the owning view, fills the row and subscribes to message 9053 so the state text can be
 * updated later. The unfold button builds one FiveArmyDetailItem per army class from the player's
 * soldiers and resizes the row in the ScrollController. Clear collapses the row, returns those
 * sub-items and unsubscribes. The recall button sends either a self-recall or a building
 * army-return request.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary> 行军单位 </summary>
public class AllianceBuildDestailItem : ScrollItem,IMessage
{
    GameObject mSprIcon;
    Transform mBtnUnfold;
    UILabel mLabName;
    UILabel mLabNum;
    UILabel mLabState;
    List<FiveArmyDetailItem> armyList = new List<FiveArmyDetailItem>();
    Transform armyInfoGo;
    UIWidget armyInfoWidget;
    GameObject mBtnGetBack;
    UILabel lbl_Btn;
    /// <summary>
    /// True while the troop breakdown is expanded; toggled by the unfold button and reset to false
    /// in Clear.
    /// </summary>
    bool isUnfold;
    List<Dragon.BattleSoldier> armyDatas;
    ScrollData scrollData;
    /// <summary>
    /// Collapsed row height; unfoldHeight is computed but nothing here reads it.
    /// </summary>
    int height;
    int unfoldHeight;
    bool isMe;
    byte[] queueId;
    byte[] sBuildKey;
    int scrollIndex;
    /// <summary>
    /// Number of army-class groups laid out by the last unfold; it drives the panel height and each
    /// group's vertical offset.
    /// </summary>
    int num;

    void Awake ()
    {
        mSprIcon = transform.Find("Spr_Icon").gameObject;
        mBtnUnfold = transform.Find("Btn_Unfold");
        // The arrow starts unrotated to match the collapsed ArmyInfo panel hidden just below.
        mBtnUnfold.localEulerAngles = Vector3.zero;
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_num").GetComponent<UILabel>();
        mLabState = transform.Find("Lab_State").GetComponent<UILabel>();
        armyInfoGo = transform.Find("ArmyInfo");
        armyInfoGo.gameObject.SetActive(false);
        armyInfoWidget = armyInfoGo.GetComponent<UIWidget>();
        mBtnGetBack = transform.Find("ArmyInfo/Btn_GetBack").gameObject;
        lbl_Btn = transform.Find("ArmyInfo/Btn_GetBack/Label").GetComponent<UILabel>();

        UIEventListener.Get(mBtnUnfold.gameObject).onClick = OnClickUnfold;
        UIEventListener.Get(mBtnGetBack).onClick = OnClickGetBack;
    }

    public void RecvMsg (int cmd, params object[] data)
    {
        // Message 9053 carries the new state string as data[0]; the detail view broadcasts it when
        // a building's timer runs out.
        if (cmd == 9053)
        {
            mLabState.text = data[0].ToString();
        }
    }

    public override void SetData (ScrollData data)
    {
        scrollData = data;
        AlliBuildArmyInfo armyInfo = scrollData.data as AlliBuildArmyInfo;
        height = armyInfo.height;
        sBuildKey = armyInfo.sBuildKey;
        unfoldHeight = armyInfo.height + armyInfo.addHeight;
        isMe = armyInfo.isMe;
        scrollIndex = armyInfo.scrollIndex;
        SetUserInfo(armyInfo.user, armyInfo.armyCount, armyInfo.state);
        SetArmyInfo(armyInfo.isLeader, armyInfo.isMe, armyInfo.isSelfBuild, armyInfo.iIsHave);
        // Subscribing on every SetData is balanced by the Remove in Clear, which the scroll
        // controller calls when it recycles the row.
        Message.instance.Add(9053, this);
        gameObject.SetActive(true);
    }

    public override void Clear ()
    {
        // Only an expanded row has pooled sub-items and a changed size to undo, so collapsing is
        // skipped otherwise.
        if (armyInfoGo.gameObject.activeSelf)
        {
            armyInfoGo.gameObject.SetActive(false);
            mBtnUnfold.localEulerAngles = Vector3.zero;
            // isClear is true here, so SetSize scrolls toward the next row instead of to this one.
            SetSize(isUnfold = false, true);
            ClearItem();
        }
        Message.instance.Remove(9053, this);
        gameObject.SetActive(false);
    }

    void SetUserInfo (Dragon.MarchUser marchUser, int armyCount, string state)
    {
        queueId = marchUser.key;
        armyDatas = marchUser.soldier;
        GameUtils.SetHead(marchUser.icon, marchUser.uid, mSprIcon, 78);
        string uName = GameUtils.BytesToString(marchUser.nickname);
        string gName = GameUtils.BytesToString(marchUser.gname);
        // A non-empty guild name is shown as a prefix in parentheses, e.g. "(ABC)Name".
        mLabName.text = !string.IsNullOrEmpty(gName) ? string.Format("({0}){1}", gName, uName) : uName;
        mLabNum.text = string.Format(LanguageManager.Instance.GetLanguage("BattleDetailsNum"), armyCount);
        mLabState.text = state;
    }

    bool isShowBtn;
    int bgHeight;
    void SetArmyInfo (bool isLeader, bool isMe, bool isSelfBuild, int iIsHave)
    {
        // The recall button shows for the player's own march, or for a leader viewing their own
        // alliance's building when iIsHave is 1.
        isShowBtn = ((isLeader && isSelfBuild && iIsHave == 1) || isMe);
        mBtnGetBack.SetActive(isShowBtn);
        // Uses num from the most recent unfold, 150 per group plus 50 for the button;
        // SetUnfoldState recomputes this on expanding.
        bgHeight = isShowBtn ? 50 + num * 150 : num * 150;
        armyInfoWidget.height = bgHeight;
        if (isMe)
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("MapOperateRecall");
        else if (isLeader && isSelfBuild)
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("RepatriationTitle");
    }

    #region Unfold
    void OnClickUnfold (GameObject go)
    {
        SetUnfoldState(isUnfold = !isUnfold);
    }

    void SetUnfoldState (bool isUnfold)
    {
        mBtnUnfold.localEulerAngles = isUnfold ? new Vector3(0, 0, -90) : Vector3.zero;
        armyInfoGo.gameObject.SetActive(isUnfold);
        if (isUnfold)
        {
            int posY = 10;
            int offsetY = -135;
            int posX = 0;
            Dictionary<int, List<Dragon.BattleSoldier>> newData = new Dictionary<int, List<Dragon.BattleSoldier>>();
            // Soldiers are grouped by army class, except that any armyType above 300 goes into a
            // separate group keyed -1.
            foreach (var temp in armyDatas)
            {
                List<Dragon.BattleSoldier> list;
                int classType = DatabaseManager.ArmyDatabase.GetArmyClass(temp.armyType);
                if (temp.armyType > 300)
                    classType = -1;
                if (newData.TryGetValue(classType, out list))
                    list.Add(temp);
                else
                {
                    list = new List<Dragon.BattleSoldier>();
                    list.Add(temp);
                }
                newData[classType] = list;
            }
            num = 0;
            // Groups are placed from the highest class down to -1, so the -1 group always comes
            // last. Empty classes leave no gap.
            for (int i = DatabaseManager.ArmyDatabase.maxArmyClass; i >= -1; i--)
            {
                List<Dragon.BattleSoldier> tempList;
                if (newData.TryGetValue(i, out tempList) && tempList.Count > 0)
                {
                    GameObject armyObj = PoolManager.Instance.GetAtPool("View", "FiveArmyDetailItem", armyInfoGo);
                    FiveArmyDetailItem army = new FiveArmyDetailItem(armyObj);
                    armyObj.transform.localScale = Vector3.one * 0.9f;
                    // Each group sits 135 units below the last, starting at y = 10: the third
                    // group (num 2) lands at 10 - 270 = -260.
                    armyObj.transform.localPosition = new Vector3(posX, posY + offsetY * num, 0);
                    army.SetData(tempList);
                    num++;
                    armyList.Add(army);
                }
            }
            int btnHeight = isShowBtn ? 60 : 0;
            // 140 per group plus 60 when the button shows; two groups with the button give 2 * 140
            // + 60 = 340.
            bgHeight = num * 140 + btnHeight;
            armyInfoWidget.height = bgHeight;
            armyInfoWidget.ResizeCollider();
        }
        else
        {
            ClearItem();
        }
        SetSize(isUnfold);
    }

    /// <summary> 设置item高度 </summary>
    private void SetSize (bool isUnfold, bool isClear = false)
    {
        // An expanded row is the panel height plus 100 for the header, and every size gets 10 more
        // spacing. Two groups with the button give 340 + 100 + 10 = 450.
        int theSize = isUnfold ? bgHeight + 100 : height;
        theSize += 10;
        scrollCtl.SetSize(scrollData, theSize);
        if (!isClear)
            scrollCtl.MoveTo(scrollData, false, false, false);
        else if (scrollIndex < scrollCtl.LastIndex)
        {
            if (scrollCtl.IsRectFull())
                scrollCtl.MoveTo(scrollCtl.GetData(scrollIndex + 1), true);
            else
                scrollCtl.MoveTo(scrollIndex + 1, false);
        }
    }
    #endregion

    void OnClickGetBack (GameObject go)
    {
        if (isMe)
            Client.Instance.ClientSender.SendCallBackMarch(queueId);
        else
            Client.Instance.ClientSender.AllianceBuildArmyBackReq(sBuildKey, queueId);
    }

    void ClearItem ()
    {
        // Each sub-item's Clear runs before the slot is nulled, and then the list is emptied so
        // the next unfold starts from zero.
        for (int i = 0; i < armyList.Count; i++)
        {
            armyList[i].Clear();
            armyList[i] = null;
        }
        armyList.Clear();
    }
}
