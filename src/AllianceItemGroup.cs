/*
 * Shows up to three AllianceTechItem children for one AllianceTechGroup row. Awake takes children
 * 0, 1 and 2 in order. SetData hides all three, then fills and shows each slot whose data is
 * non-null, so a group with only data1 and data3 shows the first and third items with a gap
 * between them. Dispose clears the three children.
 */
using UnityEngine;
using Dragon;

public class AllianceItemGroup : ScrollItem
{
    Transform trans;

    AllianceTechItem item1;
    AllianceTechItem item2;
    AllianceTechItem item3;
    GameObject go1;
    GameObject go2;
    GameObject go3;

    void Awake()
    {
        trans = transform;

        item1 = trans.GetChild(0).GetComponent<AllianceTechItem>();
        item2 = trans.GetChild(1).GetComponent<AllianceTechItem>();
        item3 = trans.GetChild(2).GetComponent<AllianceTechItem>();

        go1 = item1.gameObject;
        go2 = item2.gameObject;
        go3 = item3.gameObject;
    }


    /// <summary>
    /// 外部设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(ScrollData data)
    {
        AllianceTechGroup g = data.data as AllianceTechGroup;

        gameObject.SetActive(true);

        // All three slots are hidden first so that a slot empty in this group does not keep
        // showing earlier content.
        go1.SetActive(false);
        go2.SetActive(false);
        go3.SetActive(false);

        if (g.data1 != null)
        {
            item1.SetItemInfo(g.data1);
            go1.SetActive(true);
        }
        if (g.data2 != null)
        {
            item2.SetItemInfo(g.data2);
            go2.SetActive(true);
        }
        if (g.data3 != null)
        {
            item3.SetItemInfo(g.data3);
            go3.SetActive(true);
        }
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        item1.Clear();
        item2.Clear();
        item3.Clear();
    }
}
