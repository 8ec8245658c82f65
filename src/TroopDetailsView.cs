/*
 * Shows a full-screen summary of the army: totals, idle, hurt and garrison counts, march queue
 * use, siege machines, idle troops and marching armies. Enable subscribes to message 9035 and
 * sends an army status query. Each reply first disposes the pooled items from the previous reply,
 * then ShowInfo rebuilds everything. Three formation buttons light up when their saved formation
 * has soldiers. Clicking one stores its number in queqeId and opens SetTroopView. Dormancy
 * unsubscribes and disposes the pooled items.
 */
using Dragon;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗详情界面
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class TroopDetailsView : View, IMessage
{

    private List<ArmyItem> idleArmyList = new List<ArmyItem>();   //空闲的部队
    private List<TroopDetailsItem> battleArmyList = new List<TroopDetailsItem>();    //出征的部队 
    private List<ArmyItem> idleSiegeList = new List<ArmyItem>();   //空闲的部队

    #region UI
    private UILabel mLabArmyCount;
    private UILabel mLabIdleArmyCount;
    private UILabel mLabHurtArmyCount;
    private UILabel mLabTroopQueue;
    /// <summary>
    /// Formation buttons Btn_Set1..Btn_Set3. OnClickSet reads the digit from the button's name.
    /// </summary>
    private UISprite[] mBtnSets = new UISprite[3];
    private UILabel mLabIdleArmyCount2;

    private GameObject idleArmysGo;
    private UIGrid ArmysInfoGo;
    private UIScrollView ArmysIdleSc;
    private Transform SiegeInfoGo;

    private GameObject noneIdleGo;
    //新加攻城器械UI
    private UILabel mSiegeAllNum;
    private UILabel mSiegeIdelNum;
    private UILabel Lab_NoneSiege;

    private GameObject GoOutBtn;

    private UILabel idleArmyNum;           //城主军
    private UILabel stayArmyNum;           //驻防部队

    private UILabel mLabStay;
    private UILabel mLabStayValue;

    private UIScrollView mScroll;
    private UITable mTable;
    #endregion
    /// <summary>
    /// Cached in Start and used by SortArmy and OnClickSet.
    /// </summary>
    private ArmyDatabase database;

    protected override void Start()
    {
        database = DatabaseManager.ArmyDatabase;

        GameObject go = GetChild("Top/Btn_Back");
        UIEventListener.Get(go).onClick = OnClickBack;

        go = GetChild("Bottom/Btn_EnterMap");
        UIEventListener.Get(go).onClick = OnClickEnterMap;
        UILabel lab = go.GetComponentInChildren<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BtnEnterMap");

        lab = GetChild("Top/Spr_Title/Lab_Title").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("BattleDetailsTitle");

        lab = GetChild("Top/ArmyState/Lab_ArmyCount").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("AllArmy");

        lab = GetChild("Top/ArmyState/Lab_IdleArmy").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("IdleArmy");

        lab = GetChild("Top/ArmyState/Lab_HurtArmy").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("HurtArmy");

        lab = GetChild("Top/ArmyState/Lab_TroopQueue").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("TroopQueue");

        lab = GetChild("Top/Lab_NoneIdleArmy").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("NoneIdleArmy");
        noneIdleGo = lab.gameObject;

        lab = GetChild("Top/SetTroops/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("SetQueue");
        //新添加攻城器械控件名字
        mSiegeAllNum = GetChild("Top/Siege/Lab_All").GetComponent<UILabel>();
        mSiegeIdelNum = GetChild("Top/Siege/Lab_Other").GetComponent<UILabel>();
        Lab_NoneSiege = GetChild("Top/Siege/Lab_NoneSiege").GetComponent<UILabel>();
        //城主部队和驻防部队
        idleArmyNum = GetChild("Top/IdleArmys/Lab_IdleArmy").GetComponent<UILabel>();
        stayArmyNum = GetChild("Top/IdleArmys/Lab_Stay").GetComponent<UILabel>();


        // Button names must keep the Btn_Set prefix followed by one digit, because OnClickSet
        // parses the eighth character.
        for (int i = 0; i < 3; i++)
        {
            mBtnSets[i] = GetChild("Top/SetTroops/Btn_Set" + (i + 1)).GetComponent<UISprite>();
            UIEventListener.Get(mBtnSets[i].gameObject).onClick = OnClickSet;
        }

        mLabArmyCount = GetChild("Top/ArmyState/Value_ArmyCount").GetComponent<UILabel>();
        mLabIdleArmyCount = GetChild("Top/ArmyState/Value_IdleArmy").GetComponent<UILabel>();
        mLabHurtArmyCount = GetChild("Top/ArmyState/Value_HurtArmy").GetComponent<UILabel>();
        mLabTroopQueue = GetChild("Top/ArmyState/Value_TroopQueue").GetComponent<UILabel>();
        idleArmysGo = GetChild("Top/IdleArmys");
        ArmysInfoGo = GetChild("Top/IdleArmys/ArmyInfo/Grid").GetComponent<UIGrid>();
        ArmysIdleSc = GetChild("Top/IdleArmys/ArmyInfo").GetComponent<UIScrollView>();
        SiegeInfoGo = GetChild("Top/IdleArmys/ArmyInfoBG").transform;
        mScroll = GetChild("Top/Scroll View").GetComponent<UIScrollView>();
        mTable = mScroll.GetComponentInChildren<UITable>();

        GoOutBtn = GetChild("Bottom/Btn_GoOut").gameObject;

        UIEventListener.Get(GoOutBtn).onClick = GoOutCallBack;
        UILabel GoOutLab = GetChild("Bottom/Btn_GoOut/Lable").GetComponent<UILabel>();
        GoOutLab.text = LanguageManager.Instance.GetLanguage("GoOutArmy");
    }

    private void GoOutCallBack(GameObject go)
    {
        UIManager.Instance.ShowView("GoOutView");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(9035, this);
        //测试连接更新
        Client.Instance.ClientSender.SendQueryArmyStatus();
        SetBtnState();
    }

    protected override void Adaptive()
    {
        UIPanel panel = mScroll.gameObject.GetComponent<UIPanel>();
        // The extra device height is split equally above and below. For a device 198 units taller
        // than the design, the panel's center moves by -99 and its height grows by 198. Integer
        // division rounds odd differences toward zero.
        int cutHeight = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0, -cutHeight / 2, panel.width, panel.height + cutHeight);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9035, this);
        // Returns all pooled items so the next opening starts empty.
        Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 9035:
                {
                    // Clearing first keeps repeated replies from stacking items.
                    Clear();
                    ShowInfo((Dragon.QueryArmyStatusRes)data[0]);
                }
                break;
        }
    }

    private void SetBtnState()
    {
        List<Dragon.Soldier> list = null;
        bool isActive = false;
        for (int i = 0; i < 3; i++)
        {
            // Formations are numbered 1 to 3. A button uses the lit sprite only when its formation
            // has at least one soldier.
            list = DatabaseManager.ArmyDatabase.GetFormation(i + 1);
            isActive = list != null && list.Count > 0 ? true : false;
            mBtnSets[i].spriteName = isActive ? "biandui_light" : "biandui";
        }
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="body"></param>
    private void ShowInfo(Dragon.QueryArmyStatusRes body)
    {
        //部队数量
        mLabArmyCount.text = MathUtil.SetDiamondNum(body.all);
        //空闲部队数量
        mLabIdleArmyCount.text = MathUtil.SetDiamondNum(body.idle);
        // The lord's troops are the sum of soldier_num over guards_soldier.
        idleArmyNum.text = LanguageManager.Instance.GetLanguage("TroopkonoeArmyBtn") + ":" + MathUtil.SetDiamondNum(SetKonoeArmyNum(body.guards_soldier));
        //受伤部队数量
        mLabHurtArmyCount.text = MathUtil.SetDiamondNum(body.damaged);
        //驻防部队
        int num = 0;
        for (int i = 0; i < body.wallarmy.Count; i++)
        {
            num += body.wallarmy[i].soldier_num;
        }
        stayArmyNum.text = LanguageManager.Instance.GetLanguage("WallStay") + ":" + MathUtil.SetDiamondNum(num);
        //队列数量
        mLabTroopQueue.text = string.Format("{0}/{1}", body.march_num, body.march_all);
        //攻城器械
        int num1 = body.all_machines_num;
        mSiegeAllNum.text = string.Format(LanguageManager.Instance.GetLanguage("SiegeAllNum"), num1);
        mSiegeIdelNum.text = string.Format(LanguageManager.Instance.GetLanguage("SIegeIdelNum"), body.idle_machines_num);
        Lab_NoneSiege.text = LanguageManager.Instance.GetLanguage("NoNeSiege");
        // The no-siege notice is shown only when the total machine count is zero or less.
        Lab_NoneSiege.gameObject.SetActive(num1 <= 0);
        //空闲部队
        ShowIdleArmy(body.idle, body.idle_army);
        //出征部队
        ShowBattleArmy(body.march);
    }
    /// <summary>
    /// 做出来后总的数量
    /// </summary>
    /// <param name="army"></param>
    /// <returns></returns>
    private int SetKonoeArmyNum(List<Dragon.Soldier> army)
    {
        int a = 0;
        for (int i = 0; i < army.Count; i++)
        {
            a += army[i].soldier_num;
        }
        return a;
    }
    /// <summary>
    /// 显示空闲的部队信息
    /// </summary>
    /// <param name="idleNum"></param>
    /// <param name="idleArmys"></param>
    private void ShowIdleArmy(int idleNum, List<Dragon.Soldier> idleArmys)
    {
        
        // The none-idle notice depends on the server's idle total, not on how many items are
        // created below.
        noneIdleGo.SetActive(idleNum <= 0);

        // Sorts in place first, so both the grid and the siege row follow SortArmy's order.
        idleArmys.Sort(SortArmy);
        for (int i = 0; i < idleArmys.Count; i++)
        {
            // Ids below 300 with a positive count go to the scrolling grid.
            if (idleArmys[i].soldier_num > 0 && idleArmys[i].soldier_id < 300)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "ArmyItem", ArmysInfoGo.transform);
                ArmyItem item = new ArmyItem(go);
                item.SetData(idleArmys[i]);
                idleArmyList.Add(item);
            }

            // Ids above 300 with a positive count, and id 401 whatever its count, go to the siege
            // row.
            if ((idleArmys[i].soldier_num > 0 && idleArmys[i].soldier_id > 300) || (idleArmys[i].soldier_id==401))
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "ArmyItem", SiegeInfoGo);
                ArmyItem item = new ArmyItem(go);
                item.SetData(idleArmys[i]);
                idleSiegeList.Add(item);
            }
            
        }
        ArmysInfoGo.Reposition();
        ArmysIdleSc.ResetPosition();

        for (int i = 0; i < idleSiegeList.Count; i++)
        {
            // Siege items are placed by hand, 118 units apart from x = -239. The third one (i = 2)
            // sits at x = -3, y = -193.
            idleSiegeList[i].transform.localPosition = new Vector3(-239 + 118 * (i), -193, 0);
        }
    }

    /// <summary>
    /// 是否是陷阱单独排序
    /// </summary>
    /// <param name="a1"></param>
    /// <param name="a2"></param>
    /// <returns></returns>
    private int SortArmy(Dragon.Soldier a1, Dragon.Soldier a2)
    {
        // The soldier type gives the first ordering, ascending. A difference in class then
        // overrides it: the higher class sorts first. Ids above 300 get class -1. For example, a
        // class 3 soldier sorts before a class 1 soldier whatever their types, and two soldiers of
        // the same class sort by ascending type.
        int res = 0;
        int a1Class = database.GetArmyClass(a1.soldier_id);
        int a2Class = database.GetArmyClass(a2.soldier_id);
        int a1Type = database.GetArmyType(a1.soldier_id);
        int a2Type = database.GetArmyType(a2.soldier_id);
        if (a1.soldier_id > 300)
        {
            a1Class = -1;
        }

        if (a2.soldier_id > 300)
        {
            a2Class = -1;
        }

        if (a1Type > a2Type)
        {
            res = 1;
        }
        else if (a1Type < a2Type)
        {
            res = -1;
        }
        else
        {
            res = 0;
        }

        //陷阱在最后
        if (a1Class > a2Class)
        {
            res = -1;
        } else if (a1Class < a2Class)
        {
            res = 1;
        }

        return res;
    }

    /// <summary>
    /// 出征部队信息显示
    /// </summary>
    /// <param name="battleArmys"></param>
    private void ShowBattleArmy(List<Dragon.MarchArmyStatus> battleArmys)
    {
        for (int i = 0; i < battleArmys.Count; i++)
        {
            // Each march gets its own pooled row under the table. That row repositions the same
            // table whenever it is unfolded.
            GameObject go = PoolManager.Instance.GetAtPool("View", "TroopDetailsItem", mTable.transform);
            TroopDetailsItem item = new TroopDetailsItem(go);
            item.SetData(battleArmys[i], mTable);
            battleArmyList.Add(item);
        }
        mScroll.ResetPosition();
    }

    private void OnClickSet(GameObject go)
    {
        // The button's name is Btn_Set followed by a digit, and index 7 is that digit, so
        // "Btn_Set2" gives 2.
        int id = int.Parse(go.name.Substring(7, 1));
        database.queqeId = id;

        UIManager.Instance.ShowView("SetTroopView");
    }
    private void OnClickEnterMap(GameObject go)
    {

        // Leaves the view by switching the game state to Map.
        GameMain.instance.fsm.State = GameState.Map;
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.ShowView("MainUIView");
    }

    private void Clear()
    {
        // Disposes idle troops, marching rows and siege items in turn, then empties each list, so
        // the lists only ever hold items from the current reply.
        for (int i = 0; i < idleArmyList.Count; i++)
        {
            idleArmyList[i].Dispose();
        }
        idleArmyList.Clear();
        for (int i = 0; i < battleArmyList.Count; i++)
        {
            battleArmyList[i].Dispose();
        }
        battleArmyList.Clear();
        //增加攻城器械的清空
        for (int i = 0; i < idleSiegeList.Count; i++)
        {
            idleSiegeList[i].Dispose();
        }
        idleSiegeList.Clear();
    }
}
