/*
 * Wraps one pooled alliance shop row. SetItem fills in the icon, name, background, a bought/max
 * count and the contribution cost, and colours the cost and count red when a limit is hit. A click
 * checks the cap and the player's contribution, computes how many can be bought and opens
 * UIBuyGoodsView with that number. A max of 0 means the item has no cap: the count is hidden and
 * the quantity is limited only by contribution and 9999.
 */
using Dragon;
using UnityEngine;
//======================================================================
//buy if revelant
//======================================================================
public class GuildShopItem
{
    //icon,bg,name,price ,num,addbtn.modelhndle
    private GameObject gameObject;
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UILabel mLabNum;
    private UISprite mBtnBuy;
    private UILabel mLabCost;
    private UILabel mLabName;
    private Transform devotIconTf;
    private ShopGuildConfig data;
    private int devotion;
    private int cost;
    //当前商品的购买数量
    private int current;
    //最大购买数量
    private int max;
    public GuildShopItem(GameObject go)
    {
        this.gameObject = go;
        var trans = go.transform;
        mSprIcon = trans.Find("Spr_Icon").GetComponent<UISprite>();
        mSprBg = trans.Find("Spr_bg").GetComponent<UISprite>();

        //addbtn
        mLabNum = trans.Find("Lab_Num").GetComponent<UILabel>();
        mLabName = trans.Find("Lab_Name").GetComponent<UILabel>();

        var btn = trans.Find("Btn_Buy");
        UIEventListener.Get(btn.gameObject).onClick = this.OnClickBuy;
        mBtnBuy = btn.GetComponent<UISprite>();
        mLabCost = btn.Find("Lab_Cost").GetComponent<UILabel>();
        // This icon sits next to the cost; SetItem anchors it to the cost label each time the text
        // changes.
        devotIconTf = btn.Find("Spr_");
    }
    /// <param name="data">ShopGuildConfg</param>
    /// <param name="current">this.current</param>
    /// <param name="max">this.max</param>
    /// <param name="devotion">devotion</param>
    public void SetItem(ShopGuildConfig data,int max, int current,  int devotion)
    {
        this.data = data;
        this.devotion = devotion;
        this.current = current;
        this.max = max;

        var database = DatabaseManager.ItemDatabase;
        var id = data.item;
        //icon,quality,name,num,discripe
        mSprIcon.spriteName = database.GetItemIcon(id);
        mLabNum.text = string.Format("{0}/{1}", current, max);
        // The count turns red once the cap is reached, for example 5/5.
        mLabNum.color = current < max ? Color.white : Color.red;

        mLabName.text = database.GetItemName(id);
        mSprBg.spriteName = database.GetItemBgSpr(id);

        //expend
        this.cost = data.expend;
        mLabCost.text = MathUtil.SetDiamondNum(cost);
        // The cost turns red when the current contribution cannot pay for a single unit.
        mLabCost.color = devotion >= this.cost ? Color.white : Color.red;
        TransformUtil.SetLabelAnchor(devotIconTf, mLabCost.transform, 3, 3);

        // When max is 0 there is no cap, so the count label is blanked and the button sprite is
        // left as it is.
        if (max == 0)
        {
            mLabNum.text = string.Empty;
        }
        else
        {
            // The button turns gray once current reaches max.
            mBtnBuy.spriteName = max > current ? "Btn_blue" : "Btn_gray";
        }

    }
    private void OnClickBuy(GameObject go)
    {
        //this.data,this.current,this.max,this.cost
        if (max != 0)
        {
            // Cap reached: an alert shows max and no purchase view opens.
            if (current >= max) //<增加对 0/0 的处理
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("GuildShopTip2"), max), 260);
                return;
            }
            if (this.devotion < this.cost)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("DayWealFailTip2"), 260);
                return;
            }
            // Integer division gives how many units the contribution affords, limited by what is
            // left of the cap. Example: devotion 250, expend 100, max 5, current 3 gives Min(2, 2)
            // = 2.
            int canBuyMax = Mathf.Min(devotion /data.expend, max - current);
            UIManager.Instance.ShowView("UIBuyGoodsView", eShopType.AllianceShop, data, canBuyMax);

        }
        else
        {
            // Without a cap, only the contribution and 9999 limit the quantity. No cost check
            // happens on this branch, so the quantity is 0 when devotion is below expend.
            int canBuyMax = Mathf.Min(devotion / data.expend, 9999);
            UIManager.Instance.ShowView("UIBuyGoodsView", eShopType.AllianceShop, data,canBuyMax);
        }
       
    }
    public void Dispose()
    {
        // Hands the GameObject back to the pool under the key AllianceShopView uses to fetch it;
        // the row must not be used after this.
        PoolManager.Instance.AddToPool("GuildShopItem",gameObject);
    }
}
