// Stand-in for the game server (not in the repository), continued: the lucky wheel (7900, 7901) and the
// lucky boxes (7902, 7903) of the sign-in ship.
// State keys: "slots" {turns (pointers of the next spin), mul (its multiplier), free (free spins), box (the
// next box to open, 0: no box game), box_mul, boxes [{iIndex, iChestID, iShow}], order (the boxes' face-up
// order), spins (spins so far, the seed of the next draw)}; the server's tables "roundle" (wheel id ->
// chance, reward, and turns / mul / boxes for the next spin) and "chests" (chest id -> price in lucky
// coins, reward, mul for the boxes after it), "chest_team" (the nine chests of a box game).
using System;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int WheelTicket = 1033520;
        private const int LuckyCoin = 1033419;

        private JsonObject Slots()
        {
            JsonObject slots = EventObject(state, "slots");
            foreach (string key in new[] { "turns", "mul", "box_mul" })
            {
                if (slots[key] == null) slots[key] = 1;
            }
            return slots;
        }

        /// <summary>7900: the wheel's state and the pending box game.</summary>
        [Reply(7900)]
        private object SlotsInfo(short id, byte[] body)
        {
            JsonObject slots = Slots();
            SlotsInfoAck res = new SlotsInfoAck
            {
                iTurnTableNum = (int)slots["turns"], iTurnTableMul = (int)slots["mul"], iFreeNum = (int?)slots["free"] ?? 0,
                iBoxIndex = (int?)slots["box"] ?? 0, iBoxMul = (int)slots["box_mul"],
            };
            Fill(res, new JsonObject { ["allSlotsBox"] = Copy(slots["boxes"]) ?? new JsonArray(), ["iShowIndex"] = Copy(slots["order"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>
        /// 7901: a free spin, else one ticket (taken, and told by 1400); each pointer draws a wheel id by
        /// chance (seeded by the spins so far), its reward times the spin's multiplier is credited, and
        /// what the ids give for the next spin (three pointers, a multiplier, a box game) is kept.
        /// </summary>
        [Reply(7901)]
        private object PlayTurnTable(short id, byte[] body)
        {
            JsonObject slots = Slots();
            int free = (int?)slots["free"] ?? 0;
            if (free > 0)
            {
                slots["free"] = free - 1;
            }
            else if (HeldItem(WheelTicket) < 1)
            {
                return EventResult(new PlayTurnTableAck(), LackItems);
            }
            else
            {
                JsonObject ticket = new JsonObject { ["items"] = new JsonArray(ItemEntry(WheelTicket, 1)) };
                Change(ticket, false);
                DeletePush taken = new DeletePush { data = new ResourceData() };
                Fill(taken.data, ticket);
                Push(1400, taken);
            }
            JsonObject table = state["roundle"] as JsonObject ?? new JsonObject();
            int spins = (int?)slots["spins"] ?? 0;
            Random draw = new Random(spins);
            int turns = (int)slots["turns"], mul = (int)slots["mul"];
            slots["spins"] = spins + 1;
            slots["turns"] = 1;
            slots["mul"] = 1;
            PlayTurnTableAck res = EventResult(new PlayTurnTableAck(), 0);
            res.iType = mul;
            res.iFreeNum = (int?)slots["free"] ?? 0;
            for (int t = 0; t < turns; t++)
            {
                int total = 0;
                foreach (var (_, row) in table) total += (int)row["chance"];
                int roll = draw.Next(total);
                foreach (var (key, row) in table)
                {
                    roll -= (int)row["chance"];
                    if (roll >= 0) continue;
                    res.iPlayResult.Add(int.Parse(key));
                    EventCredit(Times(row["reward"] as JsonObject, mul));
                    if (row["turns"] != null) slots["turns"] = Copy(row["turns"]);
                    if (row["mul"] != null) slots["mul"] = Copy(row["mul"]);
                    if (row["boxes"] != null) StartBoxes(slots, draw);
                    break;
                }
            }
            return res;
        }

        /// <summary>A box game: the nine chests of "chest_team" in a drawn order, shown face up in another.</summary>
        private void StartBoxes(JsonObject slots, Random draw)
        {
            JsonArray team = state["chest_team"] as JsonArray ?? new JsonArray();
            int[] chests = new int[team.Count], order = new int[team.Count];
            for (int i = 0; i < team.Count; i++)
            {
                chests[i] = (int)team[i];
                order[i] = i + 1;
            }
            draw.Shuffle(chests);
            draw.Shuffle(order);
            JsonArray boxes = new JsonArray(), shown = new JsonArray();
            for (int i = 0; i < chests.Length; i++)
            {
                boxes.Add(new JsonObject { ["iIndex"] = i + 1, ["iChestID"] = chests[i], ["iShow"] = 0 });
                shown.Add(order[i]);
            }
            slots["boxes"] = boxes;
            slots["order"] = shown;
            slots["box"] = 1;
            slots["box_mul"] = 1;
        }

        /// <summary>
        /// 7902: the next box is opened on the card the player chose (iShow): its price in lucky coins is
        /// taken, its reward times the multiplier so far credited; a multiplier chest sets the multiplier
        /// of the boxes after it. After the last box the game is over.
        /// </summary>
        [Reply(7902)]
        private object PlayBox(short id, byte[] body)
        {
            PlayBoxReq req = Read<PlayBoxReq>(body);
            JsonObject slots = Slots();
            int box = (int?)slots["box"] ?? 0;
            JsonArray boxes = slots["boxes"] as JsonArray ?? new JsonArray();
            if (box < 1 || box > boxes.Count) return EventResult(new PlayBoxAck(), NoSuchEntry);
            int chest = (int)boxes[box - 1]["iChestID"];
            JsonObject row = (state["chests"] as JsonObject)?[chest.ToString()] as JsonObject ?? new JsonObject();
            int price = (int?)row["price"] ?? 0;
            if (HeldItem(LuckyCoin) < price) return EventResult(new PlayBoxAck(), LackItems);
            Change(new JsonObject { ["items"] = new JsonArray(ItemEntry(LuckyCoin, price)) }, false);
            int mul = (int)slots["box_mul"];
            EventCredit(Times(row["reward"] as JsonObject, mul));
            if (row["mul"] != null) slots["box_mul"] = Copy(row["mul"]);
            boxes[box - 1]["iShow"] = req.iShow;
            slots["box"] = box < boxes.Count ? box + 1 : 0;
            PlayBoxAck res = EventResult(new PlayBoxAck(), 0);
            res.iIndex = req.iShow;
            res.iBoxIndex = box + 1;
            res.iBoxMul = mul;
            res.iChestID = chest;
            return res;
        }

        /// <summary>7903: the box game is given up.</summary>
        [Reply(7903)]
        private object BoxDelete(short id, byte[] body)
        {
            JsonObject slots = Slots();
            slots["box"] = 0;
            slots["boxes"] = new JsonArray();
            slots["order"] = new JsonArray();
            return EventResult(new BoxDeleteAck(), 0);
        }
    }
}
