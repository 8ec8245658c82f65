/*
 * Builds the list of actions offered for whatever the player taps on the world map, opens
 * "MapOperateView" with that list and OnClickAction as its callback, and then carries out the
 * chosen action. The tapped target can be a map tile (SetMap, or CrossOperate on a cross-server
 * map), a marching army (SetArmy), a black-land tile or an empty tile where the city can move.
 * Each entry method records the target grid in posX/posY and, for armies, the army field.
 * OnClickAction reads these fields back and re-fetches the tile from MapDatabase, so an entry
 * method must run before any click it serves. After a click that does not return early, the view
 * is hidden, the army is cleared and a sound plays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MapOperate
{
    /// <summary>
    /// Grid coordinates of the target the open menu refers to. SetMap, CrossOperate,
    /// CheckBlackLandLimit and SetMoveCity write them; SetArmy does not. isDeclareWar,
    /// OnClickAction and TransferDoorCallBack read them.
    /// </summary>
    private int posX;
    private int posY;

    /// <summary>
    /// Army whose menu was last opened. SetArmy sets it, CheckArmy and the army-related click cases
    /// read it, and OnClickAction sets it back to null once a click is handled.
    /// </summary>
    private MapArmy army;

    /// <summary>
    /// Time.realtimeSinceStartup of the last map-data request made for the tracked army. SetArmy
    /// sets it, and CheckArmy uses it to throttle requests to one every 15 seconds.
    /// </summary>
    private float reqsTime = 0;

    public MapOperate()
    {
    }

    /// <summary>
    /// Chooses actions from the tile type and from how the tile relates to the local player (own,
    /// same alliance, other), then shows the menu at the tile's world position. The list order is
    /// the order passed to the view. Some branches return before the view opens.
    /// </summary>
    public void SetMap(MapData mapData)
    {
        Vector3 pos = new Vector3();
        // posX/posY must be stored before any isDeclareWar call below, because that check looks
        // for a mass march against these coordinates.
        posX = mapData.posX;
        posY = mapData.posY;

        List<eMapOperate> ops = new List<eMapOperate>();

        Player player = DatabaseManager.PlayerDatabase.Player;

        // User tiles have three cases: the player's own castle (same grid as the player), a castle
        // whose non-empty gid equals the player's allianceId, and any other castle.
        if (mapData.type == eMapType.User)
        {
            MapUserData mapUser = mapData.mapUser;

            ops.Add(eMapOperate.LordDetails);

            if (player.posX == mapData.posX && player.posY == mapData.posY)
            {
                ops.Add(eMapOperate.Defend);

                // The own castle gets ArmyHelpDetails only when its embassy flag is set.
                if (mapUser.embassy)
                {
                    ops.Add(eMapOperate.ArmyHelpDetails);
                }
            }
            else if (!string.IsNullOrEmpty(mapUser.gid) && mapUser.gid == player.allianceId)
            {
                // For an allied castle, ArmyHelpDetails needs the embassy flag, and ArmyHelp
                // additionally needs BattleDatabase to allow help at this grid.
                if (mapUser.embassy)
                {
                    ops.Add(eMapOperate.ArmyHelpDetails);

                    if (DatabaseManager.BattleDatabase.IsArmyHelp(posX, posY))
                    {
                        ops.Add(eMapOperate.ArmyHelp);
                    }
                }

                // ResourceTransport depends on the local player owning an AllianceStorage
                // building, not on anything about the target castle.
                if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.AllianceStorage))
                {
                    ops.Add(eMapOperate.ResourceTransport);
                }
            }
            else
            {
                // Clears the LordDetails entry added above so that both enemy lists below set
                // their own order from scratch.
                ops.Clear();
                // The five-entry list appears only when the target's tlevel is above 5 and
                // isDeclareWar passes. For example, tlevel 6 with a ForgeHall, an alliance and no
                // current mass march gives Investigation, LordDetails, SiegeAttackCastle,
                // DeclareWar, Attack. tlevel 5 gives the four-entry list without DeclareWar, in a
                // different order.
                if ((mapUser.tlevel > 5) && isDeclareWar())
                {
                    ops.Add(eMapOperate.Investigation);
                    ops.Add(eMapOperate.LordDetails);
                    ops.Add(eMapOperate.SiegeAttackCastle);
                    ops.Add(eMapOperate.DeclareWar);
                    ops.Add(eMapOperate.Attack);
                }
                else
                {
                    ops.Add(eMapOperate.LordDetails);
                    ops.Add(eMapOperate.SiegeAttackCastle);
                    ops.Add(eMapOperate.Investigation);
                    ops.Add(eMapOperate.Attack);
                }
            }
        }
        else if (mapData.type == eMapType.Resource)
        {
            MapResData mapRes = mapData.mapRes;
            if (mapRes.mine_type == 1 && DatabaseManager.BuildingDatabase.CastleBuilding.Level < mapRes.config.castleLevel)//判断集市商人领取
            {
                // Shows the required castle level from mapRes.config in the alert. The return that
                // follows means no menu opens for this tile.
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("MarketBusinessManBuyLimit"), mapRes.config.castleLevel), 260);
                return;
            }
            // A resource tile whose uid is the player's own means the player is occupying it, so
            // only details and recall are offered.
            if (player.uid == mapRes.uid)
            {
                ops.Add(eMapOperate.CollectDetails);
                ops.Add(eMapOperate.CollectBack);
            }
            else
            {
                ops.Add(eMapOperate.Explain);
                // uid 0 marks an unoccupied resource, so Collect is offered next to Explain.
                if (mapRes.uid == 0)
                {
                    ops.Add(eMapOperate.Collect);
                }
                else
                {
                    // An occupant with no alliance, or with a different one, can be spied on and
                    // captured. A tile held by an ally gets only Explain.
                    if (string.IsNullOrEmpty(mapRes.gid) || mapRes.gid != player.allianceId)
                    {
                        ops.Add(eMapOperate.Investigation);
                        ops.Add(eMapOperate.Capture);
                    }
                }
            }
        }
        else if (mapData.type == eMapType.DragonNest)
        {
            ops.Add(eMapOperate.Explain);
        }
        else if (mapData.type == eMapType.SiegeWeapon)
        {
            // Only the siege weapon's owner gets control actions. Allies get a jump to the owner's
            // castle, and everyone else also gets spy and attack.
            if (mapData.mapSiegeWeaponData.playerInfo.uid == player.uid)
            {
                eSiegeWeaponStateType state = mapData.mapSiegeWeaponData.state;
                // StopAttack is offered only while the weapon is attacking. GoBack is offered in
                // every state except packing and unpacking. Supplement is always offered to the
                // owner.
                if(state == eSiegeWeaponStateType.SiegeWeapon_Attack)
                {
                    ops.Add(eMapOperate.SiegeStopAttack);
                }
                if(state != eSiegeWeaponStateType.SiegeWeapon_Package && state != eSiegeWeaponStateType.SiegeWeapon_UnPackage)
                {
                    ops.Add(eMapOperate.SiegeGoBack);
                }
                ops.Add(eMapOperate.SiegeSupplement);
                // While idle or attacking, sends message 2099 with the weapon's attackGrid and
                // MapGridSpriteType.Green.
                if(mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Idle || mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Attack)
                {
                    Message.instance.Send(2099, mapData.mapSiegeWeaponData.attackGrid,MapGridSpriteType.Green);
                }
            }
            else if(!string.IsNullOrEmpty(mapData.mapSiegeWeaponData.allianceId) && mapData.mapSiegeWeaponData.allianceId == DatabaseManager.PlayerDatabase.Player.allianceId)
            {
                ops.Add(eMapOperate.GetCastlePos);
            }
            else
            {
                ops.Add(eMapOperate.GetCastlePos);
                ops.Add(eMapOperate.Investigation);
                ops.Add(eMapOperate.Attack);
            }
        }
        else if(mapData.type == eMapType.PickResource)
        {
            ops.Add(eMapOperate.PickResourceInfo);
            ops.Add(eMapOperate.PickResource);
        }
        else if(mapData.type == eMapType.TransferDoor)
        {
            ops.Add(eMapOperate.LordDetails);
            ops.Add(eMapOperate.Explain);
        }
        else if(mapData.type == eMapType.Alliance)
        {
            // A null mapAlliance returns before SetSelectBuildInfo runs, so no menu opens and no
            // selection is recorded.
            MapAllianceData mapAlliance = mapData.mapAlliance;

            if (mapAlliance == null)
                return;

            // Records the selected alliance building in AllianceBuildDatabase before any action is
            // listed. This happens for every non-null alliance tile, even when its type matches no
            // branch below.
            DatabaseManager.AllianceBuildDatabase.SetSelectBuildInfo(mapData);

            // Alliance bases and flags always start with BuildDetails and always end with
            // BuildDispatch. What falls between depends on ownership, haveState and the player's
            // alliancePos.
            if (eAlliBuildType.AllianceBase == mapAlliance.type ||
                eAlliBuildType.Flag == mapAlliance.type)
            {
                ops.Add(eMapOperate.BuildDetails);

                if(mapAlliance.allianceId == player.allianceId)
                {
                    // For the player's own alliance, haveState 1 or 0 allows the building
                    // function, but only when isRange is 1. haveState -1 allows DeclareWar,
                    // subject to isDeclareWar.
                    if (mapAlliance.haveState == 1 || mapAlliance.haveState == 0)
                    {
                        if (mapAlliance.isRange == 1)
                        {
                            ops.Add(eMapOperate.BuildFuction);
                        }
                    }
                    else if (mapAlliance.haveState == -1)
                    {
                        if (isDeclareWar())
                        {
                            ops.Add(eMapOperate.DeclareWar);
                        }
                    }

                    // Level-up needs alliancePos 1 or 2, bState 0, the AllianceBase type and a
                    // config whose upgradeTo is non-zero.
                    if (1 == player.alliancePos || 2 == player.alliancePos)
                    {
                        if (0 == mapAlliance.bState && eAlliBuildType.AllianceBase == mapAlliance.type && 0 != mapAlliance.config.upgradeTo)
                        {
                            ops.Add(eMapOperate.BuildLevelUp);
                        }
                    }
                }
                else
                {
                    if (mapAlliance.haveState == 1 || mapAlliance.haveState == 0)
                    {
                        // For another alliance's building with haveState 1 or 0, BuildDetails is
                        // swapped for Investigation. With any other haveState, only BuildDetails
                        // and BuildDispatch remain.
                        ops.Remove(eMapOperate.BuildDetails);
                        ops.Add(eMapOperate.Investigation);

                        if (isDeclareWar())
                        {
                            ops.Add(eMapOperate.DeclareWar);
                        }
                    }
                }

                ops.Add(eMapOperate.BuildDispatch);

            }
            else if (eAlliBuildType.SuperGoldOre == mapAlliance.type ||
                eAlliBuildType.SuperIronOre == mapAlliance.type ||
                eAlliBuildType.SuperQuarry == mapAlliance.type ||
                eAlliBuildType.SuperSawmill == mapAlliance.type)
            {
                // For the player's own alliance, a super resource with bState 0 gets Explain plus
                // CollectBack when BattleDatabase reports a collection at this grid, and Collect
                // otherwise. A non-zero bState gets BuildDispatch instead. Other alliances get
                // Explain only.
                if (mapAlliance.allianceId == player.allianceId)
                {
                    ops.Add(eMapOperate.BuildDetails);

                    if (mapAlliance.bState == 0)
                    {
                        ops.Add(eMapOperate.Explain);

                        if (DatabaseManager.BattleDatabase.IsCollectSuperRes(mapData.posX, mapData.posY))
                        {
                            ops.Add(eMapOperate.CollectBack);
                        }
                        else
                        {
                            ops.Add(eMapOperate.Collect);
                        }
                    }
                    else
                    {
                        ops.Add(eMapOperate.BuildDispatch);
                    }
                }
                else
                {
                    ops.Add(eMapOperate.Explain);
                }
            }
            else if(mapAlliance.type == eAlliBuildType.Warehouse)
            {
                if(mapAlliance.allianceId == player.allianceId)
                {
                    ops.Add(eMapOperate.BuildDetails);

                    // The warehouse offers take and store only at bState 0. Any other state gets
                    // BuildDispatch.
                    if(mapAlliance.bState == 0)
                    {
                        ops.Add(eMapOperate.WarehouseTake);
                        ops.Add(eMapOperate.WarehouseStore);
                    }
                    else
                    {
                        ops.Add(eMapOperate.BuildDispatch);
                    }
                }
                else
                {
                    ops.Add(eMapOperate.Explain);
                }
            }
            else if(mapAlliance.type == eAlliBuildType.CofC)
            {
                if(mapAlliance.allianceId == player.allianceId)
                {
                    // At bState 0 the chamber shows its own details view. At any other bState it
                    // gets the generic building details and dispatch entries.
                    if(mapAlliance.bState == 0)
                    {
                        ops.Add(eMapOperate.CofCDetails);
                    }
                    else
                    {
                        ops.Add(eMapOperate.BuildDetails);
                        ops.Add(eMapOperate.BuildDispatch);
                    }
                }
                else
                {
                    ops.Add(eMapOperate.Explain);
                }
            }
        }

        // pos was created at the top with y fixed at 0. GridToWorld fills x and z from the hex
        // grid coordinates.
        pos.y = 0;
        HexUtils.GridToWorld(mapData.posX, mapData.posY, out pos.x, out pos.z);

        // MapDatabase is not passed in: OnClickAction looks the tile up again later by posX/posY.
        UIManager.Instance.ShowView("MapOperateView", MapOperateType.Map, mapData, pos, ops, (Action<eMapOperate>)OnClickAction);
    }

    /// <summary>
    /// Same job as SetMap for a cross-server map, with fewer and fixed lists. A user tile always
    /// gets the same four entries. An occupied resource adds spy and capture, but an empty one
    /// offers no Collect. Tile types with no branch here, such as DragonNest, reach ShowView with
    /// an empty list.
    /// </summary>
    public void CrossOperate(MapData mapData)
    {
        posX = mapData.posX;
        posY = mapData.posY;
        Player player = DatabaseManager.PlayerDatabase.Player;

        List<eMapOperate> ops = new List<eMapOperate>();
        if (mapData.type == eMapType.User)
        {
            ops.Add(eMapOperate.LordDetails);
            ops.Add(eMapOperate.Investigation);
            ops.Add(eMapOperate.Attack);
            ops.Add(eMapOperate.SiegeAttackCastle);
        }
        else if (mapData.type == eMapType.Resource)
        {
            ops.Add(eMapOperate.Explain);
            MapResData mapRes = mapData.mapRes;
            // On this path a non-zero uid is enough for spy and capture, whatever the occupant's
            // alliance.
            if (mapRes.uid != 0)
            {
                ops.Add(eMapOperate.Investigation);
                ops.Add(eMapOperate.Capture);
            }
        }
        else if (mapData.type == eMapType.Alliance)
        {
            MapAllianceData mapAlliance = mapData.mapAlliance;

            if (mapAlliance == null)
                return;

            // These alliance building types cannot be used cross-server: an alert is shown and the
            // method returns without opening the menu.
            if(mapAlliance.type == eAlliBuildType.AllianceBase || mapAlliance.type == eAlliBuildType.CofC || mapAlliance.type == eAlliBuildType.SuperGoldOre ||
               mapAlliance.type == eAlliBuildType.SuperIronOre || mapAlliance.type == eAlliBuildType.SuperQuarry || mapAlliance.type == eAlliBuildType.SuperSawmill||
               mapAlliance.type == eAlliBuildType.Warehouse|| mapAlliance.type == eAlliBuildType.Flag)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("CrossClickAllianceBase"), 260);
                return;
            }

            ops.Add(eMapOperate.Explain);
        }
        else if(mapData.type == eMapType.TransferDoor)
        {
            // The player's own transfer door offers only Explain. Another player's door also
            // offers LordDetails, which jumps to that player's server.
            if (mapData.mapCrossDoorData.uid == player.uid)
            {
                ops.Add(eMapOperate.Explain);
            }
            else
            {
                ops.Add(eMapOperate.LordDetails);
                ops.Add(eMapOperate.Explain);
            }
        }
        else if (mapData.type == eMapType.SiegeWeapon)
        {
            // Follows the same siege weapon rules as SetMap, including message 2099 while the
            // weapon is idle or attacking.
            if (mapData.mapSiegeWeaponData.playerInfo.uid == player.uid)
            {
                eSiegeWeaponStateType state = mapData.mapSiegeWeaponData.state;
                if (state == eSiegeWeaponStateType.SiegeWeapon_Attack)
                {
                    ops.Add(eMapOperate.SiegeStopAttack);
                }
                if (state != eSiegeWeaponStateType.SiegeWeapon_Package && state != eSiegeWeaponStateType.SiegeWeapon_UnPackage)
                {
                    ops.Add(eMapOperate.SiegeGoBack);
                }
                ops.Add(eMapOperate.SiegeSupplement);
                if (mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Idle || mapData.mapSiegeWeaponData.state == eSiegeWeaponStateType.SiegeWeapon_Attack)
                {
                    Message.instance.Send(2099, mapData.mapSiegeWeaponData.attackGrid, MapGridSpriteType.Green);
                }
            }
            else if (!string.IsNullOrEmpty(mapData.mapSiegeWeaponData.allianceId) && mapData.mapSiegeWeaponData.allianceId == DatabaseManager.PlayerDatabase.Player.allianceId)
            {
                ops.Add(eMapOperate.GetCastlePos);
            }
            else
            {
                ops.Add(eMapOperate.GetCastlePos);
                ops.Add(eMapOperate.Investigation);
                ops.Add(eMapOperate.Attack);
            }
        }
        else if(mapData.type == eMapType.PickResource)
        {
            ops.Add(eMapOperate.PickResourceInfo);
            ops.Add(eMapOperate.PickResource);
        }

        Vector3 pos = new Vector3();
        pos.y = 0;
        HexUtils.GridToWorld(mapData.posX, mapData.posY, out pos.x, out pos.z);

        UIManager.Instance.ShowView("MapOperateView", MapOperateType.Map, mapData, pos, ops, (Action<eMapOperate>)OnClickAction);
    }

    /// <summary>
    /// True only when all three hold: the player owns a ForgeHall, belongs to an alliance, and
    /// MilitaryDatabase has no mass march against the stored posX/posY.
    /// </summary>
    private bool isDeclareWar()
    {
        return DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.ForgeHall) &&
        !string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId) &&
        !DatabaseManager.MilitaryDatabase.IsMassToTarget(posX, posY);
    }

    public void SetActiveMonster(MapActiveMonster army)
    {
    }

    /// <summary>
    /// Stores the army even when it is null. The menu is built only when the army carries
    /// battleData, and the 15-second refresh window in CheckArmy restarts here.
    /// </summary>
    public void SetArmy(MapArmy army)
    {
        this.army = army;
        if (army != null)
        {
            BattleData battleData = army.battleData;
            if (battleData != null)
            {
                reqsTime = Time.realtimeSinceStartup;
                List<eMapOperate> ops = new List<eMapOperate>();
                Player player = DatabaseManager.PlayerDatabase.Player;

                // A Market_Go march offers only MarketDetails. The detail, speed-up and recall
                // rules below are skipped.
                if(BattleEvent.Market_Go == battleData.eventType)
                {
                    ops.Add(eMapOperate.MarketDetails);
                }
                else
                {
                    // Spy, warehouse and resource transport marches never offer ArmyDetails. Any
                    // other march offers it when it belongs to the player or the player's
                    // alliance, or when the MilitaryCenter is above level 2. For example, at level
                    // 3 any foreign army's details can be opened.
                    if ((BattleEvent.Spy_Player_Go != battleData.eventType)
                        && (BattleEvent.Spy_Player_Back != battleData.eventType)
                        && (BattleEvent.Spy_Resource_Go != battleData.eventType)
                        && (BattleEvent.Spy_Resource_Back != battleData.eventType)
                        && (BattleEvent.Spy_Alliance_Go != battleData.eventType)
                        && (BattleEvent.Spy_Alliance_Back != battleData.eventType)
                        && (BattleEvent.AllianceWarehouse_Go != battleData.eventType)
                        && (BattleEvent.AllianceWarehouse_Back != battleData.eventType)
                        && (BattleEvent.RESOURCE_TRANSPORT_GO != battleData.eventType)
                        && (BattleEvent.RESOURCE_TRANSPORT_BACK != battleData.eventType))
                    {
                        if (DatabaseManager.BattleDatabase.IsMyOrAllianceArmy(battleData) ||
                            DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.MilitaryCenter).Level > 2)
                        {
                            ops.Add(eMapOperate.ArmyDetails);
                        }
                    }

                    // The march's owner always gets Acc. Recall is added only for the outbound
                    // event types listed, plus Alliance_Collect_Start.
                    if (battleData.gather.uid == player.uid)
                    {
                        ops.Add(eMapOperate.Acc);
                        if (BattleEvent.Player_Go == battleData.eventType ||
                        BattleEvent.Resource_Go == battleData.eventType ||
                        BattleEvent.Alliance_Collect_Start == battleData.eventType ||
                        BattleEvent.Spy_Player_Go == battleData.eventType ||
                        BattleEvent.Spy_Resource_Go == battleData.eventType ||
                        BattleEvent.AllianceWarehouse_Go == battleData.eventType ||
                        BattleEvent.ArmyHelp_Go == battleData.eventType ||
                        BattleEvent.ArmyMass_Go == battleData.eventType ||
                        BattleEvent.ArmyMass_Join_Go == battleData.eventType ||
                        BattleEvent.Monster_Go == battleData.eventType ||
                        BattleEvent.AllianceBase_Go == battleData.eventType ||
                        BattleEvent.RESOURCE_TRANSPORT_GO == battleData.eventType ||
                        BattleEvent.Spy_Alliance_Go == battleData.eventType ||
                        BattleEvent.SiegeBattle_Go == battleData.eventType ||
                        BattleEvent.SiegeHelp_Go == battleData.eventType ||
                        BattleEvent.SoldierAttackSeige_Go == battleData.eventType ||
                        BattleEvent.GuardsAttackSeige_Go == battleData.eventType ||
                        BattleEvent.PickResource_Go == battleData.eventType)
                        {
                            ops.Add(eMapOperate.Recall);
                        }
                    }
                }

                // When the menu is already open it is not reopened, but the army field was already
                // replaced above, so later clicks act on this new army.
                if (!UIManager.Instance.IsShowView("MapOperateView"))
                {
                    UIManager.Instance.ShowView("MapOperateView", MapOperateType.Army, army, ops, (Action<eMapOperate>)OnClickAction);
                }
            }
        }
    }

    /// <summary>
    /// Polled with a position to follow. While a tracked army has battleData, copies its x and z
    /// into position and leaves y unchanged. It also asks MapDatabase for the map data around the
    /// army when more than 15 seconds have passed since reqsTime. For example, reqsTime 100 and
    /// time 116 sends a request and sets reqsTime to 116; time 114 sends nothing.
    /// </summary>
    public bool CheckArmy(ref Vector3 position)
    {
        if (army != null && army.battleData != null)
        {
            Vector3 pos = army.mTransform.position;
            position.x = pos.x;
            position.z = pos.z;

            float time = Time.realtimeSinceStartup;
            if (time - reqsTime > 15)
            {
                reqsTime = time;
                DatabaseManager.MapDatabase.ReqsMapData(pos.x, pos.z);
            }

            return true;
        }

        // Returns false once the army is cleared, which OnClickAction does after every handled
        // click.
        return false;
    }

    /// <summary>
    /// Stores the grid and opens a menu with a single BlackLandDetails entry, passing the raw
    /// coordinates instead of map data.
    /// </summary>
    public void CheckBlackLandLimit(int posX, int posY)
    {
        this.posX = posX;
        this.posY = posY;
        List<eMapOperate> ops = new List<eMapOperate>();
        ops.Add(eMapOperate.BlackLandDetails);
        UIManager.Instance.ShowView("MapOperateView", MapOperateType.BlackLandLimit, posX, posY, ops, (Action<eMapOperate>)OnClickAction);
    }

    public void SetMoveCity(int posX, int posY)
    {
        this.posX = posX;
        this.posY = posY;
        List<eMapOperate> ops = new List<eMapOperate>();
        // CrossMoveCity replaces MoveCity only while the cross-server map is active and its
        // endTime is still after SysTime. The other two entries are the same in both lists.
        if (DatabaseManager.WorldMapDatabase.isCrossServer && DatabaseManager.WorldMapDatabase.endTime > DatabaseManager.SysTime)
        {
            ops.Add(eMapOperate.TransferDoor);
            ops.Add(eMapOperate.CrossMoveCity);
            ops.Add(eMapOperate.DeploySiege);
        }
        else
        {
            ops.Add(eMapOperate.TransferDoor);
            ops.Add(eMapOperate.MoveCity);
            ops.Add(eMapOperate.DeploySiege);
        }
        
        UIManager.Instance.ShowView("MapOperateView", MapOperateType.MoveCity, posX, posY, ops, (Action<eMapOperate>)OnClickAction);
    }

    /// <summary>
    /// Runs the action chosen in MapOperateView. It uses posX/posY and army as left by the last
    /// entry method, and re-reads the tile from MapDatabase in most cases. A case that returns
    /// early skips hiding the view, clearing the army and the sound at the end, so the menu stays
    /// open.
    /// </summary>
    private void OnClickAction(eMapOperate type)
    {
        MapData mapData;
        switch (type)
        {
            case eMapOperate.LordDetails:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    // A transfer door jumps to its owner's server at the owner's user coordinates.
                    // A user tile opens the own-lord view for the player's castle, and otherwise
                    // queries the lord by uid with an empty second argument. Any other tile does
                    // nothing.
                    if (mapData != null && mapData.mapCrossDoorData != null && mapData.type == eMapType.TransferDoor)
                    {
                        MapCrossDoorData doorData = mapData.mapCrossDoorData;
                        DatabaseManager.MapDatabase.JumpOtherServerMap(doorData.player_serverId, doorData.user_X, doorData.user_Y);
                    }
                    else if (mapData != null && mapData.mapUser != null)
                    {
                        Player player = DatabaseManager.PlayerDatabase.Player;
                        if (player.posX == mapData.posX && player.posY == mapData.posY)
                        {
                            UIManager.Instance.ShowView("ThaneDetailView");
                        }
                        else
                        {
                            Client.Instance.ClientSender.SendQueryLordInfo(mapData.mapUser.uid, "");
                        }
                    }
                    break;
                }
            case eMapOperate.ArmyDetails:
                {
                    if (army != null && army.battleData != null)
                    {
                        UIManager.Instance.ShowView("BattleDetailsView",army.battleData);
                    }

                    break;
                }
            // Opens the recall view and then sends message 2202 with the march data. Acc below
            // does the same with BattleAccView and message 2201.
            case eMapOperate.Recall:
                {
                    if (army != null && army.battleData != null)
                    {
                        UIManager.Instance.ShowView("BattleRecallView");
                        Message.instance.Send(2202, army.battleData);
                    }

                    break;
                }
            case eMapOperate.Investigation:
                {
                    // On a cross-server map, spying needs CheckServerinfo to pass. Otherwise an
                    // alert shows and the menu stays open.
                    if(DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.PlayerDatabase.CheckServerinfo())
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoTransDoorTip"), 260);
                        return;
                    }
                    UIManager.Instance.ShowView("SpyView", posX, posY);
                    break;
                }
            case eMapOperate.Attack:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if(DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.PlayerDatabase.CheckServerinfo())
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoTransDoorTip"), 260);
                        return;
                    }
                    // User tiles open BattleView titled with the lord's nickname. Siege weapons
                    // use a localized title and the SoldierAttackSeige type. Other tile types open
                    // nothing, but the menu still closes.
                    if (mapData.type == eMapType.User)
                    {
                        UIManager.Instance.ShowView("BattleView", posX, posY, mapData.mapUser.nickname, BattleType.Battle);
                    }
                    else if(mapData.type == eMapType.SiegeWeapon)
                    {
                        UIManager.Instance.ShowView("BattleView", posX, posY, LanguageManager.Instance.GetLanguage("MapOperateAttack"), BattleType.SoldierAttackSeige);
                    }
                    break;
                }
            case eMapOperate.Acc:
                {
                    if (army != null && army.battleData != null)
                    {
                        UIManager.Instance.ShowView("BattleAccView");
                        Message.instance.Send(2201, army.battleData);
                    }
                    break;
                }
            case eMapOperate.Explain:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null)
                    {
                        if(mapData.type == eMapType.Alliance)
                        {
                            MapAllianceData mapAlliance = mapData.mapAlliance;
                            // Warehouses and chambers open the explain view with the alliance
                            // name. Every other alliance building opens the resource check view
                            // and then sends message 8028 with bId, allianceId and allianceName.
                            if (eAlliBuildType.Warehouse == mapAlliance.type)
                            {
                                UIManager.Instance.ShowView("AllianceBuildExplainView", eAlliBuildType.Warehouse, mapAlliance.allianceName);
                            }
                            else if (eAlliBuildType.CofC == mapAlliance.type)
                            {
                                UIManager.Instance.ShowView("AllianceBuildExplainView", eAlliBuildType.CofC, mapAlliance.allianceName);
                            }
                            else
                            {
                                UIManager.Instance.ShowView("AllianceResourceCheckView");
                                Message.instance.Send(8028, mapAlliance.bId, mapAlliance.allianceId, mapAlliance.allianceName);
                            }
                        }
                        else if(mapData.type == eMapType.DragonNest)
                        {
                            UIManager.Instance.ShowView("DragonNestExplainView");
                        }
                        else if(mapData.type == eMapType.TransferDoor)
                        {
                            string title = LanguageManager.Instance.GetLanguage("Portal");
                            // The localized text marks line breaks as "<br>", and these are turned
                            // into newlines before display.
                            string content = LanguageManager.Instance.GetLanguage("PortalTip").Replace("<br>", "\n");

                            UIManager.Instance.ShowView("SixDayHelpView",title,content);
                        }
                        else
                        {
                            UIManager.Instance.ShowView("MapResExplainView", posX, posY);
                        }
                    }
                    break;
                }
            case eMapOperate.Collect:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    // Alliance tiles here are super resources, so the march type is
                    // CollectSuperRes, titled with the alliance name.
                    if(mapData != null && mapData.type == eMapType.Alliance)
                    {
                        UIManager.Instance.ShowView("BattleView", posX, posY, mapData.mapAlliance.allianceName, BattleType.CollectSuperRes);
                    }
                    else
                    {
                        // When a march is already heading to this grid, the player must confirm
                        // before BattleView opens. The exception is an active guide with the
                        // player's own march going there: then nothing opens and the menu still
                        // closes.
                        if (DatabaseManager.BattleDatabase.IsPlayerGoto(posX, posY))
                        {
                            if (!GuideManager.instance.IsOtherGuide || !DatabaseManager.BattleDatabase.IsSelfPlayerGoto(posX, posY))
                            {
                                UIManager.Dialog(null, LanguageManager.Instance.GetLanguage("MakeSureCollect"), null, () =>
                                {
                                    UIManager.Instance.ShowView("BattleView", posX, posY, mapData.mapRes.resName, BattleType.Collect);
                                });
                            }
                        }
                        else
                        {
                            UIManager.Instance.ShowView("BattleView", posX, posY, mapData.mapRes.resName, BattleType.Collect);
                        }
                    }
                    break;
                }
            case eMapOperate.Capture:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    // Capturing an occupied resource opens the same BattleView as Collect, with
                    // the Collect battle type.
                    UIManager.Instance.ShowView("BattleView", posX, posY, mapData.mapRes.resName, BattleType.Collect);
                    break;
                }
            case eMapOperate.CollectDetails:
                {
                    UIManager.Instance.ShowView("MapResCollectView", posX, posY);
                    break;
                }
            case eMapOperate.CollectBack:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    BattleData battleData = null;
                    if (mapData != null)
                    {
                        // The recall targets the return record stored for this grid: Resource_Back
                        // for the player's own resource tile and Alliance_Collect_Back for an
                        // alliance tile. Without one, nothing is sent.
                        if (mapData.type == eMapType.Resource && mapData.mapRes.uid == DatabaseManager.PlayerDatabase.Player.uid)
                        {
                            battleData = DatabaseManager.BattleDatabase.GetBattleData(mapData.posX, mapData.posY, BattleEvent.Resource_Back);
                        }
                        else if(mapData.type == eMapType.Alliance)
                        {
                            battleData = DatabaseManager.BattleDatabase.GetBattleData(mapData.posX, mapData.posY, BattleEvent.Alliance_Collect_Back);
                        }

                        if (battleData != null)
                        {
                            UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"), LanguageManager.Instance.GetLanguage("OK"), delegate ()
                            {
                                // The march is recalled by its idBytes, and only after the player
                                // confirms.
                                Client.Instance.ClientSender.SendCallBackMarch(battleData.idBytes);
                            }
                             );
                        }
                    }
                    break;
                }
            case eMapOperate.ArmyHelp:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null && mapData.mapUser != null)
                    {
                        // The assist target's uid and grid are stored before the assistance query
                        // and the reinforcement view.
                        DatabaseManager.EmbassyDatabase.SetAssistData(mapData.mapUser.uid, posX, posY);
                        Client.Instance.ClientSender.QueryAssistanceReq(mapData.mapUser.uid);
                        UIManager.Instance.ShowView("SendReinforcementView");
                    }
                    break;
                }
            case eMapOperate.ArmyHelpDetails:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null && mapData.mapUser != null)
                    {
                        // currentId is set before the query so EmbassyView opens for this castle.
                        // The main UI is hidden while it is shown.
                        DatabaseManager.EmbassyDatabase.currentId = mapData.mapUser.uid;
                        Client.Instance.ClientSender.QueryAssistanceReq(mapData.mapUser.uid);
                        UIManager.Instance.HideView("MainUIView");
                        UIManager.Instance.ShowView("EmbassyView");
                    }
                    break;
                }
            case eMapOperate.DeclareWar:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null)
                    {
                        if(mapData.mapUser != null || mapData.mapAlliance != null)
                        {
                            UIManager.Instance.ShowView("MassTimeView", mapData.posX, mapData.posY);
                        }
                    }
                    break;
                }
            case eMapOperate.MoveCity:
                {
                    // A cross-server map whose endTime has passed shows a timeout alert.
                    // Otherwise, on a cross-server map, a missing item 1030005 returns silently
                    // with the menu open. When neither applies, message 2106 is sent with the
                    // target grid.
                    if(DatabaseManager.WorldMapDatabase.isCrossServer && DatabaseManager.WorldMapDatabase.endTime < DatabaseManager.SysTime)
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("CrossMoveCityTimeOut"), 260);
                    }
                    else
                    {
                        if(DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.ItemDatabase.HasItem(1030005))
                        {
                            return;
                        }
                        Message.instance.Send(2106, posX, posY);
                    }
                    break;
                }
            case eMapOperate.Defend:
                {
                    DatabaseManager.ShopItemDataBase.SendFastShopRequest(true);
                    break;
                }
            case eMapOperate.BuildDispatch:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if(mapData != null && mapData.mapAlliance != null)
                    {
                        MapAllianceData mapAlliance = mapData.mapAlliance;
                        // A super resource at bState 0 returns without a request and leaves the
                        // menu open. Every other alliance building sends
                        // AllianceBuildAttStatusReq(1).
                        if(mapAlliance.bState == 0)
                        {
                            if(eAlliBuildType.SuperGoldOre == mapAlliance.type ||
                            eAlliBuildType.SuperIronOre == mapAlliance.type ||
                            eAlliBuildType.SuperQuarry == mapAlliance.type ||
                            eAlliBuildType.SuperSawmill == mapAlliance.type)
                            {
                                return;
                            }
                        }
                        
                        DatabaseManager.AllianceBuildDatabase.AllianceBuildAttStatusReq(1);
                    }
                    break;
                }
            case eMapOperate.BuildLevelUp:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null && mapData.mapAlliance != null)
                    {
                        MapAllianceData mapAlliance = mapData.mapAlliance;
                        UIManager.Instance.ShowView("AllianceBuildLevelUpView", mapAlliance.config, mapAlliance.haveState, mapAlliance.bKey, mapAlliance.isNeedScore);
                    }
                    break;
                }
            case eMapOperate.BuildDetails:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null && mapData.mapAlliance != null)
                    {
                        MapAllianceData mapAlliance = mapData.mapAlliance;
                        // The request depends on state and type. Any non-zero bState, or a base or
                        // flag, asks for build info. Idle super resources ask for resource info,
                        // and an idle warehouse asks for the depot. An idle CofC matches no branch
                        // and sends nothing.
                        if (mapAlliance.bState != 0 || eAlliBuildType.AllianceBase == mapAlliance.type || eAlliBuildType.Flag == mapAlliance.type)
                        {
                            Client.Instance.ClientSender.AllianceBuildInfoReq(mapAlliance.bKey);
                        }
                        else if (eAlliBuildType.SuperGoldOre == mapAlliance.type ||
                            eAlliBuildType.SuperIronOre == mapAlliance.type ||
                            eAlliBuildType.SuperQuarry == mapAlliance.type ||
                            eAlliBuildType.SuperSawmill == mapAlliance.type)
                        {
                            Client.Instance.ClientSender.AllianceResourceInfoReq(mapAlliance.bKey);
                        }
                        else if (eAlliBuildType.Warehouse == mapAlliance.type)
                        {
                            Client.Instance.ClientSender.AskAllianceDepotReq();
                        }
                    }
                    break;
                }
            case eMapOperate.BuildFuction:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    if (mapData != null && mapData.mapAlliance != null)
                    {
                        MapAllianceData mapAlliance = mapData.mapAlliance;
                        UIManager.Instance.ShowView("AllianceBuildFunctionView", mapAlliance.config);
                    }
                    break;
                }
            case eMapOperate.MarketDetails:
                {
                    if (army != null && army.battleData != null)
                    {
                        Client.Instance.ClientSender.UserLookMarketMoreReq(army.battleData.gather.uid);
                    }
                    break;
                }
            case eMapOperate.WarehouseTake:
                {
                    // Take and Store send the same depot request. They differ only in the mode
                    // stored in AllianceBuildDatabase.operate, which is set first.
                    DatabaseManager.AllianceBuildDatabase.operate = eWarehouseOperate.Take;
                    Client.Instance.ClientSender.AskUserAllianceDepotReq();
                    break;
                }
            case eMapOperate.WarehouseStore:
                {
                    DatabaseManager.AllianceBuildDatabase.operate = eWarehouseOperate.Store;
                    Client.Instance.ClientSender.AskUserAllianceDepotReq();
                    break;
                }
            case eMapOperate.CofCDetails:
                {
                    UIManager.Instance.ShowView("AllianceCofCDetailsView",posX,posY);
                    break;
                }
            case eMapOperate.BlackLandDetails:
                {
                    UIManager.Instance.ShowView("MapBlackLandView");
                    break;
                }
            case eMapOperate.ResourceTransport:
                {
                    mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                    Client.Instance.ClientSender.TransportInfoReq(mapData.mapUser.uid);
                    break;
                }
            case eMapOperate.CrossMoveCity:
                {
                    // Same item check as MoveCity: without item 1030005 on a cross-server map,
                    // nothing happens and the menu stays open.
                    if(DatabaseManager.WorldMapDatabase.isCrossServer && !DatabaseManager.ItemDatabase.HasItem(1030005))
                    {
                        return;
                    }
                    UIManager.Instance.ShowView("ServerChangeView");break;
                }
            case eMapOperate.TransferDoor:
            {
                TransferDoorCallBack();
               
                break;
            }
            case eMapOperate.DeploySiege:
            {
                // Checks run in order, and each failure shows its alert and leaves the menu open.
                // On a cross-server map a transfer door and valid server info are needed. Then at
                // least one siege soldier is needed, and no siege march may already exist.
                if(DatabaseManager.WorldMapDatabase.isCrossServer)
                {
                    if(!DatabaseManager.MapDatabase.IsHasTransterDoor || !DatabaseManager.PlayerDatabase.CheckServerinfo())
                    {
                        UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoDoorTip"), 260);
                        return;
                    }
                }
                if(DatabaseManager.SiegeDataBase.GetSiegeSoldierNum() <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoHaveSiege"), 260);
                    return;
                }
                if(DatabaseManager.BattleDatabase.isHaveBattleSiegeData())
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("CurHaveBattleSiege"), 260);
                    return;
                }
                UIManager.Instance.ShowView("BattleSiegeView",posX,posY,BattleType.SiegeBattle);
                break;
            }
            case eMapOperate.SiegeAttackCastle:
            {
                SMapPos attackPos = new SMapPos(posX,posY,0);
                // -1 means no siege can attack this position. Any other value is passed back as
                // the siege type in the attack request.
                int siegeType = DatabaseManager.BattleDatabase.GetSiegeCanAttackPos(attackPos);
                if(siegeType != -1)
                {
                    // While the player is protected, the attack is sent only after a confirmation
                    // dialog. Otherwise it is sent at once.
                    bool isPortect = DatabaseManager.PlayerDatabase.IsPortect();
                    if(isPortect)
                    {
                        UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("DefendBattleTips"),"OK", ()=>{
                            Client.Instance.ClientSender.SiegeAttackPos(siegeType,attackPos);
                        },true);
                    }
                    else
                    {
                        Client.Instance.ClientSender.SiegeAttackPos(siegeType,attackPos);
                    }
                }
                else
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("NoSiegeTip"), 260);
                }
                break;
            }
            case eMapOperate.SiegeGoBack:
            {
                // The current siege march is looked up inside the callback, so the recall uses the
                // march that exists when the player confirms.
                UIManager.DialogCallBack callback = delegate()
                {
                    BattleData battleData = DatabaseManager.BattleDatabase.GetCurBattleSiege();
                    if (battleData != null)
                    {
                        Client.Instance.ClientSender.SendCallBackMarch(battleData.idBytes);
                    }
                };
                string reqMsg = LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg");
                UIManager.Dialog(string.Empty,reqMsg,LanguageManager.Instance.GetLanguage("OK"),callback,true);
                break;
            }
            case eMapOperate.SiegeStopAttack:
            {
                BattleData battleData = DatabaseManager.BattleDatabase.GetCurBattleSiege();
                if(battleData != null)
                {
                    Client.Instance.ClientSender.SiegeStopAttackPos(battleData.isBattleSiegeType);
                }
                break;
            }
            case eMapOperate.SiegeSupplement:
            {
                // Supplementing needs SiegeHelpArmyNum above 0. Otherwise an alert shows and the
                // menu stays open.
                if(DatabaseManager.BattleDatabase.SiegeHelpArmyNum() <= 0)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("BattleSiegeHaveAllArmy"), 260);
                    return;
                }
                UIManager.Instance.ShowView("BattleSiegeView",posX,posY,BattleType.SiegeHelp);
                break;
            }
            case eMapOperate.PickResource:
            {
                mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                if (mapData != null)
                {
                    string content = LanguageManager.Instance.GetLanguage("ResourcePage");
                    UIManager.Instance.ShowView("BattleView", posX, posY, content, BattleType.PickResource);
                }
                break;
            }
            case eMapOperate.PickResourceInfo:
            {
                mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                if(mapData != null)
                {
                    UIManager.Instance.ShowView("MapResourceView",mapData);
                }
                break;
            }
            case eMapOperate.GetCastlePos:
            {
                mapData = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
                // Jumps to the siege weapon owner's server at the owner's castle position.
                DatabaseManager.MapDatabase.JumpOtherServerMap(mapData.mapSiegeWeaponData.player_serverId, mapData.mapSiegeWeaponData.ownerPos.x, mapData.mapSiegeWeaponData.ownerPos.y);
                break;
            }
        }
        // Reached only when a case breaks rather than returns.
        UIManager.Instance.HideView("MapOperateView");

        // Clearing the army makes CheckArmy return false until SetArmy runs again.
        army = null;

        SoundManager.instance.Play(3, null);
    }

    /// <summary>
    /// Creates a cross-server transfer door at posX/posY. This needs an open PVP activity, a joined
    /// server with PVP open and a cross-server map, and each failure shows its own alert. The cost
    /// is paid with item 1031901 when the player has one, and otherwise with diamonds.
    /// </summary>
    private void TransferDoorCallBack()
    {
        if(DatabaseManager.ActivityDatabase.isOpenPVP)
        {
            if(!DatabaseManager.WorldMapDatabase.wellJoinServerOpenPVP)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("NewServerNoOpen"), 260);
                return;
            }
            if(DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                string title = LanguageManager.Instance.GetLanguage("Btn_TransferDoor");
                string item_content = LanguageManager.Instance.GetLanguage("UseItemOpenDoorTip");
                // The diamond cost is parsed from the "CrossServiceDoorCost" parameter and also
                // formatted into the prompt text.
                int diamondNum = int.Parse(LanguageManager.Instance.GetParameter("CrossServiceDoorCost"));
                string diamond_content = string.Format(LanguageManager.Instance.GetLanguage("UseDiamindOpenDoorTip"),diamondNum);
                Player player = DatabaseManager.PlayerDatabase.Player;
                if(DatabaseManager.ItemDatabase.HasItem(1031901))
                {
                    Action<bool> callBack = (bool isEnough) =>
                    {
                         // Both callbacks read posX/posY only when the player confirms, so they
                         // use whatever coordinates the fields hold at that time.
                         Client.Instance.ClientSender.CreateCrossDoorReq(player.uid,posX,posY);
                    };
                    UIManager.CostItemTip(title,item_content,1,callBack,1031901);
                }
                else
                {
                    Action callBack = () =>
                    {
                        Client.Instance.ClientSender.CreateCrossDoorReq(player.uid,posX,posY);
                    };
                    // Without the item, the diamond prompt charges diamondNum of
                    // eProperty.Currency before the door request is sent.
                    UIManager.CostResTip(title,diamond_content,diamondNum,callBack,eProperty.Currency);
                }
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("TransferDoorClickTip"), 260);
            }
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ActivityNotopen"), 260);
        }
    }
}
