/*
 * Map monster record filled by ResetData from the server entry and its config. The name formats
 * the level into the localized template. The prefab path comes from the art config, and great
 * dragons get a level-based suffix.
 */
using UnityEngine;
using Dragon;
using Logger = UnityEngine.Debug;

public class MapMonsterData
{
    public long muid;
    public eMonsterType type;
    public MonsterConfig config;
    public string Name;
    public string Des;
    public string prefabName;
    public long originalHP;
    public long battleHP;

    /// <summary>
    /// prefabName is updated only when the art config exists; otherwise the previous value stays.
    /// </summary>
    public void ResetData(MapMonster data, MonsterConfig config)
    {
        muid = data.muid;
        this.config = config;
        type = (eMonsterType)(byte)config.type;
        Name = string.Format(LanguageManager.Instance.GetLanguage(config.name.ToString()), config.level);
        Des = LanguageManager.Instance.GetLanguage(config.desc.ToString());
        ArtsConfig icon = ConfigManager.Instance.GetConfig<ArtsConfig>(config.art);
        if (icon != null) SetPrefabName(icon.pathWithName);
        originalHP = data.originalhp;
        battleHP = data.battlehp;
    }

    /// <summary>
    /// Great dragons append an index: levels up to 5 give 1, 6–9 give 2, exactly 10 gives 3, above
    /// 10 gives 0. For example, level 7 yields path plus "2".
    /// </summary>
    private void SetPrefabName(string pathWithName)
    {
        if (type == eMonsterType.GreatDragon)
        {
            var index = 0;
            if (config.level <= 5) { index = 1; }
            else if (config.level <= 9) { index = 2; }
            else if (config.level == 10) { index = 3; }
            prefabName =  string.Format("{0}{1}", pathWithName, index);
        }else {
            prefabName = pathWithName;
        }
    }
}
