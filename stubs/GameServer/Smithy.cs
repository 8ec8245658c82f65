// Stand-in for the game server (not in the repository), continued: the blacksmith's boxes (6007).
// State keys: "smithy_boxes" (the server's table, box type 0-2 -> price in diamonds, forging [min, max],
// equipment [EquipmentConfig id, equipment kind] pairs drawn from, num drawn), "smithy_draws" (boxes opened,
// the seed of the next draw); what is drawn joins "old_equipment".
using System;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>6007: a box bought for diamonds gives a forging value in its range and num pieces of equipment.</summary>
        [Reply(6007)]
        private object LuckyDraw(short id, byte[] body)
        {
            LuckyDrawReq req = Read<LuckyDrawReq>(body);
            JsonObject box = (state["smithy_boxes"] as JsonObject)?[req.type.ToString()] as JsonObject;
            if (box == null) return EventResult(new LuckyDrawRes(), NoSuchEntry);
            JsonObject cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (int)box["price"] }) };
            if (!EventPay(cost)) return EventResult(new LuckyDrawRes(), LackDiamonds);
            int draws = (int?)state["smithy_draws"] ?? 0;
            state["smithy_draws"] = draws + 1;
            Random draw = new Random(draws);
            LuckyDrawRes res = EventResult(new LuckyDrawRes(), 0);
            res.cost = new ResourceData();
            Fill(res.cost, cost);
            res.forging = draw.Next((int)box["forging"][0], (int)box["forging"][1] + 1);
            JsonArray pool = box["equipment"].AsArray();
            JsonArray owned = EventArray(state, "old_equipment");
            for (int i = 0; i < (int)box["num"]; i++)
            {
                JsonNode pick = pool[draw.Next(pool.Count)];
                JsonObject piece = new JsonObject { ["id"] = Copy(pick[0]), ["level"] = 1, ["exp"] = 0, ["iswear"] = 0, ["equipmentid"] = Copy(pick[1]), ["num"] = 1 };
                owned.Add(piece);
                PBEquipment drawn = new PBEquipment();
                Fill(drawn, piece);
                res.equipment.Add(drawn);
            }
            return res;
        }
    }
}
