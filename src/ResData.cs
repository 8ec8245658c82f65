/*
 * Holds a resource payload as arrays of finance records and items, copied from a ResourceData with
 * LINQ ToArray.
 */
using Dragon;
using System.Linq;

public class ResData
{
    public FinanceInfo[] finances;
    public Item[] items;
    /// <summary>
    /// Each array is built only when its source is non-null; otherwise the field stays null.
    /// ToArray makes new arrays, so later changes to data's collections do not reach them.
    /// </summary>
    public ResData(ResourceData data)
    {
        if (data.items!=null)
        {
            items = data.items.ToArray();
        }
        if (data.finance!=null)
        {
            finances = data.finance.ToArray();
        }
    }

    /// <summary>
    /// Leaves both arrays null.
    /// </summary>
    public ResData()
    {

    }
}
