using UnityEngine;

/// <summary>
/// One city in the market list: owner, position, city level, merchant and money.
/// </summary>
public class MarketCityData
{
    public long id;//玩家ID
	public int icon;//玩家icon
	public string name;//玩家名字
    public int posX;
    public int posY;
	public int level;//主城等级
	public int businessManId;//商人ID
	public int money;
}
