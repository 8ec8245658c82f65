using System;
using UnityEngine;

/// <summary>
/// 商店表
/// </summary>
[Serializable]
public class ShopConfig : Config
{
    public int id;//id
    /// <summary>
    /// Shop kind: 1 is the mall, 2 the black market, 3 the alliance shop.
    /// </summary>
    public int shop;//1=商城，2=黑市，3=联盟商店
    public int rank;//联盟职位权限
    public int item;//商品id，关联itemconfig表的id
    public int num;//商品数量
    public int price;//商品原价
    /// <summary>
    /// Both price and expend are kept, and discount is a float alongside them, so the shown price
    /// can differ from the original price.
    /// </summary>
    public int expend;//商品价格
    public float discount;//折扣
    public int isView;//是否显示

    public ShopConfig()
    {
        tableName = "ShopConfig";
    }
}

/// <summary>
/// 联盟商店表
/// </summary>
public class ShopGuildConfig : Config
{
    public int id;//id
    public int rank;//联盟职位权限
    public int item;//商品id，关联itemconfig表的id
    public int num;//商品数量
    public int expend;//商品价格
    public int isView;//是否显示

    public ShopGuildConfig()
    {
        tableName = "ShopGuildConfig";
    }
}

/// <summary>
/// Quick-buy rows; use is 1 for use now and 2 for use after equipping, and type is 1 item, 2
/// equipment, 3 character.
/// </summary>
[Serializable]
public class ShopQuickConfig : Config
{
    public int id;//id
    public int shop;//1=商城，2=黑市，3=联盟商店
    public int rank;//联盟职位权限
    public int item;//商品id，关联itemconfig表的id
    public int num;//商品数量
    public int expend;//商品价格
    public int icon;//商品图标
    public int use;//使用方式（1=立即使用，2=装备后使用）
    public int type;//1=物品，2=装备，3=角色
    public int isSeen;//相应道具是否存在

    public ShopQuickConfig()
    {
        tableName = "ShopQuickConfig";
    }
}
