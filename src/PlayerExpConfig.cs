/*
 * Holds one PlayerExpConfig table row, marked Serializable, and its constructor sets tableName.
 * Its six Dictionary<string, List<int>> fields map to DICT_STR_LIST_INT in
 * FieldInfoItem.GetPropertiesType, so their cells are JSON objects of integer arrays.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PlayerExpConfig : Config
{
	public int  id;
	public int  exp;
	public Dictionary<string, List<int>>  dailyReward20;
	public Dictionary<string, List<int>>  dailyReward40;
	public Dictionary<string, List<int>>  dailyReward60;
	public Dictionary<string, List<int>>  dailyReward80;
	public Dictionary<string, List<int>>  dailyReward100;
	public int  goldSpeed;
	public int  woodSpeed;
	public int  stoneSpeed;
	public int  ironSpeed;
	public int  diamondSpeed;
	public int  spyPrice;
	public int  goldRoundle;
	public int  woodRoundle;
	public int  otherRoundle;
    public Dictionary<string, List<int>> rewards;
	
	public PlayerExpConfig()
	{
		tableName = "PlayerExpConfig";
	}
}
