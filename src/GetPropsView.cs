/*
 * Shows one reward tile per resource, item and material of a ResourceData, with title, tip and
 * button text that fall back to defaults. Enable clears old tiles and builds new ones; the static
 * AddTiles is shared with GetPropsRaidView, which fills its own rows and tile list.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// What the player got (UIManager.ShowGetPropsView): one tile for each resource, item and material
/// of the ResourceData, with an optional title, tip and button text; the button or the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class GetPropsView : View
{
    private UIGrid mGrid;
    private UILabel mLabTitle;
    private UILabel mLabTip;
    private UILabel mLabBtn;
    private List<RewardPropItem> itemList = new List<RewardPropItem>();

    protected override void Start()
    {
        mGrid = GetChild("Center/Grid").GetComponent<UIGrid>();
        mLabTitle = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
        mLabTip = GetChild("Center/Lab_Tip").GetComponent<UILabel>();
        mLabBtn = GetChild("Center/Btn_OK/Label").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_OK")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        // Only data[0] is required; e.g. two arguments give the passed title, an empty tip and the
        // OK text.
        mLabTitle.text = data.Length > 1 ? (string)data[1] : LanguageManager.Instance.GetLanguage("GetPropsTitle");
        mLabTip.text = data.Length > 2 ? (string)data[2] : string.Empty;
        mLabBtn.text = data.Length > 3 ? (string)data[3] : LanguageManager.Instance.GetLanguage("OK");
        // Clear first, since opening again must not add to the tiles already shown.
        Clear();
        AddTiles(itemList, mGrid, (ResourceData)data[0]);
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        Clear();
    }

    /// <summary>One tile a resource (type 1), item (2) and material (5) of the reward.</summary>
    public static void AddTiles(List<RewardPropItem> tiles, UIGrid grid, ResourceData reward)
    {
        // Tiles follow finance, then items, then materials, each group in the order the
        // ResourceData holds it.
        foreach (FinanceInfo finance in reward.finance)
        {
            AddTile(tiles, grid, finance.type, finance.value, 1);
        }
        foreach (Item item in reward.items)
        {
            AddTile(tiles, grid, item.item_id, item.item_num, 2);
        }
        foreach (Dragon.Material material in reward.materials)
        {
            AddTile(tiles, grid, material.id, material.num, 5);
        }
    }

    private static void AddTile(List<RewardPropItem> tiles, UIGrid grid, int id, int num, int type)
    {
        GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", grid.transform);
        // Passes the count before the Add, so successive tiles get 0, 1, 2 and on across all three
        // loops.
        RewardPropItem tile = new RewardPropItem(go, null, 0, tiles.Count, 0, true);
        tile.SetItem(id, num, type, null);
        tiles.Add(tile);
    }

    private void Clear()
    {
        foreach (RewardPropItem tile in itemList)
        {
            tile.Dispose();
        }
        itemList.Clear();
    }

    private void OnClickClose(GameObject go)
    {
        // Both the button and the mask end here, with nothing sent.
        UIManager.Instance.HideView("GetPropsView");
    }
}
