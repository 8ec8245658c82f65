/*
 * Renders one trade event as a scroll row. Init caches the event label and four amount labels
 * once, and SetData, which needs those references, builds the event text from the event type and
 * writes each resource amount with a sign. Clear hides the row before the base cleanup.
 */
using UnityEngine;

/// <summary>
/// One event of a trade report (WarInfoDetailView): what befell the caravan and whose doing it was,
/// with the resources it gained or lost, one line for each resource above zero.
/// </summary>
public class WarInfoDetailView_TradeInfo : ScrollItem
{
    private UILabel eventLabel;
    private UILabel[] amounts;

    public override void Init(ScrollController scrollCtl)
    {
        eventLabel = transform.Find("Lbl_Event").GetComponent<UILabel>();
        // The label order must match the values array in SetData, because the loop pairs them by
        // index, so Iron shows info.steel.
        amounts = new UILabel[]
        {
            transform.Find("Gold/Lbl_Num").GetComponent<UILabel>(), transform.Find("Wood/Lbl_Num").GetComponent<UILabel>(),
            transform.Find("Stone/Lbl_Num").GetComponent<UILabel>(), transform.Find("Iron/Lbl_Num").GetComponent<UILabel>(),
        };
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        TradeInfo info = (data.data as TradeInfoConfig).info;
        // Any type other than Success, Add or Fail falls through to the negative text.
        string what = info.type == TradeEventType.Success ? WordData.TradeInfo_Success : info.type == TradeEventType.Add ? WordData.TradeInfo_Positive
            : info.type == TradeEventType.Fail ? WordData.TradeInfo_Failure : WordData.TradeInfo_Negative;
        eventLabel.text = info.nikeName + ": " + LanguageManager.Instance.GetLanguage(what);
        int[] values = { info.gold, info.wood, info.stone, info.steel };
        // Reduce and Fail take "-", and every other type takes "+"; a Fail with gold 500 shows "-"
        // followed by SetDiamondNum(500).
        string sign = info.type == TradeEventType.Reduce || info.type == TradeEventType.Fail ? "-" : "+";
        for (int i = 0; i < amounts.Length; i++)
        {
            // Zero or negative amounts hide the whole resource group, the label's parent, even
            // though its text is still written.
            amounts[i].transform.parent.gameObject.SetActive(values[i] > 0);
            amounts[i].text = sign + MathUtil.SetDiamondNum(values[i]);
        }
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
