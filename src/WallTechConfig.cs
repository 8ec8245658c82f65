using System;
using System.Collections.Generic;

/// <summary>
/// 城墙科技表
/// </summary>
[Serializable]
public class WallTechConfig : Config
{
    /// <summary>
    /// Wall tech row; nextLevel gives the id of the next level.
    /// </summary>
    public int id;//id
    public int type;//类型
    public int level;//等级
    public int param;//参数
    public int gold;//消耗金币
    public int wood;//消耗木材
    public int stone;//消耗石料
    public int iron;//消耗铁矿
    /// <summary>
    /// Prerequisites keyed by string, each mapped to a required value.
    /// </summary>
    public Dictionary<string,int> condition;//前置
    public int time;//耗时
    public int exp;//提升联盟经验
    public int fightValue;//战力
    public int nextLevel;//下一等级
    public int name;//名称
    public int desc;//描述
    public int icon;//技能图标
    public int res;//技能表现资源
    public int res2;//技能表现资源2
    public List<string> info;//详细信息

    public WallTechConfig()
    {
        tableName = "WallTechConfig";
    }
}
