using System.Collections.Generic;

/// <summary>
/// 运输车
/// </summary>
public class TransportConfig : Config
{
    /// <summary>
    /// One row per market level, giving the number of carts, the tax rate and the speed bonus.
    /// </summary>
    public int id; //序号
    public int marketLevel;//市场等级
    public int transportNum;//运输车数量
    public int taxRate; //运输税率
    public int speedAddRate;//运输速度加成
    /// <summary>
    /// Attribute text shown for this row.
    /// </summary>
    public List<string> info; //属性

    public TransportConfig()
    {
        tableName = "TransportConfig";
    }
}
