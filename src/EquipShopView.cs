/*
 * Lists the EquipmentNewConfig entries in FristEquipmentNewConfigs for one slot type, optionally
 * narrowed to one attribute, as pooled EquipNewItem rows. Tabs, the type and attribute passed to
 * Enable, or the last type shown all lead to ShowList, which records the type, returns the old
 * rows to the pool and builds new ones. typeId and proId persist between openings, and the select
 * button hands both to EquipSelectEquipView.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The smithy's equipment list: the first quality (color 1) of every equipment of one slot type
/// (data[0], EquipmentType: 1 chest to 6 weapon), narrowed to the attribute picked in
/// EquipSelectEquipView (data[1]) when one is; each row's Forging button opens EquipmentForgeView.
/// Opened with no data it shows the type and attribute it showed last.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class EquipShopView : View
{
    private static readonly string[] TypeKeys = { "CHEST", "FOOT", "HAND", "HEAD", "SHOULDER", "WEAPON" };
    private UIGrid mGrid;
    private List<EquipNewItem> itemList = new List<EquipNewItem>();
    /// <summary>
    /// Stays 1 (chest) until a list is shown, so opening with no data before any other opening
    /// shows chests.
    /// </summary>
    private int typeId = 1;
    /// <summary>
    /// Only values above 0 filter, so -1 and 0 both mean every attribute.
    /// </summary>
    private int proId = -1;

    protected override void Start()
    {
        mGrid = GetChild("Top/ScrollView/Grid").GetComponent<UIGrid>();
        GetChild("Top/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("2011001");
        GetChild("Top/Btn_Select/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SelectTitle");
        for (int i = 1; i <= TypeKeys.Length; i++)
        {
            GameObject tab = GetChild("Top/Tabs/Tab" + i);
            tab.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage(TypeKeys[i - 1]);
            // One copy per pass: the lambdas capture variables, and all of them would share i,
            // which is 7 once the loop ends.
            int type = i;
            UIEventListener.Get(tab).onClick = go =>
            {
                // Changing slot drops the attribute filter.
                proId = -1;
                ShowList(type);
            };
        }
        UIEventListener.Get(GetChild("Top/Btn_Select")).onClick = go => UIManager.Instance.ShowView(ViewsConfig.EquipSelectEquipView, typeId, proId);
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        if (data.Length > 0)
        {
            // A lone type argument also clears the attribute; both entries must be boxed ints or
            // the casts throw.
            proId = data.Length > 1 ? (int)data[1] : -1;
            ShowList((int)data[0]);
        }
        else
        {
            ShowList(typeId);
        }
    }

    protected override void Dormancy()
    {
        Clear();
    }

    private void ShowList(int type)
    {
        typeId = type;
        Clear();
        foreach (EquipmentNewConfig cfg in DatabaseManager.EquipmentDatabase.FristEquipmentNewConfigs.Values)
        {
            // E.g. typeId 6 and proId 13 keep only weapons whose parameterType holds 13.
            if (cfg.type != typeId || (proId > 0 && !cfg.parameterType.Contains(proId)))
            {
                continue;
            }
            GameObject go = PoolManager.Instance.GetAtPool("View", "EquipNewItem", mGrid.transform);
            EquipNewItem item = new EquipNewItem(go, true, typeId, proId);
            item.SetItemData(cfg, proId);
            itemList.Add(item);
        }
        mGrid.Reposition();
    }

    private void Clear()
    {
        foreach (EquipNewItem item in itemList)
        {
            item.ClearData();
            PoolManager.Instance.AddToPool("EquipNewItem", item.gameObject);
        }
        itemList.Clear();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("EquipShopView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
