/*
 * Enable listens for 9074 and returns any old rows to the pool. It then builds one pooled row per
 * ArmyData from GetWallAndIdelArmyNum, with the input prefilled with that type's current count on
 * the wall. Each row's name holds the numeric army type, which is how Save maps the typed numbers
 * back to soldier ids. Dormancy stops listening and empties the grid again.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The troops stationed on the wall (CastleDefenceView's Station troops asks for the wall kinds,
/// SoldireNumReq type 1, and ArmyDatabase.SetWallAndIdelArmyNum shows this view): each wall kind
/// the city holds with its soldiers on the wall and idle; Save sends the numbers typed
/// (UserWallSoldierChangeReq). Its answer (9074) closes the view and shows the wall again.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary)]
public class CityDefenceView : View, IMessage
{
    private UIGrid mGrid;

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("FDNF");
        mGrid = GetChild("Center/ArmyScroll/Grid").GetComponent<UIGrid>();
        GetChild("Center/Btn_Save/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SAVE");
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("CityDefenceView");
        UIEventListener.Get(GetChild("Center/Btn_Save")).onClick = OnClickSave;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(9074, this);
        ClearRows();
        foreach (ArmyData army in DatabaseManager.ArmyDatabase.GetWallAndIdelArmyNum())
        {
            // The wall count comes from the siege data; a type not listed there starts at 0.
            int onWall = OnWall(army.ArmyType);
            GameObject row = PoolManager.Instance.GetAtPool("View", "CityDefenceItem", mGrid.transform);
            // OnClickSave parses the name back into soldier_id, so it must stay the army type's
            // number.
            row.name = ((int)army.ArmyType).ToString();
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("CityDefenceRow"),
                DatabaseManager.ArmyDatabase.GetArmyName(army.ArmyType), MathUtil.SetDiamondNum(onWall), MathUtil.SetDiamondNum(army.Number));
            row.transform.Find("Num").GetComponent<UIInput>().value = onWall.ToString();
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9074, this);
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9074)
        {
            // Any 9074 closes the view; the message's data isn't read.
            UIManager.Instance.HideView("CityDefenceView");
            DatabaseManager.SiegeDataBase.isShow = true;
            Client.Instance.ClientSender.UserWallSoldierInfoReq();
        }
    }

    private static int OnWall(eArmyType type)
    {
        List<Soldier> soldiers = DatabaseManager.SiegeDataBase.GetSoldiers();
        if (soldiers != null)
        {
            foreach (Soldier soldier in soldiers)
            {
                if (soldier.soldier_id == (int)type)
                {
                    // The first soldier entry with a matching id gives the count.
                    return soldier.soldier_num;
                }
            }
        }
        return 0;
    }

    private void OnClickSave(GameObject go)
    {
        List<Soldier> soldiers = new List<Soldier>();
        // Every row is sent, changed or not, in the grid's child order.
        for (int i = 0; i < mGrid.transform.childCount; i++)
        {
            Transform row = mGrid.transform.GetChild(i);
            int num;
            // Text that is not a number leaves num at 0.
            int.TryParse(row.Find("Num").GetComponent<UIInput>().value, out num);
            Soldier soldier = new Soldier();
            soldier.soldier_id = int.Parse(row.name);
            // Negatives are clamped, so "-5" is sent as 0.
            soldier.soldier_num = Mathf.Max(0, num);
            soldiers.Add(soldier);
        }
        Client.Instance.ClientSender.UserWallSoldierChangeReq(soldiers);
    }

    private void ClearRows()
    {
        // Walking from the last child down keeps the remaining indexes valid if pooling takes
        // children out of the grid.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("CityDefenceItem", mGrid.transform.GetChild(i).gameObject);
        }
    }
}
