/*
 * Holds a resource id and the list of resources it carries.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class MapPickResourceData
{
    public int ruid;//资源类型 
    public List<FinanceInfo> resourceList;//资源列表
}
