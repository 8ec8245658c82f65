/*
 * Snapshot of one rally group. The constructor stores identifiers, the captain flag, castle
 * position, team and army counts with their limits, durations and member assistance entries. Only
 * sendTeamNum, memberNum and armyCurrent have setters, so callers can update those counts in place
 * while the limits stay fixed. Castle coordinates are public fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class MassData
{   
    private byte[] massId;
    private bool isCaptain;
    private long uid;
    private int iconId;
    public int castlePosX;
    public int castlePosY;
    private string gcName;
    private string playerName;
    private int sendTeamNum;
    private int sendTeamLimit;
    private int memberNum;
    private int teamLimit;
    private int currentDuration;
    private int totalDuration;
    private int armyCurrent;
    private int armyLimit;
    private int gathType;
    private int Machine;
    private int maxMachine;
	/// <summary>
	/// Refers to the global AssistanceInfo class, not Dragon.AssistanceInfo, since this file
	/// imports no Dragon namespace.
	/// </summary>
	private List<AssistanceInfo> assistanceList;

    /// <summary>
    /// Argument order differs from field order: siegeNum, the last argument, fills Machine, while
    /// maxMachine just before it fills maxMachine; swapping the two at a call site still compiles.
    /// </summary>
    public MassData(byte[] massId, long uid, int iconId, bool isCaptain, int castlePosX, int castlePosY, string gcName, string playerName, int sendTeamNum, int sendTeamLimit, int memberNum, int teamLimit, int currentDuration, int totalDuration, int armyCurrent, int armyLimit, List<AssistanceInfo> assistanceList,int gathType, int maxMachine, int siegeNum)
    {
        this.massId = massId;
		this.uid = uid;
		this.iconId = iconId;
        this.isCaptain = isCaptain;
        this.castlePosX = castlePosX;
        this.castlePosY = castlePosY;
        this.gcName = gcName;
        this.playerName = playerName;
        this.sendTeamNum = sendTeamNum;
        this.sendTeamLimit = sendTeamLimit;
        this.memberNum = memberNum;
        this.teamLimit = teamLimit;
        this.currentDuration = currentDuration;
        this.totalDuration = totalDuration;
        this.armyCurrent = armyCurrent;
        this.armyLimit = armyLimit;
        this.assistanceList = assistanceList;
        this.gathType = gathType;
        this.Machine = siegeNum;
        this.maxMachine = maxMachine;
    }


    public byte[] MassId { get { return massId; } }
	public long Uid { get { return uid; } }
	public int IconId { get { return iconId; } }
	public bool IsCaptain { get { return isCaptain; } }
    public string GcName { get { return gcName; } }
    public string PlayerName { get { return playerName; } }
    /// <summary>
    /// These three setters are the only way to change state after construction; currentDuration has
    /// no setter, so it changes only with a new instance.
    /// </summary>
    public int SendTeamNum { get { return sendTeamNum; } set { sendTeamNum = value; } }
    public int SendTeamLimit { get { return sendTeamLimit; }}
    public int MemberNum { get { return memberNum; } set { memberNum = value; } }
    public int TeamLimit { get { return teamLimit; } }
    public int TotalDuration { get { return totalDuration; } }
    public int CurrentDuration { get { return currentDuration; } }
    public int ArmyCurrent { get { return armyCurrent; } set { armyCurrent = value; } }
    public int ArmyLimit { get { return armyLimit; } }
	public List<AssistanceInfo> AssistanceList { get { return assistanceList; } }
    public int GathType { get { return gathType; } }
    public int MaxMachine { get { return maxMachine; } }
    /// <summary>
    /// Exposes the Machine field, which the constructor fills from the siegeNum argument.
    /// </summary>
    public int SiegeNum { get { return Machine; } }
}
