/*
 * Binds the coin, wood, stone and iron rows of an income panel to their number label and Up and
 * Down marker objects, found once by child path in the constructor. SetValue writes one row's
 * amount with a leading plus sign and shows at most one of that row's markers, following the
 * income trend; Clear resets every row to "0" with both markers hidden. The struct holds only
 * references, so copies share and drive the same scene objects.
 */
using UnityEngine;

public struct IncomeConfig
{
    private UILabel Lbl_CoinNum;
    private GameObject CoinUp;
    private GameObject CoinDown;


    private UILabel Lbl_WoodNum;
    private GameObject WoodUp;
    private GameObject WoodDown;

    private UILabel Lbl_StoneNum;
    private GameObject StoneUp;
    private GameObject StoneDown;

    private UILabel Lbl_IronNum;
    private GameObject IronUp;
    private GameObject IronDown;

    /// <summary>
    /// Every path is looked up under the given transform, so the hierarchy must contain Img_Coin,
    /// Img_Wood, Img_Stone and Img_Iron, each with its number label and Up and Down children.
    /// </summary>
    public IncomeConfig(Transform trans)
    {
        Lbl_CoinNum = trans.Find("Img_Coin/Lbl_CoinNum").GetComponent<UILabel>();
        CoinUp = trans.Find("Img_Coin/Up").gameObject;
        CoinDown = trans.Find("Img_Coin/Down").gameObject;

        Lbl_WoodNum = trans.Find("Img_Wood/Lbl_WoodNum").GetComponent<UILabel>();
        WoodUp = trans.Find("Img_Wood/Up").gameObject;
        WoodDown = trans.Find("Img_Wood/Down").gameObject;

        Lbl_StoneNum = trans.Find("Img_Stone/Lbl_StoneNum").GetComponent<UILabel>();
        StoneUp = trans.Find("Img_Stone/Up").gameObject;
        StoneDown = trans.Find("Img_Stone/Down").gameObject;

        Lbl_IronNum = trans.Find("Img_Iron/Lbl_IronNum").GetComponent<UILabel>();
        IronUp = trans.Find("Img_Iron/Up").gameObject;
        IronDown = trans.Find("Img_Iron/Down").gameObject;
    }

    public void SetValue(int value, eProperty eType, IncomeType type = IncomeType.None)
    {
        GameObject upGo = null;
        GameObject downGo = null;
        // This switch only picks the label and marker pair for the resource. For example, Wood
        // with value 120 writes "+120" into the wood label and hands WoodUp and WoodDown to the
        // second switch.
        switch (eType)
        {
            case eProperty.Gold:
                Lbl_CoinNum.text = "+" + value;
                upGo = CoinUp;
                downGo = CoinDown;
                break;
            case eProperty.Wood:
                Lbl_WoodNum.text = "+" + value;
                upGo = WoodUp;
                downGo = WoodDown;
                break;
            case eProperty.Stone:
                Lbl_StoneNum.text = "+" + value;
                upGo = StoneUp;
                downGo = StoneDown;
                break;
            case eProperty.IronOre:
                Lbl_IronNum.text = "+" + value;
                upGo = IronUp;
                downGo = IronDown;
                break;
        }

        // The markers are exclusive: None hides both, Up shows only the up marker and Down only
        // the down one. Because the parameter defaults to None, a call without a trend also hides
        // any marker left by an earlier call.
        switch (type)
        {
            case IncomeType.None:
                upGo.SetActive(false);
                downGo.SetActive(false);
                break;
            case IncomeType.Up:
                upGo.SetActive(true);
                downGo.SetActive(false);
                break;
            case IncomeType.Down:
                upGo.SetActive(false);
                downGo.SetActive(true);
                break;
        }
        
    }

    /// <summary>
    /// Unlike SetValue, the reset text has no plus sign.
    /// </summary>
    public void Clear()
    {
        Lbl_CoinNum.text = "0";
        CoinUp.SetActive(false);
        CoinDown.SetActive(false);

        Lbl_WoodNum.text = "0";
        WoodUp.SetActive(false);
        WoodDown.SetActive(false);

        Lbl_StoneNum.text = "0";
        StoneUp.SetActive(false);
        StoneDown.SetActive(false);

        Lbl_IronNum.text = "0";
        IronUp.SetActive(false);
        IronDown.SetActive(false);
    }
}
