/*
 * Row type for the LanguageTypeConfig table, filled by ConfigManager through field-name matching.
 */
using System;

[Serializable]
public class LanguageTypeConfig:Config
{
    public int id;
    public string shorthand;
    public string name;
    public string icon;
    public LanguageTypeConfig()
    {
        this.tableName = "LanguageTypeConfig";
    }
}
