/// <summary>
/// 物品奖励结构
/// </summary>
[System.Serializable]
public struct ItemRewardInfo
{
    public ItemConfig itemConfig;
    public int itemCount;

    /// <summary>
    /// 物品奖励构造
    /// </summary>
    /// <param name="itemConfig">物品配置</param>
    /// <param name="itemCount">物品数量</param>
    public ItemRewardInfo(ItemConfig itemConfig, int itemCount)
    {
        this.itemConfig = itemConfig;
        this.itemCount = itemCount;
    }
}
