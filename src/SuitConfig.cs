using System.Collections.Generic;


/// <summary>
/// 套装表
/// </summary>
public class SuitConfig : Config
{
    public int id;//序号
    public int name;//套装名称
    public int arts; //图片
    /// <summary>
    /// Pieces that make up the set.
    /// </summary>
    public List<int> childEquipment;//子项
    public List<int> parameterType;//参数类型
    public List<string> parameterInfo;//参数text
    public List<float> parameter1;//参数值
    /// <summary>
    /// Each parameter list goes with the count that follows it, the number of set pieces needed for
    /// it to apply.
    /// </summary>
    public int num1;// 套装参数达到数量

    public List<float> parameter2;//参数值
    public int num2;// 套装参数达到数量

    public List<float> parameter3;//参数值
    public int num3;// 套装参数达到数量

    public SuitConfig()
    {
        tableName = "SuitConfig";
    }
}
