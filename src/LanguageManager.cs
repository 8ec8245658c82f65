/*
 * Keeps the game's localized text and tunable parameters in memory and answers lookups by key.
 * Init picks a language code from saved preferences or the device language. SetLanguage clears the
 * text table, loads the matching LanguageConfig text asset and saves the choice back to
 * PlayerPrefs. The parameter and property tables load lazily on first lookup and stay cached for
 * the rest of the run. Most lookups that miss return the key itself, so a missing entry shows up
 * as its key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LanguageManager
{
    /// <summary>
    /// The constant is appended to "LanguageConfig" to pick the text asset, and is the value stored
    /// under the "language" preference.
    /// </summary>
    public const string CN = "CN";
    public const string EN = "EN";
    public const string TW = "TW";
    public const string DE = "DE";
    public const string RU = "RU";
    public const string ES = "ES";
    public const string KO = "KO";
    public const string IT = "IT";
    public const string FR = "FR";
    public const string TR = "TR";

    /// <summary>
    /// Shared instance used by the other managers.
    /// </summary>
    public static readonly LanguageManager Instance = new LanguageManager();

    /// <summary>
    /// Normally one of the constants above, though Init restores whatever string was last saved.
    /// </summary>
    public string language;
    /// <summary>
    /// Holds the name passed to SetLanguage, which is saved under the "languageIndex" preference.
    /// </summary>
    public string languageID;

    /// <summary>
    /// Text table keyed by id. Only LoadLanguageConfig fills it, and each SetLanguage empties it
    /// first.
    /// </summary>
    private Dictionary<string, LanguageConfig> languageDic;

    /// <summary>
    /// Stays null until the first GetParameter call, then holds the parsed ParameterConfig asset.
    /// </summary>
    private Dictionary<string, ParameterConfig> parameterDic;

    private Dictionary<int, PropertyConfig> propertyDic;

    public LanguageManager()
    {
        languageDic = new Dictionary<string, LanguageConfig>();

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //初始化语言
        language = PlayerPrefs.GetString("language");
        // Both values come from the last SetLanguage call. On a first run they are empty.
        languageID = PlayerPrefs.GetString("languageIndex");

        //表示第一次进入游戏需要默认设置语言
        if (string.IsNullOrEmpty(language))
        {
            // Maps the device language to a code. For example, SystemLanguage.Japanese matches no
            // branch and falls through to EN. Init only sets the code: the text table stays empty
            // until SetLanguage runs, and GetLanguage returns bare keys until then.
            SystemLanguage systemLanguage = Application.systemLanguage;
            if (systemLanguage == SystemLanguage.ChineseSimplified || systemLanguage == SystemLanguage.Chinese)
            {
                language = LanguageManager.CN;
            }
            else if (systemLanguage == SystemLanguage.ChineseTraditional)
            {
                language = LanguageManager.TW;
            }
            else if (systemLanguage == SystemLanguage.German)
            {
                language = LanguageManager.DE;
            }
            else if (systemLanguage == SystemLanguage.Russian)
            {
                language = LanguageManager.RU;
            }
            else if (systemLanguage == SystemLanguage.Spanish)
            {
                language = LanguageManager.ES;
            }
            else if (systemLanguage == SystemLanguage.Korean)
            {
                language = LanguageManager.KO;
            }
            else if (systemLanguage == SystemLanguage.Italian)
            {
                language = LanguageManager.IT;
            }
            else if (systemLanguage == SystemLanguage.English)
            {
                language = LanguageManager.EN;
            }
            else if (systemLanguage == SystemLanguage.French)
            {
                language = LanguageManager.FR;
            }
            else if (systemLanguage == SystemLanguage.Turkish)
            {
                language = LanguageManager.TR;
            }
            else
            {
                language = LanguageManager.EN;
            }
        }
    }

    public void SetLanguage(string language,string name="")
    {
        // Clearing first matters because the loader skips keys that are already present. Without
        // it, strings from the previous language would win over the new ones.
        languageDic.Clear();
        LoadLanguageConfig(language, name);
        // The fields are updated after loading, so they change even if the asset had no data rows.
        languageID = name;
        this.language = language;
    }

    /// <summary>
    /// 根据属性Id获取属性名称
    /// </summary>
    /// <param name="propertyId"></param>
    /// <returns></returns>
    public string GetPropertyName(int propertyId)
    {
        // A found entry's name is itself a text id, translated through GetLanguage. An unknown id
        // comes back as its number in text.
        LoadPropertyConfig();
        PropertyConfig  propertyConfig = null;
        if (propertyDic.TryGetValue(propertyId, out propertyConfig))
        {
            return GetLanguage(propertyConfig.name.ToString());
        }
        return propertyId.ToString();
    }

    /// <summary>
    /// Returns null for an unknown id, unlike the name and icon lookups.
    /// </summary>
    public PropertyConfig GetProperty(int propertyId)
    {
        LoadPropertyConfig();
        PropertyConfig propertyConfig = null;
        if (propertyDic.TryGetValue(propertyId, out propertyConfig))
        {
            return propertyConfig;
        }
        return null;
    }

    /// <summary>
    /// 获取属性图标
    /// </summary>
    /// <param name="propertyId"></param>
    /// <returns></returns>
    public string GetPropertyIcon(int propertyId)
    {
        LoadPropertyConfig();
        PropertyConfig propertyConfig = null;
        if (propertyDic.TryGetValue(propertyId, out propertyConfig))
        {
            // The property's icon field is an ArtsConfig id, resolved through ConfigManager to its
            // asset path. An unknown property id returns the id as text instead of a path.
            return ConfigManager.Instance.GetConfig<ArtsConfig>(propertyConfig.icon).pathWithName;
        }
        return propertyId.ToString();
    }

    /// <summary>
    /// Plain lookup in the current table with no lazy load. A miss returns the id unchanged.
    /// </summary>
    public string GetLanguage(string id)
    {
        LanguageConfig lc;
        if (languageDic.TryGetValue(id,out lc))
        {
            return lc.value;
        }
        return id;
    }

    /// <summary>
    /// 根据当前购买个数获取下次的等级
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public int GetBuyMonsterDailyNum(int count)
    {
        // The parameter is a JSON array indexed by how many have already been bought. With
        // [1,3,5], count 1 gives 3, and any count of 3 or more reuses the last entry, 5. An
        // element that fails int.Parse yields 999.
        string str = GetParameter("BuyMonsterDailyNum");
        List<object> datas = (List<object>)MiniJSON.Json.Deserialize(str);
        int level = 999;
        if (count >= datas.Count)
        {
            try
            {
                level = int.Parse(datas[datas.Count - 1].ToString());
            }
            catch
            {
                level = 999;
            }
        }
        else
        {
            try
            {
                level = int.Parse(datas[count].ToString());
            }
            catch
            {
                level = 999;
            }
        }
        return level;
    }


    /// <summary>
    /// Lazy-loads the parameter table. A missing id returns the id itself, so callers that parse
    /// the result get that string instead.
    /// </summary>
    public string GetParameter(string id)
    {
        LoadParameterConfig();
        ParameterConfig pc;
        if (parameterDic.TryGetValue(id, out pc))
        {
            return pc.value;
        }
        return id;
    }

    /// <summary>
    /// 加载语言配置
    /// </summary>
    private void LoadLanguageConfig(string language,string name)
    {
        // Saving here lets the next Init restore this choice.
        PlayerPrefs.SetString("language", language);
        PlayerPrefs.SetString("languageIndex", name);
        var ta = ResourceManager.instance.GetResource<TextAsset>("Config", "LanguageConfig"+language);
        // Splitting on both CR and LF with empty entries removed accepts either line ending and
        // drops blank lines.
        string[] strs = ta.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        int len = strs.Length;
        // The first two lines are header rows, so a file with two lines or fewer adds nothing.
        if (len <= 2)
        {
            return;
        }
        for (int i = 2; i < len; i++)
        {
            // Each row is id|value. The first row for a given id wins, and later duplicates are
            // skipped.
            string[] ss = strs[i].Split('|');
            if (languageDic.ContainsKey(ss[0]))
            {
                continue;
            }
            LanguageConfig lc = new LanguageConfig();
            lc.id = ss[0];
            // A row with no '|' is still added after its key is logged, with its value left unset.
            if (ss.Length>1)
            {
                lc.value = ss[1];
            }
            else
            {
                Debuger.LogError("语言表的键对应的值为空 ,键为：" + lc.id);
            }
            languageDic.Add(lc.id, lc);
        }
    }

    private void LoadParameterConfig()
    {
        // Parses only once. Even a file with no data rows leaves an empty, non-null table, so the
        // file is not read again.
        if (parameterDic == null)
        {
            parameterDic = new Dictionary<string, ParameterConfig>();
            var ta = ResourceManager.instance.GetResource<TextAsset>("Config", "ParameterConfig");
            string[] strs = ta.text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int len = strs.Length;
            if (len <= 2)
            {
                return;
            }
            for (int i = 2; i < len; i++)
            {
                string[] ss = strs[i].Split('|');
                // Duplicate rows are logged and skipped, keeping the first.
                if (parameterDic.ContainsKey(ss[0]))
                {
                    Debuger.Log(strs[i]);
                    continue;
                }

                ParameterConfig pc = new ParameterConfig();
                // The id is trimmed before storing. ss[1] is read without a length check, so each
                // data row is expected to contain a '|'.
                pc.id = ss[0].Trim();
                pc.value = ss[1];
                parameterDic.Add(pc.id, pc);
            }
        }

    }

    private void LoadPropertyConfig()
    {
        if (propertyDic == null)
        {
            // Takes the whole PropertyConfig set from ConfigManager, keyed by int id.
            propertyDic = ConfigManager.Instance.GetConfigs<PropertyConfig>();
        }
    }

}
