// Part of the game server stand-in (not in the repository): another server's map and moving the castle
// there. Every server is on this address, so another server's map is a second game connection of the
// account: its 1009 names the account by openid; a 1009 on the connection the account logged in on is for
// its own server (1000001). The stay on another server's map lasts "cross_stay" seconds from that login;
// PVP is open there while the PVP event (activity 30003) is. 1010 moves the castle to the server named
// ("zoneid", and "position" where x, y are given) for one cross-server move item (1030005). 2531 (leaving
// that map) is answered.
using System;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int CrossMoveItem = 1030005;
        // MigrateLoginRes: the map asked for is the player's own server's.
        private const int OwnServer = 1000001;

        /// <summary>1009: the account's login on another server's map, open until the stay ends.</summary>
        [Reply(1009)]
        private object MigrateLogin(short id, byte[] body)
        {
            string account = Text(Read<MigrateLoginReq>(body).openid);
            MigrateLoginRes res = new MigrateLoginRes { result = new Result() };
            if (current.Account == account)
            {
                res.result.no = OwnServer;
                return res;
            }
            current.Account = account;
            current.OtherMap = true;
            res.time = (int)DateTimeOffset.Now.ToUnixTimeSeconds() + Num("cross_stay", 3600);
            foreach (JsonNode a in state["activities"] as JsonArray ?? new JsonArray())
            {
                if ((int)a["id"] == 30003 && (int)a["status"] == 1) res.pvp_open = true;
            }
            return res;
        }

        /// <summary>2531: the player leaves the map he looked at (another server's, whose connection the client has
        /// closed); answered on the same id with the message's own (empty) form.</summary>
        [Reply(2531)]
        private object LeaveMap(short id, byte[] body)
        {
            return new LeaveMap();
        }

        /// <summary>1010: the castle moves to the server named for a cross-server move item.</summary>
        [Reply(1010)]
        private object MigrateMoveCity(short id, byte[] body)
        {
            MigrateMoveCityReq req = Read<MigrateMoveCityReq>(body);
            MigrateMoveCityRes res = new MigrateMoveCityRes { result = new Result() };
            JsonObject cost = new JsonObject { ["items"] = new JsonArray(ItemEntry(CrossMoveItem, 1)) };
            if (!Holds(cost))
            {
                res.result.no = LackItems;
                return res;
            }
            Change(cost, false);
            state["zoneid"] = req.zoneid;
            if (req.x >= 0 && req.y >= 0) state["position"] = new JsonObject { ["x"] = req.x, ["y"] = req.y };
            return res;
        }
    }
}
