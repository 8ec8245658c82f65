/*
 * Shows the rewards of several raids as one labeled row of reward tiles per raid. The view does
 * nothing when opened; its rows come with message 7150, whose data[0] is a list of ResourceData,
 * and each arrival replaces the previous rows. Tiles and rows come from pools and go back on
 * clearing or hiding.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The rewards of raid cards used on a map monster: message 7150 brings one ResourceData for each
/// raid (ItemsUseRes.sweeping_reward), shown as one row of tiles a raid.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class GetPropsRaidView : View, IMessage
{
    private UIGrid mGrid;
    private GameObject mRow;
    private List<GameObject> rows = new List<GameObject>();
    private List<RewardPropItem> itemList = new List<RewardPropItem>();

    protected override void Start()
    {
        mGrid = GetChild("Center/Grid").GetComponent<UIGrid>();
        mRow = GetChild("Center/Grid/Row");
        // The template stays hidden; only rows got from it are shown.
        mRow.SetActive(false);
        GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("GetPropsTitle");
        GetChild("Center/Btn_OK/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        UIEventListener.Get(GetChild("Center/Btn_OK")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(7150, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7150, this);
        Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        Clear();
        // The message must carry a List<ResourceData> first, or the cast throws.
        List<ResourceData> rewards = (List<ResourceData>)data[0];
        for (int i = 0; i < rewards.Count; i++)
        {
            GameObject row = PoolManager.Instance.GetGo(mRow, mGrid.transform);
            row.SetActive(true);
            // Raids count from 1, so the first row reads raid 1.
            row.transform.Find("Lab_Raid").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("RaidCardReward"), i + 1);
            UIGrid rowGrid = row.transform.Find("Grid").GetComponent<UIGrid>();
            // Every row adds to the one itemList, so tile indexes run on across rows: after a
            // first row of 3 tiles the next row starts at 3.
            GetPropsView.AddTiles(itemList, rowGrid, rewards[i]);
            rowGrid.Reposition();
            rows.Add(row);
        }
        mGrid.Reposition();
    }

    private void Clear()
    {
        // Tiles go before the rows that hold them.
        foreach (RewardPropItem tile in itemList)
        {
            tile.Dispose();
        }
        itemList.Clear();
        foreach (GameObject row in rows)
        {
            PoolManager.Instance.PoolGo(row);
        }
        rows.Clear();
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("GetPropsRaidView");
    }
}
