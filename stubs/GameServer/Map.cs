// Stand-in for the game server's world map: the war situation (2503), the tiles around a point (2501) with
// the own castle, the other lords ("lords"), resources, monsters and dragon nests the state holds, marches
// and the reports made from them. A march ("marches": gfbID, eventType, start, end, begin, need, army, gain)
// takes the distance over the speed of its slowest soldier (ArmyConfig); on arrival it collects what its load
// carries from a resource, or fights plainly (a monster goes, nobody dies) and leaves a report ("reports"),
// or scouts (a lord's castle as far as the scout's watchtower sees, "spy_reports"), then turns home; at home
// its soldiers and what it carries are the account's again. The marches out over the queues (2507) are told as a
// march leaves and comes home; a march on a monster uses an attack (Monsters.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>
        /// 2503: the attacks on the player kept under "war_situation" (WarSituationPush field names); a row's
        /// time left ("last") runs from when the server first gives it, as the march's arrival ("arrive").
        /// </summary>
        [Reply(2503)]
        private object WarSituation(short id, byte[] body)
        {
            WarSituationPush res = new WarSituationPush();
            SetResultOk(res);
            foreach (JsonNode row in state["war_situation"]?["sit"] as JsonArray ?? new JsonArray())
            {
                int last = TimeLeft(row);
                JsonObject shown = Copy(row).AsObject();
                shown.Remove("arrive");
                shown["last"] = last;
                WarSituationInfo info = new WarSituationInfo();
                Fill(info, shown);
                res.sit.Add(info);
            }
            AddRallies(res);
            return res;
        }

        /// <summary>
        /// The login's counts of the war situation (the main screen's military button, "rallies/defences"), in an
        /// alliance: the rows 2503 gives still running, the rallies (ArmyMass) and the others.
        /// </summary>
        private void SituationAtLogin(JsonObject login)
        {
            if (state["alliance"] == null) return;
            List<WarSituationInfo> rows = ((WarSituationPush)WarSituation(2503, null)).sit.FindAll(s => s.last > 0);
            login["assembled_situation_num"] = rows.FindAll(s => s.eventType == (int)BattleEvent.ArmyMass).Count;
            login["reinforce_situation_num"] = rows.Count - (int)login["assembled_situation_num"];
        }

        /// <summary>A row's time left: its "last" runs from when the server first gives it, as its "arrive".</summary>
        private int TimeLeft(JsonNode row)
        {
            row["arrive"] ??= Now() + (int)row["last"];
            return Math.Max(0, (int)row["arrive"] - Now());
        }

        /// <summary>Whether a tile lies in the square from start to end (either corner first).</summary>
        private static bool InRect(QueryMapInfo q, int x, int y)
        {
            return x >= Math.Min(q.start.x, q.end.x) && x <= Math.Max(q.start.x, q.end.x)
                && y >= Math.Min(q.start.y, q.end.y) && y <= Math.Max(q.start.y, q.end.y);
        }

        /// <summary>
        /// 2501: what lies in the tiles asked: the own castle (at the castle's level, with the alliance the player is in; on the
        /// own server's map only), the other
        /// lords ("lords": uid, nickname, icon, level, pos, gid/gname of their alliance; on their server's map), and the rows of
        /// "map_resources" (MapResource), "map_monsters" (MapMonster), "map_nests" (MapDragonNestInfo) and
        /// "map_buildings" (MapAllianceBuildList, alliance territory) and "map_pickups" (MapPickResourceInfo, resources
        /// lying on the ground) at a tile in the square.
        /// </summary>
        [Reply(2501)]
        private object MapTiles(short id, byte[] body)
        {
            QueryMapInfo q = Read<QueryMapInfo>(body);
            JsonArray users = new JsonArray();
            JsonObject alliance = state["alliance"] as JsonObject;
            string myGid = (string)alliance?["a_id"] ?? "";
            JsonObject own = new JsonObject
            {
                ["uid"] = state["uid"]?.DeepClone() ?? 10001, ["nickname"] = (string)state["name"] ?? "", ["pos"] = Copy(state["position"]),
                ["icon"] = Num("icon", 1), ["playerlevel"] = Num("level", 1), ["gid"] = myGid, ["gname"] = (string)alliance?["short_name"] ?? "",
                ["level"] = (int?)Plot(9101)?["buildingID"] % 1000 ?? 1, ["zoneid"] = Num("zoneid", 10001),
            };
            List<JsonNode> lords = new List<JsonNode> { own };
            lords.AddRange(state["lords"] as JsonArray ?? new JsonArray());
            foreach (JsonNode lord in lords)
            {
                if (lord["pos"] == null || !OnThisMap(lord)) continue;
                int x = (int)lord["pos"]["x"], y = (int)lord["pos"]["y"];
                if (!InRect(q, x, y)) continue;
                string gid = (string)lord["gid"] ?? "";
                bool mine = (long)lord["uid"] == Num("uid", 10001);
                users.Add(new JsonObject
                {
                    ["mid"] = "c" + lord["uid"], ["uid"] = (long)lord["uid"], ["nickname"] = (string)lord["nickname"], ["pos"] = Copy(lord["pos"]),
                    ["gid"] = gid, ["gname"] = (string)lord["gname"] ?? "", ["tlevel"] = (int?)lord["level"] ?? 1, ["icon"] = (int?)lord["icon"] ?? 1,
                    ["playerlevel"] = (int?)lord["playerlevel"] ?? (int?)lord["level"] ?? 1,
                    ["embassy"] = (bool?)lord["embassy"] ?? false,
                    ["isCanAtt"] = !mine && (gid == "" || gid != myGid), ["isCanSpy"] = !mine && (gid == "" || gid != myGid),
                });
            }
            JsonObject reply = new JsonObject { ["center"] = new JsonObject { ["x"] = q.center.x, ["y"] = q.center.y }, ["users"] = users };
            foreach ((string key, string field, string xName, string yName) in new[]
            {
                ("map_resources", "resources", "x", "y"), ("map_monsters", "monsters", "x", "y"),
                ("map_nests", "dragonNests", "iX", "iY"), ("map_buildings", "buildings", "iX", "iY"),
                ("map_weapons", "siegeWeaponInfo", "iX", "iY"), ("map_pickups", "pickResourceInfo", "iX", "iY"),
            })
            {
                JsonArray rows = new JsonArray();
                foreach (JsonNode row in state[key] as JsonArray ?? new JsonArray())
                {
                    if (InRect(q, (int)row[xName], (int)row[yName])) rows.Add(Copy(row));
                }
                reply[field] = rows;
            }
            QueryMapInfoRes res = new QueryMapInfoRes();
            SetResultOk(res);
            Fill(res, reply);
            return res;
        }

        // Timers of the marches' arrivals and returns.
        private readonly List<System.Threading.Timer> marchTimers = new List<System.Threading.Timer>();

        private static readonly Dictionary<int, int> BackOf = new Dictionary<int, int>
        {
            { (int)BattleEvent.Player_Go, (int)BattleEvent.Player_Back }, { (int)BattleEvent.Resource_Go, (int)BattleEvent.Resource_Back },
            { (int)BattleEvent.Spy_Player_Go, (int)BattleEvent.Spy_Player_Back }, { (int)BattleEvent.Spy_Resource_Go, (int)BattleEvent.Spy_Resource_Back },
            { (int)BattleEvent.Monster_Go, (int)BattleEvent.Monster_Back }, { (int)BattleEvent.PickResource_Go, (int)BattleEvent.PickResource_Back },
            { (int)BattleEvent.AllianceBase_Go, (int)BattleEvent.AllianceBase_Back },
            { (int)BattleEvent.Alliance_Collect_Start, (int)BattleEvent.Alliance_Collect_Back },
            { (int)BattleEvent.ArmyMass_Go, (int)BattleEvent.ArmyMass_Battle_Back },
            { (int)BattleEvent.ArmyMass_Join_Go, (int)BattleEvent.ArmyMass_Join_Back },
            { (int)BattleEvent.SiegeBattle_Go, (int)BattleEvent.SiegeBattle_Back }, { (int)BattleEvent.SiegeBattle_Stay, (int)BattleEvent.SiegeBattle_Back },
            { (int)BattleEvent.SiegeHelp_Go, (int)BattleEvent.SiegeHelp_Back },
            { (int)BattleEvent.ArmyHelp_Go, (int)BattleEvent.ArmyHelp_Back },
        };

        /// <summary>Whether a lord ("lords") stands on the map of this connection (or of the server given): on his server's ("zoneid", else 10001).</summary>
        private bool OnThisMap(JsonNode lord, int server = 0)
        {
            return ((int?)lord["zoneid"] ?? 10001) == (server != 0 ? server : MapServer());
        }

        /// <summary>The server whose map this connection shows: the account's ("zoneid", 10001 until the castle moves), another
        /// server's map (OtherMap) the other one's.</summary>
        private int MapServer()
        {
            int own = Num("zoneid", 10001);
            return current?.OtherMap == true ? (own == 10001 ? 10002 : 10001) : own;
        }

        /// <summary>The row of a state list ("lords", "map_resources", "map_monsters" ...) standing on a tile (a lord on this map's,
        /// or on the given server's).</summary>
        private JsonNode RowAt(string key, int x, int y, int server = 0)
        {
            foreach (JsonNode row in state[key] as JsonArray ?? new JsonArray())
            {
                JsonNode at = row["pos"] ?? row;
                if (at["x"] == null && at["iX"] == null || key == "lords" && !OnThisMap(row, server)) continue;
                if ((int)(at["x"] ?? at["iX"]) == x && (int)(at["y"] ?? at["iY"]) == y) return row;
            }
            return null;
        }

        /// <summary>
        /// A march as the client reads it (GoForBattleInfo field names), its time left from now and its way's start and end
        /// times (seconds, the client's SysTime); it goes on the map it was sent on ("target_zoneid", the own server's where
        /// none), its lord is of the own server.
        /// </summary>
        private JsonObject MarchInfo(JsonNode march)
        {
            return new JsonObject
            {
                ["gfbID"] = (string)march["gfbID"], ["start"] = Copy(march["start"]), ["end"] = Copy(march["end"]),
                ["last"] = Math.Max(0, (int)march["begin"] + (int)march["need"] - Now()), ["need"] = (int)march["need"],
                ["startTime"] = (int)march["begin"], ["endTime"] = (int)march["begin"] + (int)march["need"],
                ["eventType"] = (int)march["eventType"], ["defencer"] = Copy(march["defencer"]) ?? 0, ["target_zoneid"] = (int?)march["target_zoneid"] ?? Num("zoneid", 10001),
                ["gather"] = new JsonObject
                {
                    ["key"] = (string)march["gfbID"], ["uid"] = state["uid"]?.DeepClone() ?? 10001, ["nickname"] = (string)state["name"] ?? "",
                    ["icon"] = Num("icon", 1), ["soldier"] = Copy(march["army"]), ["x"] = (int)march["start"]["x"], ["y"] = (int)march["start"]["y"],
                    ["zoneid"] = Num("zoneid", 10001),
                },
            };
        }

        private GoForBattleInfo MarchMessage(JsonNode march)
        {
            GoForBattleInfo info = new GoForBattleInfo();
            Fill(info, MarchInfo(march));
            return info;
        }

        /// <summary>The march turns home now as back, need seconds from home; its arrival comes by WhenMarchEnds.</summary>
        private void TurnHome(JsonNode march, int back, int need)
        {
            march["eventType"] = back;
            march["need"] = need;
            march["begin"] = Now();
            JsonNode home = march["start"].DeepClone();
            march["start"] = march["end"].DeepClone();
            march["end"] = home;
            WhenMarchEnds((string)march["gfbID"], Now() + need);
        }

        /// <summary>The march's end is reached (arrival or home) when its time is up; the timer acts then, on the account that sent it
        /// (on its own server's latest connection, whose pushes the client reads all of, where it was sent on another server's map or
        /// before a new login, which told the march again), if the
        /// march is still as it went (an earlier timer of a march sped up finds it arrived, staying or on its way home, and leaves it).</summary>
        private void WhenMarchEnds(string gfbID, int end)
        {
            Connection owner = current;
            int ev = -1;
            foreach (JsonNode m in StateList("marches")) if ((string)m["gfbID"] == gfbID) ev = (int)m["eventType"];
            marchTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    lock (connections) current = connections.FindLast(c => c.Account == owner.Account && !c.OtherMap) ?? owner;
                    foreach (JsonNode march in StateList("marches"))
                    {
                        if ((string)march["gfbID"] == gfbID && (int)march["eventType"] == ev && (int)march["begin"] + (int)march["need"] <= Now())
                        {
                            MarchEnds(march);
                            break;
                        }
                    }
                    current = null;
                }
            }, null, Math.Max(0, end - Now()) * 1000L + 200, System.Threading.Timeout.Infinite));
        }

        /// <summary>
        /// At the target: a resource gives what the load carries (and keeps the rest), resources lying there
        /// are picked up (and leave the map), a monster is beaten
        /// and leaves the map, a lord is fought or scouted; a report is kept (its red point pushed, 2536) and the
        /// march turns home (2521 type 2). At home: the soldiers and what the march carries are the account's, the march goes
        /// (2521 type 3).
        /// </summary>
        private void MarchEnds(JsonNode march)
        {
            int ev = (int)march["eventType"];
            int x = (int)march["end"]["x"], y = (int)march["end"]["y"];
            if (ev == (int)BattleEvent.ArmyHelp_Go)
            {
                Stationed(march);
                return;
            }
            if (ev == (int)BattleEvent.AllianceWarehouse_Go)
            {
                AtDepot(march);
                return;
            }
            if (ev == (int)BattleEvent.ArmyMass)
            {
                RallySetsOut(march);
                return;
            }
            if (ev == (int)BattleEvent.ArmyMass_Join_Go)
            {
                RallyReached(march);
                return;
            }
            if (ev == (int)BattleEvent.SiegeBattle_Go || ev == (int)BattleEvent.SiegeHelp_Go || ev == (int)BattleEvent.SiegeBattle_Stay)
            {
                SiegeReached(march);
                return;
            }
            if (!BackOf.ContainsKey(ev))
            {
                foreach (JsonNode s in march["army"] as JsonArray) AddSoldiers((int)s["armyType"], (int)s["armyNum"]);
                PushAll(2541, ArmyStatus());
                if (march["gain"] is JsonObject gain)
                {
                    Dictionary<int, long> got = new Dictionary<int, long>();
                    foreach (KeyValuePair<string, JsonNode> kv in gain) got[int.Parse(kv.Key)] = (long)kv.Value;
                    Pay(got, 1);
                    PushAll(2516, Finances());
                }
                StateList("marches").Remove(march);
                PushAll(2521, new MarchInfoPush { type = 3, info = MarchMessage(march) });
                PushTo(current, 2507, QueueCount());
                return;
            }
            if (ReachBuilding(march)) return;
            JsonObject report = new JsonObject
            {
                ["gfbID"] = (string)march["gfbID"], ["eventType"] = ev, ["time"] = Now(), ["x"] = x, ["y"] = y, ["army"] = Copy(march["army"]),
            };
            if (ev == (int)BattleEvent.Resource_Go && RowAt("map_resources", x, y) is JsonNode res)
            {
                long load = 0;
                foreach (JsonNode s in march["army"] as JsonArray)
                {
                    ArmyConfig cfg = ArmyTables.GetConfig<ArmyConfig>((int)s["armyID"]);
                    load += (long)(cfg?.weight ?? 0) * (int)s["armyNum"];
                }
                long take = Math.Min(load, (long)res["current"]);
                res["current"] = (long)res["current"] - take;
                march["gain"] = new JsonObject { [((int)res["type"]).ToString()] = take };
                report["gain"] = Copy(march["gain"]);
            }
            else if (ev == (int)BattleEvent.PickResource_Go && RowAt("map_pickups", x, y) is JsonNode pick)
            {
                JsonObject gain = new JsonObject();
                foreach (JsonNode f in pick["resourceInfo"] as JsonArray) gain[((int)f["type"]).ToString()] = (long)f["value"];
                march["gain"] = gain;
                report["gain"] = Copy(gain);
                StateList("map_pickups").Remove(pick);
                MapPickResourceInfo gone = new MapPickResourceInfo();
                Fill(gone, pick.AsObject());
                PushAll(2564, new MapPickResourcePush { type = 3, info = gone });
            }
            else if (ev == (int)BattleEvent.Monster_Go && RowAt("map_monsters", x, y) is JsonNode monster)
            {
                StateList("map_monsters").Remove(monster);
                report["monster_id"] = (int)monster["monster_id"];
                report["win"] = true;
                PushAll(3019, new MapMonsterPush { type = 2, monster = ToMonster(monster) });
            }
            else if (RowAt("lords", x, y, (int?)march["target_zoneid"] ?? 0) is JsonNode lord)
            {
                report["defencer"] = Copy(lord);
                if (ev == (int)BattleEvent.Spy_Player_Go) report["seen"] = Seen(lord);
            }
            bool spy = ev == (int)BattleEvent.Spy_Player_Go || ev == (int)BattleEvent.Spy_Resource_Go;
            StateList(spy ? "spy_reports" : "reports").Add(report);
            // The sender's red point of reports counts one more unread (2536, on his connection only).
            PushTo(current, 2536, new RedPointInfoPush { type = (int)(spy ? ePointType.Investigation : ePointType.WarInfo), status = 1 });
            TurnHome(march, BackOf[ev], Math.Max(1, Now() - (int)march["begin"]));
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
        }

        // A lord's castle as his row keeps it (SpyInfo field names) and the watchtower level from which a scout sees each value.
        private static readonly (string field, CastleReconTowerLevel from)[] SeenFrom =
        {
            ("soldiers", CastleReconTowerLevel.SoldierLevelAndTypeLevel), ("wallSoldier", CastleReconTowerLevel.SoldierSingleNumLevel),
            ("total_resource", CastleReconTowerLevel.ResouceLevel), ("wall_value", CastleReconTowerLevel.DefenceLevel),
            ("wall_limit", CastleReconTowerLevel.DefenceLevel), ("iWallHp", CastleReconTowerLevel.DefenceLevel),
            ("bold_limit", CastleReconTowerLevel.DefenceWeaponInfoLevel), ("bold_level", CastleReconTowerLevel.DefenceWeaponInfoLevel),
            ("bold_num", CastleReconTowerLevel.DefenceWeaponInfoLevel), ("towers", CastleReconTowerLevel.TowerInfoLevel),
        };

        /// <summary>
        /// What a scout sees of a lord's castle: the level of the scout's watchtower (139), which the report
        /// shows as far as it reaches, and the values of the lord's row that this level sees (SeenFrom): his
        /// troops, resources, wall, defence weapons and arrow towers ("towers", BuildingConfig ids).
        /// </summary>
        private JsonObject Seen(JsonNode lord)
        {
            int level = 0;
            foreach (JsonNode p in Plots())
            {
                if ((int)p["buildingID"] / 1000 == (int)eBuildingType.Overlook) level = Cell(BuildingRow((int)p["buildingID"]), "level");
            }
            JsonObject seen = new JsonObject { ["spy_level"] = level };
            foreach ((string field, CastleReconTowerLevel from) in SeenFrom)
            {
                if (level >= (int)from && lord[field] != null) seen[field] = Copy(lord[field]);
            }
            return seen;
        }

        private static MapMonster ToMonster(JsonNode row)
        {
            MapMonster m = new MapMonster();
            Fill(m, row.AsObject());
            return m;
        }

        /// <summary>
        /// 2502: a march from the castle (on another server's map, from the lord's door there) to the tile asked (pos, or the
        /// mid of a lord, resource, monster or alliance building), of the soldiers sent (none: a scout), the kind by the type the client gives
        /// (2 a castle, 3 a resource, 4 a monster, 5 a pick-up, 8 an alliance building, 10/11 storing in /
        /// taking from the alliance warehouse, see Depot.cs). It needs soldiers the account holds idle (error 2502001) and a target on the
        /// tile (error 2502002). Its time is the distance over the slowest soldier's speed (scouts go at 500
        /// tiles an hour, as SpyView reckons); the soldiers leave the idle army.
        /// </summary>
        [Reply(2502)]
        private object GoForBattle(short id, byte[] body)
        {
            GoForBattle req = Read<GoForBattle>(body);
            GoForBattleRes res = new GoForBattleRes();
            res.result = new Result();
            int x = req.pos != null ? req.pos.x : 0, y = req.pos != null ? req.pos.y : 0;
            bool scout = req.army.Count == 0;
            int ev;
            switch (req.type)
            {
                case 2: ev = scout ? (int)BattleEvent.Spy_Player_Go : (int)BattleEvent.Player_Go; break;
                case 3: ev = scout ? (int)BattleEvent.Spy_Resource_Go : (int)BattleEvent.Resource_Go; break;
                case 4: ev = (int)BattleEvent.Monster_Go; break;
                case 5: ev = (int)BattleEvent.PickResource_Go; break;
                case 10: case 11: ev = (int)BattleEvent.AllianceWarehouse_Go; break;
                case 13: ev = (int)BattleEvent.SiegeBattle_Go; break;
                case 14: ev = (int)BattleEvent.SiegeHelp_Go; break;
                default: ev = AllianceMarch(x, y); break;
            }
            if (req.type == 2 && !scout && Ally(x, y)) ev = (int)BattleEvent.ArmyHelp_Go;
            if (req.pos == null)
            {
                // A scout (SpyView) names the tile by its mid only.
                string mid = Text(req.mid);
                foreach (string key in new[] { "lords", "map_resources", "map_monsters", "map_buildings" })
                {
                    foreach (JsonNode row in state[key] as JsonArray ?? new JsonArray())
                    {
                        string rowMid = (string)row["mid"] ?? "c" + row["uid"];
                        JsonNode at = row["pos"] ?? row;
                        if (rowMid != mid || (at["x"] ?? at["iX"]) == null) continue;
                        x = (int)(at["x"] ?? at["iX"]);
                        y = (int)(at["y"] ?? at["iY"]);
                    }
                }
            }
            bool target = RowAt("lords", x, y) != null || RowAt("map_resources", x, y) != null || RowAt("map_monsters", x, y) != null
                || RowAt("map_buildings", x, y) != null || RowAt("map_pickups", x, y) != null;
            if (req.type == 13 || req.type == 14) target = SiegeTile(req.type, x, y);
            if (req.type == 14) req.army.RemoveAll(s => s.armyNum == 0);
            if (!target)
            {
                res.result.no = 2502002;
                return res;
            }
            int speed = scout ? 500 : int.MaxValue;
            foreach (BattleSoldier s in req.army)
            {
                int have = 0;
                foreach (JsonNode held in StateList("soldiers"))
                {
                    if ((int)held["soldier_id"] == s.armyType) have = (int)held["soldier_num"];
                }
                if (s.armyNum <= 0 || s.armyNum > have)
                {
                    res.result.no = 2502001;
                    return res;
                }
                speed = Math.Min(speed, ArmyTables.GetConfig<ArmyConfig>(s.armyID)?.speed ?? 10);
            }
            JsonArray army = new JsonArray();
            foreach (BattleSoldier s in req.army)
            {
                AddSoldiers(s.armyType, -s.armyNum);
                army.Add(new JsonObject { ["armyType"] = s.armyType, ["armyID"] = s.armyID, ["armyNum"] = s.armyNum });
            }
            JsonNode own = current.OtherMap && state["cross_door"] is JsonNode door ? door : state["position"];
            JsonObject march = new JsonObject
            {
                ["gfbID"] = "g" + Now() + "_" + StateList("marches").Count, ["eventType"] = ev,
                ["start"] = new JsonObject { ["x"] = (int)own["x"], ["y"] = (int)own["y"] }, ["end"] = new JsonObject { ["x"] = x, ["y"] = y },
                ["begin"] = Now(), ["need"] = MathUtil.BattleTime((int)own["x"], (int)own["y"], x, y, speed), ["army"] = army,
                ["defencer"] = req.uid, ["target_zoneid"] = MapServer(),
            };
            if (req.time > 0) StartRally(march, req.time);
            // The marches the client asks DefendBattleTips for: a scout, an attack on a castle or monster, a siege weapon's march.
            if (req.time == 0 && (scout || ev == (int)BattleEvent.Monster_Go || req.type == 13 || req.type == 14 || ev == (int)BattleEvent.Player_Go && RowAt("lords", x, y) != null)) EndProtection();
            StateList("marches").Add(march);
            if (ev == (int)BattleEvent.Monster_Go) MonsterAttacked();
            Push(2507, QueueCount());
            if (ev == (int)BattleEvent.AllianceWarehouse_Go) DepotMarch(march, req);
            res.info = MarchMessage(march);
            WhenMarchEnds((string)march["gfbID"], Now() + (int)march["need"]);
            return res;
        }

        /// <summary>8950: a march sent on another server's map (on its connection), as 2502; the answer holds the result only,
        /// so the march (2521 type 1) and the idle army (2541) come pushed.</summary>
        [Reply(8950)]
        private object CrossGoForBattle(short id, byte[] body)
        {
            CrossGoForBattle req = Read<CrossGoForBattle>(body);
            GoForBattle sent = new GoForBattle { mid = req.mid, uid = req.uid, type = req.type, pos = req.pos };
            sent.army.AddRange(req.army);
            GoForBattleRes res = (GoForBattleRes)GoForBattle(id, Write(sent));
            if (res.info != null)
            {
                PushAll(2521, new MarchInfoPush { type = 1, info = res.info });
                PushAll(2541, ArmyStatus());
            }
            return new CrossGoForBattleRes { result = res.result };
        }

        /// <summary>
        /// 2506: a march still going turns home now, as far from home as it has come; one on its way for returnPrice
        /// diamonds (massReturnPrice a rally's), as BattleRecallView says (error 2130002 without them).
        /// </summary>
        [Reply(2506)]
        private object CallBackMarch(short id, byte[] body)
        {
            string gfbID = Text(Read<CallBackMarch>(body).gfbID);
            CallBackMarchRes res = new CallBackMarchRes();
            res.result = new Result();
            foreach (JsonNode march in StateList("marches"))
            {
                if ((string)march["gfbID"] == gfbID && LeaveBuilding(march))
                {
                    res.info = MarchMessage(march);
                    return res;
                }
                if ((string)march["gfbID"] != gfbID || !BackOf.ContainsKey((int)march["eventType"])) continue;
                if ((int)march["eventType"] != (int)BattleEvent.SiegeBattle_Stay)
                {
                    long price = long.Parse(LanguageManager.Instance.GetParameter((int)march["eventType"] == (int)BattleEvent.ArmyMass_Go ? "massReturnPrice" : "returnPrice"));
                    if (Have(5) < price)
                    {
                        res.result.no = LackDiamonds;
                        return res;
                    }
                    Pay(new Dictionary<int, long> { { 5, price } });
                    Push(2516, Finances());
                }
                LeaveRally(march);
                LeaveSiege(march);
                TurnHome(march, BackOf[(int)march["eventType"]], Math.Max(1, Now() - (int)march["begin"]));
                res.info = MarchMessage(march);
                return res;
            }
            res.result.no = 2506001;
            return res;
        }

        /// <summary>2507: the player's marches out and his march queues ("march_all", as 1408 counts them).</summary>
        [Reply(2507)]
        private object QueueCount(short id = 0, byte[] body = null)
        {
            return new BattleNumInfoRes { result = new Result(), cur = StateList("marches").Count, max = Num("march_all", 1) };
        }

        /// <summary>2522: the player's marches.</summary>
        [Reply(2522)]
        private object MarchList(short id, byte[] body)
        {
            UserBattleMarchListRes res = new UserBattleMarchListRes();
            res.result = new Result();
            foreach (JsonNode march in StateList("marches")) res.info.Add(MarchMessage(march));
            return res;
        }

        /// <summary>
        /// 7108: the tile is kept in the collection folder ("favorites", PBFarorite field names) with what
        /// stands on it, as CollectionFolderItem reads the type: a lord's castle (type 1, the lord) or a place
        /// (type 0); a tile kept twice is refused (error 7108001).
        /// </summary>
        [Reply(7108)]
        private object Favorite(short id, byte[] body)
        {
            FaroriteReq req = Read<FaroriteReq>(body);
            FaroriteRes res = new FaroriteRes { result = new Result() };
            foreach (JsonNode f in StateList("favorites"))
            {
                if ((int)f["x"] == req.x && (int)f["y"] == req.y)
                {
                    res.result.no = 7108001;
                    return res;
                }
            }
            JsonObject row = new JsonObject { ["x"] = req.x, ["y"] = req.y, ["type"] = 0, ["time"] = Now() };
            if (RowAt("lords", req.x, req.y) is JsonNode lord)
            {
                row["type"] = 1;
                row["uid"] = Copy(lord["uid"]);
                row["playernme"] = (string)lord["nickname"];
                row["icon"] = (int?)lord["icon"] ?? 1;
                row["level"] = (int?)lord["level"] ?? 1;
            }
            StateList("favorites").Add(row);
            res.info = new PBFarorite();
            Fill(res.info, Copy(row).AsObject());
            return res;
        }

        /// <summary>7107: a page of the collection folder: 0 the tiles kept ("favorites"), 1 the enemies: each lord who
        /// attacked the castle (a defence report's "attacker"), once, at his place, at the level of his row there ("lords").</summary>
        [Reply(7107)]
        private object FavoriteList(short id, byte[] body)
        {
            FaroriteListReq req = Read<FaroriteListReq>(body);
            FaroriteListRes res = new FaroriteListRes { result = new Result(), type = req.type };
            JsonArray enemies = new JsonArray();
            foreach (JsonNode r in StateList("reports"))
            {
                if (!(r["attacker"] is JsonObject a) || enemies.Any(e => (long)e["uid"] == (long)a["uid"])) continue;
                enemies.Add(new JsonObject { ["x"] = Copy(a["pos"]["x"]), ["y"] = Copy(a["pos"]["y"]), ["type"] = 1, ["uid"] = Copy(a["uid"]),
                    ["playernme"] = (string)a["nickname"], ["icon"] = (int?)a["icon"] ?? 1,
                    ["level"] = (int?)RowAt("lords", (int)a["pos"]["x"], (int)a["pos"]["y"], (int?)a["pos"]["zoneid"] ?? 10001)?["level"] ?? 1, ["time"] = Copy(r["time"]) });
            }
            Fill(res, new JsonObject { ["list"] = req.type == 0 ? Copy(StateList("favorites")) : enemies });
            return res;
        }

        /// <summary>7109: the tile leaves the collection folder.</summary>
        [Reply(7109)]
        private object FavoriteRemove(short id, byte[] body)
        {
            FaroriteRemoveReq req = Read<FaroriteRemoveReq>(body);
            JsonArray favorites = StateList("favorites");
            for (int i = favorites.Count - 1; i >= 0; i--)
            {
                if ((int)favorites[i]["x"] == req.x && (int)favorites[i]["y"] == req.y) favorites.RemoveAt(i);
            }
            return new FaroriteRemoveRes { result = new Result(), type = req.type, x = req.x, y = req.y };
        }
    }
}
