/*
 * Pairs a property type with an amount for one market detail row.
 */
using UnityEngine;

public class MarketDetailsResData {

    public eProperty type;
	public int num;

    public MarketDetailsResData(eProperty type, int num)
    {
        this.type = type;
        this.num = num;
    }
}
