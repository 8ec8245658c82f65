/*
 * Defines one row of the RoundleConfig table, with ids, type, counts, a removal list, a name and
 * an icon.
 */
using System.Collections.Generic;

public class RoundleConfig : Config
{
    public int id;
    public int type;
    public int output;
    public int item;
    public int chances;
    public List<int> remove;

    public string name;
    public int icon;

    public RoundleConfig()
    {
        tableName = "RoundleConfig";
    }

}
