using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The perk rows of one VIP page: the row objects and the table that lays them out.
/// </summary>
public class LevelAddGroup
{
    public List<GameObject> itemList;
    public UITable table;
    public Transform transTable;

    public LevelAddGroup(List<GameObject> itemList, UITable table)
    {
        this.itemList = itemList;
        this.table = table;
        this.transTable = table.transform;
    }
}
