/*
 * Builds one row per resource lying on a tile by cloning a hidden template row under the grid.
 * Dormancy destroys those clones, so each Enable starts from an empty grid.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

/// <summary>
/// A resource field of things lying on the ground (a pick-up tile's details): each resource there and
/// how much of it; a tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapResourceView : View
{
    private UIGrid grid;
    private GameObject row;
    /// <summary>
    /// Holds only the clones made by Enable; the template is never added here and never destroyed.
    /// </summary>
    private List<GameObject> rows = new List<GameObject>();

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ResourcePage");
        grid = GetChild("Center/Grid").GetComponent<UIGrid>();
        row = GetChild("Center/Grid/ResItem");
        // The template stays hidden and serves only as the source for clones.
        row.SetActive(false);
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        MapData mapData = (MapData)data[0];
        GetChild("Center/Lab_Pos").GetComponent<UILabel>().text = "X:" + mapData.posX + " Y:" + mapData.posY;
        // A tile without pick-up data gives a null list, which the loop condition treats as zero
        // rows.
        List<FinanceInfo> list = mapData.mapPickResourceData == null ? null : mapData.mapPickResourceData.resourceList;
        for (int i = 0; list != null && i < list.Count; i++)
        {
            GameObject go = GameObject.Instantiate(row);
            go.transform.SetParent(grid.transform, false);
            go.name = "ResItem";
            go.SetActive(true);
            go.transform.Find("Lab_Name").GetComponent<UILabel>().text = LanguageManager.Instance.GetPropertyName(list[i].type);
            go.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(list[i].value);
            rows.Add(go);
        }
        // The grid is laid out once, after every row has been added.
        grid.Reposition();
    }

    protected override void Dormancy()
    {
        for (int i = 0; i < rows.Count; i++) Object.Destroy(rows[i]);
        rows.Clear();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapResourceView");
    }
}
