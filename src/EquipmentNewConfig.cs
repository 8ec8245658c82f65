/*
 * Row type for the EquipmentNewConfig table, mixing int columns with list and dictionary columns,
 * filled by field-name matching.
 */
using System.Collections.Generic;

public class EquipmentNewConfig : Config
{
    public int id;
    public int equipId;
    public int type;
    public int color;
    public int name;
    public int playerLevel;
    public int desc;
    public int icon;
    public int beforeColor;
    public int nextColor;
    /// <summary>
    /// String-keyed dictionaries of int lists. If the column is absent, the field stays null, so
    /// readers must check it before use.
    /// </summary>
    public Dictionary<string, System.Collections.Generic.List<int>> extraEquipNeed;
    public Dictionary<string, System.Collections.Generic.List<int>> materialNeed;
    public int time;
    public int dustNeed;
    public int belongTo;
    public System.Collections.Generic.List<int> parameterType;
    public System.Collections.Generic.List<string> parameterInfo;
    public System.Collections.Generic.List<int> parameter;
    public EquipmentNewConfig()
    {
        tableName = "EquipmentNewConfig";
    }
}
