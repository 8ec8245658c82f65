/*
 * Row type for the LanguageConfig table, holding a string id and a value.
 */
using System;

[Serializable]
public class LanguageConfig : Config
{
    public string id;
    public string value;
    public LanguageConfig()
    {
        tableName = "LanguageConfig";
    }
}
