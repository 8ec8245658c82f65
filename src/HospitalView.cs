/*
 * Shows the wounded soldiers of each kind from HospitalDatabase as pooled rows in orderTypeList
 * order, and runs a once-a-second timer that only updates the curing countdown while the view is
 * enabled. Refresh rebuilds the rows, totals and countdown whenever DbRefreshHospital arrives. The
 * buttons only send requests and never change local data, so the screen changes only after that
 * message. Gold is checked before any cure is sent, and a shortfall opens the fast shop instead.
 */
using Dragon;
using UnityEngine;

/// <summary>
/// The hospital (eBuildSelect.Cure, which also asks for its state): the wounded by kind, the kind it
/// heals now and the time left, each kind healed at once for gold (CureSolider) or chosen to be
/// healed first (HospitalChangeType), and all healed at once (CureAllSolider). Every answer
/// refreshes HospitalDatabase, which sends DbRefreshHospital.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class HospitalView : View, IMessage
{
    private UILabel mLabWounded;
    private UILabel mLabCuring;
    private UILabel mLabAllCost;
    private UIGrid mGrid;
    /// <summary>
    /// -1 means no timer; Enable stores the id TimerManager returns, and Dormancy removes it and
    /// resets the field to -1.
    /// </summary>
    private int timeId = -1;

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("912601");
        mLabWounded = GetChild("Center/Lab_Wounded").GetComponent<UILabel>();
        mLabCuring = GetChild("Center/Lab_Curing").GetComponent<UILabel>();
        mLabAllCost = GetChild("Bottom/Lab_Cost").GetComponent<UILabel>();
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        GetChild("Bottom/Btn_CureAll/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HospitalView_CureAll");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_CureAll")).onClick = OnClickCureAll;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.DbRefreshHospital, this);
        Refresh();
        // Ticks every second up to int.MaxValue times and refreshes only the countdown label, not
        // the rows.
        timeId = TimerManager.instance.Add(delegate (int value) { ShowCuring(); }, 1f, int.MaxValue, true);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.DbRefreshHospital, this);
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.DbRefreshHospital)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        HospitalDatabase hospital = DatabaseManager.HospitalDatabase;
        mLabWounded.text = string.Format(LanguageManager.Instance.GetLanguage("HospitalView_Wounded"), MathUtil.SetDiamondNum(hospital.GetHurtSoldierAmount()));
        ClearRows();
        // orderTypeList fixes the row order; kinds with no wounded are skipped and get no row.
        foreach (eArmyType type in hospital.orderTypeList)
        {
            int num = hospital.GetHurtSoldierByType(type);
            if (num <= 0)
            {
                continue;
            }
            GameObject row = PoolManager.Instance.GetAtPool("View", "HospitalItem", mGrid.transform);
            // The row name holds the kind's numeric value.
            row.name = ((int)type).ToString();
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.Format("{0} {1}", DatabaseManager.ArmyDatabase.GetArmyName(type), MathUtil.SetDiamondNum(num));
            // The cost shown is for healing every wounded soldier of that kind at once.
            row.transform.Find("Lab_Cost").GetComponent<UILabel>().text = MathUtil.ResourceCountConversion(hospital.CureArmyCost(type, num));
            row.transform.Find("Btn_Cure/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HospitalView_Cure");
            row.transform.Find("Btn_First/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HospitalView_CureFirst");
            // The heal-first button is hidden on the kind already being healed.
            row.transform.Find("Btn_First").gameObject.SetActive(type != hospital.curCuringArmyType);
            // Copied so each row's two handlers keep their own kind.
            eArmyType armyType = type;
            UIEventListener.Get(row.transform.Find("Btn_Cure").gameObject).onClick = go => Cure(armyType);
            UIEventListener.Get(row.transform.Find("Btn_First").gameObject).onClick = go => Client.Instance.ClientSender.HospitalChangeType((int)armyType);
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
        // Same sum as the rows, except that AllCost also asks CureArmyCost for kinds with zero
        // wounded.
        mLabAllCost.text = MathUtil.ResourceCountConversion(AllCost());
        ShowCuring();
    }

    /// <summary>The kind healed now and the time until all of the wounded are healed.</summary>
    private void ShowCuring()
    {
        HospitalDatabase hospital = DatabaseManager.HospitalDatabase;
        // Blank when no kind is being healed or HospitalDatabase reports no wounded curing.
        if (hospital.curCuringArmyType == eArmyType.None || !hospital.isHasHurtCuring())
        {
            mLabCuring.text = string.Empty;
            return;
        }
        // Time left is curEndTimer minus the server time; for example, an end of 1000 and a time
        // of 940 pass 60 seconds to SecondsToFormatTime.
        mLabCuring.text = string.Format(LanguageManager.Instance.GetLanguage("HospitalView_CuringTitle"), DatabaseManager.ArmyDatabase.GetArmyName(hospital.curCuringArmyType),
            TimerUtil.SecondsToFormatTime(hospital.curEndTimer - DatabaseManager.SysTime));
    }

    /// <summary>The gold to heal every wounded soldier at once.</summary>
    private long AllCost()
    {
        HospitalDatabase hospital = DatabaseManager.HospitalDatabase;
        long cost = 0;
        foreach (eArmyType type in hospital.orderTypeList)
        {
            // Each kind's cost is added; for example, 120 for one kind and 80 for another give
            // 200.
            cost += hospital.CureArmyCost(type, hospital.GetHurtSoldierByType(type));
        }
        return cost;
    }

    private void Cure(eArmyType type)
    {
        // Heals the whole count of that kind, never part of it.
        int num = DatabaseManager.HospitalDatabase.GetHurtSoldierByType(type);
        if (!HasGold(DatabaseManager.HospitalDatabase.CureArmyCost(type, num)))
        {
            return;
        }
        // The request carries the kind as soldier_id and the full wounded count as soldier_num.
        Soldier soldier = new Soldier();
        soldier.soldier_id = (int)type;
        soldier.soldier_num = num;
        Client.Instance.ClientSender.CureSolider(soldier);
    }

    private void OnClickCureAll(GameObject go)
    {
        // Nothing is sent when there are no wounded, or when gold is short.
        if (DatabaseManager.HospitalDatabase.GetHurtSoldierAmount() > 0 && HasGold(AllCost()))
        {
            Client.Instance.ClientSender.CureAllSolider();
        }
    }

    /// <summary>Too little gold opens the fast shop for the gold missing.</summary>
    private bool HasGold(long cost)
    {
        if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.Gold) >= cost)
        {
            return true;
        }
        // NumList is cleared so only gold is asked for, set to the cost cast to int.
        ShopItemDataBase.NumList.Clear();
        ShopItemDataBase.NumList[eProperty.Gold] = (int)cost;
        UIManager.Instance.ShowView("FastShopView", eShopType.FastShopGold, cost, 0, true, false);
        return false;
    }

    private void ClearRows()
    {
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("HospitalItem", mGrid.transform.GetChild(i).gameObject);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("HospitalView");
        // Back always goes to MainUIView.
        UIManager.Instance.ShowView("MainUIView");
    }
}
