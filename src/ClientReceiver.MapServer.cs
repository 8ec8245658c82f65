using UnityEngine;
using Dragon;

/// <summary>
/// The 3006 guide-step answer, and the map-server handlers that RegisterPacket wires by hand with
/// RegisterMap. Those that carry a [Packet] attribute are also read on the main socket, where the
/// player's own server sends its map answers and pushes.
/// The map pushes share MapDatabase's convention: type 1 or 2 adds or updates the tile, any other
/// value removes it.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The guide step the server has stored (asked for by LoginComplete and by GuideManager when a
    /// guide is skipped or ends). The step goes to GuideManager; at login, while the game is still in
    /// the loading state, this answer is the last one before the home city opens.
    /// </summary>
    [Packet(3006)]
    public void QueryNewbidRes(short messageId, byte[] data)
    {
        Dragon.QueryNewbidRes result = UnitySocket.Deserialize<Dragon.QueryNewbidRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        GuideManager.instance.Id = result.nid;
        if (GameMain.instance.fsm.State == GameState.Loading)
        {
            GameMain.instance.fsm.State = GameState.Enter;
        }
    }

    /// <summary>
    /// The tiles around the requested centre (MapDatabase.ReqsMapData asks for them).
    /// </summary>
    [Packet(2501)]
    public void QueryMapInfo(short messageId, byte[] data)
    {
        Dragon.QueryMapInfoRes result = UnitySocket.Deserialize<Dragon.QueryMapInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        SMapPos center = result.center != null ? new SMapPos(result.center.x, result.center.y) : new SMapPos(0, 0);
        DatabaseManager.MapDatabase.SetMapData(center, result.users, result.resources, result.monsters, result.buildings,
            result.obstacles, result.dragonNests, result.centerCity, result.centerTower, result.siegeWeaponInfo,
            result.pickResourceInfo, result.crossDoorInfo);
    }

    /// <summary>
    /// Another lord's profile (answer to SendQueryLordInfo), shown in OtherThaneDetailView; uid 0 is a
    /// name that no lord has.
    /// </summary>
    [Packet(2512)]
    public void FriendSearchAck(short messageId, byte[] data)
    {
        Dragon.QueryLordInfoRes result = UnitySocket.Deserialize<Dragon.QueryLordInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.uid == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("PlayerNotFound"), 260);
            return;
        }
        UIManager.Instance.ShowView("OtherThaneDetailView");
        Message.instance.Send(9061, result);
    }

    /// <summary>
    /// The map server's heartbeat answer carries its clock, as the login answer does.
    /// </summary>
    public void HeartBeatRes(short messageId, byte[] data)
    {
        Dragon.HeartBeatRes result = UnitySocket.Deserialize<Dragon.HeartBeatRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.serverTime > 0)
        {
            DatabaseManager.SysTime = result.serverTime;
        }
    }

    /// <summary>
    /// One march's details; the march is kept in BattleDatabase.
    /// </summary>
    public void QueryArmyInfoRes(short messageId, byte[] data)
    {
        Dragon.QueryArmyInfoRes result = UnitySocket.Deserialize<Dragon.QueryArmyInfoRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        if (result.info != null)
        {
            DatabaseManager.BattleDatabase.SetBattleData(result.info);
        }
    }

    public void MapCrossDoorPush(short messageId, byte[] data)
    {
        Dragon.MapCrossDoorPush result = UnitySocket.Deserialize<Dragon.MapCrossDoorPush>(data);
        if (result != null && result.info != null)
        {
            DatabaseManager.MapDatabase.SetMapCrossDoor(result.info, result.type);
        }
    }

    /// <summary>
    /// A march started, changed or ended: type 1 or 2 keeps it in BattleDatabase, any other type
    /// drops it.
    /// </summary>
    [Packet(2521)]
    public void MarchInfoPush(short messageId, byte[] data)
    {
        Dragon.MarchInfoPush result = UnitySocket.Deserialize<Dragon.MarchInfoPush>(data);
        if (result == null || result.info == null)
        {
            return;
        }
        if (result.type == 1 || result.type == 2)
        {
            DatabaseManager.BattleDatabase.SetBattleData(result.info);
        }
        else
        {
            DatabaseManager.BattleDatabase.Remove(GameUtils.GetHashCode(result.info.gfbID));
        }
    }

    /// <summary>
    /// Answer to SendAccCallBackMarch: the returning march is updated in BattleDatabase.
    /// </summary>
    [Packet(2508)]
    public void AccCallBackMarchRes(short messageId, byte[] data)
    {
        Dragon.AccCallBackMarchRes result = UnitySocket.Deserialize<Dragon.AccCallBackMarchRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            if (result.info != null)
            {
                DatabaseManager.BattleDatabase.SetBattleData(result.info);
            }
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// Answer to SendCallBackMarch: the returning march is updated in BattleDatabase; a troop called
    /// back from a rally leaves the rally shown (MassDatabase, as when the leader sends it home).
    /// </summary>
    [Packet(2506)]
    public void CallBackMarchRes(short messageId, byte[] data)
    {
        Dragon.CallBackMarchRes result = UnitySocket.Deserialize<Dragon.CallBackMarchRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            if (result.info != null)
            {
                DatabaseManager.BattleDatabase.SetBattleData(result.info);
                if ((BattleEvent)(byte)result.info.eventType == BattleEvent.ArmyMass_Join_Back)
                {
                    DatabaseManager.MassDatabase.RepatriateAssistance(result.info.gfbID);
                }
            }
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// A fight on the map: the scene plays it (MapSceneLogic listens to MSG_ATK_INTERFERE) and
    /// BattleDatabase drops a march whose time is up.
    /// </summary>
    [Packet(3016)]
    public void BroadBattle(short messageId, byte[] data)
    {
        Dragon.BroadBattle result = UnitySocket.Deserialize<Dragon.BroadBattle>(data);
        if (result == null)
        {
            return;
        }
        Message.instance.Send(MessageID.MSG_ATK_INTERFERE, result);
        DatabaseManager.BattleDatabase.AttackComplete(result);
    }

    [Packet(8520)]
    public void WeaponAtkCastleRes(short messageId, byte[] data)
    {
        Dragon.WeaponAtkCastleRes result = UnitySocket.Deserialize<Dragon.WeaponAtkCastleRes>(data);
        if (result != null && result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(2563)]
    public void MapWeaponUpdatePush(short messageId, byte[] data)
    {
        Dragon.MapWeaponUpdatePush result = UnitySocket.Deserialize<Dragon.MapWeaponUpdatePush>(data);
        if (result != null && result.info != null)
        {
            DatabaseManager.MapDatabase.SetMapSiegeWeapon(result.info, result.type);
        }
    }

    [Packet(8521)]
    public void StopWeaponAtkCastleRes(short messageId, byte[] data)
    {
        Dragon.StopWeaponAtkCastleRes result = UnitySocket.Deserialize<Dragon.StopWeaponAtkCastleRes>(data);
        if (result != null && result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(2560)]
    public void MapResourcePush(short messageId, byte[] data)
    {
        Dragon.MapResourcePush result = UnitySocket.Deserialize<Dragon.MapResourcePush>(data);
        if (result != null && result.resource != null)
        {
            DatabaseManager.MapDatabase.SetMapRes(result.resource, result.type);
        }
    }

    [Packet(2564)]
    public void MapPickResourcePush(short messageId, byte[] data)
    {
        Dragon.MapPickResourcePush result = UnitySocket.Deserialize<Dragon.MapPickResourcePush>(data);
        if (result != null && result.info != null)
        {
            DatabaseManager.MapDatabase.SetMapPickResource(result.info, result.type);
        }
    }

    [Packet(2520)]
    public void MapUserPush(short messageId, byte[] data)
    {
        Dragon.MapUserPush result = UnitySocket.Deserialize<Dragon.MapUserPush>(data);
        if (result != null && result.user != null)
        {
            DatabaseManager.MapDatabase.SetMapUser(result.user, result.type);
        }
    }

    /// <summary>
    /// Monsters follow AddMapMonster's convention: type 1 or 3 adds, any other type removes.
    /// </summary>
    [Packet(3019)]
    public void MapMonsterPush(short messageId, byte[] data)
    {
        Dragon.MapMonsterPush result = UnitySocket.Deserialize<Dragon.MapMonsterPush>(data);
        if (result == null || result.monster == null)
        {
            return;
        }
        if (result.type == 1 || result.type == 3)
        {
            DatabaseManager.MapDatabase.AddMapMonster(result.monster, result.type);
        }
        else
        {
            DatabaseManager.MapDatabase.RemoveMapMonster(result.monster.x, result.monster.y);
        }
    }

    public void MapDragonNestUpdatePush(short messageId, byte[] data)
    {
        Dragon.MapDragonNestUpdatePush result = UnitySocket.Deserialize<Dragon.MapDragonNestUpdatePush>(data);
        if (result != null && result.info != null)
        {
            DatabaseManager.MapDatabase.SetMapDragonNest(result.info, result.type);
        }
    }
}
