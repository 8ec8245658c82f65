/*
 * Holds one assisting player's entry, such as a player name, style, army count and map position.
 * The constructor copies each argument into the matching public field without checks. The byte
 * array and nested soldier lists are stored by reference, so they stay shared with the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class AssistanceInfo
{
	public byte[] queueId;
	public long uid;
	public int iconId;
	public string gcName;
	public string playerName;
	public AssistanceStyle style;
	public int armyCount;
    public List<List<SoldierDetail>> soldierList;
    public int posX;
    public int posY;

    public AssistanceInfo(byte[] queueId, long uid, int iconId, string gcName, string playerName, AssistanceStyle style, int armyCount, List<List<SoldierDetail>> soldierList, int posX, int posY)
	{
		this.queueId = queueId;
		this.uid = uid;
		this.iconId = iconId;
		this.gcName = gcName;
		this.playerName = playerName;
		this.style = style;
		this.armyCount = armyCount;
		this.soldierList = soldierList;
        this.posX = posX;
        this.posY = posY;
    }
}
