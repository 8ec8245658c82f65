/*
 * Holds one participant in a battle report, either a player or a monster, along with army data
 * keyed by unit type. There are two ways to build it. The monster constructor sets isMonster and a
 * fixed name and icon code, and leaves uid, alliance, fight value, server and zone at their
 * defaults. The player constructor takes every value from the caller. After construction only the
 * public fields can change, and everything else is read through getter properties.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 玩家信息(战报中)
/// </summary>
[Serializable]
public class PlayerInfo
{
    private long uid;
    public bool isMonster;
    private int iconCode;
    private string allianceName;
    private string nikeName;
    private int fightValue;
    public int castlePosX;
    public int castlePosY;

    /// <summary>
    /// Both constructors replace this list and the dictionary below with the caller's instances,
    /// stored by reference, so later edits by the caller show through ArmyStatus and ArmyList.
    /// </summary>
    private List<int> armyStatus = new List<int>();
    private Dictionary<int, List<float>> armyList = new Dictionary<int, List<float>>();
    /// <summary>
    /// Count of keys armyList had at construction; it is not recomputed if entries are later added
    /// to or removed from the dictionary.
    /// </summary>
    private int armyTypeCount; //兵种个数
    private int height;//防守高度（Tips:显示目前是战力值）
    public int level;
    public int serverId;//服务器ID
    public int doorZoneId;//区间ID

    /// <summary>
    /// 野蛮人或怪物的构造(Tips:一般用于屠杀战报)
    /// </summary>
    /// <param name="level">等级</param>
    /// <param name="armyStatus">士兵状态</param>
    /// <param name="armyList">士兵数量</param>
    /// <param name="height">防守高度(战报时的情况)</param>
    public PlayerInfo(int level, List<int> armyStatus, Dictionary<int, List<float>> armyList, int height,int castlePosX,int castlePosY)
    {
        this.level = level;
        isMonster = true;
        this.armyStatus = armyStatus;
        this.armyList = armyList;
        // A null armyList makes this throw NullReferenceException, so the caller must pass a
        // dictionary, possibly empty, which gives a count of 0.
        armyTypeCount = armyList.Keys.Count;
        this.height = height;
        this.nikeName = "monsterName";
        this.iconCode = 4022001;
        this.castlePosX = castlePosX;
        this.castlePosY = castlePosY;
    }

    /// <summary>
    /// 玩家信息构造
    /// </summary>
    /// <param name="uid">玩家ID</param>
    /// <param name="iconCode">头像ID</param>
    /// <param name="allianceName">联盟名字</param>
    /// <param name="nikeName">昵称</param>
    /// <param name="fightValue">战力</param>
    /// <param name="armyStatus">士兵状态--为了显示(例如:是否受伤)</param>
    /// <param name="armyList">士兵数量</param>
    /// <param name="height">防守高度(战报时的情况)</param>
    public PlayerInfo(long uid,bool isMonster, int iconCode, string allianceName, string nikeName, int fightValue, int castlePosX, int castlePosY, List<int> armyStatus, Dictionary<int,List<float>> armyList, int height, int serverId, int doorZoneId)
    {
        this.uid = uid;
        this.isMonster = isMonster;
        this.iconCode = iconCode;
        this.allianceName = allianceName;
        this.nikeName = nikeName;
        this.fightValue = fightValue;
        this.castlePosX = castlePosX;
        this.castlePosY = castlePosY;
        this.armyStatus = armyStatus;
        this.armyList = armyList;
        // Same rule as the monster constructor: a dictionary with unit keys 1, 2 and 5 gives
        // ArmyTypeCount 3.
        armyTypeCount = armyList.Keys.Count;
        this.height = height;
        this.serverId = serverId;
        this.doorZoneId = doorZoneId;
    }

    public long Uid
    {
        get
        {
            return uid;
        }
    }

    public int IconCode
    {
        get
        {
            return iconCode;
        }
    }

    public string AllianceName
    {
        get
        {
            return allianceName;
        }
    }

    public string NikeName
    {
        get
        {
            return nikeName;
        }
    }

    public int FightValue
    {
        get
        {
            return fightValue;
        }
    }

    public List<int> ArmyStatus
    {
        get
        {
            return armyStatus;
        }
    }

    public Dictionary<int,List<float>> ArmyList
    {
        get
        {
            return armyList;
        }
    }

    public int ArmyTypeCount
    {
        get
        {
            return armyTypeCount;
        }
    }

    public int Height
    {
        get
        {
            return height;
        }
    }
}
