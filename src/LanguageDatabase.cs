/*
 * Reads the language type table once and sets the shared Changelanguage from the recharge
 * database's country name; lookups go by id or by shorthand.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

public class LanguageDatabase
{
    private Dictionary<int, LanguageTypeConfig> languageTypeDic = null;
    public static string Changelanguage = string.Empty;
    public static string ChangeLanguageID = string.Empty;

    public LanguageDatabase() {
        languageTypeDic = ConfigManager.Instance.GetConfigs<LanguageTypeConfig>();
        //默认参数
        Changelanguage = DatabaseManager.RechargeDatabase.GetCountryName();
    }

    //返回语言种类
    public int GetlanguageCount() {
        return languageTypeDic.Count;
    }

    //根据 有序参数得到对应字段
    public LanguageTypeConfig Getlanguagetype(int id) {
        LanguageTypeConfig config = null;
        languageTypeDic.TryGetValue(id, out config);
        return config;
    }

    //根据缩写 查找对应的字段
    public LanguageTypeConfig GetlanguageShorthand(string param) {
        // Linear scan; the first config whose shorthand matches wins, and null is returned when
        // none does.
        foreach (LanguageTypeConfig cofig in languageTypeDic.Values) {
            if (cofig.shorthand == param) {
                return cofig;
            }
        }
        return null;
    } 
}
