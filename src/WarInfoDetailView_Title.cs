using UnityEngine;

/// <summary>
/// A heading row of a report's details (WarInfoDetailView): the text it is given, e.g. the trade
/// report's "detailed information" above its event rows.
/// </summary>
public class WarInfoDetailView_Title : ScrollItem
{
    private UILabel title;

    public override void Init(ScrollController scrollCtl)
    {
        title = transform.Find("Lbl_Title").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        title.text = data.data as string;
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
