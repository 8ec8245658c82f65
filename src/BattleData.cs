/*
 * Describes one march or battle on the world map, built from a server GoForBattleInfo and reused
 * through a static pool. SetData first returns the BattlePlayer objects it held, then copies the
 * grid endpoints and timing and takes the gatherer and the arrived partners from the BattlePlayer
 * pool. It turns the grid points into world positions, whose direction depends on the event type.
 * From those positions it derives army start and end points one grid radius inside each end, and
 * splits the path into segments for slowed travel through black land.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;


/// <summary>
/// 战斗数据
/// </summary>
public class BattleData
{
    /// <summary>
    /// Shared by every instance: GetAtPool pops from it and AddToPool pushes to it, so an instance
    /// must not be used after it is released.
    /// </summary>
    static Stack<BattleData> pools = new Stack<BattleData>();//数据池，避免gc

    public string gfbID;//战斗ID
    public byte[] idBytes;//战斗ID
    public int startX;
    public int startY;
    public int endX;
    public int endY;

    public double last;//战斗剩余时间
    public BattlePlayer gather;//战斗发起玩家
    public long defencer;//战斗防守者
    public string defencer_gid;//战斗防守者联盟标识
    public int times;//第几次
    public BattleEvent eventType;//事件类型
    public eSiegeWeaponStateType SiegeWeaponStateType;//守方攻城器械的状态类型

    public string battleId;//注意，可能会有重复值

    public double startTime;

    public int Begin_startTime;
    public int Begin_endTime;

    public Vector3 startPos;//战斗发生点
    public Vector3 endPos;//战斗结束点
    public Vector3 armyStartPos;//战斗发生点
    public Vector3 armyEndPos;//战斗结束点

    public int armyCount;

    public bool isFormation; //是否已编队；
    public bool isAttack = false; //国战标志
    public bool isMy = false; //国战左右标志
    public bool isShadow = false;//幻灰标

    //---------------迷雾------------
    public double blBeginTime;
    public double blEndTime;
    public float blFrontDistance;
    public float blCenterDistance;
    public float blBackDistance;

    //--------------采集----------万分之
    public int amountTradeTime = 0;
    public int startTradeTime;

    //--------------状态---------
    public List<TalentStatus> Status;
    //--------------攻城器械------------
    public int isBattleSiegeType;
    public List<SMapPos> siegeAttackGrid;
    public int target_zoneid;
    /// <summary>
    /// These collections are created once per instance and are cleared, not reallocated, when the
    /// instance returns to the pool.
    /// </summary>
    public List<BattlePlayer> partner = new List<BattlePlayer>();//战斗配合玩家
    public List<BattleSoldier> armyList = new List<BattleSoldier>();//战斗兵种列表
    public Dictionary<int, BattleSoldier> armyDic = new Dictionary<int, BattleSoldier>();//战斗兵种列表

    public BattleData()
    {
        
    }

    public void SetData(GoForBattleInfo data)
    {
        // Runs first so that a reused instance returns its old gatherer and partners to their pool
        // before new ones are taken.
        RemovePlayer();
        idBytes = data.gfbID;
        startX = data.start.x;
        startY = data.start.y;
        endX = data.end.x;
        endY = data.end.y;
        target_zoneid = data.target_zoneid;
        // startTime puts the march start in the past. With need 60 and last 20, it is the current
        // time minus 40. The field last then becomes an absolute end time, startTime + need.
        startTime = DatabaseManager.SysTimeMS - (data.need - data.last);
        last = startTime + data.need;
        Begin_startTime = data.startTime;
        Begin_endTime = data.endTime; 
        Player player = DatabaseManager.PlayerDatabase.Player;
        //------------------------------
        gather = BattlePlayer.GetAtPool(data.gather);
        // The march counts as the player's own if the player is the gatherer or an arrived
        // partner, and isMy takes that result.
        bool isBelongMe = gather.uid == player.uid;
        Status = data.status;
        DatabaseManager.TalentDatabase.otherTalents = data.status;

        int num = data.partner.Count; BattlePlayer temp;
        for (int i = 0; i < num; i++)
        {
            temp = BattlePlayer.GetAtPool(data.partner[i]);
            // Only partners with isreach 1 are added to partner and can mark the march as the
            // player's.
            if (data.partner[i].isreach == 1)
            {

                partner.Add(temp);

                if (temp.uid == player.uid)
                {

                    isBelongMe = true;
                }
            }
        }

        isMy = isBelongMe;

        defencer = data.defencer;
        defencer_gid = data.defencer_gid.BytesToString();
        times = data.times;
        battleId = GameUtils.GetHashCode(data.battle_id);
        isShadow = data.hasShadow;
        // isBattleSiegeType starts at -1. SetSiegeType may overwrite it with a siege army type
        // found in the gatherer's soldiers.
        isBattleSiegeType = -1;
        SetSiegeType(gather.soldier);
        armyCount = 0;
        // armyCount sums the gatherer's soldiers only; partner troops are not included.
        for (int i = 0; i < gather.soldier.Count; i++) armyCount += gather.soldier[i].armyNum;
        eventType = (BattleEvent)(byte)data.eventType;

        bool needRotation;//是否需要旋转
        // Outgoing events map the start grid to startPos and the end grid to endPos and set
        // needRotation. Siege advances do the same and also compute the attack ring. Siege returns
        // and all other events swap the two endpoints. Siege returns also set isBattleSiegeType to
        // 1 and may close the siege view.
        switch ((BattleEvent)(byte)data.eventType)
        {
            case BattleEvent.Player_Go:
            case BattleEvent.Resource_Go:
            case BattleEvent.Alliance_Collect_Start:
            case BattleEvent.Spy_Player_Go:
            case BattleEvent.Spy_Resource_Go:
            case BattleEvent.AllianceWarehouse_Go:
            case BattleEvent.ArmyHelp_Go:
            case BattleEvent.ArmyMass_Go:
            case BattleEvent.ArmyMass_Join_Go:
            case BattleEvent.Monster_Go:
            case BattleEvent.AllianceBase_Go:
            case BattleEvent.Market_Go:
            case BattleEvent.RESOURCE_TRANSPORT_GO:
            case BattleEvent.Spy_Alliance_Go:
            case BattleEvent.PickResource_Go:
            case BattleEvent.SoldierAttackSeige_Go:
            case BattleEvent.GuardsAttackSeige_Go:
            case BattleEvent.DragonAtkPlayer_Go:
                HexUtils.GridToWorld(startX, startY, out startPos.x, out startPos.z);
                HexUtils.GridToWorld(endX, endY, out endPos.x, out endPos.z);
                needRotation = true;
                break;
            case BattleEvent.SiegeBattle_Go:
            case BattleEvent.SiegeHelp_Go:
            case BattleEvent.SiegeBattle_Stay:
                HexUtils.GridToWorld(startX, startY, out startPos.x, out startPos.z);
                HexUtils.GridToWorld(endX, endY, out endPos.x, out endPos.z);
                needRotation = true;
                CaculateAttackGrid();
                break; 
            case BattleEvent.SiegeBattle_Back:
            case BattleEvent.SiegeHelp_Back:
                ClosePanel();
                HexUtils.GridToWorld(endX, endY, out startPos.x, out startPos.z);
                HexUtils.GridToWorld(startX, startY, out endPos.x, out endPos.z);
                needRotation = false;
                break;
            default:
                HexUtils.GridToWorld(endX, endY, out startPos.x, out startPos.z);
                HexUtils.GridToWorld(startX, startY, out endPos.x, out endPos.z);
                needRotation = false;
                break;
        }
        // Example: startPos (0,0,0), endPos (10,0,0) and GridRadius 1 give armyStartPos (1,0,0)
        // and armyEndPos (9,0,0). When both positions are equal, normalized is zero and both army
        // points equal them.
        Vector3 pos = (endPos - startPos).normalized * HexUtils.GridRadius;
        armyStartPos = startPos + pos;
        armyEndPos = endPos - pos;

        // This must run after the army points are set, because the black land distances split the
        // length between them.
        SetBlackLandDistance(data, needRotation);

        SiegeWeaponStateType = (eSiegeWeaponStateType)(byte)data.weapon_status;
    }
    public void ClosePanel()
    {
        // Setting the type to 1 happens whether or not the siege view is shown; the view switch
        // happens only when it is.
        isBattleSiegeType = 1;
        if (UIManager.Instance.IsShowView("BattleSiegeView"))
        {
            UIManager.Instance.HideView("BattleSiegeView");
            UIManager.Instance.ShowView("MainUIView");
        }
    }
    public void SetSiegeType(List<BattleSoldier> armyList)
    {
        //攻城器械类型设置
        for (int i = 0; i < armyList.Count; i++)
        {
            // Any armyType above 400 with troops counts as a siege type, and a later match
            // overwrites an earlier one.
            if (armyList[i].armyType > 400 && armyList[i].armyNum > 0)
            {
                isBattleSiegeType = armyList[i].armyType;
            }
        }
    }
    public void CaculateAttackGrid()
    {
        if (siegeAttackGrid == null)
            siegeAttackGrid = new List<SMapPos>();
        siegeAttackGrid.Clear();
        // The offset tables are chosen by whether endX is even. Each table holds x, y pairs and is
        // read two values at a time.
        int[] tempRadix = endX % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;
        int[] tempRadix3 = endX % 2 == 0 ? HexUtils.even3Circle : HexUtils.radix3Circle;
        SMapPos tempPos;
        for (int i = 0; i < tempRadix3.Length; i += 2)
        {
            tempPos = new SMapPos(endX + tempRadix3[i], endY + tempRadix3[i + 1], 0);
            if (tempPos.isValid())
                siegeAttackGrid.Add(tempPos);
        }
        // Cells from the radius-1 table are then removed from the valid cells of the 3-circle
        // table, leaving an outer ring. This depends on SMapPos equality in Contains and Remove.
        for (int i = 0; i < tempRadix.Length; i += 2)
        {
            tempPos = new SMapPos(endX + tempRadix[i], endY + tempRadix[i + 1], 0);
            if (tempPos.isValid() && siegeAttackGrid.Contains(tempPos))
                siegeAttackGrid.Remove(tempPos);
        }
    }

    public void GetTargetPos(out int posX, out int posY)
    {
        // The -1 defaults are overwritten in both branches, so the result is always one of the two
        // stored grids.
        posX = -1;
        posY = -1;
        // For these outgoing events, and for RESOURCE_TRANSPORT_BACK, the target is the end grid;
        // every other event uses the start grid.
        if (eventType == BattleEvent.Player_Go ||
            eventType == BattleEvent.Resource_Go ||
            eventType == BattleEvent.Alliance_Collect_Start ||
            eventType == BattleEvent.Spy_Player_Go ||
            eventType == BattleEvent.Spy_Resource_Go ||
            eventType == BattleEvent.AllianceWarehouse_Go ||
            eventType == BattleEvent.ArmyHelp_Go ||
            eventType == BattleEvent.ArmyMass_Go ||
            eventType == BattleEvent.ArmyMass_Join_Go ||
            eventType == BattleEvent.Monster_Go ||
            eventType == BattleEvent.AllianceBase_Go ||
            eventType == BattleEvent.Market_Go ||
            eventType == BattleEvent.RESOURCE_TRANSPORT_GO ||
            eventType == BattleEvent.RESOURCE_TRANSPORT_BACK ||
            eventType == BattleEvent.Spy_Alliance_Go
            )
        {
            posX = endX;
            posY = endY;
        }
        else
        {
            posX = startX;
            posY = startY;
        }
    }

    /// <summary>
    /// Returns the gatherer and every partner to the BattlePlayer pool and empties partner. A
    /// second call adds nothing more, since gather is set to null and partner is empty.
    /// </summary>
    public void RemovePlayer()
    {
        if (gather != null)
        {
            BattlePlayer.AddToPool(gather);
            gather = null;
        }
        if (partner != null)
        {
            int num = partner.Count;
            for (int i = 0; i < num; i++)
            {
                BattlePlayer.AddToPool(partner[i]);
            }
            partner.Clear();
        }
    }

    /// <summary>
    /// direction chooses the grid order passed to GetMarchTime, matching the endpoint swap in
    /// SetData. cost2 is used as the time before the black land and cost1 as the time inside it.
    /// </summary>
    private void SetBlackLandDistance(GoForBattleInfo data, bool direction)
    {
        int cost1, cost2;
        if (direction)
        {
            MapBlackLand.Instance.GetMarchTime(startX, startY, endX, endY, data.need, MapBlackLand.SubSpeed, out cost1, out cost2);
        }
        else
        {
            MapBlackLand.Instance.GetMarchTime(endX, endY, startX, startY, data.need, MapBlackLand.SubSpeed, out cost1, out cost2);
        }

        if (cost1 > 0)
        {
            blBeginTime = startTime + cost2;
            blEndTime = blBeginTime + cost1;
            float totalLength = (armyEndPos - armyStartPos).magnitude;
            float normalTime = data.need - cost2 - cost1;
            // relTotal weights black land time by SubSpeed so that each time span maps to a share
            // of the length. Example: need 100, cost2 20, cost1 30, SubSpeed 0.5 and length 85
            // give normalTime 50 and relTotal 85. That yields a front of 20, a center of 15 and a
            // back of 50.
            float relTotal = cost2 + cost1 * MapBlackLand.SubSpeed + normalTime;
            blFrontDistance = totalLength * (cost2) / relTotal;
            blCenterDistance = totalLength * (cost1 * MapBlackLand.SubSpeed) / relTotal;
            blBackDistance = totalLength - blFrontDistance - blCenterDistance;
        }
        else
        {
            // A zero center distance marks a march with no black land segment; the other black
            // land fields are left as they were.
            blCenterDistance = 0;
        }
    }

    /// <summary>
    /// Clears the id bytes, players, flags and army collections before pushing. Other fields keep
    /// their values until the next SetData.
    /// </summary>
    public static void AddToPool(BattleData data)
    {
        data.idBytes = null;
        data.RemovePlayer();
        data.isAttack = false;
        data.isMy = false;
        data.armyList.Clear();
        data.armyDic.Clear();
        pools.Push(data);
    }

    /// <summary>
    /// Returns a pooled instance if one exists, else a new one; in both cases the caller must still
    /// call SetData.
    /// </summary>
    public static BattleData GetAtPool()
    {
        if (pools.Count > 0)
        {
            return pools.Pop();
        }
        else
        {
            return new BattleData();
        }
    }
}
