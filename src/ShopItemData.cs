/*
 * Builds the display data for one shop entry from an item config and a shop config. SetItemData
 * resolves the icon path, converts the config codes to enums, and formats the localized name and
 * description.
 */
using UnityEngine;

public class ShopItemData
{
    public eShopType ShopType;
    public string Name;
    public float DisCount;
    public string Icon;
    public int scrollDataIndex;
    public string Description = string.Empty;//道具描述
    public eItemType Type;
    public eItemQuality Quality;
    private eGoodsViewType viewType;

    public ItemConfig itemcfg;
    public ShopConfig shopConfig; //商店数据
    public ShopQuickConfig shopQuickConfig;

    public ShopItemData() { }

    //道具
    public void SetItemData(ItemConfig itemcfg, ShopConfig config)
    {
        shopConfig = config;
        this.itemcfg = itemcfg;
        ArtsConfig artconfig = ConfigManager.Instance.GetConfig<ArtsConfig>(itemcfg.icon);
        // When no art config matches the item's icon id, Icon keeps whatever value it already had,
        // which is null on a fresh instance.
        if (artconfig != null)
        {
            Icon = artconfig.pathWithName;
        }

        // Enum.Parse on the text form of the code accepts a member name or a numeric string; text
        // that is neither throws ArgumentException.
        ShopType = (eShopType)System.Enum.Parse(typeof(eShopType), config.shop.ToString());
        viewType = (eGoodsViewType)System.Enum.Parse(typeof(eGoodsViewType), config.isView.ToString());
        Name = string.Format(LanguageManager.Instance.GetLanguage(itemcfg.name.ToString()),MathUtil.SetDiamondNum(itemcfg.parameter4));
        Description = string.Format(LanguageManager.Instance.GetLanguage(itemcfg.description.ToString()), MathUtil.SetDiamondNum(itemcfg.parameter4));
        Type = (eItemType)itemcfg.type;
        Quality = (eItemQuality)itemcfg.quality;
        this.DisCount =config.discount;
    }

}
