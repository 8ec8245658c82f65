// Part of the game server stand-in (not in the repository): the rally (mass attack), computed from the
// request and the player's state. A march sent with a rally time (2502 time, minutes) is a rally: it
// waits at home ("marches" row, eventType ArmyMass, need = the rally time, "travel" = its march time) and
// sets out as an ArmyMass_Go march when the time is up. "rally": {max, max_team, max_machine}, the
// troops, troop places and siege engines a rally of the player takes. While it waits the war situation
// (2503) lists it; 3013 tells its state, 3014 dismisses it (its soldiers are idle again).
// "rallies": the waiting rallies of other lords (gfbID, the leader's uid, nickname, icon, gid, gname, pos,
// "target" {x, y}, zoneid (its server, 10001 where none), need and last (its seconds, counting from when the server first gives it), army, "partners": the troops that joined, GatherMarch
// user fields and status 1 on the way / 0 arrived); a rally of the player's alliance is listed too, and
// 3011 joins the player to it with a march (ArmyMass_Join_Go) to its leader's castle; the march recalled
// (2506) leaves the rally.
// "rally"."joiners": the allies' troops (GatherMarch fields) that join each rally the player declares while
// in their alliance (user.gid); 3012 sends one of them home. A rally declared is told in the alliance's chat
// (childtype Mass: "begin|end|x|y|target's alliance tag|target's name", marchid the rally's key, 2301).
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>A march set up with a rally time waits that many minutes before it goes.</summary>
        private void StartRally(JsonObject march, int minutes)
        {
            march["travel"] = (int)march["need"];
            march["need"] = minutes * 60;
            march["eventType"] = (int)BattleEvent.ArmyMass;
            JsonArray joiners = state["rally"]?["joiners"] as JsonArray ?? new JsonArray();
            march["partners"] = new JsonArray(joiners.Where(j => (string)j["user"]["gid"] == (string)state["alliance"]?["a_id"]).Select(Copy).ToArray());
            if (!(state["chat"] is JsonObject chat)) state["chat"] = chat = new JsonObject();
            if (!(chat["alliance"] is JsonArray lines)) chat["alliance"] = lines = new JsonArray();
            JsonNode target = RowAt("lords", (int)march["end"]["x"], (int)march["end"]["y"]);
            JsonObject line = new JsonObject
            {
                ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1), ["childtype"] = (int)ChatExtType.Mass,
                ["message"] = $"{(int)march["begin"]}|{(int)march["begin"] + minutes * 60}|{(int)march["end"]["x"]}|{(int)march["end"]["y"]}|{(string)target?["gname"]}|{(string)target?["nickname"]}",
                ["timestamp"] = Now(), ["messageid"] = lines.Count == 0 ? 500 : Long(lines[lines.Count - 1]["messageid"]) + 1, ["marchid"] = (string)march["gfbID"],
            };
            lines.Add(line);
            Dragon.GetMessageRes push = new Dragon.GetMessageRes();
            Fill(push, new JsonObject { ["type"] = 0, ["list"] = new JsonArray(Copy(line)) });
            PushAll(2301, push);
        }

        /// <summary>The rally time is up: the rally marches on its target.</summary>
        private void RallySetsOut(JsonNode march)
        {
            march["eventType"] = (int)BattleEvent.ArmyMass_Go;
            march["need"] = (int)march["travel"];
            march["begin"] = Now();
            PushAll(2521, new MarchInfoPush { type = 1, info = MarchMessage(march) });
            WhenMarchEnds((string)march["gfbID"], Now() + (int)march["need"]);
        }

        /// <summary>The monster standing on the tile named as the map names it (MapMonsterData: its MonsterConfig name at its
        /// level, in the client's language), or null where none stands there.</summary>
        private string MonsterName(JsonNode pos)
        {
            JsonNode row = RowAt("map_monsters", (int)pos["x"], (int)pos["y"]);
            MonsterConfig cfg = row == null ? null : ArmyTables.GetConfig<MonsterConfig>((int)row["monster_id"]);
            if (cfg == null) return null;
            string line = ResourceManager.instance.GetResource<UnityEngine.TextAsset>("Config", current?.Language == "CN" ? "LanguageConfigCN" : "LanguageConfigEN").text.Split('\n').FirstOrDefault(l => l.StartsWith(cfg.name + "|")) ?? "";
            return string.Format(line.Substring(line.IndexOf('|') + 1).Trim(), cfg.level);
        }

        /// <summary>The player's waiting rallies as the war situation lists them (WarSituationInfo field names); a rally on a
        /// monster names it.</summary>
        private void AddRallies(WarSituationPush res)
        {
            JsonObject alliance = state["alliance"] as JsonObject;
            foreach (JsonNode march in StateList("marches"))
            {
                if ((int)march["eventType"] != (int)BattleEvent.ArmyMass) continue;
                JsonNode target = RowAt("lords", (int)march["end"]["x"], (int)march["end"]["y"], (int?)march["target_zoneid"] ?? 0);
                WarSituationInfo info = new WarSituationInfo();
                Fill(info, new JsonObject
                {
                    ["gfbID"] = (string)march["gfbID"], ["eventType"] = (int)BattleEvent.ArmyMass, ["canAssist"] = true,
                    ["last"] = Math.Max(0, (int)march["begin"] + (int)march["need"] - Now()), ["all"] = (int)march["need"],
                    ["attacker"] = new JsonArray(new JsonObject
                    {
                        ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1), ["pos"] = Copy(march["start"]),
                        ["gid"] = (string)alliance?["a_id"] ?? "", ["gcname"] = (string)alliance?["short_name"] ?? "",
                    }),
                    ["defencer"] = new JsonArray(new JsonObject
                    {
                        ["uid"] = target == null ? 0 : Long(target["uid"]), ["nickname"] = Copy(target?["nickname"]) ?? MonsterName(march["end"]) ?? "", ["icon"] = Copy(target?["icon"]) ?? 1,
                        ["pos"] = Copy(march["end"]), ["gid"] = Copy(target?["gid"]) ?? "", ["gcname"] = Copy(target?["gname"]) ?? "",
                    }),
                });
                res.sit.Add(info);
            }
            foreach (JsonNode rally in StateList("rallies"))
            {
                if ((string)rally["gid"] != (string)alliance?["a_id"]) continue;
                WarSituationInfo info = new WarSituationInfo();
                JsonNode target = RowAt("lords", (int)rally["target"]["x"], (int)rally["target"]["y"], (int?)rally["zoneid"] ?? 10001);
                Fill(info, new JsonObject
                {
                    ["gfbID"] = (string)rally["gfbID"], ["eventType"] = (int)BattleEvent.ArmyMass, ["canAssist"] = true,
                    ["last"] = TimeLeft(rally), ["all"] = (int)rally["need"],
                    ["attacker"] = new JsonArray(new JsonObject
                    {
                        ["uid"] = Long(rally["uid"]), ["nickname"] = Copy(rally["nickname"]), ["icon"] = Copy(rally["icon"]), ["pos"] = Copy(rally["pos"]),
                        ["gid"] = Copy(rally["gid"]), ["gcname"] = Copy(rally["gname"]),
                    }),
                    ["defencer"] = new JsonArray(new JsonObject
                    {
                        ["uid"] = target == null ? 0 : Long(target["uid"]), ["nickname"] = Copy(target?["nickname"]) ?? MonsterName(rally["target"]) ?? "", ["icon"] = Copy(target?["icon"]) ?? 1,
                        ["pos"] = Copy(rally["target"]), ["gid"] = Copy(target?["gid"]) ?? "", ["gcname"] = Copy(target?["gname"]) ?? "",
                    }),
                });
                res.sit.Add(info);
            }
        }

        /// <summary>Another lord's waiting rally with the key asked, or null.</summary>
        private JsonNode OthersRally(byte[] key)
        {
            foreach (JsonNode rally in StateList("rallies"))
            {
                if ((string)rally["gfbID"] == Text(key)) return rally;
            }
            return null;
        }

        /// <summary>
        /// 3011: the player's troop joins another lord's rally: the soldiers must be held idle (error
        /// 2502001) and the rally waiting (error 3013001); they march to the leader's castle (2521 type 1)
        /// and are the rally's on the way.
        /// </summary>
        [Reply(3011)]
        private object JoinRally(short id, byte[] body)
        {
            UserToGather req = Read<UserToGather>(body);
            JsonNode rally = OthersRally(req.ekey);
            UserToGatherRes res = new UserToGatherRes { result = new Result(), uid = req.uid, ekey = req.ekey };
            if (rally == null)
            {
                res.result.no = 3013001;
                return res;
            }
            int speed = int.MaxValue;
            JsonArray army = new JsonArray();
            foreach (BattleSoldier s in req.soldier)
            {
                int have = 0;
                foreach (JsonNode held in StateList("soldiers")) if ((int)held["soldier_id"] == s.armyType) have = (int)held["soldier_num"];
                if (s.armyNum <= 0 || s.armyNum > have)
                {
                    res.result.no = 2502001;
                    return res;
                }
                speed = Math.Min(speed, ArmyTables.GetConfig<ArmyConfig>(s.armyID)?.speed ?? 10);
                army.Add(new JsonObject { ["armyType"] = s.armyType, ["armyID"] = s.armyID, ["armyNum"] = s.armyNum });
            }
            foreach (BattleSoldier s in req.soldier) AddSoldiers(s.armyType, -s.armyNum);
            JsonNode own = state["position"];
            JsonObject march = new JsonObject
            {
                ["gfbID"] = "g" + Now() + "_" + StateList("marches").Count, ["eventType"] = (int)BattleEvent.ArmyMass_Join_Go,
                ["start"] = new JsonObject { ["x"] = (int)own["x"], ["y"] = (int)own["y"] }, ["end"] = Copy(rally["pos"]), ["begin"] = Now(),
                ["need"] = MathUtil.BattleTime((int)own["x"], (int)own["y"], (int)rally["pos"]["x"], (int)rally["pos"]["y"], speed), ["army"] = army,
                ["rally"] = (string)rally["gfbID"], ["target_zoneid"] = (int?)rally["zoneid"] ?? 10001,
            };
            StateList("marches").Add(march);
            JsonObject alliance = state["alliance"] as JsonObject;
            rally["partners"] ??= new JsonArray();
            rally["partners"].AsArray().Add(new JsonObject
            {
                ["status"] = 1,
                ["user"] = new JsonObject
                {
                    ["key"] = (string)march["gfbID"], ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1),
                    ["gid"] = (string)alliance?["a_id"] ?? "", ["gname"] = (string)alliance?["short_name"] ?? "", ["soldier"] = Copy(army),
                    ["x"] = (int)own["x"], ["y"] = (int)own["y"],
                },
            });
            Push(2521, new MarchInfoPush { type = 1, info = MarchMessage(march) });
            WhenMarchEnds((string)march["gfbID"], Now() + (int)march["need"]);
            return res;
        }

        /// <summary>The player's troop reached the rally's leader: it waits there with the rally.</summary>
        private void RallyReached(JsonNode march)
        {
            foreach (JsonNode partner in OthersRally(Bytes((string)march["rally"]))?["partners"] as JsonArray ?? new JsonArray())
            {
                if ((string)partner["user"]["key"] == (string)march["gfbID"]) partner["status"] = 0;
            }
        }

        /// <summary>A recalled march leaves the rally it had joined.</summary>
        private void LeaveRally(JsonNode march)
        {
            JsonArray partners = OthersRally(Bytes((string)march["rally"] ?? ""))?["partners"] as JsonArray;
            for (int i = (partners?.Count ?? 0) - 1; i >= 0; i--)
            {
                if ((string)partners[i]["user"]["key"] == (string)march["gfbID"]) partners.RemoveAt(i);
            }
        }

        /// <summary>The waiting rally with the key asked, or null.</summary>
        private JsonNode RallyOf(byte[] key)
        {
            foreach (JsonNode march in StateList("marches"))
            {
                if ((string)march["gfbID"] == Text(key) && (int)march["eventType"] == (int)BattleEvent.ArmyMass) return march;
            }
            return null;
        }

        /// <summary>
        /// 3013: a rally's state: its leader's troop (key, the lord, the soldiers, the target's tile), the
        /// troops that joined it, its limits and its time (need, last). A rally no
        /// longer waiting is refused (error 3013001).
        /// </summary>
        [Reply(3013)]
        private object GatherState(short id, byte[] body)
        {
            GatherStatus req = Read<GatherStatus>(body);
            JsonNode march = RallyOf(req.ekey);
            GatherStatusRes res = new GatherStatusRes { result = new Result() };
            JsonObject limits = state["rally"] as JsonObject ?? new JsonObject();
            if (OthersRally(req.ekey) is JsonNode rally)
            {
                Fill(res, new JsonObject
                {
                    ["gather"] = new JsonObject
                    {
                        ["status"] = 0,
                        ["user"] = new JsonObject
                        {
                            ["key"] = (string)rally["gfbID"], ["uid"] = Long(rally["uid"]), ["nickname"] = Copy(rally["nickname"]), ["icon"] = Copy(rally["icon"]),
                            ["gid"] = Copy(rally["gid"]), ["gname"] = Copy(rally["gname"]), ["soldier"] = Copy(rally["army"]),
                            ["x"] = (int)rally["target"]["x"], ["y"] = (int)rally["target"]["y"],
                        },
                    },
                    ["partner"] = Copy(rally["partners"]) ?? new JsonArray(),
                    ["max"] = Copy(limits["max"]) ?? 0, ["maxTeam"] = Copy(limits["max_team"]) ?? 1, ["maxmachine"] = Copy(limits["max_machine"]) ?? 0,
                    ["need"] = (int)rally["need"], ["last"] = TimeLeft(rally), ["akttype"] = 2,
                });
                return res;
            }
            if (march == null)
            {
                res.result.no = 3013001;
                return res;
            }
            JsonObject alliance = state["alliance"] as JsonObject;
            Fill(res, new JsonObject
            {
                ["gather"] = new JsonObject
                {
                    ["status"] = 0,
                    ["user"] = new JsonObject
                    {
                        ["key"] = (string)march["gfbID"], ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1),
                        ["gid"] = (string)alliance?["a_id"] ?? "", ["gname"] = (string)alliance?["short_name"] ?? "", ["soldier"] = Copy(march["army"]),
                        ["x"] = (int)march["end"]["x"], ["y"] = (int)march["end"]["y"],
                    },
                },
                ["partner"] = Copy(march["partners"]) ?? new JsonArray(),
                ["max"] = Copy(limits["max"]) ?? 0, ["maxTeam"] = Copy(limits["max_team"]) ?? 1, ["maxmachine"] = Copy(limits["max_machine"]) ?? 0,
                ["need"] = (int)march["need"], ["last"] = Math.Max(0, (int)march["begin"] + (int)march["need"] - Now()), ["akttype"] = 2,
            });
            return res;
        }

        /// <summary>3012: the leader sends a troop that joined the waiting rally home (error 3012001: no such troop).</summary>
        [Reply(3012)]
        private object SendTroopHome(short id, byte[] body)
        {
            RepatriateUser req = Read<RepatriateUser>(body);
            JsonArray partners = RallyOf(req.key)?["partners"] as JsonArray;
            JsonNode troop = partners?.FirstOrDefault(p => (string)p["user"]["key"] == Text(req.part));
            RepatriateUserRes res = new RepatriateUserRes { result = new Result(), key = req.key, part = req.part };
            if (troop == null) res.result.no = 3012001;
            else partners.Remove(troop);
            return res;
        }

        /// <summary>3014: the leader dismisses the waiting rally: its soldiers are idle again and its march goes (2521 type 3).</summary>
        [Reply(3014)]
        private object GatherDismiss(short id, byte[] body)
        {
            GatherDissolve req = Read<GatherDissolve>(body);
            JsonNode march = RallyOf(req.ekey);
            GatherDissolveRes res = new GatherDissolveRes { result = new Result(), ekey = req.ekey };
            if (march == null)
            {
                res.result.no = 3014001;
                return res;
            }
            foreach (JsonNode s in march["army"] as JsonArray) AddSoldiers((int)s["armyType"], (int)s["armyNum"]);
            StateList("marches").Remove(march);
            Push(2521, new MarchInfoPush { type = 3, info = MarchMessage(march) });
            return res;
        }
    }
}
