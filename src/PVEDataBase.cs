/*
 * Caches dark-door gate data by index, with a repeated index overwriting the old entry.
 * GetCurrGate returns the entry at CurrGateIndex, which starts at 1, when the cache holds that
 * many entries, else null.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class PVEDataBase
{
	private Dictionary<int,MsgDarkDoorList> dic_DarkDoorList;  
	public int CurrGateIndex = 1;
	
	public PVEDataBase()
	{
		dic_DarkDoorList = new Dictionary<int, MsgDarkDoorList>();
	}
	
	
public void SetPVEInfo(int index,MsgDarkDoorList item)
	{
		dic_DarkDoorList[index] = item;
	}
	
	private MsgDarkDoorList GetPVEInfo(int index)
	{
		return dic_DarkDoorList[index];
	}
	
	public MsgDarkDoorList GetCurrGate()
	{
		
		if (dic_DarkDoorList != null && dic_DarkDoorList.Count >= CurrGateIndex)
			return dic_DarkDoorList[CurrGateIndex];
		return null;
	}
	
	
	
	
}
