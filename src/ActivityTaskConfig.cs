using System.Collections.Generic;

public class ActivityTaskConfig:Config {
    ///编号
    public int id;
    ///任务组
    public int group;
    ///任务类型
    public int taskType;
    ///任务条件值
    public List<int> typeValue;
    ///解锁条件
    public int condition;
    ///持续时间（单位：小时）
    public int time;
    ///积分
    public int score;
    ///任务名称
    public int name;
    ///Icon
    public int icon;
    ///任务描述
    public int description;
    ///界面名字
    public string layerName;
    ///界面脚本
    public string layerFileName;
    

    /// <summary>
    /// Each instance gets its tableName here. time counts hours, unlike the day-based durations in
    /// ActivityConfig.
    /// </summary>
    public ActivityTaskConfig() {
        tableName = "ActivityTaskConfig";
    }

}
