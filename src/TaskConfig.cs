using System;
using System.Collections.Generic;

/// <summary>
/// 任务表
/// </summary>
[Serializable]

public class TaskConfig : Config
{
    public int id;////编号
    public int condition;//条件
    /// <summary>
    /// Second condition, the building that is needed.
    /// </summary>
    public int buildingType; //条件2 【建筑需要】
    public int num;//数量
    /// <summary>
    /// Id of the next task, which chains tasks in order.
    /// </summary>
    public int next;//下一ID
    public Dictionary<string, List<int>> reward;//将励

    public int name;//名称

    public int skip;//引导面板

    public int desc;//描述

    public TaskConfig()
    {
        tableName = "TaskConfig";
    }
}
