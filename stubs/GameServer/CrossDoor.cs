// Part of the game server stand-in (not in the repository): the transfer door a lord sets up on another
// server's map (J122). Stored state: "cross_door" {"x", "y", "serverid"} — the lord's door (none until one
// is set up), serverid the server whose map it is set up on.
// PVP is open while the PVP event (activity 30003) is, as in Migrate.cs.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int DoorItem = 1031901;

        /// <summary>8941: the lord's door (type 1 when there is one) and whether PVP is open.</summary>
        [Reply(8941)]
        private object UserCrossDoorInfo(short id, byte[] body)
        {
            return DoorInfo(new ResourceData());
        }

        /// <summary>8940: a door at x, y for one door item, else CrossServiceDoorCost diamonds; the map shows it
        /// (2565), and the new door info with its cost goes to the lord's own server connection (8941 is answered there).</summary>
        [Reply(8940)]
        private object CreateCrossDoor(short id, byte[] body)
        {
            CreateCrossDoorReq req = Read<CreateCrossDoorReq>(body);
            CreateCrossDoorRes res = new CreateCrossDoorRes { result = new Result() };
            ResourceData cost;
            if (Holds(new JsonObject { ["items"] = new JsonArray(ItemEntry(DoorItem, 1)) }))
            {
                cost = PayItem(new Item { item_id = DoorItem, item_num = 1 });
            }
            else if (Have((int)eProperty.Currency) >= Parameter("CrossServiceDoorCost"))
            {
                cost = Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = Parameter("CrossServiceDoorCost") });
            }
            else
            {
                res.result.no = LackDiamonds;
                return res;
            }
            state["cross_door"] = new JsonObject { ["x"] = req.x, ["y"] = req.y, ["serverid"] = MapServer() };
            // The map it stands on shows the door at once (2565, type 1: set up).
            Push(2565, new MapCrossDoorPush
            {
                type = 1,
                info = new MapCrossDoorInfo
                {
                    mid = Bytes("door" + state["uid"]), x = req.x, y = req.y, userid = (long)state["uid"], name = Bytes((string)state["name"]),
                    userx = (int?)state["position"]?["x"] ?? 0, usery = (int?)state["position"]?["y"] ?? 0,
                },
            });
            UserCrossDoorInfoRes info = DoorInfo(cost);
            lock (connections)
            {
                foreach (Connection other in connections.Where(c => c != current && c.Account == current.Account)) PushTo(other, 8941, info);
            }
            return res;
        }

        private UserCrossDoorInfoRes DoorInfo(ResourceData cost)
        {
            JsonNode door = state["cross_door"];
            UserCrossDoorInfoRes res = new UserCrossDoorInfoRes { result = new Result(), cost = cost };
            if (door != null)
            {
                res.type = 1;
                res.x = (int)door["x"];
                res.y = (int)door["y"];
                res.serverid = (int)door["serverid"];
            }
            foreach (JsonNode a in state["activities"] as JsonArray ?? new JsonArray())
            {
                if ((int)a["id"] == 30003 && (int)a["status"] == 1) res.isopen = true;
            }
            return res;
        }
    }
}
