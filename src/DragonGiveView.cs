/*
 * Lists, in a pooled grid, every lord the dragon can be given to: DragonCliffDatabase's friends,
 * then alliance members, then enemies. Start caches the grid and wires the title and back button,
 * so it must run before Enable and Dormancy, which both use the grid. Enable adds one row per lord
 * with a Give button, and Dormancy returns the rows to the pool.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// Giving the hatched dragon away: the lords it can go to (friends, alliance, enemies, as the 8204 answer
/// lists them in DragonCliffDatabase); Give sends it to one (8205).
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class DragonGiveView : View
{
    private UIGrid mGrid;

    protected override void Start()
    {
        mGrid = GetChild("Center/Scroll View/Grid").GetComponent<UIGrid>();
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("GiveOther");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go => UIManager.Instance.HideView("DragonGiveView");
    }

    protected override void Enable(params object[] data)
    {
        DragonCliffDatabase database = DatabaseManager.DragonCliffDatabase;
        // Rows keep this order; a lord found in two lists gets two rows, since nothing removes
        // duplicates.
        List<CanSendDragon> lords = new List<CanSendDragon>(database.GetFriendList());
        lords.AddRange(database.GetAllianceList());
        lords.AddRange(database.GetEnemyList());
        foreach (CanSendDragon lord in lords)
        {
            GameObject row = PoolManager.Instance.GetAtPool("View", "DragonGiveItem", mGrid.transform);
            // Captured by the click handler below, so each row sends its own lord's uid and name.
            string name = GameUtils.BytesToString(lord.sName);
            long uid = lord.llUID;
            row.transform.Find("Lab_Name").GetComponent<UILabel>().text = name;
            row.transform.Find("Lab_Level").GetComponent<UILabel>().text = lord.iLevel.ToString();
            row.transform.Find("Btn_Give/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("GiveOther");
            UIEventListener.Get(row.transform.Find("Btn_Give").gameObject).onClick = go =>
            {
                Client.Instance.ClientSender.UserSendDragonReq(uid, name);
                UIManager.Instance.HideView("DragonGiveView");
            };
            mGrid.AddChild(row.transform);
        }
        // Lays the grid out once after all rows are added; with no lords the grid just stays
        // empty.
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        // Walks from the last child down so the remaining indices stay valid if returning a row
        // detaches it from the grid.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("DragonGiveItem", mGrid.transform.GetChild(i).gameObject);
        }
        base.Dormancy();
    }
}
