/*
 * Edits how many soldiers of each kind stand guard in the legion LegionType. Enable draws only the
 * limit and the auto label; the rows appear only when ConoeUpdateArmyList arrives, and message
 * 7139 asks the server for the numbers with SoldireNumReq. isAuto lives only in this view and is
 * flipped on each 7138, so the auto label follows the count of those answers, not any database.
 * Save reads the typed numbers straight from the grid's child rows, so the rows and their names
 * must stay as ShowArmys built them.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The imperial guards (eBuildSelect.KonoeArmy, shown on the legion's answer 8930, which 7139
/// refreshes): the guard kinds with how many of each guard the city and how many are idle
/// (SoldireNumReq type 2, ConoeUpdateArmyList), the legion's limit (SetKonoeArmyTime). Save sends
/// the numbers typed (SetTrainLegionSoldiersReq); Auto switches the legion's auto-fill
/// (SetTrainLegionSateReq, answered with 7138).
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class KonoeArmyView : View, IMessage
{
    /// <summary>
    /// The legion id passed in every request this view sends.
    /// </summary>
    private const int LegionType = 1;
    /// <summary>
    /// Passed to SetTrainLegionSateReq together with the on/off value.
    /// </summary>
    private const int AutoFill = 1;

    private UILabel mLabLimit;
    private UILabel mLabAuto;
    private UIGrid mGrid;
    /// <summary>
    /// Starts false and is changed only by message 7138.
    /// </summary>
    private bool isAuto;

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BuildSelect_KonoeArmy");
        mLabLimit = GetChild("Center/Lab_Limit").GetComponent<UILabel>();
        mLabAuto = GetChild("Bottom/Btn_Auto/Label").GetComponent<UILabel>();
        mGrid = GetChild("Center/ArmyScroll/Grid").GetComponent<UIGrid>();
        GetChild("Bottom/Btn_Save/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SAVE");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Bottom/Btn_Save")).onClick = OnClickSave;
        UIEventListener.Get(GetChild("Bottom/Btn_Auto")).onClick = OnClickAuto;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7138, this);
        Message.instance.Add(7139, this);
        Message.instance.Add(MessageID.ConoeUpdateArmyList, this);
        Message.instance.Add(MessageID.SetKonoeArmyTime, this);
        // MainUIView is hidden while this view shows; Back shows it again.
        UIManager.Instance.HideView("MainUIView");
        ShowLimit();
        ShowAuto();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7138, this);
        Message.instance.Remove(7139, this);
        Message.instance.Remove(MessageID.ConoeUpdateArmyList, this);
        Message.instance.Remove(MessageID.SetKonoeArmyTime, this);
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 7139:
                // Asks again for the guard numbers; the rows redraw only when ConoeUpdateArmyList
                // arrives.
                Client.Instance.ClientSender.SoldireNumReq(2, LegionType);
                break;
            case MessageID.ConoeUpdateArmyList:
                ShowArmys();
                break;
            case MessageID.SetKonoeArmyTime:
                ShowLimit();
                break;
            case 7138:
                // Toggled, not set, so each 7138 answer must match one Auto click; a second answer
                // flips the flag back.
                isAuto = !isAuto;
                ShowAuto();
                break;
        }
    }

    private void ShowLimit()
    {
        List<LegionInfo> info = DatabaseManager.ArmyDatabase.konoeArmyInfo;
        // Blank while konoeArmyInfo is null or empty; otherwise it shows KonoeArmyNum.
        mLabLimit.text = info == null || info.Count == 0 ? string.Empty
            : string.Format(LanguageManager.Instance.GetLanguage("KonoeLimit"), MathUtil.SetDiamondNum(DatabaseManager.ArmyDatabase.KonoeArmyNum()));
    }

    private void ShowAuto()
    {
        mLabAuto.text = LanguageManager.Instance.GetLanguage(isAuto ? "KonoeAutoOn" : "KonoeAutoOff");
    }

    /// <summary>One row a guard kind that guards or idles in the city; its number is the guards wanted.</summary>
    private void ShowArmys()
    {
        ClearRows();
        foreach (ArmyData guard in DatabaseManager.ArmyDatabase.GetKonoeArmyNum())
        {
            // Idle soldiers of the same kind, shown next to the guard count.
            int idle = DatabaseManager.ArmyDatabase.GetArmyNum(guard.ArmyType);
            // A kind is listed if it either guards or idles; for example, 0 guards with 0 idle is
            // skipped, while 0 guards with 5 idle gets a row.
            if (guard.Number + idle <= 0)
            {
                continue;
            }
            GameObject row = PoolManager.Instance.GetAtPool("View", "KonoeArmyItem", mGrid.transform);
            // The row name is the kind's numeric value, which OnClickSave parses back with
            // int.Parse.
            row.name = ((int)guard.ArmyType).ToString();
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("KonoeArmyRow"),
                DatabaseManager.ArmyDatabase.GetArmyName(guard.ArmyType), MathUtil.SetDiamondNum(guard.Number), MathUtil.SetDiamondNum(idle));
            // The input starts at the current guard count.
            row.transform.Find("Num").GetComponent<UIInput>().value = guard.Number.ToString();
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
    }

    private void OnClickSave(GameObject go)
    {
        List<BattleSoldier> soldiers = new List<BattleSoldier>();
        for (int i = 0; i < mGrid.transform.childCount; i++)
        {
            Transform row = mGrid.transform.GetChild(i);
            int num;
            // Text that does not parse leaves num at 0, and Mathf.Max below turns a negative
            // number into 0.
            int.TryParse(row.Find("Num").GetComponent<UIInput>().value, out num);
            BattleSoldier soldier = new BattleSoldier();
            soldier.armyType = int.Parse(row.name);
            // Each kind's config id is looked up from its type for the request.
            soldier.armyID = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)soldier.armyType).id;
            soldier.armyNum = Mathf.Max(0, num);
            soldiers.Add(soldier);
        }
        // Every row is sent, unchanged ones too, in grid child order.
        Client.Instance.ClientSender.SetTrainLegionSoldiersReq(LegionType, soldiers);
    }

    private void OnClickAuto(GameObject go)
    {
        // Asks for the opposite of the local flag; the label changes only when 7138 arrives.
        Client.Instance.ClientSender.SetTrainLegionSateReq(LegionType, AutoFill, !isAuto);
    }

    private void ClearRows()
    {
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("KonoeArmyItem", mGrid.transform.GetChild(i).gameObject);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("KonoeArmyView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
