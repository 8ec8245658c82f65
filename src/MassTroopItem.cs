/*
 * Pooled row showing one member's share of a gather: head icon, name, army count, siege count and
 * arrival state, plus a foldout listing troops by class. SetData stores the entry and its
 * position, and the row always starts folded. Unfolding groups the soldier details by class,
 * spawns pooled FiveArmyDetailItem children for each group and resizes the panel; folding releases
 * those children. The recall or repatriate button shows on non-first rows, for the captain or on
 * the local player's own row, and sends the request that matches that role. Every layout change
 * calls Reposition on the shared UITable.
 */
using UnityEngine;
using System.Collections.Generic;

// 队伍集结的item
public class MassTroopItem
{
    private AssistanceInfo info;        // 协防的文件
    private long uid;
    private UITable mTable;
    private GameObject mSprIcon;        // 头像
    private Transform mBtnUnfold;       // 箭头但是应该是旋转的那个小东西
    private UILabel mLabName;
    private UILabel mLabNum;
    private UILabel mLabSiege;          // 显示攻城机器的那行
    private UILabel mLabMassState;
    private Transform armyInfoGo;
    private UIWidget armyInfoWidget;
    private GameObject mBtnGetBack;
    private UILabel lbl_Btn;
    /// <summary>
    /// Holds the fold state between clicks; ShowInfo resets it to false on each SetData.
    /// </summary>
    private bool isUnfold = false;      // 这个item的状态
    private bool isCaptain;
    private byte[] massId;
    private int currentIndex;
    /// <summary>
    /// Rebuilt on every unfold, mapping army class to the soldier details in it. Siege units go
    /// under key -1.
    /// </summary>
    private Dictionary<int, List<SoldierDetail>> armyDic = new Dictionary<int, List<SoldierDetail>>();
    /// <summary>
    /// Detail children currently spawned. ClearSoldierShow empties this list, so folding or Dispose
    /// hands them back.
    /// </summary>
    private List<FiveArmyDetailItem> armyList = new List<FiveArmyDetailItem>();

