/*
 * Lets the player choose how many idle soldiers of each kind go into the troop set numbered by
 * ArmyDatabase.queqeId. Enable builds one pooled input row per eligible idle army, prefilled from
 * the saved formation, and records the rows and their armies in two parallel lists. OnClickSave
 * reads them back by the same index and sends the set. Dormancy returns the rows to the pool and
 * empties both lists, and the RecvFormationSoldiers answer returns the player to TroopDetailsView.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// One troop set of TroopDetailsView (its Btn_Set1..3 put the set's number in
/// ArmyDatabase.queqeId): how many idle soldiers of each kind march with it. Save sends the set
/// (SendSetFormation); the answer (RecvFormationSoldiers) closes the view.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class SetTroopView : View, IMessage
{
    private UILabel mLabTitle;
    private UIGrid mGrid;
    /// <summary>
    /// rows[i] and armys[i] always belong to the same soldier kind, since both are added together
    /// and cleared together; OnClickSave depends on that pairing.
    /// </summary>
    private readonly List<GameObject> rows = new List<GameObject>();
    private readonly List<ArmyData> armys = new List<ArmyData>();

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Lab_Title").GetComponent<UILabel>();
        mGrid = GetChild("Center/ArmyScroll/ArmyGrid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Save")).onClick = OnClickSave;
        GetChild("Bottom/Btn_Save/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SAVE");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.RecvFormationSoldiers, this);
        ArmyDatabase database = DatabaseManager.ArmyDatabase;
        mLabTitle.text = string.Format(LanguageManager.Instance.GetLanguage("TroopSet"), database.queqeId);
        List<Soldier> formation = database.GetFormation(database.queqeId);
        foreach (ArmyData army in database.GetIdleArmys())
        {
            // Kinds with no idle soldiers, or with an ArmyType above 300, get no row.
            if (army.Number <= 0 || (int)army.ArmyType > 300)
            {
                continue;
            }
            int num = 0;
            foreach (Soldier soldier in formation)
            {
                if (soldier.soldier_id == (int)army.ArmyType)
                {
                    // The prefill is the saved count capped at the idle count, so 500 saved with
                    // 300 idle shows 300. With several entries for one kind, the last one wins.
                    num = Mathf.Min(soldier.soldier_num, army.Number);
                }
            }
            GameObject row = PoolManager.Instance.GetAtPool("View", "SetTroopItem", mGrid.transform);
            row.name = ((int)army.ArmyType).ToString();
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.Format("{0} ({1})", army.Name, MathUtil.SetDiamondNum(army.Number));
            row.transform.Find("Num").GetComponent<UIInput>().value = num.ToString();
            mGrid.AddChild(row.transform);
            rows.Add(row);
            armys.Add(army);
        }
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.RecvFormationSoldiers, this);
        foreach (GameObject row in rows)
        {
            PoolManager.Instance.AddToPool("SetTroopItem", row);
        }
        rows.Clear();
        armys.Clear();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.RecvFormationSoldiers)
        {
            OnClickBack(null);
        }
    }

    /// <summary>Each row's number, at most the idle soldiers of its kind; kinds left at 0 are not sent.</summary>
    private void OnClickSave(GameObject go)
    {
        List<Soldier> soldiers = new List<Soldier>();
        for (int i = 0; i < rows.Count; i++)
        {
            int num;
            // Text that is not a number, such as "abc" or an empty field, leaves num at 0, and
            // that kind is then skipped.
            int.TryParse(rows[i].transform.Find("Num").GetComponent<UIInput>().value, out num);
            // Typed counts are kept between 0 and the idle count, so "900" with 300 idle sends 300
            // and "-5" sends nothing.
            num = Mathf.Clamp(num, 0, armys[i].Number);
            if (num > 0)
            {
                Soldier soldier = new Soldier();
                soldier.soldier_id = (int)armys[i].ArmyType;
                soldier.soldier_num = num;
                soldiers.Add(soldier);
            }
        }
        // The view stays open until the server's answer arrives; RecvMsg then closes it.
        Client.Instance.ClientSender.SendSetFormation(DatabaseManager.ArmyDatabase.queqeId, soldiers);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SetTroopView");
        UIManager.Instance.ShowView("TroopDetailsView");
    }
}
