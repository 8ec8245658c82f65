// Part of the game server stand-in (not in the repository): the rally (mass attack), computed from the
// request and the player's state. A march sent with a rally time (2502 time, minutes) is a rally: it
// waits at home ("marches" row, eventType ArmyMass, need = the rally time, "travel" = its march time) and
// sets out as an ArmyMass_Go march when the time is up. "rally": {max, max_team, max_machine}, the
// troops, troop places and siege engines a rally of the player takes. While it waits the war situation
// (2503) lists it; 3013 tells its state, 3014 dismisses it (its soldiers are idle again).
using System;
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

        /// <summary>The player's waiting rallies as the war situation lists them (WarSituationInfo field names).</summary>
        private void AddRallies(WarSituationPush res)
        {
            JsonObject alliance = state["alliance"] as JsonObject;
            foreach (JsonNode march in StateList("marches"))
            {
                if ((int)march["eventType"] != (int)BattleEvent.ArmyMass) continue;
                JsonNode target = RowAt("lords", (int)march["end"]["x"], (int)march["end"]["y"]);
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
                        ["uid"] = target == null ? 0 : Long(target["uid"]), ["nickname"] = Copy(target?["nickname"]) ?? "", ["icon"] = Copy(target?["icon"]) ?? 1,
                        ["pos"] = Copy(march["end"]), ["gid"] = Copy(target?["gid"]) ?? "", ["gcname"] = Copy(target?["gname"]) ?? "",
                    }),
                });
                res.sit.Add(info);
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
        /// troops that joined it (none join the player's), its limits and its time (need, last). A rally no
        /// longer waiting is refused (error 3013001).
        /// </summary>
        [Reply(3013)]
        private object GatherState(short id, byte[] body)
        {
            JsonNode march = RallyOf(Read<GatherStatus>(body).ekey);
            GatherStatusRes res = new GatherStatusRes { result = new Result() };
            if (march == null)
            {
                res.result.no = 3013001;
                return res;
            }
            JsonObject alliance = state["alliance"] as JsonObject;
            JsonObject limits = state["rally"] as JsonObject ?? new JsonObject();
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
                ["max"] = Copy(limits["max"]) ?? 0, ["maxTeam"] = Copy(limits["max_team"]) ?? 1, ["maxmachine"] = Copy(limits["max_machine"]) ?? 0,
                ["need"] = (int)march["need"], ["last"] = Math.Max(0, (int)march["begin"] + (int)march["need"] - Now()), ["akttype"] = 2,
            });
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
