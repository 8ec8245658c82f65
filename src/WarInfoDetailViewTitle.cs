/*
 * Scroll list row that shows one header: SetData activates the row and puts data.data, read as a
 * string, into the title label; Clear deactivates the row before the base cleanup.
 */
using UnityEngine;

public class WarInfoDetailViewTitle : ScrollItem
{
    private Transform trans;

    private UILabel Lbl_Title;

    private void Awake()
    {
        trans = transform;

        Lbl_Title = trans.Find("Bg/Lbl_Title").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        string str = data.data as string;

        gameObject.SetActive(true);

        Lbl_Title.text = str;
    }

    public override void Clear()
    {
        gameObject.SetActive(false);

        base.Clear();
    }
}
