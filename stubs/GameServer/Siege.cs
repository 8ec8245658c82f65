// Stand-in for the game server's siege weapons on the world map (BattleSiegeView, MapOperate). A weapon
// (soldier 401) goes with its troops to a free tile (2502 type 13, a SiegeBattle_Go march); there the march
// stays (SiegeBattle_Stay) and the weapon stands on the tile, kept under "map_weapons" (MapSiegeWeaponInfo
// field names, state 3 idle / 2 attacking) and shown by 2501 and the push 2563. From there it attacks a
// lord's castle in its reach (8520; the ring BattleData.CaculateAttackGrid draws) and stops (8521); troops
// reinforce it (2502 type 14, a SiegeHelp_Go march whose soldiers join the weapon's march); called home
// (2506) it leaves the tile and the march goes home as long as it came. One weapon a lord. The tester holds
// a weapon (soldier 401) and its strengthening under "apparatus" (place: SiegeMachineConfig 2201 stones to
// take, 2501 the troops a weapon takes), which deploying needs. A march home tells the soldiers held (2541).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The lord's weapon on the map, or null.</summary>
        private JsonNode MyWeapon()
        {
            foreach (JsonNode w in StateList("map_weapons"))
            {
                if (w["atk_info"]["uid"].ToJsonString() == Num("uid", 10001).ToString()) return w;
            }
            return null;
        }

        /// <summary>2502 type 13 needs a free tile and no weapon out yet; type 14 the lord's own weapon at the tile.</summary>
        private bool SiegeTile(int type, int x, int y)
        {
            JsonNode own = state["position"];
            bool free = RowAt("lords", x, y) == null && RowAt("map_resources", x, y) == null && RowAt("map_monsters", x, y) == null
                && RowAt("map_buildings", x, y) == null && RowAt("map_nests", x, y) == null && ((int)own["x"] != x || (int)own["y"] != y);
            JsonNode weapon = MyWeapon();
            if (type == 13) return free && weapon == null && SiegeMarch() == null;
            return weapon != null && (int)weapon["iX"] == x && (int)weapon["iY"] == y;
        }

        private JsonNode SiegeMarch()
        {
            foreach (JsonNode m in StateList("marches"))
            {
                int ev = (int)m["eventType"];
                if (ev == (int)BattleEvent.SiegeBattle_Go || ev == (int)BattleEvent.SiegeBattle_Stay) return m;
            }
            return null;
        }

        /// <summary>The weapon's march arrives: the weapon stands on the tile, idle; reinforcements join its troops.</summary>
        private void SiegeReached(JsonNode march)
        {
            if ((int)march["eventType"] == (int)BattleEvent.SiegeBattle_Stay) return;
            JsonNode weaponMarch = SiegeMarch();
            if ((int)march["eventType"] == (int)BattleEvent.SiegeHelp_Go && weaponMarch == null)
            {
                // The weapon has gone: the reinforcement turns home.
                march["eventType"] = (int)BattleEvent.SiegeHelp_Back;
                march["begin"] = Now();
                (march["start"], march["end"]) = (march["end"].DeepClone(), march["start"].DeepClone());
                PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
                WhenMarchEnds((string)march["gfbID"], Now() + (int)march["need"]);
                return;
            }
            if ((int)march["eventType"] == (int)BattleEvent.SiegeHelp_Go)
            {
                foreach (JsonNode s in march["army"] as JsonArray)
                {
                    JsonNode have = null;
                    foreach (JsonNode t in weaponMarch?["army"] as JsonArray ?? new JsonArray()) if ((int)t["armyType"] == (int)s["armyType"]) have = t;
                    if (have == null) (weaponMarch?["army"] as JsonArray)?.Add(s.DeepClone());
                    else have["armyNum"] = (int)have["armyNum"] + (int)s["armyNum"];
                }
                StateList("marches").Remove(march);
                PushAll(2521, new MarchInfoPush { type = 3, info = MarchMessage(march) });
                if (weaponMarch != null) PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(weaponMarch) });
                return;
            }
            int x = (int)march["end"]["x"], y = (int)march["end"]["y"];
            JsonObject alliance = state["alliance"] as JsonObject;
            JsonObject weapon = new JsonObject
            {
                ["mid"] = "w" + march["gfbID"], ["iX"] = x, ["iY"] = y, ["state"] = (int)eSiegeWeaponStateType.SiegeWeapon_Idle, ["siegeType"] = 401,
                ["atk_info"] = new JsonObject
                {
                    ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["pos"] = Copy(state["position"]),
                    ["gid"] = (string)alliance?["a_id"] ?? "", ["gcname"] = (string)alliance?["short_name"] ?? "",
                },
            };
            StateList("map_weapons").Add(weapon);
            march["eventType"] = (int)BattleEvent.SiegeBattle_Stay;
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
            PushWeapon(weapon, 1);
        }

        private void PushWeapon(JsonNode weapon, int type)
        {
            MapSiegeWeaponInfo info = new MapSiegeWeaponInfo();
            Fill(info, weapon.DeepClone().AsObject());
            PushAll(2563, new MapWeaponUpdatePush { type = type, info = info });
        }

        /// <summary>2506 on the weapon's march: the weapon leaves the tile; the way home takes as long as the way there.</summary>
        private void LeaveSiege(JsonNode march)
        {
            if ((int)march["eventType"] != (int)BattleEvent.SiegeBattle_Stay || !(MyWeapon() is JsonNode weapon)) return;
            march["begin"] = Now() - (int)march["need"];
            StateList("map_weapons").Remove(weapon);
            PushWeapon(weapon, 3);
        }

        /// <summary>8520: the weapon attacks a lord's castle in its reach (error 8520001 otherwise), which ends the attacker's protection.</summary>
        [Reply(8520)]
        private object WeaponAttack(short id, byte[] body)
        {
            WeaponAtkCastleReq req = Read<WeaponAtkCastleReq>(body);
            WeaponAtkCastleRes res = new WeaponAtkCastleRes { result = new Result() };
            JsonNode weapon = MyWeapon();
            if (weapon == null || RowAt("lords", req.pos.x, req.pos.y) == null || !InReach((int)weapon["iX"], (int)weapon["iY"], req.pos.x, req.pos.y))
            {
                res.result.no = 8520001;
                return res;
            }
            weapon["state"] = (int)eSiegeWeaponStateType.SiegeWeapon_Attack;
            weapon["attackTarge"] = new JsonObject { ["x"] = req.pos.x, ["y"] = req.pos.y };
            weapon["startAttackTime"] = Now();
            PushWeapon(weapon, 2);
            EndProtection();
            return res;
        }

        /// <summary>8521: the weapon stops attacking and stands idle.</summary>
        [Reply(8521)]
        private object WeaponStop(short id, byte[] body)
        {
            StopWeaponAtkCastleRes res = new StopWeaponAtkCastleRes { result = new Result() };
            JsonNode weapon = MyWeapon();
            if (weapon == null)
            {
                res.result.no = 8521001;
                return res;
            }
            weapon["state"] = (int)eSiegeWeaponStateType.SiegeWeapon_Idle;
            (weapon as JsonObject).Remove("attackTarge");
            PushWeapon(weapon, 2);
            return res;
        }

        /// <summary>2541: the soldiers the account holds, once a march is home.</summary>
        private ArmyStatusPush ArmyStatus()
        {
            ArmyStatusPush push = new ArmyStatusPush { result = new Result() };
            Fill(push, new JsonObject { ["soldiers"] = Copy(StateList("soldiers")) });
            return push;
        }

        /// <summary>The ring three tiles out from the weapon, less the ring next to it (BattleData.CaculateAttackGrid).</summary>
        private static bool InReach(int wx, int wy, int x, int y)
        {
            int[] ring3 = wx % 2 == 0 ? HexUtils.even3Circle : HexUtils.radix3Circle;
            int[] ring1 = wx % 2 == 0 ? HexUtils.even1 : HexUtils.radix1;
            bool inRing3 = false, inRing1 = false;
            for (int i = 0; i < ring3.Length; i += 2) inRing3 |= wx + ring3[i] == x && wy + ring3[i + 1] == y;
            for (int i = 0; i < ring1.Length; i += 2) inRing1 |= wx + ring1[i] == x && wy + ring1[i + 1] == y;
            return inRing3 && !inRing1;
        }
    }
}
