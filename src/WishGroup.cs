/*
 * Holds the widgets of one wish option and switches them between locked, free and paid states. The
 * constructor stores the widgets and sets the localized fixed texts. SetWishGroup first hides
 * everything, then shows either the lock tip when count is 0, or the item group with the count and
 * either the free label or the price.
 */
using UnityEngine;

/// <summary>
/// Because this is a struct, the count and price written by SetWishGroup change only the copy it is
/// called on, while the widgets are shared by reference.
/// </summary>
public struct WishGroup
{
    private GameObject go;
    private UILabel Lbl_Price;
    private UILabel Lbl_Count;
    private GameObject PriceGroup;
    public int count;
    private GameObject ItemGroup;
    public int price;
    public UILabel Lbl_Title;
    public BoxCollider collider;
    public UILabel Lbl_LockTip;
    public UILabel Lbl_Free;
    public WishGroup(GameObject go, UILabel Lbl_Title, UILabel Lbl_PriceTitle, UILabel Lbl_Price, UILabel Lbl_Count, GameObject ItemGroup, GameObject PriceGroup, int count, int price, UILabel Lbl_LockTip, UILabel Lbl_Free)
    {
        this.go = go;
        this.Lbl_Title = Lbl_Title;
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("CLICK_GET");
        Lbl_PriceTitle.text = LanguageManager.Instance.GetLanguage("CostTip");
        this.Lbl_Price = Lbl_Price;
        this.Lbl_Count = Lbl_Count;
        this.ItemGroup = ItemGroup;
        this.PriceGroup = PriceGroup;
        this.count = count;
        this.price = price;
        this.collider = go.GetComponent<BoxCollider>();
        this.Lbl_LockTip = Lbl_LockTip;
        Lbl_Free.text = LanguageManager.Instance.GetLanguage("FREE");
        this.Lbl_Free = Lbl_Free;
    }

    public void SetWishGroup(bool isFree, int price, int count, int unlockLevel =0)
    {
        this.PriceGroup.SetActive(false);
        ItemGroup.SetActive(false);

        Lbl_Title.enabled = false;

        this.collider.enabled = false;

       Lbl_LockTip.enabled = false;
       Lbl_Free.enabled = false;

        // A count of 0 means locked: the tip shows unlockLevel, and the collider stays off so the
        // option can't be clicked.
        if (count == 0 )
        {
            Lbl_LockTip.enabled = true;
            Lbl_LockTip.text = string.Format(LanguageManager.Instance.GetLanguage("WishPool_LockTip"), unlockLevel);
        }
        else
        {
            ItemGroup.SetActive(true);

            this.collider.enabled = true;
            Lbl_Title.enabled = true;

            // Prices above 200 are capped, so 350 becomes 200 in both the label and the stored
            // price.
            if (price> 200)
            {
                price = 200;
            }

            this.price = price;
            this.count = count;
            Lbl_Count.text = MathUtil.SetDiamondNum(count);

            // A free option shows the FREE label and no price group.
            if (!isFree)
            {
                this.PriceGroup.SetActive(true);
                Lbl_Price.text = price.ToString();
            }
            else
            {
                Lbl_Free.enabled = true;
            }
        }
    }
}
