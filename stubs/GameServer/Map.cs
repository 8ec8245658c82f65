// Stand-in for the game server's world map: the war situation (2503), the tiles around a point (2501) with
// the own castle, the other lords ("lords"), resources, monsters and dragon nests the state holds, marches
// and the reports made from them.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>2503: the attacks on the player kept under "war_situation" (WarSituationPush field names).</summary>
        [Reply(2503)]
        private object WarSituation(short id, byte[] body)
        {
            WarSituationPush res = new WarSituationPush();
            SetResultOk(res);
            if (state["war_situation"] is JsonObject sit) Fill(res, sit);
            return res;
        }

        /// <summary>Whether a tile lies in the square from start to end (either corner first).</summary>
        private static bool InRect(QueryMapInfo q, int x, int y)
        {
            return x >= Math.Min(q.start.x, q.end.x) && x <= Math.Max(q.start.x, q.end.x)
                && y >= Math.Min(q.start.y, q.end.y) && y <= Math.Max(q.start.y, q.end.y);
        }

        /// <summary>
        /// 2501: what lies in the tiles asked: the own castle (with the alliance the player is in), the other
        /// lords ("lords": uid, nickname, icon, level, pos, gid/gname of their alliance), and the rows of
        /// "map_resources" (MapResource), "map_monsters" (MapMonster), "map_nests" (MapDragonNestInfo) and
        /// "map_buildings" (MapAllianceBuildList, alliance territory) at a tile in the square.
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
            };
            List<JsonNode> lords = new List<JsonNode> { own };
            lords.AddRange(state["lords"] as JsonArray ?? new JsonArray());
            foreach (JsonNode lord in lords)
            {
                int x = (int)lord["pos"]["x"], y = (int)lord["pos"]["y"];
                if (!InRect(q, x, y)) continue;
                string gid = (string)lord["gid"] ?? "";
                bool mine = (long)lord["uid"] == Num("uid", 10001);
                users.Add(new JsonObject
                {
                    ["mid"] = "c" + lord["uid"], ["uid"] = (long)lord["uid"], ["nickname"] = (string)lord["nickname"], ["pos"] = Copy(lord["pos"]),
                    ["gid"] = gid, ["gname"] = (string)lord["gname"] ?? "", ["tlevel"] = (int?)lord["level"] ?? 1, ["icon"] = (int?)lord["icon"] ?? 1,
                    ["playerlevel"] = (int?)lord["playerlevel"] ?? (int?)lord["level"] ?? 1,
                    ["isCanAtt"] = !mine && (gid == "" || gid != myGid), ["isCanSpy"] = !mine && (gid == "" || gid != myGid),
                });
            }
            JsonObject reply = new JsonObject { ["center"] = new JsonObject { ["x"] = q.center.x, ["y"] = q.center.y }, ["users"] = users };
            foreach ((string key, string field, string xName, string yName) in new[]
            {
                ("map_resources", "resources", "x", "y"), ("map_monsters", "monsters", "x", "y"),
                ("map_nests", "dragonNests", "iX", "iY"), ("map_buildings", "buildings", "iX", "iY"),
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
    }
}
