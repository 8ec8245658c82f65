/*
 * Read-only view of one embassy entry, with two constructors. The long one describes a player's
 * assistance queue with its owner flag and army limit. The short one describes a level-based
 * entry. After construction, values are exposed only through getters.
 */
using System.Collections.Generic;
using UnityEngine;

public class EmbassyData
{
    private byte[] queueId;
    private long playerId;
    private int iconCode;
    private int assistanceTime;
    private string gcName;
    private string playerName;
    /// <summary>
    /// This initializer list survives only through the second constructor; the first replaces it
    /// with the caller's list, which may be null.
    /// </summary>
    private List<List<SoldierDetail>> armyList = new List<List<SoldierDetail>>();
    private int armyAmount;
    private int armyLimit;
    private EmbassyDataType dataType;
    /// <summary>
    /// Kept as the empty default by the second constructor; the first one overwrites it with
    /// infoList.
    /// </summary>
    private List<Dragon.AssistanceInfo> assistanceList = new List<Dragon.AssistanceInfo>();
    private bool isPlayerOwner = false;

    public int level;
    private bool hasSend = false;

    /// <summary>
    /// Stores the caller's arrays and lists by reference, so later changes by the caller show
    /// through the properties.
    /// </summary>
    public EmbassyData(byte[] queueId, long playerId, int iconCode, int assistanceTime, string gcName, string playerName, int armyAmount, List<List<SoldierDetail>> armyList, EmbassyDataType dataType, List<Dragon.AssistanceInfo> infoList, bool isPlayerOwner, int limit)
    {
        this.queueId = queueId;
        this.playerId = playerId;
        this.iconCode = iconCode;
        this.assistanceTime = assistanceTime;
        this.gcName = gcName;
        this.playerName = playerName;
        this.armyAmount = armyAmount;
        this.armyList = armyList;
        this.dataType = dataType;
        this.isPlayerOwner = isPlayerOwner;
        this.assistanceList = infoList;
        this.armyLimit = limit;
    }
    /// <summary>
    /// Leaves queue id, player id, icon, assistance time, gcName, owner flag and limit at their
    /// defaults (null, 0, false); level is set only here.
    /// </summary>
    public EmbassyData(int level, string playerName, int armyAmount, List<List<SoldierDetail>> armyList, EmbassyDataType dataType)
    {
        this.level = level;
        this.playerName = playerName;
        this.armyAmount = armyAmount;
        this.armyList = armyList;
        this.dataType = dataType;
    }
    /// <summary>
    /// Getters hand out the stored references, so callers can still modify the lists in place
    /// despite there being no setters.
    /// </summary>
    public byte[] QueueId { get { return queueId; } }
    public long PlayerId { get { return playerId; } }
    public int IconCode { get { return iconCode; } }
    public int AssistanceTime { get { return assistanceTime; } }
    public string GcName { get { return gcName; } }
    public string PlayerName { get { return playerName; } }
    public List<List<SoldierDetail>> ArmyList { get { return armyList; } }
    public int ArmyAmount { get { return armyAmount; } }
    public EmbassyDataType DataType { get { return dataType; } }
    public List<Dragon.AssistanceInfo> AssistanceList { get { return assistanceList; } }
    public bool IsPlayerOwner { get { return isPlayerOwner; } }
    public int ArmyLimit { get { return armyLimit; } }
    public bool HasSend { get { return hasSend; } }
}
