using System;
using System.Collections.Generic;

/// <summary>
/// 天赋技能
/// </summary>
[Serializable]
public class PlayerTalentConfig : Config
{
    public int id;//id
    public int unlock;//解锁
    /// <summary>
    /// Holds a list of values, so one talent row can carry several numbers.
    /// </summary>
    public List<float> parameter;//数值
    public int name;//名称
    public int description;//描述
    public int icon;//图标

    public PlayerTalentConfig()
    {
        // Binds this row type to its table by name; renaming breaks the lookup.
        tableName = "PlayerTalentConfig";
    }
}
