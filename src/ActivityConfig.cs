using UnityEngine;

public class ActivityConfig:Config {
    /// <summary>
    /// 编号
    /// </summary>
    public int id;
    ///提前时间
	///秒
    public int aheadTime;
    ///开启条件ID
    public int openCondition;
    ///开始日期
    public int startDate;
    ///发布年模式
    public int yearMode;
    ///持续时间（单位：天）
    public int duration;
    ///间隔（单位：天）
    public int period;
    ///是否开启
    public int isOpen;
    ///子活动
    public string childID;
    ///客户端子活动
    public string clientChildID;
    ///活动名称
    public string name;
    ///活动Icon
    public int icon;
    ///活动简述
    public string resume;
    ///活动介绍
    public string detil;
    ///贴图
    public int texture;
    ///跳转界面
    public int jump;
    ///显示奖励描述
    public string showReward;

    /// <summary>
    /// Each instance gets its tableName here, before any field is filled. Flags such as isOpen are
    /// stored as int rather than bool.
    /// </summary>
    public ActivityConfig() {
        tableName = "ActivityConfig";
    }
}
