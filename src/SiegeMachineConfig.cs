using System.Collections.Generic;

/// <summary>
/// Siege gear row; each level links down through below and up through upgradeTo.
/// </summary>
public class SiegeMachineConfig : Config
{

    /// <summary>
    /// 抛石车表
    /// </summary>
     public int id; //序号
    public int below;//下级设备id
    public int part;//部件
    public int partName;//部件名称
    public int des; //说明
    public int level; //等级
    /// <summary>
    /// Unlock conditions keyed by string, such as building or tech, mapped to a required value.
    /// </summary>
    public Dictionary<string, int> condition; //解锁 Building Tech
    public int upgradeTo;//升级到（下一等级id）
    public int time;//升级耗时
    /// <summary>
    /// Costs keyed by string, each with a list of amounts.
    /// </summary>
    public Dictionary<string, List<int>> upgradeExpend;//升级消耗	
    public Dictionary<string, List<int>> exceptExpend; //加速耗费
    /// <summary>
    /// Length of one speed-up unit in seconds, the unit for the speed-up cost.
    /// </summary>
    public int exceptTime; //加速单位时间（秒）
    public List<int> info; //属性
    public List<int> parameter; //参数
    public int icon;
    public int parameterName;
    public SiegeMachineConfig()
    {
        tableName = "SiegeMachineConfig";
    }
}
