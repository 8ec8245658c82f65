/*
 * Row type for the LowProfileConfig table, filled by field-name matching.
 */
using System;

[Serializable]
public class LowProfileConfig : Config
{
    public int id;
    public string phone;
    public int defaultQuality;
    public LowProfileConfig()
    {
        tableName = "LowProfileConfig";
    }
}
