using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The marches on the map, by march id (the hash of the server's id): the player's own and the
/// others shown. The player's marches are the march queue; how many may run at once is the army
/// database's team limit.
/// </summary>
public class BattleDatabase
{
    private Dictionary<string, BattleData> battleDic;

    /// <summary>
    /// A jump to a march is pending (set before the map opens, read when it has).
    /// </summary>
    public bool isGoTo;
    public BattleData battleData;
    public List<BattleSoldier> battleSoldiers = new List<BattleSoldier>();

    /// <summary>
    /// The main screen while it is shown; it gets the queue counts.
    /// </summary>
    public MainUIView mainUiView;

    /// <summary>
    /// For a siege-weapon reinforcement: the soldiers the target city still takes, and those it
    /// holds.
    /// </summary>
    public int siegeHelpArmyNum;
    public int siegeHelpCurArmyNum;

    public BattleDatabase()
    {
        battleDic = new Dictionary<string, BattleData>();
    }

    /// <summary>
    /// The player's marches as the server lists them: they replace the kept own marches.
    /// </summary>
    public void SetMyBattleData(List<GoForBattleInfo> infos)
    {
        List<BattleData> mine = GetQueues();
        for (int i = 0; i < mine.Count; i++)
        {
            Remove(mine[i].gfbID);
        }
        for (int i = 0; i < infos.Count; i++)
        {
            SetBattleData(infos[i]);
        }
    }

    /// <summary>
    /// Keeps or updates one march; the open march queue redraws (SEND_ALLBATTLE).
    /// </summary>
    public BattleData SetBattleData(GoForBattleInfo info)
    {
        string id = GameUtils.GetHashCode(info.gfbID);
        BattleData data;
        if (!battleDic.TryGetValue(id, out data))
        {
            data = BattleData.GetAtPool();
            data.isFormation = true;
            battleDic.Add(id, data);
        }
        data.gfbID = id;
        data.SetData(info);
        Message.instance.Send(MessageID.SEND_ALLBATTLE);
        return data;
    }

    public void Remove(string gfbID)
    {
        BattleData data;
        if (battleDic.TryGetValue(gfbID, out data))
        {
            battleDic.Remove(gfbID);
            BattleData.AddToPool(data);
            Message.instance.Send(MessageID.SEND_ALLBATTLE);
        }
    }

    public BattleData GetBattleData(string gfbID)
    {
        BattleData data;
        battleDic.TryGetValue(gfbID, out data);
        return data;
    }

    /// <summary>
    /// The player's march to tile x,y in state eventType, or null.
    /// </summary>
    public BattleData GetBattleData(int x, int y, BattleEvent eventType)
    {
        foreach (BattleData data in battleDic.Values)
        {
            if (IsMine(data) && data.endX == x && data.endY == y && data.eventType == eventType)
            {
                return data;
            }
        }
        return null;
    }

    public List<BattleData> GetBattles()
    {
        return new List<BattleData>(battleDic.Values);
    }

    /// <summary>
    /// The player's own marches.
    /// </summary>
    public List<BattleData> GetQueues()
    {
        List<BattleData> list = new List<BattleData>();
        foreach (BattleData data in battleDic.Values)
        {
            if (IsMine(data))
            {
                list.Add(data);
            }
        }
        return list;
    }

    public int GetQueueNum()
    {
        return GetQueues().Count;
    }

    public int GetMaxQueue()
    {
        return DatabaseManager.ArmyDatabase.maxTeam;
    }

    /// <summary>
    /// True while a march queue is free to send another march.
    /// </summary>
    public bool IsBattle()
    {
        return GetQueueNum() < GetMaxQueue();
    }

    /// <summary>
    /// Where the march is now: along its path by the share of its time gone.
    /// </summary>
    public Vector3 GetArmyPos(BattleData data)
    {
        double total = data.last - data.startTime;
        float t = total > 0 ? Mathf.Clamp01((float)((DatabaseManager.SysTimeMS - data.startTime) / total)) : 1f;
        return Vector3.Lerp(data.startPos, data.endPos, t);
    }

    public bool IsMyOrAllianceArmy(BattleData data)
    {
        if (data == null || data.gather == null)
        {
            return false;
        }
        Player player = DatabaseManager.PlayerDatabase.Player;
        return data.gather.uid == player.uid
            || (!string.IsNullOrEmpty(player.allianceId) && data.gather.gid == player.allianceId);
    }

    /// <summary>
    /// True when the player has no reinforcement on its way to or staying at x,y, so one can be
    /// sent.
    /// </summary>
    public bool IsArmyHelp(int x, int y)
    {
        return !HasMine(x, y, BattleEvent.ArmyHelp_Go, BattleEvent.ArmyHelp);
    }

    /// <summary>
    /// True while the player's march gathers the alliance super resource at x,y.
    /// </summary>
    public bool IsCollectSuperRes(int x, int y)
    {
        return HasMine(x, y, BattleEvent.Alliance_Collect_Start, BattleEvent.Alliance_Collecting);
    }

    /// <summary>
    /// True when any march is on its way to gather at x,y.
    /// </summary>
    public bool IsPlayerGoto(int x, int y)
    {
        foreach (BattleData data in battleDic.Values)
        {
            if (data.endX == x && data.endY == y && data.eventType == BattleEvent.Resource_Go)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsSelfPlayerGoto(int x, int y)
    {
        return HasMine(x, y, BattleEvent.Resource_Go);
    }

    public bool isHaveBattleSiegeData()
    {
        return GetCurBattleSiege() != null;
    }

    /// <summary>
    /// The player's siege-weapon march (going or in place), or null.
    /// </summary>
    public BattleData GetCurBattleSiege()
    {
        foreach (BattleData data in battleDic.Values)
        {
            if (IsMine(data) && (data.eventType == BattleEvent.SiegeBattle_Go || data.eventType == BattleEvent.SiegeBattle_Stay))
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// The siege type of the player's siege weapon that reaches pos, or -1 when none does.
    /// </summary>
    public int GetSiegeCanAttackPos(SMapPos pos)
    {
        BattleData data = GetCurBattleSiege();
        if (data == null || data.eventType != BattleEvent.SiegeBattle_Stay)
        {
            return -1;
        }
        data.CaculateAttackGrid();
        return data.siegeAttackGrid.Contains(pos) ? data.isBattleSiegeType : -1;
    }

    public int SiegeHelpArmyNum()
    {
        siegeHelpArmyNum = DatabaseManager.SiegeDataBase.GetSiegeSoldierNum() - SiegeHelpCurArmyNum();
        return siegeHelpArmyNum;
    }

    public int SiegeHelpCurArmyNum()
    {
        siegeHelpCurArmyNum = 0;
        BattleData data = GetCurBattleSiege();
        for (int i = 0; data != null && i < data.gather.soldier.Count; i++)
        {
            if (data.gather.soldier[i].armyType < 400) siegeHelpCurArmyNum += data.gather.soldier[i].armyNum;
        }
        return siegeHelpCurArmyNum;
    }

    /// <summary>
    /// The fight shown on the map is over: a march whose time has run out goes.
    /// </summary>
    public void AttackComplete(BroadBattle broadBattle)
    {
        string id = GameUtils.GetHashCode(broadBattle.battle_id);
        BattleData data;
        if (battleDic.TryGetValue(id, out data) && data.last <= DatabaseManager.SysTimeMS)
        {
            Remove(id);
        }
    }

    /// <summary>
    /// How a troop stands on the map: one column per soldier type (at most four, the strongest
    /// first) and one to three rows by size; armyTypes are the types' ids.
    /// </summary>
    public void GetFormation(List<BattleSoldier> armyList, int armyCount, bool isMass, out int row, out int col, out string[] armyTypes)
    {
        List<BattleSoldier> list = new List<BattleSoldier>(armyList);
        list.Sort((a, b) => b.armyNum.CompareTo(a.armyNum));
        int count = Mathf.Min(list.Count, 4);
        armyTypes = new string[count];
        for (int i = 0; i < count; i++)
        {
            armyTypes[i] = list[i].armyType.ToString();
        }
        col = Mathf.Max(count, 1);
        row = armyCount >= 10000 ? 3 : (armyCount >= 1000 ? 2 : 1);
        if (isMass)
        {
            row = 3;
        }
    }

    /// <summary>
    /// A player of a report as "[alliance tag]name".
    /// </summary>
    public string GetWarPlayerName(WarPlayer player)
    {
        if (player == null)
        {
            return string.Empty;
        }
        string name = GameUtils.BytesToString(player.nickname);
        string tag = GameUtils.BytesToString(player.gcname);
        return string.IsNullOrEmpty(tag) ? name : "[" + tag + "]" + name;
    }

    public void Clear()
    {
        foreach (BattleData data in battleDic.Values)
        {
            BattleData.AddToPool(data);
        }
        battleDic.Clear();
        isGoTo = false;
        battleData = null;
        battleSoldiers.Clear();
        siegeHelpArmyNum = 0;
        siegeHelpCurArmyNum = 0;
    }

    private bool IsMine(BattleData data)
    {
        return data.gather != null && data.gather.uid == DatabaseManager.PlayerDatabase.Player.uid;
    }

    private bool HasMine(int x, int y, params BattleEvent[] events)
    {
        foreach (BattleData data in battleDic.Values)
        {
            if (IsMine(data) && data.endX == x && data.endY == y && System.Array.IndexOf(events, data.eventType) >= 0)
            {
                return true;
            }
        }
        return false;
    }
}
