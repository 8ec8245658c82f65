/*
 * Holds a snapshot of one battle participant: the player, their army status list and fight value,
 * set once in the constructor and exposed through get-only properties.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
/// <summary>
/// 预存战斗中的玩家数据
/// </summary>
public class WarPlayerConfig
{
	private WarPlayer player;

	private int fightValue;

	private List<ArmyStatus> listStatus = new List<ArmyStatus> ();

	public WarPlayerConfig (WarPlayer player, List<ArmyStatus> listStatus, int fightValue)
	{
		this.player = player;
		// Replaces the empty initial list with the caller's list reference, so later changes the
		// caller makes show up through ListStatus.
		this.listStatus = listStatus;
		this.fightValue = fightValue;
	}

	public WarPlayer Player {
		get {
			return player;
		}
	}

	public List<ArmyStatus> ListStatus {
		get {
			return listStatus;
		}
	}

	public int FightValue {
		get {
			return fightValue;
		}
	}
}
