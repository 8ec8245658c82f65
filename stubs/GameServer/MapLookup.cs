// Part of the game server stand-in (not in the repository): the world map's look-ups, computed from the
// request and the player's state: another lord's profile (2512) from "lords" (uid, nickname, level, exp,
// icon, gid/gname of the lord's alliance, pos), the mini map's markers of the alliance (2505) and the map
// search (2532-2534): "map_search": {left, price}, the searches left and the diamonds one more costs.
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
        /// 2512: the lord asked for, by uid (a head, a castle on the map) or, with uid 0, by nickname (the
        /// friend search), with his friend state (2 a friend, 1 asked, "friends") and whether the alliance
        /// invited him (its "invited"); a lord the state does not hold is answered with the uid only.
        /// </summary>
        [Reply(2512)]
        private object LordInfo(short id, byte[] body)
        {
            QueryLordInfo req = Read<QueryLordInfo>(body);
            QueryLordInfoRes res = new QueryLordInfoRes { uid = req.uid, equipmentlist = new UserWearEquipment() };
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (req.uid != 0 ? Long(lord["uid"]) != req.uid : (string)lord["nickname"] != Text(req.nickName)) continue;
                long uid = Long(lord["uid"]);
                JsonObject friends = Friends();
                Fill(res, new JsonObject
                {
                    ["uid"] = uid, ["nickname"] = Copy(lord["nickname"]), ["level"] = Copy(lord["level"]) ?? 1,
                    ["exp"] = Copy(lord["exp"]) ?? 0, ["figure"] = Copy(lord["icon"]) ?? 1,
                    ["shortname"] = Copy(lord["gname"]) ?? "", ["allianceid"] = Copy(lord["gid"]) ?? "",
                    ["state"] = Find((JsonArray)friends["list"], uid) != null ? 2 : Find((JsonArray)friends["applySend"], uid) != null ? 1 : 0,
                    ["invitestatus"] = (state["alliance"]?["invited"] as JsonArray ?? new JsonArray()).Any(i => Long(i) == uid) ? 1 : 0,
                });
            }
            return res;
        }

        /// <summary>
        /// 2505: the mini map's alliance markers: the tile of each member of the player's alliance
        /// ("alliance" member_info) whose castle the state places on this map's server (the own castle, "lords" pos).
        /// </summary>
        [Reply(2505)]
        private object BigMapInfo(short id, byte[] body)
        {
            BigMapInfoAck res = new BigMapInfoAck();
            List<JsonNode> castles = new List<JsonNode> { new JsonObject { ["uid"] = Num("uid", 10001), ["pos"] = Copy(state["position"]), ["zoneid"] = Num("zoneid", 10001) } };
            castles.AddRange(state["lords"] as JsonArray ?? new JsonArray());
            foreach (JsonNode member in state["alliance"]?["member_info"] as JsonArray ?? new JsonArray())
            {
                foreach (JsonNode castle in castles)
                {
                    if (Long(castle["uid"]) != Long(member["uid"]) || castle["pos"] == null || !OnThisMap(castle)) continue;
                    res.memberPoint.Add(new MemberPoint { iX = (int)castle["pos"]["x"], iY = (int)castle["pos"]["y"] });
                }
            }
            return res;
        }

        /// <summary>2533: the map searches left.</summary>
        [Reply(2533)]
        private object SearchesLeft(short id, byte[] body)
        {
            return new MapSearchTimeRes { result = new Result(), num = (int?)state["map_search"]?["left"] ?? 0 };
        }

        /// <summary>2534: one more map search for its price in diamonds (error 2130002 when too few are held).</summary>
        [Reply(2534)]
        private object BuySearch(short id, byte[] body)
        {
            if (!(state["map_search"] is JsonObject search)) state["map_search"] = search = new JsonObject { ["left"] = 0, ["price"] = 0 };
            MapSearchTimeRes res = new MapSearchTimeRes { result = new Result() };
            if (!Pay(new List<FinanceInfo> { new FinanceInfo { type = 5, value = (int)search["price"] } }))
            {
                res.result.no = LackDiamonds;
                return res;
            }
            search["left"] = (int)search["left"] + 1;
            res.num = (int)search["left"];
            Push(2516, Finances());
            return res;
        }

        /// <summary>
        /// 2532: the nearest tile to the castle holding what is searched: type 0 a resource (subtype 100 +
        /// its kind, "map_resources"), type 1 a monster (subtype its kind, "map_monsters" by MonsterConfig);
        /// of the level asked (-1: any). A search of the player's (searchtype 0) takes one of those left
        /// (none left: error 2532002); nothing found: error 2532001.
        /// </summary>
        [Reply(2532)]
        private object SearchMap(short id, byte[] body)
        {
            SearchMapReq req = Read<SearchMapReq>(body);
            SearchMapRes res = new SearchMapRes { result = new Result() };
            JsonNode search = state["map_search"];
            int left = (int?)search?["left"] ?? 0;
            if (req.searchtype == 0 && left <= 0)
            {
                res.result.no = 2532002;
                return res;
            }
            int home = (int)state["position"]["x"], homeY = (int)state["position"]["y"];
            JsonNode found = null;
            foreach (JsonNode row in state[req.type == 0 ? "map_resources" : "map_monsters"] as JsonArray ?? new JsonArray())
            {
                int kind, level;
                if (req.type == 0)
                {
                    kind = (int)row["type"] + 100;
                    level = (int)row["level"];
                }
                else
                {
                    MonsterConfig cfg = ArmyTables.GetConfig<MonsterConfig>((int)row["monster_id"]);
                    kind = cfg?.type ?? 0;
                    level = cfg?.level ?? 0;
                }
                if (kind != req.subtype || (req.level != -1 && level != req.level)) continue;
                if (found == null || Math.Abs((int)row["x"] - home) + Math.Abs((int)row["y"] - homeY) < Math.Abs((int)found["x"] - home) + Math.Abs((int)found["y"] - homeY)) found = row;
            }
            if (found == null)
            {
                res.result.no = 2532001;
                return res;
            }
            if (req.searchtype == 0) search["left"] = --left;
            res.x = (int)found["x"];
            res.y = (int)found["y"];
            res.num = left;
            return res;
        }
    }
}
