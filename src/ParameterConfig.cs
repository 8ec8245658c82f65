/*
 * Row type for the ParameterConfig table, holding a string id and a string value.
 */
using System;

[System.Serializable]
public class ParameterConfig : Config
{
    public string id;
    public string value;
    public ParameterConfig()
    {
        tableName = "ParameterConfig";
    }
}
