/*
 * Shows the alliance shop as a scrolling grid of pooled GuildShopItem rows, built from every
 * ShopGuildConfig sorted by rank, with the player's contribution shown at the top. Enable receives
 * the contribution, a per-item purchase cap and the server's list of bought counts, then fills
 * shopInfoDict and builds the rows. Message 9048 arrives after a purchase: it replaces the
 * contribution, adds the bought quantity to that item's count and rebuilds. Each rebuild is
 * preceded by Clear, because ShowInfo only appends rows. The 9048 listener lives only between
 * Enable and Dormancy.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceShopView : View, IMessage
{
    private UILabel mLabDevote;
    private UIPanel mPannel;
    private UIScrollView mScroll;
    private UIGrid mGrid;
    private GameObject Btn_Back;
    private List<ShopGuildConfig> guildList;
    private int buyMax;
    private int devotion;
    /// <summary>
    /// Keyed by ShopGuildConfig id; an id missing here is shown as zero bought.
    /// </summary>
    private Dictionary<int, int> shopInfoDict;//id,num
    private List<GuildShopItem> guildItemList;

    protected override void Start()
    {
        shopInfoDict = new Dictionary<int, int>();
        guildItemList = new List<GuildShopItem>();
        // Copies the config values into a list so they can be sorted once; ShowInfo and GetShopId
        // both walk this rank order.
        guildList = new List<ShopGuildConfig>(ConfigManager.Instance.GetConfigs<ShopGuildConfig>().Values);
        guildList.Sort(SortGuild);

        mLabDevote = GetChild("Top/Lab_Contribution/Lab_Value").GetComponent<UILabel>();
        mPannel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScroll = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mGrid = mScroll.GetComponentInChildren<UIGrid>();
        UILabel desTxt = GetChild("Top/Lab_Contribution").GetComponent<UILabel>();
        desTxt.text = LanguageManager.Instance.GetLanguage("MyContribution");
        desTxt = GetChild("Top/TitleInfo/Title").GetComponent<UILabel>();
        desTxt.text = LanguageManager.Instance.GetLanguage("AllianceShop");
        Btn_Back = GetChild("Top/Btn_Back").gameObject;
        UIEventListener.Get(Btn_Back).onClick = this.BackCallBack;

    }
    protected override void Adaptive()
    {
        int difHeight = GameMain.deviceHeight - GameMain.designHeight;
        // The clip region grows by the height difference and its centre moves down by half the new
        // height, so the top edge stays put. Example: device 1334, design 1136 gives difHeight
        // 198; a 600 high panel becomes 798 high, centred at -399.
        mPannel.SetRect(0, -(difHeight + mPannel.height) * 0.5f, mPannel.width, difHeight + mPannel.height);
        base.Adaptive();
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 9048:
                // The payload is the new contribution followed by the bought Item.
                BuyComplete((int)data[0], (Item)data[1]);
                break;
        }
    }
    protected override void Enable(params object[] data)
    {
        Clear();
        // Expected payload: contribution, purchase cap, then the list of already bought shop
        // entries.
        SetData((int)data[0],(int)data[1], (List<Dragon.AllianceShopOne_>)data[2]);
        Message.instance.Add(9048, this);
    }
    protected override void Dormancy()
    {
        Clear();

        Message.instance.Remove(9048, this);
    }
    /// <param name="devotion">Devote value</param>
    /// <param name="shopInfo">shop info</param>
    private void SetData(int devotion, int max, List<AllianceShopOne_> shopInfo)
    {
        this.devotion = devotion;
        this.buyMax = max;

        shopInfoDict.Clear();
        for (int i = 0; i < shopInfo.Count; i++)
        {
            // If an id appears twice, the later entry's count wins.
            shopInfoDict[shopInfo[i].id] = shopInfo[i].num;
        }
        ShowInfo();
        mScroll.ResetPosition();
    }
    private void BuyComplete(int devotion, Item item)
    {
        // Rows from the previous build go back to the pool first, or ShowInfo would add a second
        // set beside them.
        Clear();

        this.devotion = devotion;
        // The purchase reports an item id, so it is mapped back to a shop id; an item no config
        // lists is counted under id 0.
        int shopid = GetShopId(item.item_id);
        int num = item.item_num;
        if (!shopInfoDict.ContainsKey(shopid))
        {
            shopInfoDict.Add(shopid, num);
        }
        else
        {
            // Counts accumulate: 3 bought earlier plus 2 now gives 5.
            shopInfoDict[shopid] += num;
        }

        ShowInfo();
    }
    //根据装备id获取对应的shopid
    private int GetShopId(int itemId)
    {
        // Linear search in rank order; the first config whose item matches wins.
        for (int i = 0; i < guildList.Count; i++)
        {
            if (guildList[i].item == itemId)
            {
                return guildList[i].id;
            }
        }
        return 0;
    }
    private void ShowInfo()
    {
        mLabDevote.text = MathUtil.SetDiamondNum(devotion);
        for (int i = 0; i < guildList.Count; i++)
        {
            var data = guildList[i];
            // Only entries with isView 1 get a row; hidden entries can still be matched by
            // GetShopId.
            if (data.isView == 1)
            {
                var id = data.id;
                 var current = 0;
                // TryGetValue leaves current at 0 for items never bought.
                shopInfoDict.TryGetValue(id,out current);
                var go = PoolManager.Instance.GetAtPool("View", "GuildShopItem", mGrid.transform);
                GuildShopItem item = new GuildShopItem(go);
                item.SetItem(data,buyMax,current, devotion);
                guildItemList.Add(item);
            }

        }
        // Lays out the grid once, after all rows are parented to it.
        mGrid.Reposition();
    }
    private void Clear()
    {
        for (int i = 0; i < guildItemList.Count; i++)
        {
            guildItemList[i].Dispose();
        }
        guildItemList.Clear();
    }
    public int SortGuild(ShopGuildConfig data1, ShopGuildConfig data2)
    {
        // Comparison by rank, with null entries ordered before any non-null one.
        if (data1 == null && data2 == null)
        {
            return 0;
        }
        else if (data1 != null && data2 == null)
        {
            return 1;
        }
        else if (data1 == null && data2 != null)
        {
            return -1;
        }
        return data1.rank.CompareTo(data2.rank);
    }
    public void BackCallBack(GameObject go)
    {
        UIManager.Instance.Back();
    }
}
