// Part of the game server stand-in (not in the repository): the bag, the shop and the equipment
// answers, computed from the request and the player's state: "items" [{item_id, item_num}],
// "resources" {finance type: amount}, "materials" [{id, num}], and the server's own tables in the
// state file: "item_use" (what one use of an item gives), "raid_reward" (what one raid on a map
// monster gives), "combines" (recipe id -> cost and add) and "shop" (shop id -> item, num, price in
// diamonds), each a ResourceData in JSON (finance [{type, value}], items [{item_id, item_num}],
// materials [{id, num}]).
using System;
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
        // The laboratory researching, the highest level reached, the lord's level below it, no job there
        // to speed up, cancel or staff, too few free workers, a job already under way there, no alliance,
        // no building of that kind there, no wounded of that kind, a job not ended yet, none left to buy.
        private const int ResearchBusy = 2130005;
        private const int MaxLevel = 2130006;
        private const int LordLevelLow = 2130007;
        private const int NothingUnderWay = 2130008;
        private const int LackWorkers = 2130009;
        private const int WorkUnderWay = 2130010;
        private const int NotInAlliance = 2130011;
        private const int NoBuilding = 2130012;
        private const int NoWounded = 2130013;
        private const int NotReady = 2130014;
        private const int SoldOut = 2130015;
        // Too little of a resource: LackResource + its eProperty (gold, wood, stone, iron, contribution).
        private const int LackResource = 2130020;

        /// <summary>The error code for too little of an eProperty type (diamonds: LackDiamonds).</summary>
        private static int Lack(int type)
        {
            return type == (int)eProperty.Currency ? LackDiamonds : LackResource + type;
        }

        /// <summary>
        /// 1301: uses the item (a VIP or protection item's effect: UseEffect); a raid card used on a monster
        /// (npc_id) raids it once a card.
        /// </summary>
        [Reply(1301)]
        private object UseItem(short id, byte[] body)
        {
            ItemsUse use = Read<ItemsUse>(body);
            int itemId = use.item.item_id;
            int num = use.item.item_num;
            ItemsUseRes res = new ItemsUseRes();
            if (num < 1 || HeldItem(itemId) < num)
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(itemId, num)) }, 1);
            JsonObject add = Times((state["item_use"] as JsonObject)?[itemId.ToString()] as JsonObject, num);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            ItemConfig config = ArmyTables.GetConfig<ItemConfig>(itemId);
            if (config != null)
            {
                res.vipExp = UseEffect(config, num).vipExp;
                (res.attTime, res.spyTime, res.vipTime) = TimesLeft();
            }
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
        private int HeldItem(int itemId)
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
                if (HeldItem((int)i["item_id"]) < (int)i["item_num"]) return false;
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
                // A material is also an item of the bag (ItemConfig type 9), held as both.
                AddCount(materials, "id", (int)m["id"], "num", sign * (int)m["num"]);
                AddCount(items, "item_id", (int)m["id"], "item_num", sign * (int)m["num"]);
            }
            foreach (JsonNode e in data["newequiplist"] as JsonArray ?? new JsonArray())
            {
                if (!(state["equipment"] is JsonArray equipment)) state["equipment"] = equipment = new JsonArray();
                for (int i = equipment.Count - 1; i >= 0; i--)
                {
                    if ((long)equipment[i]["id"] == (long)e["id"]) equipment.RemoveAt(i);
                }
                if (add) equipment.Add(Copy(e));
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

        /// <summary>6004: four gems of a level make one of the next ("gem_levels": gem id -> the next level's).</summary>
        [Reply(6004)]
        private object CombineGems(short id, byte[] body)
        {
            CombineGemstoneReq combine = Read<CombineGemstoneReq>(body);
            CombineGemstoneRes res = new CombineGemstoneRes();
            if (((int?)(state["gem_levels"] as JsonObject)?[combine.gemstoneid.ToString()] ?? 0) != combine.combinestoneid)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(combine.gemstoneid, 4)) }, 1);
            if (!Holds(cost))
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            JsonObject add = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(combine.combinestoneid, 1)) }, 1);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add });
            return res;
        }

        // ------------------------------------------------------------ equipment and forge
        // State: "equipment" [PBNewEquipment: id, cigid, status (1 worn, 2 in the forge)],
        // "forge_info" (MsgForgeEquipmentInfo of the forge running: time = end, need = seconds),
        // "forge" (EquipmentNewConfig id -> time in seconds and cost), "material_recipes"
        // (material id -> up (next tier), need (count for one up), split (tier below), born (count
        // one split gives)), resources "10" = magic dust.

        private const int ForgeBusy = 2130004;
        private readonly System.Collections.Generic.Dictionary<string, System.Threading.Timer> forgeTimers = new System.Collections.Generic.Dictionary<string, System.Threading.Timer>();

        /// <summary>6002: the equipment the player holds ("old_equipment": PBEquipment, id = EquipmentConfig id).</summary>
        [Reply(6002)]
        private object EquipmentList(short id, byte[] body)
        {
            UserWearEquipment list = new UserWearEquipment();
            Fill(list, new JsonObject { ["newlist"] = Copy(state["equipment"]) ?? new JsonArray(), ["oldlist"] = Copy(state["old_equipment"]) ?? new JsonArray() });
            return list;
        }

        /// <summary>6020: the forge running (need 0 when none), the materials and the magic dust, and the blacksmith's offer ("smithy_list", Smithy.cs).</summary>
        [Reply(6020)]
        private object ForgeInfo(short id, byte[] body)
        {
            UserForgeInfoRes res = new UserForgeInfoRes();
            SetResultOk(res);
            Fill(res, new JsonObject
            {
                ["info"] = Copy(state["forge_info"]) ?? new JsonObject { ["need"] = 0 },
                ["material"] = Copy(state["materials"]) ?? new JsonArray(),
                ["magic"] = (long?)state["resources"]?["10"] ?? 0,
                ["smithylist"] = Copy(state["smithy_list"]) ?? new JsonArray(),
            });
            return res;
        }

        /// <summary>
        /// 6024: oper 2 forges in the smithy's time (the materials and dust are spent, the piece waits
        /// in the forge with status 2); oper 1 forges at once for diamonds (a minute's worth a
        /// diamond, and a diamond for each dust short).
        /// </summary>
        [Reply(6024)]
        private object Forge(short id, byte[] body)
        {
            ForgeEquipmentReq forge = Read<ForgeEquipmentReq>(body);
            ForgeEquipmentRes res = new ForgeEquipmentRes();
            JsonObject recipe = (state["forge"] as JsonObject)?[forge.id.ToString()] as JsonObject;
            if (recipe == null)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            if (state["forge_info"] != null)
            {
                res.result = new Result { no = ForgeBusy };
                return res;
            }
            JsonObject cost = Times(recipe["cost"] as JsonObject, 1);
            int time = (int)recipe["time"];
            if (forge.oper == 1)
            {
                // Dust short of the recipe's is paid in diamonds with the time.
                long dust = (long?)state["resources"]?["10"] ?? 0;
                JsonArray finance = new JsonArray();
                long diamonds = (time + 59) / 60;
                foreach (JsonNode f in cost["finance"] as JsonArray ?? new JsonArray())
                {
                    long need = (long)f["value"];
                    if ((int)f["type"] == 10 && need > dust)
                    {
                        diamonds += need - dust;
                        need = dust;
                    }
                    finance.Add(new JsonObject { ["type"] = (int)f["type"], ["value"] = need });
                }
                finance.Add(new JsonObject { ["type"] = 5, ["value"] = diamonds });
                cost["finance"] = finance;
                cost = Times(cost, 1);
            }
            if (!Holds(cost))
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            Change(cost, false);
            long equipId = (long?)state["next_equip_id"] ?? 1;
            state["next_equip_id"] = equipId + 1;
            JsonObject equip = new JsonObject { ["id"] = equipId, ["cigid"] = forge.id, ["status"] = forge.oper == 1 ? 0 : 2 };
            SetResultOk(res);
            JsonObject reply = new JsonObject { ["oper"] = forge.oper, ["cost"] = cost };
            if (forge.oper == 1)
            {
                JsonObject add = Times(new JsonObject { ["newequiplist"] = new JsonArray(equip) }, 1);
                Change(add, true);
                reply["add"] = add;
            }
            else
            {
                Change(new JsonObject { ["newequiplist"] = new JsonArray(Copy(equip)) }, true);
                int end = (int)DateTimeOffset.Now.ToUnixTimeSeconds() + time;
                state["forge_info"] = new JsonObject { ["time"] = end, ["need"] = time, ["equip"] = equip, ["cigid"] = forge.id };
                reply["info"] = Copy(state["forge_info"]);
                ForgeDoneAt(end);
            }
            Fill(res, reply);
            return res;
        }

        /// <summary>
        /// 6025: oper 2 uses speed-up items (their minutes off the forge), oper 1 finishes it for
        /// diamonds (a minute's worth a diamond); lasttime is what is left, and a finished forge is
        /// pushed as 6027.
        /// </summary>
        [Reply(6025)]
        private object ForgeSpeed(short id, byte[] body)
        {
            ForgeEquipmentSpeedReq speed = Read<ForgeEquipmentSpeedReq>(body);
            ForgeEquipmentSpeedRes res = new ForgeEquipmentSpeedRes();
            JsonObject info = state["forge_info"] as JsonObject;
            if (info == null)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            int left = Math.Max(0, (int)info["time"] - now);
            JsonObject cost;
            if (speed.oper == 2 && speed.item != null)
            {
                cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(speed.item.item_id, speed.item.item_num)) }, 1);
                left = Math.Max(0, left - ItemSeconds(speed.item));
            }
            else
            {
                cost = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (left + 59) / 60 }) }, 1);
                left = 0;
            }
            if (!Holds(cost))
            {
                res.result = new Result { no = speed.oper == 2 ? LackItems : LackDiamonds };
                return res;
            }
            Change(cost, false);
            info["time"] = now + left;
            SetResultOk(res);
            Fill(res, new JsonObject { ["oper"] = speed.oper, ["lasttime"] = left, ["cost"] = cost });
            if (left == 0) Push(6027, ForgeDone());
            else ForgeDoneAt(now + left);
            return res;
        }

        /// <summary>6026: the forge is dropped and what it cost comes back.</summary>
        [Reply(6026)]
        private object ForgeCancel(short id, byte[] body)
        {
            ForgeEquipmentCancelRes res = new ForgeEquipmentCancelRes();
            JsonObject info = state["forge_info"] as JsonObject;
            if (info == null)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            state.Remove("forge_info");
            Change(new JsonObject { ["newequiplist"] = new JsonArray(Copy(info["equip"])) }, false);
            JsonObject add = Times((state["forge"] as JsonObject)?[info["cigid"].ToString()]?["cost"] as JsonObject, 1);
            Change(add, true);
            SetResultOk(res);
            Fill(res, new JsonObject { ["add"] = add });
            return res;
        }

        /// <summary>Ends the forge running: the piece leaves the forge (status 0); the 6027 push that tells it.</summary>
        private ForgeEquipmentCompleteRes ForgeDone()
        {
            JsonObject info = (JsonObject)state["forge_info"];
            state.Remove("forge_info");
            JsonObject equip = Copy(info["equip"]).AsObject();
            equip["status"] = 0;
            JsonObject add = Times(new JsonObject { ["newequiplist"] = new JsonArray(equip) }, 1);
            Change(add, true);
            ForgeEquipmentCompleteRes done = new ForgeEquipmentCompleteRes();
            SetResultOk(done);
            Fill(done, new JsonObject { ["add"] = add });
            return done;
        }

        /// <summary>At the forge's end time the piece is done, and 6027 goes to the player's connection.</summary>
        private void ForgeDoneAt(int end)
        {
            Connection conn = current;
            string account = conn.Account ?? string.Empty;
            if (forgeTimers.TryGetValue(account, out System.Threading.Timer old)) old.Dispose();
            int due = Math.Max(0, end - (int)DateTimeOffset.Now.ToUnixTimeSeconds()) * 1000;
            forgeTimers[account] = new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    current = conn;
                    try
                    {
                        if (state["forge_info"] is JsonObject info && (int)info["time"] == end)
                        {
                            byte[] frame = Frame(6027, 0, ForgeDone());
                            lock (conn.Stream) { conn.Stream.Write(frame, 0, frame.Length); }
                        }
                    }
                    catch (Exception e) { Log("forge end failed: " + e.Message); }
                    finally { current = null; }
                }
            }, null, due, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// 6001: type 1 puts a piece on (newid: new equipment, optId: old), taking off the one worn
        /// in its slot ("equipment_slots": config id -> slot), type 2 takes it off; the answer is
        /// the equipment as it now stands.
        /// </summary>
        [Reply(6001)]
        private object DealEquipment(short id, byte[] body)
        {
            DealEquipmentReq deal = Read<DealEquipmentReq>(body);
            JsonObject slots = state["equipment_slots"] as JsonObject ?? new JsonObject();
            bool isNew = deal.newid != 0;
            JsonArray list = (isNew ? state["equipment"] : state["old_equipment"]) as JsonArray ?? new JsonArray();
            string key = isNew ? "cigid" : "id";
            string worn = isNew ? "status" : "iswear";
            JsonNode piece = null;
            foreach (JsonNode e in list)
            {
                if (isNew ? (long)e["id"] == deal.newid : (int)e["id"] == deal.optId) piece = e;
            }
            if (piece != null)
            {
                int slot = (int?)slots[piece[key].ToString()] ?? 0;
                foreach (JsonNode e in list)
                {
                    if (deal.type == 1 && e != piece && (int)e[worn] == 1 && ((int?)slots[e[key].ToString()] ?? 0) == slot) e[worn] = 0;
                }
                piece[worn] = deal.type == 1 ? 1 : 0;
            }
            return EquipmentList(id, body);
        }

        /// <summary>6021: the old pieces named are taken apart for their dust ("decompose_dust": config id -> dust).</summary>
        [Reply(6021)]
        private object SplitEquipment(short id, byte[] body)
        {
            SplitEquipmentReq split = Read<SplitEquipmentReq>(body);
            SplitEquipmentRes res = new SplitEquipmentRes();
            JsonArray list = state["old_equipment"] as JsonArray ?? new JsonArray();
            long dust = 0;
            foreach (int piece in split.id)
            {
                int at = -1;
                for (int i = 0; i < list.Count; i++)
                {
                    if ((int)list[i]["id"] == piece && (int)list[i]["iswear"] == 0) at = i;
                }
                if (at < 0)
                {
                    res.result = new Result { no = NoSuchEntry };
                    return res;
                }
            }
            foreach (int piece in split.id)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if ((int)list[i]["id"] == piece && (int)list[i]["iswear"] == 0)
                    {
                        list.RemoveAt(i);
                        dust += (long?)(state["decompose_dust"] as JsonObject)?[piece.ToString()] ?? 0;
                        break;
                    }
                }
            }
            JsonObject add = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 10, ["value"] = dust }) }, 1);
            Change(add, true);
            SetResultOk(res);
            res.id.AddRange(split.id);
            Fill(res, new JsonObject { ["add"] = add });
            return res;
        }

        /// <summary>6022: need of a material make one of the tier above.</summary>
        [Reply(6022)]
        private object MaterialCombine(short id, byte[] body)
        {
            return Material(Read<MaterialComBineReq>(body).id, true, new MaterialComBineRes());
        }

        /// <summary>6023: one material splits into born of the tier below.</summary>
        [Reply(6023)]
        private object MaterialSplit(short id, byte[] body)
        {
            return Material(Read<MaterialSplitReq>(body).id, false, new MaterialSplitRes());
        }

        private object Material(int materialId, bool combine, object res)
        {
            JsonObject recipe = (state["material_recipes"] as JsonObject)?[materialId.ToString()] as JsonObject;
            int to = (int?)recipe?[combine ? "up" : "split"] ?? 0;
            if (to == 0)
            {
                res.GetType().GetProperty("result").SetValue(res, new Result { no = NoSuchEntry });
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["materials"] = new JsonArray(new JsonObject { ["id"] = materialId, ["num"] = combine ? (int)recipe["need"] : 1 }) }, 1);
            if (!Holds(cost))
            {
                res.GetType().GetProperty("result").SetValue(res, new Result { no = LackItems });
                return res;
            }
            JsonObject add = Times(new JsonObject { ["materials"] = new JsonArray(new JsonObject { ["id"] = to, ["num"] = combine ? 1 : (int)recipe["born"] }) }, 1);
            Change(cost, false);
            Change(add, true);
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["add"] = add });
            return res;
        }
    }
}
