// Part of the game server stand-in (not in the repository): moving the castle on the world map (2540)
// and rebuilding it after an exile (2542). State: "position" {x, y} the castle, "exile" (2 = exiled, as
// the login tells it), "move_city_price" the diamonds a move costs without a move item (1030001, one
// taken a move).
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int MoveCityItem = 1030001;
        // Error code (LanguageConfigEN has its text): the tile is taken.
        private const int TileTaken = 2540001;

        /// <summary>Whether a lord, a resource, a monster or a nest stands on the tile, or it is the castle's.</summary>
        private bool Taken(int x, int y)
        {
            if ((int?)state["position"]?["x"] == x && (int?)state["position"]?["y"] == y) return true;
            foreach (string key in new[] { "lords", "map_resources", "map_monsters", "map_nests" })
            {
                if (RowAt(key, x, y) != null) return true;
            }
            return false;
        }

        /// <summary>2540: the castle goes to a free tile for a move item (oper 1) or the price in diamonds.</summary>
        [Reply(2540)]
        private object MoveCastle(short id, byte[] body)
        {
            MoveCity move = Read<MoveCity>(body);
            MoveCityRes res = new MoveCityRes();
            if (Taken(move.x, move.y))
            {
                res.result = new Result { no = TileTaken };
                return res;
            }
            JsonObject cost = Times(move.oper == 1
                ? new JsonObject { ["items"] = new JsonArray(ItemEntry(MoveCityItem, 1)) }
                : new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = Num("move_city_price", 100) }) }, 1);
            if (!Holds(cost))
            {
                res.result = new Result { no = move.oper == 1 ? LackItems : LackDiamonds };
                return res;
            }
            Change(cost, false);
            state["position"] = new JsonObject { ["x"] = move.x, ["y"] = move.y };
            SetResultOk(res);
            Fill(res, new JsonObject { ["x"] = move.x, ["y"] = move.y, ["cost"] = cost });
            return res;
        }

        /// <summary>2542: an exiled castle is built again on the first free tile around where it stood.</summary>
        [Reply(2542)]
        private object RebuildCastle(short id, byte[] body)
        {
            RebuildCityRes res = new RebuildCityRes();
            SetResultOk(res);
            int x = (int?)state["position"]?["x"] ?? 0, y = (int?)state["position"]?["y"] ?? 0;
            if (Num("exile", 0) == 2)
            {
                state.Remove("position");
                for (int r = 0; Taken(x, y); r++) { x += r % 2 == 0 ? r + 1 : -(r + 1); }
                state["position"] = new JsonObject { ["x"] = x, ["y"] = y };
                state["exile"] = 0;
            }
            Fill(res, new JsonObject { ["x"] = x, ["y"] = y });
            return res;
        }
    }
}
