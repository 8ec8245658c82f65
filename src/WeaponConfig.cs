/// <summary>
/// Siege weapon row; it links to its army type through armyId and to its ammo item through
/// propertyId.
/// </summary>
public class WeaponConfig : Config
{


    /// <summary>
    /// 投石车
    /// </summary>
    public int id;				// id
    public int armyId;			//兵种表ID
    public int deployTime;      //部署时间
    public int removeTime;     //拆除时间
    public int propertyId;				//道具Id
    public int initialNum; 	//初始弹药
    public int initialAtk;		//初始攻击力
    public int throwInterval;      //投石间隔
    /// <summary>
    /// Drop chance, given as an int.
    /// </summary>
    public int dropRate;			//掉落几率
    public int eachAtkInjuryRate;  //每次攻击伤兵几率
    public int weaponBrokeCd;    //武器破损冷却时间
    public int CritRate;          //触发暴击的几率

    public WeaponConfig()
    {
        tableName = "WeaponConfig";
    }
}
