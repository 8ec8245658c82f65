// Stand-in for the game server (not in the repository), continued: the blacksmith's boxes (6007).
// State keys: "smithy_boxes" (the server's table, box type 0-2 -> price in diamonds, forging [min, max],
// equipment [EquipmentConfig id, equipment kind] pairs drawn from, num drawn), "smithy_draws" (boxes opened,
// the seed of the next draw); what is drawn joins "old_equipment". "smithy_list" (the weapons on offer,
// PBSmithyEquipment: eqconfigid, buytimes left, 6020 carries it) with the server's "smithy_offer" (eqconfigid ->
// color, kind: EquipmentConfig equipId) and "smithy_prices" (color -> [purchases a day, price step]): the
// n-th last purchase of a color costs (max - n + 1) * step forging value, as UIBuyWeaponView shows it.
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
    
        /// <summary>
        /// 6005: type 0 buys one of the offer, type 1 all left; each purchase is a copy of the weapon
        /// (a new piece, or one more of the piece held) for its price in forging value.
        /// </summary>
        [Reply(6005)]
        private object BuyEquipment(short id, byte[] body)
        {
            BuyEquipmentReq req = Read<BuyEquipmentReq>(body);
            JsonNode entry = null;
            foreach (JsonNode e in EventArray(state, "smithy_list"))
            {
                if ((int)e["eqconfigid"] == req.eqconfigId) entry = e;
            }
            JsonObject offer = (state["smithy_offer"] as JsonObject)?[req.eqconfigId.ToString()] as JsonObject;
            if (entry == null || offer == null) return EventResult(new BuyEquipmentRes(), NoSuchEntry);
            int left = (int)entry["buytimes"];
            if (left <= 0) return EventResult(new BuyEquipmentRes(), EventNotClaimable);
            JsonArray prices = state["smithy_prices"][offer["color"].ToString()].AsArray();
            int max = (int)prices[0], step = (int)prices[1];
            int price = (max - left + 1) * step;
            int count = req.type == 0 ? 1 : left;
            entry["buytimes"] = left - count;
            JsonObject piece = null;
            foreach (JsonNode e in EventArray(state, "old_equipment"))
            {
                if ((int)e["id"] == req.eqconfigId) piece = e.AsObject();
            }
            if (piece == null)
            {
                piece = new JsonObject { ["id"] = req.eqconfigId, ["level"] = 1, ["exp"] = 0, ["iswear"] = 0, ["equipmentid"] = Copy(offer["kind"]), ["num"] = 0 };
                EventArray(state, "old_equipment").Add(piece);
            }
            piece["num"] = ((int?)piece["num"] ?? 0) + count;
            BuyEquipmentRes res = EventResult(new BuyEquipmentRes(), 0);
            res.eqconfigid = req.eqconfigId;
            res.buytimes = left - count;
            res.forging = req.type == 0 ? price : (price + max * step) * count / 2;
            res.equipment = new PBEquipment();
            Fill(res.equipment, piece);
            return res;
        }
    }
}
