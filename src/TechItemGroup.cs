using UnityEngine;

/// <summary>
/// One row of TechnologyView's research list: up to three research entries side by side
/// (Item1..Item3, each a TechnologyItemController). The unused slots of a last, partial row are
/// hidden.
/// </summary>
public class TechItemGroup : ScrollItem
{
    private TechnologyItemController[] items;

    private void Awake()
    {
        items = new TechnologyItemController[3];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = transform.Find("Item" + (i + 1)).GetComponent<TechnologyItemController>();
        }
    }

    public override void SetData(ScrollData data)
    {
        // A row taken back from ScrollController's pool comes inactive.
        gameObject.SetActive(true);
        TechnologyConfigs configs = (TechnologyConfigs)data.data;
        SetItem(items[0], configs.data1);
        SetItem(items[1], configs.data2);
        SetItem(items[2], configs.data3);
    }

    private static void SetItem(TechnologyItemController item, TechnologyData data)
    {
        item.gameObject.SetActive(data != null);
        if (data != null)
        {
            item.SetTechData(data);
        }
    }

    /// <summary>
    /// The entries keep their data while the row is pooled: TechnologyItemController sends its data
    /// on 8004 after TechnologyView, hidden, has given its rows back to the pool.
    /// </summary>
    public override void Dispose()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Clear();
        }
        base.Dispose();
    }
}
