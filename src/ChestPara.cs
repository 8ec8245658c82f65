using UnityEngine;

// 宝箱界面参数
public class ChestPara
{
    // 宝箱Id
    public int chestId;

    public int index;

    /// <summary>
    /// 默认构造函数
    /// </summary>
    /// <param name="chestId"></param>
    /// <param name="index"></param>
    public ChestPara(int chestId, int index)
    {
        this.chestId = chestId;

        this.index = index;
    }
}
