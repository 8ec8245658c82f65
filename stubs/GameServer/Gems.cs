// Stand-in for the game server (not in the repository), continued: gems set into a piece of equipment and
// taken out (6003). A piece's sockets are its "gemstonelist" (old pieces, "old_equipment") or "gemlist" (new
// ones, "equipment"): PBGemstone {id: the gem's ItemConfig id, 0 when empty; index: the socket; iswear;
// type: the gem's ItemConfig type, 0 when empty}. A gem set leaves the bag, one taken out (or replaced)
// goes back to it.
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>6003: opttype 1 sets the gem gemstoneid into socket index of the piece, 0 takes out the gem there.</summary>
        [Reply(6003)]
        private object DealGems(short id, byte[] body)
        {
            DealGemstoneReq deal = Read<DealGemstoneReq>(body);
            DealGemstoneRes res = new DealGemstoneRes { opttype = deal.opttype, equipmentid = deal.equipmentid, newid = deal.newid };
            bool isNew = deal.newid != 0;
            JsonNode piece = null;
            foreach (JsonNode e in (isNew ? state["equipment"] : state["old_equipment"]) as JsonArray ?? new JsonArray())
            {
                if (isNew ? (long)e["id"] == deal.newid : (int)e["id"] == deal.equipmentid) piece = e;
            }
            JsonNode socket = null;
            foreach (JsonNode s in piece?[isNew ? "gemlist" : "gemstonelist"] as JsonArray ?? new JsonArray())
            {
                if (((int?)s["index"] ?? 0) == deal.index) socket = s;
            }
            if (socket == null)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            int held = (int?)socket["id"] ?? 0;
            JsonObject cost = new JsonObject();
            if (deal.opttype == 1)
            {
                cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(deal.gemstoneid, 1)) }, 1);
                if (!Holds(cost))
                {
                    res.result = new Result { no = LackItems };
                    return res;
                }
            }
            else if (held == 0)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            JsonObject add = held == 0 ? new JsonObject() : Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(held, 1)) }, 1);
            Change(cost, false);
            Change(add, true);
            int gem = deal.opttype == 1 ? deal.gemstoneid : 0;
            socket["id"] = gem;
            socket["iswear"] = gem == 0 ? 0 : 1;
            socket["type"] = gem == 0 ? 0 : ArmyTables.GetConfig<ItemConfig>(gem).type;
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add, ["gemstonelist"] = Copy(piece[isNew ? "gemlist" : "gemstonelist"]) });
            return res;
        }
    }
}
