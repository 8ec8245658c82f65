/*
 * Scroll item for one trade income entry. Init caches the title and four amount labels in gold,
 * wood, stone and iron order. SetData reads a TradeInfoConfig, picks the base or additional title
 * from type, and writes each amount with a plus sign. Clear hides the item.
 */
using UnityEngine;

/// <summary>
/// A trade report's income row (WarInfoDetailView): type 0 the basic income in gold, type 1 the
/// additional revenue, one line for each resource above zero.
/// </summary>
public class WarInfoDetailView_TradeResource : ScrollItem
{
    private UILabel title;
    private UILabel[] amounts;

    public override void Init(ScrollController scrollCtl)
    {
        title = transform.Find("ImgTitle/Lbl_Title").GetComponent<UILabel>();
        amounts = new UILabel[]
        {
            transform.Find("Gold/Lbl_Num").GetComponent<UILabel>(), transform.Find("Wood/Lbl_Num").GetComponent<UILabel>(),
            transform.Find("Stone/Lbl_Num").GetComponent<UILabel>(), transform.Find("Iron/Lbl_Num").GetComponent<UILabel>(),
        };
    }

    public override void SetData(ScrollData data)
    {
        gameObject.SetActive(true);
        TradeInfoConfig config = data.data as TradeInfoConfig;
        title.text = LanguageManager.Instance.GetLanguage(config.type == 0 ? WordData.TradeInfo_BaseTitle : WordData.TradeInfo_AddTitle);
        // The order must match the amounts array, so steel fills the Iron label.
        int[] values = { config.gold, config.wood, config.stone, config.steel };
        for (int i = 0; i < amounts.Length; i++)
        {
            // A value of 0 or below hides the label's parent group. Its text is still written, for
            // example +0, but it is not seen.
            amounts[i].transform.parent.gameObject.SetActive(values[i] > 0);
            amounts[i].text = "+" + MathUtil.SetDiamondNum(values[i]);
        }
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
