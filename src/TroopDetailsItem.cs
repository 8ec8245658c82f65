/*
 * Shows one collapsible row in the troop list for a single marching army: its coordinates, its
 * troop count and a localized state. SetData must be called before anything else, because ShowInfo
 * and SetUnfoldState read march, armys and mTable. Clicking the unfold button toggles a panel of
 * pooled FiveArmyDetailItem entries, one per army class. After each toggle the shared UITable is
 * repositioned so that rows below move. Dispose clears those entries and returns the row to the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;


public class TroopDetailsItem
{
    /// <summary>
    /// Detail entries made by ShowArmyInfo. Clear empties this list, so unfolding again does not
    /// stack duplicates.
    /// </summary>
    private List<FiveArmyDetailItem> armyList = new List<FiveArmyDetailItem>();      //建筑部队 

    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    #region ui
    private GameObject mBtnUnfold;
    private Transform mSprArrow;
    private UILabel mLabTroopState;
    private UILabel mLabCrood;
    private UILabel mLabNum;
    private UILabel siegeNumLabel;

    private GameObject armyInfoGo;
    #endregion

    private bool isUnfold = false;                                             //是否已展开

    private UITable mTable;
    /// <summary>
    /// Set by SetData. armys is the soldier list of this march.
    /// </summary>
    private Dragon.MarchArmyStatus march;
    private List<Dragon.Soldier> armys;

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    private int index;

    #region 父窗口
    public TroopDetailsItem(GameObject go)
    {
        this.gameObject = go;
        this.transform = gameObject.transform;

        mBtnUnfold = transform.Find("Btn_Unfold").gameObject;
        mSprArrow = transform.Find("Spr_Arrow").transform;
        mLabCrood = transform.Find("Lab_Crood").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_ArmyNum").GetComponent<UILabel>();
        mLabTroopState = transform.Find("Lab_State").GetComponent<UILabel>();
        siegeNumLabel = transform.Find("ArmyInfo/Lab_Other").GetComponent<UILabel>();

        armyInfoGo = transform.Find("ArmyInfo").gameObject;

        UIEventListener.Get(mBtnUnfold).onClick = OnClickUnfold;
    }
    #endregion

    #region 显示
    public void SetData(Dragon.MarchArmyStatus march, UITable table)
    {
        this.march = march;
        this.mTable = table;
        armys = march.soldier;
        ShowInfo();
    }

    private void ShowInfo()
    {
        mLabCrood.text = string.Format("X:{0},Y:{1}", march.pos.x, march.pos.y);
        mLabNum.text = string.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("MapOperateDetails"), MathUtil.SetDiamondNum(GetArmysNum()));
        mLabTroopState.text = GetTroopState();
        siegeNumLabel.text = string.Empty;
        // Each new SetData also collapses the row, which clears any detail entries left from the
        // previous march.
        SetUnfoldState(isUnfold = false);
    }
    //数量是300以下不包括300
    private int GetArmysNum()
    {
        // Adds soldier_num for ids below 300 only. For ids 101 (500), 205 (300) and 401 (1) the
        // result is 800.
        int a = 0;

        for (int i = 0; i < armys.Count; i++)
        {
            if (armys[i].soldier_id < 300)
            {
                a += armys[i].soldier_num;
            }
        }
        return a;
    }
    //300号以上
    private int GetSiegeNum()
    {
        // Id 401 counts as one unit while GetRecoveTime(1030401) is false and adds nothing while
        // it is true. Every other id of 300 or more adds its full soldier_num.
        int a = 0;
        for (int i = 0; i < armys.Count; i++)
        {

            if (armys[i].soldier_id == 401 && !DatabaseManager.SiegeDataBase.GetRecoveTime(1030401))
            {
                a += 1;
            }
            else if (armys[i].soldier_id == 401 && DatabaseManager.SiegeDataBase.GetRecoveTime(1030401))
            {
            }
            else if (armys[i].soldier_id >= 300)
            {
                a += armys[i].soldier_num;
            }
        }


        return a;
    }

    //部队当前状态
    private string GetTroopState()
    {
        string toopState = string.Empty;
        // Several march types share a label. Types 41/42, 101 to 103 and any unknown type all show
        // the MapOperateAttack text.
        switch (march.type)
        {
            case 3:
            case 4:
                toopState = LanguageManager.Instance.GetLanguage("Kill");           //击杀
                break;
            case 5:
            case 6:
            case 7:
                toopState = LanguageManager.Instance.GetLanguage("Collect");        //采集资源
                break;
            case 21:
            case 22:
                toopState = LanguageManager.Instance.GetLanguage("Reinforce");      //驻防
                break;
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
            case 36:
                toopState = LanguageManager.Instance.GetLanguage("Mass");          //联盟战争
                break;
            case 41:
            case 42:
                toopState = LanguageManager.Instance.GetLanguage("MapOperateAttack");    //攻打建筑
                break;
            case 66:
            case 67:
                toopState = LanguageManager.Instance.GetLanguage("ResourceTransport");    //资源运输
                break;
            case 101:          //攻打野蛮人
            case 102:          //攻打守卫点
            case 103:
                toopState = LanguageManager.Instance.GetLanguage("MapOperateAttack");    //攻打建筑
                break;
            default:
                toopState = LanguageManager.Instance.GetLanguage("MapOperateAttack");    //攻打建筑
                break;
        }
        return toopState;
    }
    #endregion

    #region 事件
    private void OnClickUnfold(GameObject go)
    {
        isUnfold = !isUnfold;
        SetUnfoldState(isUnfold);
    }
    #endregion

    #region 状态管理
    private void SetUnfoldState(bool isUnfold)
    {
        // The arrow turns -90 degrees on Z when the row is open and returns to zero when it is
        // closed.
        mSprArrow.localEulerAngles = isUnfold ? new Vector3(0f, 0f, -90f) : Vector3.zero;
        armyInfoGo.SetActive(isUnfold);
        if (isUnfold)
        {
            ShowArmyInfo();
        }
        else
        {
            Clear();
        }
        // The row's height has just changed, so the table is laid out again to move the rows below
        // it.
        mTable.Reposition();
    }

    private void ShowArmyInfo()
    {
        // Entry j is placed at y = -20 + (-140 * j). The third group (j = 2) sits at y = -300.
        int y = -20;
        int height = -140;
        int x = 0;
        Dictionary<int, List<Dragon.Soldier>> dic = new Dictionary<int, List<Dragon.Soldier>>();

        foreach (Dragon.Soldier sol in armys)
        {
            List<Dragon.Soldier> temp;
            ArmyConfig ac = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)sol.soldier_id);
            int type = DatabaseManager.ArmyDatabase.GetArmyClass(ac.armyType);
            // Army types above 300 are grouped under key -1, apart from the ordinary classes.
            if (ac.armyType > 300)
            {
                type = -1;
            }
            if (dic.TryGetValue(type, out temp))
            {
                temp.Add(sol);
            }
            else
            {
                temp = new List<Dragon.Soldier>();
                temp.Add(sol);
            }
            dic[type] = temp;
        }

        int j = 0;

        // Walks from the highest class down to -1, so the strongest class is listed first and the
        // group above 300 comes last. Only classes that have soldiers use a slot, so j stays
        // contiguous.
        for (int i = DatabaseManager.ArmyDatabase.maxArmyClass; i >= -1; i--)
        {
            List<Dragon.Soldier> tempArmy;
            if (dic.TryGetValue(i, out tempArmy) && tempArmy.Count > 0)
            {
                GameObject InfoItem = PoolManager.Instance.GetAtPool("View", "FiveArmyDetailItem", armyInfoGo.transform);
                FiveArmyDetailItem faItem = new FiveArmyDetailItem(InfoItem);
                InfoItem.transform.localPosition = new Vector3(x, y + height * j, 0);
                faItem.SetData(tempArmy);
                j += 1;
                armyList.Add(faItem);
            }
        }
    }

    private void Clear()
    {
        // Each entry clears itself before the list is emptied.
        if (armyList.Count > 0)
        {
            for (int i = 0; i < armyList.Count; i++)
            {
                armyList[i].Clear();
            }
            armyList.Clear();
        }
    }

    public void Dispose()
    {
        Clear();
        PoolManager.Instance.AddToPool("TroopDetailsItem", gameObject);
    }

    #endregion
}
