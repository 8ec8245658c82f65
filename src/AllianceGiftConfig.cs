using System;

/// <summary>
/// Prices are whole US cents per platform, so 499 means 4.99 dollars. discount is the only
/// fractional field.
/// </summary>
[System.Serializable]
public class AllianceGiftConfig : Config
{
    /// <summary>
    /// 编号
    /// </summary>
    public int id;
    ///iOS支付
    ///美分
    public int rechargeIOS;
    ///Android支付
    ///美分
    public int rechargeAndroid;
    ///真实折扣
    public float discount;
    ///联盟宝箱积分
    public int alliancePoint;
    ///贡献值
    public int contribution;
    ///宝石奖励
    public int rewardGem;
    ///物品奖励
    public string rewardItem;
    ///玩家奖励
    public string playerReward;
    ///名称
    public int name;
    ///邮件内容
    public int mail;
    //贴图
    public int icon;

    public AllianceGiftConfig()
    {
        tableName = "AllianceGiftConfig";
    }

}
