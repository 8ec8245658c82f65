using System;
[Serializable]
public class RechargeConfig : Config
{
    public int id;

    /// <summary>
    /// Filled in with the current run platform, not read from the table.
    /// </summary>
    public string platform; //自动生成当前运行平台
    public int order; //"商品顺序"
    public int level; //VIP等级上下限

	// Pay stuff
    public string CNY; //人民币
    public string USD; //$美元
    public string EUR; //€欧元
    public string HKD; //揢港币
    public string AUD; //$澳元
    public string NZD; //$新西兰
    public string SGD; //$新加坡
    public string MYR; //RM.令吉（马俪西亚）
    public string PHP; //₱披索（菲律宾）
    public string IDR; //Rp印尼盾（印度尼西亚）
    public string CAD; //$加元
    public string TWD; //揙订币（台币）
    public string KRW; //₩韩圆
    public string GBP; //￡英鎊
    public string RUB; //₽俄羅斯盧布
    public string MXN; //墨西哥比沙
    public string DKK; //丹麥克朗
    public string NOK; //挪威克朗
    public string SEK; //瑞典克朗
    public string CHF; //瑞士法朗
    public string JPY; //¥日圆
    public string THB; //₿泰铢
    public string VND; //越南盾
    public string TRY; //TL.土耳其里拉
    public string SAR; //﷼沙特里亚尔
    public string AED; //迪拉姆（阿联酋）
    public string QAR; //﷼卡塔里亚尔
	// End of pays

	public int rewardGem; //可获得铵晶
    /// <summary>
    /// Gems given on the first purchase, on top of the normal reward.
    /// </summary>
    public int fristGive; //首冲赠送铵晶
    public int everydayGive; //每日赠送铵晶
    public int hot; //热销打折
    public int isView;
    public int icon;
    public RechargeConfig() 
    {
        // The table name must match the recharge table exactly or these rows are never bound.
        tableName = "RechargeConfig";
    }
}