    public MassTroopItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").gameObject;
        mBtnUnfold = transform.Find("Btn_Unfold");
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Name/Lab_num").GetComponent<UILabel>();
        mLabSiege = transform.Find("Lab_Name/Lab_Siege").GetComponent<UILabel>();
        mLabMassState = transform.Find("Lab_massState").GetComponent<UILabel>();
        armyInfoGo = transform.Find("ArmyInfo");
        armyInfoWidget = armyInfoGo.GetComponent<UIWidget>();
        mBtnGetBack = transform.Find("ArmyInfo/Btn_GetBack").gameObject;
        lbl_Btn = transform.Find("ArmyInfo/Btn_GetBack/Label").GetComponent<UILabel>();
        UIEventListener.Get(mBtnUnfold.gameObject).onClick = OnClickUnfold;
        UIEventListener.Get(mBtnGetBack).onClick = OnClickGetBack;
    }

    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    // set不同的数据给item
    public void SetData(bool isCaptain, UITable table, AssistanceInfo info, int index, byte[] massId)
    {
        // table is the parent list's UITable, kept so that fold changes can reposition the whole
        // list. Index 0 marks the first entry, which never gets the recall button.
        this.info = info;
        this.isCaptain = isCaptain;
        this.currentIndex = index;
        this.massId = massId;
        mTable = table;
        GameUtils.SetHead(info.iconId, info.uid, mSprIcon, 78);
        string playerName = info.playerName;
        if (info.gcName != string.Empty)
        {
            playerName = string.Format("({0}){1}", info.gcName, playerName);
        }
        mLabName.text = playerName;                                 // set名字  
        mLabNum.text = string.Format(LanguageManager.Instance.GetLanguage("BattleDetailsNum"), info.armyCount);
        // Only entries with siege units show the siege line. Otherwise the line is blanked, so a
        // reused pooled row keeps no old text.
        if (GetSiegeNum() > 0)
        {
            mLabSiege.text = string.Format("{0}{1}", LanguageManager.Instance.GetLanguage("SiegeNum"), GetSiegeNum());          //　 set攻城机器
        }
        else
        {
            mLabSiege.text = string.Empty;
        }
        SetAssistanceStyle(info.style, mLabMassState);              // set集结状态
        ShowInfo();
    }

    private int GetSiegeNum()
    {
        int num = 0;
        // Only the entry's first soldier list is read, both here and in SetUnfoldState.
        List<SoldierDetail> details = info.soldierList[0];
        for (int i = 0; i < details.Count; i++)
        {
            // An armyType above 300 counts as siege: details (type 101, 50) and (type 301, 3) give
            // 3.
            if (details[i].config.armyType > 300)
            {
                num += details[i].armyCount;
            }
        }
        return num;
    }

    // 一开始的时候调用，设置按钮并收起军队显示
    private void ShowInfo()
    {
        ShowArmy();
        // The assignment inside the call resets the field and folds the row, so every SetData
        // starts collapsed.
        SetUnfoldState(isUnfold = false);
    }
    
    /// <summary>
    /// 显示大军
    /// </summary>
    private void ShowArmy()
    {
        // Caches the local player's uid for IsMe, so IsMe only gives a useful answer after this
        // line has run.
        uid = DatabaseManager.PlayerDatabase.Player.uid;
        bool isShowBtn = false;
        // The first row returns before any labelling, so its button stays hidden whatever the
        // role.
        if (currentIndex == 0)
        {
            mBtnGetBack.SetActive(false);
            return;
        }
        if (isCaptain == true)
        {
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("RepatriationTitle");
        }
        else
        {
            lbl_Btn.text = LanguageManager.Instance.GetLanguage("MapOperateRecall");
        }
        
        // The captain sees the button on every other row to send members home. Other players see
        // it only on their own row, to recall their march.
        isShowBtn = isCaptain || IsMe(info.uid);

        mBtnGetBack.SetActive(isShowBtn);
    }
    
    /// <summary>
    /// 判断是否是自己
    /// </summary>
    /// <param name="uid">玩家uid</param>
    /// <returns></returns>
    private bool IsMe(long uid)
    {
        bool isSelf = false;
        // Compares against the uid cached in ShowArmy, not a fresh lookup.
        if (this.uid == uid)
        {
            isSelf = true;
        }
        return isSelf;
    }
    
    // 点开item显示的函数
    private void SetUnfoldState(bool isUnfold)
    {
        int offset1 = -30;
        int offset2 = -160;
        int px = 0;         
        int expendHeight = 170;
        armyInfoGo.gameObject.SetActive(isUnfold);
        // The arrow turns -90 degrees around z when open and resets when closed.
        mBtnUnfold.localEulerAngles = isUnfold ? new Vector3(0, 0, -90f) : Vector3.zero;
        if (isUnfold)
        {
            List<SoldierDetail> details = info.soldierList[0];
            armyDic.Clear();
            foreach (SoldierDetail detail in details)
            {
                int armyClass = DatabaseManager.ArmyDatabase.GetArmyClass(detail.config.armyType);
                // Siege units have their class replaced with -1, so they form one separate group.
                if (detail.config.armyType > 300)
                {
                    armyClass = -1;
                }
                List<SoldierDetail> armyDetails;
                if (armyDic.TryGetValue(armyClass, out armyDetails))
                {
                    armyDetails.Add(detail);
                }
                else
                {
                    armyDetails = new List<SoldierDetail>();
                    armyDetails.Add(detail);
                }
                // Writing back stores the list in the new-key case; for an existing key it
                // reassigns the same reference.
                armyDic[armyClass] = armyDetails;
            }

            // Panel height is 170 per group plus 75 when the recall button shows, so two groups
            // with the button give 415. The button's active state was already set by ShowArmy.
            int addHight = mBtnGetBack.activeSelf ? 75 : 0;
            armyInfoWidget.height = expendHeight * armyDic.Count + addHight;
            int count = 0;
            // Walking from maxArmyClass down to -1 lists the highest class first and the siege
            // group last.
            for (int i = DatabaseManager.ArmyDatabase.maxArmyClass; i >= -1; i--)
            {
                List<SoldierDetail> detailss;
                if (armyDic.TryGetValue(i, out detailss))
                {
                    if (detailss.Count > 0)
                    {
                        GameObject item = PoolManager.Instance.GetAtPool("View", "FiveArmyDetailItem", armyInfoGo);
                        FiveArmyDetailItem armyDetailItem = new FiveArmyDetailItem(item);
                        item.transform.localScale = Vector3.one * 0.9f;
                        // Children stack downward 160 apart starting at y -30 (first at -30,
                        // second at -190), scaled to 0.9.
                        item.transform.localPosition = new Vector3(px, offset1 + offset2 * count, 0);
                        armyDetailItem.SetData(detailss);
                        count++;
                        armyList.Add(armyDetailItem);
                    }
                }
            }
        }
        else
        {
            // Folding releases the spawned detail children.
            ClearSoldierShow();
        }
        // Repositioning the shared table moves the rows below to fit this row's new height.
        mTable.Reposition();
    }

    private int SortArmy(SoldierDetail a1, SoldierDetail a2)
    {
        int num = 0;
        int classType1 = DatabaseManager.ArmyDatabase.GetArmyClass(a1.config.armyType);
        int classType2 = DatabaseManager.ArmyDatabase.GetArmyClass(a2.config.armyType);
        int type1 = DatabaseManager.ArmyDatabase.GetArmyType(a1.config.armyType);
        int type2 = DatabaseManager.ArmyDatabase.GetArmyType(a2.config.armyType);
        if (a1.config.armyType > 300)
        {
            classType1 = -1;
        }
        if (a2.config.armyType > 300)
        {
            classType2 = -1;
        }
        if (type1 > type2)
        {
            num = 1;
        }
        else if (type1 < type2)
        {
            num = -1;
        }
        else
        {
            num = 0;
        }
        if (classType1 > classType2)
        {
            num = -1;
        }
        else if (classType1 < classType2)
        {
            num = 1;
        }
        return num;
    }

    private void OnClickUnfold(GameObject go)
    {
        isUnfold = !isUnfold;
        SetUnfoldState(isUnfold);
    }

    private void OnClickGetBack(GameObject go)
    {
        if (isCaptain == true)
        {
            // The captain's button sends the member home by gather id and queue id; a member's
            // button recalls their own march by queue id only.
            Client.Instance.ClientSender.RepatriateUserReq(massId, info.queueId);
        }
        else
        {
            Client.Instance.ClientSender.SendCallBackMarch(info.queueId);
        }
    }

    private void ClearSoldierShow()
    {
        for (int i = 0; i < armyList.Count; i++)
        {
            armyList[i].Clear();
            // Calls Clear on each child and then empties the list, so the next unfold starts from
            // none.
            armyList[i] = null;
        }
        armyList.Clear();
    }

    public void Dispose()
    {
        // Children are released before the row goes back to the pool under the MassTroopItem key,
        // the same key MassView fetches it with.
        ClearSoldierShow();
        PoolManager.Instance.AddToPool("MassTroopItem", gameObject);
    }

    private void SetAssistanceStyle(AssistanceStyle style, UILabel label)
    {
        // Colours use NGUI [RRGGBB]...[-] markup. Styles other than Arrived and Arriving leave the
        // label text untouched.
        switch (style)
        {
            //已经到达
            case AssistanceStyle.Arrived:
                label.text = string.Format("[FFFFFF]{0}[-]", LanguageManager.Instance.GetLanguage("AssistanceArrived"));
                break;
            //正在集结
            case AssistanceStyle.Arriving:
                label.text = string.Format("[521900]{0}[-]", LanguageManager.Instance.GetLanguage("AssistanceArriving"));
                break;
        }
    }
}
