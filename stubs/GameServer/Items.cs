// Part of the game server stand-in (not in the repository): the bag, the shop and the equipment
// answers, computed from the request and the player's state: "items" [{item_id, item_num}],
// "resources" {finance type: amount}, "materials" [{id, num}], and the server's own tables in the
// state file: "item_use" (what one use of an item gives), "raid_reward" (what one raid on a map
// monster gives), "combines" (recipe id -> cost and add) and "shop" (shop id -> item, num, price in
// diamonds), each a ResourceData in JSON (finance [{type, value}], items [{item_id, item_num}],
// materials [{id, num}]).
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // Error codes (LanguageConfigEN has their text): too few items, too few diamonds, no such entry.
        private const int LackItems = 2130001;
        private const int LackDiamonds = 2130002;
        private const int NoSuchEntry = 2130003;

        /// <summary>1301: uses the item; a raid card used on a monster (npc_id) raids it once a card.</summary>
        [Reply(1301)]
        private object UseItem(short id, byte[] body)
        {
            ItemsUse use = Read<ItemsUse>(body);
            int itemId = use.item.item_id;
            int num = use.item.item_num;
            ItemsUseRes res = new ItemsUseRes();
            if (num < 1 || Held(itemId) < num)
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(itemId, num)) }, 1);
            JsonObject add = Times((state["item_use"] as JsonObject)?[itemId.ToString()] as JsonObject, num);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            if (use.npc_id != 0)
            {
                // Each raid's reward is shown on its own and is also part of what the answer adds.
                JsonArray raids = new JsonArray();
                for (int i = 0; i < num; i++)
                {
                    JsonObject reward = Times(state["raid_reward"] as JsonObject, 1);
                    Change(reward, true);
                    raids.Add(reward);
                    foreach (var (list, _) in reward)
                    {
                        if (!(add[list] is JsonArray all)) add[list] = all = new JsonArray();
                        foreach (JsonNode entry in reward[list].AsArray()) all.Add(Copy(entry));
                    }
                }
                Fill(res, new JsonObject { ["sweeping_reward"] = raids });
            }
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add });
            return res;
        }

        /// <summary>1302: combines the recipe num times when the player holds its cost.</summary>
        [Reply(1302)]
        private object CombineItems(short id, byte[] body)
        {
            ItemCombine combine = Read<ItemCombine>(body);
            ItemCombineRes res = new ItemCombineRes();
            JsonObject recipe = (state["combines"] as JsonObject)?[combine.cid.ToString()] as JsonObject;
            if (recipe == null || combine.num < 1)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            JsonObject cost = Times(recipe["cost"] as JsonObject, combine.num);
            if (!Holds(cost))
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            JsonObject add = Times(recipe["add"] as JsonObject, combine.num);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add });
            return res;
        }

        /// <summary>5002: buys num of a shop entry for its price in diamonds.</summary>
        [Reply(5002)]
        private object ShopBuy(short id, byte[] body)
        {
            ShopBuyReq buy = Read<ShopBuyReq>(body);
            ShopBuyRes res = new ShopBuyRes();
            JsonObject entry = (state["shop"] as JsonObject)?[buy.shopid.ToString()] as JsonObject;
            if (entry == null || buy.num < 1)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (int)entry["price"] }) }, buy.num);
            if (!Holds(cost))
            {
                res.result = new Result { no = LackDiamonds };
                return res;
            }
            JsonObject add = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry((int)entry["item"], (int)entry["num"])) }, buy.num);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add });
            return res;
        }

        private static JsonObject ItemEntry(int itemId, int num)
        {
            return new JsonObject { ["item_id"] = itemId, ["item_num"] = num };
        }

        /// <summary>How many of an item the player holds.</summary>
        private int Held(int itemId)
        {
            foreach (JsonNode held in state["items"] as JsonArray ?? new JsonArray())
            {
                if ((int)held["item_id"] == itemId) return (int)held["item_num"];
            }
            return 0;
        }

        /// <summary>A copy of a ResourceData in JSON with every amount times n (an empty one for null).</summary>
        private static JsonObject Times(JsonObject data, int n)
        {
            JsonObject copy = Copy(data) as JsonObject ?? new JsonObject();
            foreach (var (list, amount) in new[] { ("finance", "value"), ("items", "item_num"), ("materials", "num") })
            {
                foreach (JsonNode entry in copy[list] as JsonArray ?? new JsonArray())
                {
                    entry[amount] = (long)entry[amount] * n;
                }
            }
            return Copy(copy).AsObject();
        }

        /// <summary>Whether the player holds every resource, item and material of the ResourceData.</summary>
        private bool Holds(JsonObject data)
        {
            foreach (JsonNode f in data["finance"] as JsonArray ?? new JsonArray())
            {
                if (((long?)state["resources"]?[f["type"].ToString()] ?? 0) < (long)f["value"]) return false;
            }
            foreach (JsonNode i in data["items"] as JsonArray ?? new JsonArray())
            {
                if (Held((int)i["item_id"]) < (int)i["item_num"]) return false;
            }
            foreach (JsonNode m in data["materials"] as JsonArray ?? new JsonArray())
            {
                if (Count(state["materials"] as JsonArray, "id", (int)m["id"], "num") < (int)m["num"]) return false;
            }
            return true;
        }

        /// <summary>Adds (or takes) the resources, items and materials of the ResourceData to the state.</summary>
        private void Change(JsonObject data, bool add)
        {
            int sign = add ? 1 : -1;
            if (!(state["resources"] is JsonObject resources)) state["resources"] = resources = new JsonObject();
            foreach (JsonNode f in data["finance"] as JsonArray ?? new JsonArray())
            {
                string type = f["type"].ToString();
                resources[type] = JsonNode.Parse((((long?)resources[type] ?? 0) + sign * (long)f["value"]).ToString());
            }
            if (!(state["items"] is JsonArray items)) state["items"] = items = new JsonArray();
            foreach (JsonNode i in data["items"] as JsonArray ?? new JsonArray())
            {
                AddCount(items, "item_id", (int)i["item_id"], "item_num", sign * (int)i["item_num"]);
            }
            if (!(state["materials"] is JsonArray materials)) state["materials"] = materials = new JsonArray();
            foreach (JsonNode m in data["materials"] as JsonArray ?? new JsonArray())
            {
                AddCount(materials, "id", (int)m["id"], "num", sign * (int)m["num"]);
            }
        }

        private static int Count(JsonArray list, string key, int id, string amount)
        {
            foreach (JsonNode entry in list ?? new JsonArray())
            {
                if ((int)entry[key] == id) return (int)entry[amount];
            }
            return 0;
        }

        private static void AddCount(JsonArray list, string key, int id, string amount, int change)
        {
            foreach (JsonNode entry in list)
            {
                if ((int)entry[key] == id)
                {
                    entry[amount] = JsonNode.Parse(((int)entry[amount] + change).ToString());
                    return;
                }
            }
            list.Add(new JsonObject { [key] = id, [amount] = change });
        }
    }
}
