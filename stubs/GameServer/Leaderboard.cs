// Stand-in for the game server (not in the repository), continued: the leaderboards (J126). The lords (every
// account's and the map's "lords" with a power) rank by power, equal powers by uid; the alliances by their
// "honour" (AllianceInfo's field; the season's, none for a new alliance). State keys: "lord_ranks" and
// "alliance_ranks" (the ranks the lord saw on his last look, by uid and alliance id: the ranks' "last" now).
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The lords as leaderboard rows (RankUser field names), the most power first.</summary>
        private List<JsonObject> LordsByPower()
        {
            Dictionary<long, JsonObject> lords = new Dictionary<long, JsonObject>();
            foreach (JsonNode l in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (l["power"] != null) lords[Long(l["uid"])] = new JsonObject
                {
                    ["uid"] = Copy(l["uid"]), ["nickname"] = Copy(l["nickname"]), ["icon"] = Copy(l["icon"]), ["battle"] = Copy(l["power"]),
                    ["aid"] = Copy(l["gid"]), ["aname"] = Copy(AllianceRecord((string)l["gid"])?["a_name"]),
                };
            }
            foreach (JsonObject p in players.Values) lords[Long(p["uid"])] = new JsonObject
            {
                ["uid"] = Copy(p["uid"]), ["nickname"] = Copy(p["name"]), ["icon"] = Copy(p["icon"]), ["battle"] = Copy(p["power"]) ?? 0,
                ["aid"] = Copy(p["alliance"]?["a_id"]), ["aname"] = Copy(p["alliance"]?["a_name"]),
            };
            return lords.Values.OrderByDescending(l => (int)l["battle"]).ThenBy(l => Long(l["uid"])).ToList();
        }

        /// <summary>The lord's place by power (1 the most; 0: no such lord).</summary>
        private int PowerRank(long uid)
        {
            return LordsByPower().FindIndex(l => Long(l["uid"]) == uid) + 1;
        }

        /// <summary>2901: the lords by power, the lord's place and the one he saw last time.</summary>
        [Reply(2901)]
        private object UserRank(short id, byte[] body)
        {
            JsonObject seen = state["lord_ranks"] as JsonObject ?? new JsonObject();
            JsonObject now = new JsonObject();
            JsonArray users = new JsonArray();
            foreach (JsonObject lord in LordsByPower())
            {
                now[lord["uid"].ToString()] = users.Count + 1;
                lord["rank"] = users.Count + 1;
                lord["last_rank"] = Copy(seen[lord["uid"].ToString()]) ?? 0;
                users.Add(lord);
            }
            state["lord_ranks"] = now;
            UserRankRes res = new UserRankRes();
            SetResultOk(res);
            Fill(res, new JsonObject { ["users"] = users, ["rank"] = Copy(now[state["uid"].ToString()]), ["last"] = Copy(seen[state["uid"].ToString()]) ?? 0 });
            return res;
        }

        /// <summary>2903: the alliances by honour, the lord's own among them, the seconds to the season's end (Monday 00:00 UTC).</summary>
        [Reply(2903)]
        private object AllianceRank(short id, byte[] body)
        {
            JsonObject seen = state["alliance_ranks"] as JsonObject ?? new JsonObject();
            JsonObject now = new JsonObject();
            AllianceRankRes res = new AllianceRankRes { time = 7 * 86400 - (Now() - 4 * 86400) % (7 * 86400) };
            SetResultOk(res);
            foreach (JsonNode a in alliances.OrderByDescending(a => (int?)a["honour"] ?? 0))
            {
                string aid = (string)a["a_id"];
                now[aid] = now.Count + 1;
                JsonObject row = new JsonObject
                {
                    ["aid"] = aid, ["aname"] = Copy(a["a_name"]), ["icon"] = Copy(a["flag"]), ["current"] = Copy(a["alliance_member_num"]),
                    ["honor"] = (int?)a["honour"] ?? 0, ["rank_now"] = now.Count, ["rank_last"] = Copy(seen[aid]) ?? 0, ["nickname"] = Copy(a["leader"]?["name"]),
                };
                Fill(res, new JsonObject { ["rank"] = Copy(row) });
                if (aid == (string)state["alliance"]?["a_id"]) Fill(res, new JsonObject { ["user"] = row });
            }
            state["alliance_ranks"] = now;
            return res;
        }
    }
}
