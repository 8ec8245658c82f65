/*
 * Lets the player pick how many idle troops and siege units to disband, then sends that choice to
 * the server. Enable sorts the idle armies, binds each eligible one to a pooled row owned by a
 * BattleItem, and computes the totals maxArmyNum and maxSiegeNum. Each row's slider, plus and
 * minus buttons, and number input change only that row's count. They cap increases by what remains
 * of the view's total, then call OnChange to re-sum the chosen counts and refresh the labels.
 * Confirming the dialog builds the soldier list, hands it to ArmyDatabase.GotoBattle and sends a
 * disband request. Dormancy returns every row to the pool.
 */
using UnityEngine;
using LitJson;
using Dragon;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class GoOutView : View
{
    UILabel allArmyNumLabel;
    UILabel ChangeArmyNumLabel;
    UILabel allSiegeNumLabel;
    UILabel ChangeSiegeNumLabel;
    UILabel title;
    UILabel GoOutlabel;
    GameObject BackBtn;
    GameObject HelpBtn;
    GameObject GoOutBtn;
    GameObject msgObj;
    UIScrollView armyScroll;
    UIGrid armyGrid;
    UIPanel armyPanel;
    List<BattleItem> battleItems;
    int maxArmyNum;
    int maxSiegeNum;
    int nowArmyNum;
    int nowSiegeNum;
    /// <summary>
    /// Sum of Number over every idle army, zero counts and siege included. It is used only to show
    /// the "nothing to disband" message.
    /// </summary>
    int all=0;

    protected override void Enable(params object[] data)
    {
        // Both totals are rebuilt from scratch on each Enable because the idle armies may have
        // changed while the view was hidden.
        int maxArmy = 0;
        maxSiegeNum = 0;
        all = 0;
        List <ArmyData> datas = DatabaseManager.ArmyDatabase.GetIdleArmys();
        datas.Sort(SortArmy);
        for (int i = 0; i < datas.Count; i++) {
            all += datas[i].Number;
            // Only armies with a positive count get a row, and SiegeWeaponCommon never does. Entry
            // i of the sorted list uses battleItems[i], so a skipped entry leaves its BattleItem
            // unbound with null data, which counts as zero.
            if (datas[i].Number > 0 && datas[i].ArmyType != eArmyType.SiegeWeaponCommon)
            {
                SetBattleItem(datas[i], battleItems[i]);
            }
            // Blowing, StoneThrower, SiegeTower and SiegeWeaponCommon count as siege, and every
            // other type adds its Number to the army total. SiegeWeaponCommon adds 1 per entry
            // whatever its Number. For example, 30 infantry, 2 stone throwers and one
            // SiegeWeaponCommon entry of 5 give maxArmyNum 30 and maxSiegeNum 3.
            if (datas[i].ArmyType != eArmyType.Blowing && datas[i].ArmyType != eArmyType.StoneThrower && 
                datas[i].ArmyType != eArmyType.SiegeWeaponCommon && datas[i].ArmyType != eArmyType.SiegeTower) {
                maxArmy += datas[i].Number;
            } else {
                if (datas[i].ArmyType == eArmyType.SiegeWeaponCommon) {
                    maxSiegeNum ++;
                } else {
                    maxSiegeNum += datas[i].Number;                    
                }
            }
        }
        maxArmyNum = maxArmy;
        // The grid and scroll are reset after the rows are added so that the new children are laid
        // out from the top.
        armyGrid.Reposition();
        armyScroll.ResetPosition();
        msgObj.SetActive(all <= 0); 
        // SetItem left every bound row at zero, so this call shows the totals with both chosen
        // sums at 0.
        OnChange();

        // The button is red when anything can be disbanded and grey otherwise. GoOutCallBack
        // checks the same sum, so the grey button does nothing.
        GoOutBtn.GetComponent<UISprite>().spriteName = maxArmyNum + maxSiegeNum> 0 ? "Btn_red" : "Btn_gray";
    } 


    /// <summary>
    /// Sort comparator in which a higher army class comes first and, within equal classes, a lower
    /// army type comes first.
    /// </summary>
    int SortArmy(ArmyData a1,ArmyData a2)
    {
        int result = 0;
        int a1class = DatabaseManager.ArmyDatabase.GetArmyClass((int)a1.ArmyType);
        int a2class = DatabaseManager.ArmyDatabase.GetArmyClass((int)a2.ArmyType);
        int a1type = DatabaseManager.ArmyDatabase.GetArmyType((int)a1.ArmyType);
        int a2type = DatabaseManager.ArmyDatabase.GetArmyType((int)a2.ArmyType);
        // Any ArmyType code above 300 is given class -1, so it sorts after entries with a higher
        // class.
        if (((int)a1.ArmyType) > 300)
        {
            a1class = -1;
        }
        if (((int)a2.ArmyType) > 300)
        {
            a2class = -1;
        }

        if (a1type > a2type)
        {
            result = 1;
        }
        else if (a1type < a2type)
        {
            result = -1;
        }
        else
        {
            result = 0;
        }

        // The class comparison runs after the type comparison and overrides it, so the type only
        // decides between equal classes. For example, class 2 type 5 comes before class 1 type 1.
        if (a1class > a2class)
        {
            result = -1;
        }
        else if (a1class < a2class)
        {
            result = 1;
        }
        return result;
    }

    protected override void Start()
    {
        msgObj = GetChild("Center/MsgLab");
        UILabel msgLab = msgObj.GetComponent<UILabel>();
        msgLab.text = LanguageManager.Instance.GetLanguage("GoOutTip");
        GoOutlabel = GetChild("Bottom/GoOutBtn/Label").GetComponent<UILabel>();
        GoOutlabel.text = LanguageManager.Instance.GetLanguage("DeleteDragon");
        armyPanel = GetChild("Top/ArmyScroll").GetComponent<UIPanel>();
        armyScroll = GetChild("Top/ArmyScroll").GetComponent<UIScrollView>();
        armyGrid = GetChild("Top/ArmyScroll/ArmyGrid").GetComponent<UIGrid>();
        title = GetChild("Top/Title").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("GoOutArmy");
        allArmyNumLabel = GetChild("Top/AllArmyNum").GetComponent<UILabel>();
        ChangeArmyNumLabel = GetChild("Top/ChangeArmyNum").GetComponent<UILabel>();
        allSiegeNumLabel = GetChild("Top/AllSiegeNum").GetComponent<UILabel>();
        ChangeSiegeNumLabel = GetChild("Top/ChangeSiegeNum").GetComponent<UILabel>();
        BackBtn = GetChild("Top/BackBtn").gameObject;
        UIEventListener.Get(BackBtn).onClick = BackCallBack;
        HelpBtn = GetChild("Top/Btn_Help").gameObject;
        GoOutBtn = GetChild("Bottom/GoOutBtn").gameObject;
        UIEventListener.Get(HelpBtn).onClick = HelpCallBack;
        UIEventListener.Get(GoOutBtn).onClick = GoOutCallBack;
        battleItems = new List<BattleItem>();
        // 24 BattleItems are created once and reused by every Enable, which indexes them by
        // position in the sorted idle list.
        for (int i = 0; i < 24; i++)
        {
            battleItems.Add(new BattleItem(this));
        }
    }

    protected override void Dormancy()
    {
        // The rows go back to the pool before the base Dormancy runs.
        RemoveBattleItem();
        base.Dormancy();
    }

    void GoOutCallBack(GameObject go)
    {
        if (maxArmyNum + maxSiegeNum > 0)
        {
            string changeMsg = LanguageManager.Instance.GetLanguage("GoOutTipMsg");
            // Only the OK choice (callback) disbands; the cancel choice calls callback1, which is
            // empty.
            UIManager.Dialog(string.Empty, changeMsg, LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21"), callback1, LanguageManager.Instance.GetLanguage("OK"), callback, true);
        }
    }

    void callback()
    {
        // GetArmyList fills and returns DatabaseManager.BattleDatabase.battleSoldiers itself, so
        // GotoBattle receives that shared list, and the request below is built from the same
        // entries.
        List<BattleSoldier> battleSoldiers = GetArmyList();
        List<Soldier> soldiers = new List<Soldier>();
        for (int i = 0; i < battleSoldiers.Count; i++) {
            // Each chosen entry becomes a Soldier with the army type as soldier_id and the chosen
            // count as soldier_num.
            Dragon.Soldier soldier = new Dragon.Soldier ();
            soldier.soldier_id = battleSoldiers[i].armyType;
            soldier.soldier_num = battleSoldiers [i].armyNum;
            soldiers.Add (soldier);
        }
        DatabaseManager.ArmyDatabase.GotoBattle(battleSoldiers);
        Client.Instance.ClientSender.UserDisbandSoldierReq (soldiers);
    }

    void callback1()
    {//取消
    }

    void HelpCallBack(GameObject go)
    {
        string title = LanguageManager.Instance.GetLanguage("HELP");
        string msg = LanguageManager.Instance.GetLanguage("GoOutHelp").Replace("<br>", "\n");
        UIManager.Instance.ShowView("SixDayHelpView", title, msg);
    }

    void BackCallBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    void SetBattleItem(ArmyData data, BattleItem item)
    {
        // The pooled row is fetched under armyGrid. The BattleItem binds it and resets its counts
        // before AddChild places it in the grid.
        GameObject battleItemObj = PoolManager.Instance.GetAtPool("View", "BattleItem", armyGrid.transform);
        Transform t = battleItemObj.transform;
        item.SetItem(battleItemObj, data);
        armyGrid.AddChild(t);
    }

    List<Dragon.BattleSoldier> GetArmyList()
    {
        List<Dragon.BattleSoldier> lst = DatabaseManager.BattleDatabase.battleSoldiers;
        // The shared list is cleared first, so nothing from an earlier confirm remains in it.
        lst.Clear();
        BattleItem item;
        int count = battleItems.Count;
        int num;
        for (int i = 0; i < count; i++)
        {
            item = battleItems[i];
            if (item.data != null)
            {
                num = item.GetArmyNum();
                Dragon.BattleSoldier battleSoldier;
                // Ordinary rows change only useNum and siege rows change only siegeNum, so a row
                // yields its army count when that is positive and otherwise falls back to its
                // siege count.
                if (num > 0)
                {
                    battleSoldier = new Dragon.BattleSoldier();
                    battleSoldier.armyType = item.data.config.armyType;
                    battleSoldier.armyID = item.data.config.id;
                    battleSoldier.armyNum = num;
                    lst.Add(battleSoldier);
                }
                else
                {
                    num = item.GetSiegeNum();
                    if (num > 0)
                    {
                        battleSoldier = new Dragon.BattleSoldier();
                        battleSoldier.armyType = item.data.config.armyType;
                        battleSoldier.armyID = item.data.config.id;
                        battleSoldier.armyNum = num;
                        lst.Add(battleSoldier);
                    }
                }
            }
        }
        return lst;
    }

    void RemoveBattleItem()
    {
        int count = battleItems.Count;
        for (int i = 0; i < count; i++)
        {
            battleItems[i].Clear();
        }
        // Asks the grid to lay out its children again now that the rows have been returned to the
        // pool.
        armyGrid.repositionNow = true;
    }

    /// <summary>
    /// Returns how many more ordinary units may still be chosen across all rows. For example, a
    /// maximum of 30 with 25 chosen gives 5, and the result is 0 once the total is reached.
    /// </summary>
    int GetAddNum()
    {
        if (nowArmyNum < maxArmyNum)
        {
            return maxArmyNum - nowArmyNum;
        }
        return 0;
    }

    /// <summary>
    /// Same rule as GetAddNum, applied to the siege totals.
    /// </summary>
    int GetSiegeAddNum()
    {
        if (nowSiegeNum < maxSiegeNum)
        {
            return maxSiegeNum - nowSiegeNum;
        }
        return 0;
    }

    /// <summary>
    /// Re-sums every BattleItem's counts, with unbound items adding 0. The four labels then fill
    /// their localized format strings with the totals and the chosen sums.
    /// </summary>
    void OnChange()
    {
        nowArmyNum = 0;
        nowSiegeNum = 0;
        BattleItem item;
        int count = battleItems.Count;
        int num = 0;
        int n = 0;
        int m = 0;
        for (int i = 0; i < count; i++)
        {
            item = battleItems[i];
            n = item.GetArmyNum();
            m = item.GetSiegeNum();
            nowArmyNum += n;
            nowSiegeNum += m;
        }
        allArmyNumLabel.text = string.Format(LanguageManager.Instance.GetLanguage("AllArmyNum"), maxArmyNum);
        ChangeArmyNumLabel.text = string.Format(LanguageManager.Instance.GetLanguage("ChangeArmyNum"), nowArmyNum);
        allSiegeNumLabel.text = string.Format(LanguageManager.Instance.GetLanguage("AllSiegeNum"), maxSiegeNum);
        ChangeSiegeNumLabel.text = string.Format(LanguageManager.Instance.GetLanguage("ChangeSiegeNum"), nowSiegeNum);
    }

    /// <summary>
    /// Owns one pooled row's widgets and the count chosen for its army. useNum is used for ordinary
    /// troops, and siegeNum for Blowing, StoneThrower and SiegeTower rows.
    /// </summary>
    private class BattleItem
    {
        public ArmyData data;
        GoOutView battleView;
        GameObject obj;
        UISlider progress;

        UISprite barBgSp;
        UIInput numInput;

        int useNum;
        int siegeNum;

        public BattleItem(GoOutView battleView)
        {
            this.battleView = battleView;
        }

        public void SetItem(GameObject obj, ArmyData data)
        {
            this.obj = obj;
            this.data = data;
            useNum = 0;
            siegeNum = 0;

            Transform t = obj.transform;
            UISprite icon = t.Find("IconBg/Icon").GetComponent<UISprite>();

            UISprite sp = t.GetComponent<UISprite>();
            // Blowing, StoneThrower and SiegeTower rows use the listkuang3 frame, and all other
            // rows use listkuang2.
            icon.spriteName = data.Icon;

            if (data != null)
            {
                if (data.ArmyType == eArmyType.Blowing || data.ArmyType == eArmyType.StoneThrower || data.ArmyType == eArmyType.SiegeTower)
                {
                    sp.spriteName = "Spr_listkuang3";
                }
                else
                {
                    sp.spriteName = "Spr_listkuang2";
                }
            }
            else
            {
                sp.spriteName = "Spr_listkuang2";
            }

            UILabel name = t.Find("Info").GetComponent<UILabel>();
            name.text = string.Format("[FFFFFF]{0}[-] [00FF00]Lv.{1}[-]", data.Name, data.config.level);
            progress = t.Find("Progress").GetComponent<UISlider>();
            UILabel tip = t.Find("Tip").GetComponent<UILabel>();

            barBgSp = t.Find("Progress/BarBg").GetComponent<UISprite>();
            // The bar background and slider start at zero so that a reused pooled row does not
            // show an old selection.
            barBgSp.width = 0;
            progress.value = 0;
            // Clear removes these same delegates before the row is pooled, so a reused row does
            // not call the handlers of an earlier BattleItem.
            EventDelegate.Add(progress.onChange, ProgressChange);

            numInput = t.Find("Num").GetComponent<UIInput>();
            EventDelegate.Add(numInput.onChange, NumChange);
            // progress.value is 0 at this point, so the input starts as "0".
            numInput.value = ((int)(progress.value * data.Number)).ToString();

            GameObject stopObj = t.Find("Stop").gameObject;
            progress.gameObject.SetActive(true);
            stopObj.gameObject.SetActive(false);
            tip.text = string.Empty;

            GameObject cutObj = t.Find("Progress/Subtract").gameObject;
            UIEventListener.Get(cutObj).onClick = SetCutUseNum;
            GameObject addObj = t.Find("Progress/Plus").gameObject;
            UIEventListener.Get(addObj).onClick = SetAddUseNum;
        }

        void SetAddUseNum(GameObject go)
        {
            // Only one of the two counts changes on any row, so their sum is that row's current
            // count. Plus and minus therefore step it by one unit.
            ResetSliderValue(useNum + siegeNum + 1);
        }

        void SetCutUseNum(GameObject go)
        {
            int num = useNum + siegeNum - 1;
            num = num < 0 ? 0 : num;
            ResetSliderValue(num);
        }

        /// <summary>
        /// Sets the slider to the count as a fraction of Number, for example 3 of 10 gives 0.3. A
        /// changed slider value fires ProgressChange, which applies the cap.
        /// </summary>
        void ResetSliderValue(int Num)
        {
            progress.value = (float)Num/ data.Number;
            numInput.value = Num.ToString();
        }

        public int GetArmyNum()
        {
            if (data != null)
            {
                return useNum;
            }
            return 0;
        }

        public int GetSiegeNum()
        {
            // A bound SiegeWeaponCommon row always counts as exactly one siege unit.
            if (data != null && data.ArmyType == eArmyType.SiegeWeaponCommon)
            {
                return 1;
            }
            return siegeNum;
        }

        /// <summary>
        /// Resets the counts even on unbound items. For bound items it also returns the row to the
        /// pool and detaches the handlers.
        /// </summary>
        public void Clear()
        {
            useNum = 0;
            siegeNum = 0;
            if (obj != null)
            {
                PoolManager.Instance.AddToPool("BattleItem", obj);

                if (progress != null)
                {
                    EventDelegate.Remove(progress.onChange, ProgressChange);
                    progress.value = 0;
                    progress = null;
                }
                barBgSp = null;
                if (numInput != null)
                {
                    EventDelegate.Remove(numInput.onChange, NumChange);
                    numInput.value = "0";
                    numInput = null;
                }

                obj = null;
                // Clearing data makes GetArmyNum report 0 until SetItem binds the item again.
                data = null;
            }
        }

        /// <summary>
        /// Turns the slider position into a count and caps any increase at what remains of the
        /// view's total. For example, with Number 20, useNum 4 and 3 remaining, dragging to 0.5
        /// rounds to 10. That is a change of 6, which is more than 3, so the slider is set to 7/20
        /// = 0.35 and useNum becomes 7.
        /// </summary>
        void ProgressChange()
        {
            if (data.ArmyType != eArmyType.Blowing && data.ArmyType != eArmyType.StoneThrower && data.ArmyType != eArmyType.SiegeTower) {
                int addNum = battleView.GetAddNum();
                int changeNum;
                changeNum = Mathf.RoundToInt(progress.value * data.Number) - useNum;
                if (changeNum > addNum)
                {
                    progress.value = (float)(addNum + useNum) / (float)data.Number;
                    useNum += addNum;
                }
                else
                {
                    useNum = Mathf.RoundToInt(progress.value * data.Number);
                }
                numInput.value = useNum.ToString();
            }
            else
            {
                int addNum = battleView.GetSiegeAddNum();
                int changeNum;
                changeNum = Mathf.RoundToInt(progress.value * data.Number) - siegeNum;
                if (changeNum > addNum) {
                    progress.value = (float)(addNum + siegeNum) / (float)data.Number;
                    siegeNum += addNum;
                }
                else {
                    siegeNum = Mathf.RoundToInt(progress.value * data.Number);
                    // Siege rows snap the slider to the exact whole-unit fraction.
                    progress.value = (float)siegeNum / (float)data.Number;
                }
                numInput.value = siegeNum.ToString();
            }
            // The bar is 320 pixels wide at full, so a value of 0.35 gives 112.
            barBgSp.width = (int)(progress.value * 320);
            // The view re-sums all rows so that the totals and the other rows' caps use the new
            // count.
            battleView.OnChange();
        }

        /// <summary>
        /// Clamps typed text to the range 0 to Number, and then to this row's count plus what
        /// remains. For example, typing 50 with Number 20 gives 20, and with useNum 4 and 3
        /// remaining gives 7. Text that fails to parse leaves num at 0, which resets the row.
        /// </summary>
        void NumChange()
        {
            if (data.ArmyType != eArmyType.Blowing && data.ArmyType != eArmyType.StoneThrower && data.ArmyType != eArmyType.SiegeTower)
            {
                int addNum = battleView.GetAddNum();
                int num;
                if (int.TryParse(numInput.value, out num))
                {
                    num = num < 0 ? 0 : num;
                    num = num > data.Number ? data.Number : num;
                    num = num > addNum + useNum ? addNum + useNum : num;
                }
                useNum = num;
                progress.value = (float)useNum / (float)data.Number;
                // Writing the value back replaces the typed text with the clamped number.
                numInput.value = useNum.ToString();
            }
            else
            {
                int addNum = battleView.GetSiegeAddNum();
                int num;
                if (int.TryParse(numInput.value, out num))
                {
                    num = num < 0 ? 0 : num;
                    num = num > data.Number ? data.Number : num;
                    num = num > addNum + siegeNum ? addNum + siegeNum : num;
                }
                siegeNum = num;
                progress.value = (float)siegeNum / (float)data.Number;
                numInput.value = siegeNum.ToString();
            }
        }
    }
}
