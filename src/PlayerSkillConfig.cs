using System;
using System.Collections.Generic;

/// <summary>
/// 技能表
/// </summary>
[Serializable]
public class PlayerSkillConfig : Config
{
    public int id;//id
    public int unlock;//解锁
    public int type;//技能类型
    public int level;//技能级别
    public int fightValue;//战力
    public float parameter1;//参数1
    public int parameter2;//参数2
    public int cooldown;//冷却时间(秒)
    public int gold;//所需金币
    public int time;//研究时间(秒)
    public int exp;//所获经验
    /// <summary>
    /// Links to the id of the next level's row in this same table.
    /// </summary>
    public int next;//下一级技能id
    public int name;//名称
    public int desc;//描述
    public int icon;//表现UI资源
    public int res;//技能表现
    public List<string> info;//详细信息

    public PlayerSkillConfig()
    {
        // The table name string is how this row type is bound to its data table, so it must match
        // the table exactly.
        tableName = "PlayerSkillConfig";
    }
}
