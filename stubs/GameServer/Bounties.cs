// Part of the game server stand-in (not in the repository): the pub's bounty board (4001-4004), from the
// player's state and the game's MissionConfig. State key "bounties": missionbarOne [{mindex, mid}] (the
// board), completenum (missions done today), day (unix time the day's count resets), refend (unix time
// the free refresh is back). A board missing is drawn on the first ask. A refresh while the free one
// cools down (an hour) costs ParameterConfig MissionRefreshCost diamonds; an upgrade costs 100 diamonds
// and raises every mission below quality 5 to the next row; a completion takes what the mission asks for
// (condition {"1": [1 resource | 2 item, id, count]}) and gives its reward (same form), ten a day.
// Also the login's time-limited gift (8910): state key "timegift" {id, startTime, endTime, curCount,
// maxCount} (TimeGiftInfoRes field names), none when absent.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int BountySlots = 3;
        private const int BountyCooldown = 3600;
        private const int BountyUpgradeCost = 100;
        private const int BountiesPerDay = 10;
        private static readonly Random BountyDice = new Random();

        private JsonObject BountyBoard()
        {
            JsonObject board = EventObject(state, "bounties");
            JsonArray slots = EventArray(board, "missionbarOne");
            for (int i = slots.Count; i < BountySlots; i++) slots.Add(new JsonObject { ["mindex"] = i + 1, ["mid"] = BountyDraw() });
            if (((int?)board["day"] ?? 0) <= Now())
            {
                board["day"] = (Now() / 86400 + 1) * 86400;
                board["completenum"] = 0;
            }
            return board;
        }

        /// <summary>A mission of MissionConfig, drawn by its weight.</summary>
        private static int BountyDraw()
        {
            Dictionary<int, Dictionary<string, string>> rows = Table("MissionConfig");
            int total = 0;
            foreach (Dictionary<string, string> row in rows.Values) total += int.Parse(row["weight"]);
            int roll = BountyDice.Next(total);
            foreach (KeyValuePair<int, Dictionary<string, string>> row in rows)
            {
                roll -= int.Parse(row.Value["weight"]);
                if (roll < 0) return row.Key;
            }
            return 0;
        }

        private MissionbarInfoRes BountyInfo(MissionbarInfoRes res, JsonObject board)
        {
            Fill(res, new JsonObject
            {
                ["missionbarOne"] = Copy(board["missionbarOne"]),
                ["completenum"] = Copy(board["completenum"]),
                ["completetime"] = Copy(board["day"]),
                ["reftime"] = Math.Max(0, ((int?)board["refend"] ?? 0) - Now()),
            });
            return res;
        }

        /// <summary>A condition or reward cell as a ResourceData in JSON.</summary>
        private static JsonObject BountyGoods(string cell)
        {
            JsonArray parts = JsonNode.Parse(cell)["1"].AsArray();
            string[] k = (int)parts[0] == 1 ? new[] { "finance", "type", "value" } : new[] { "items", "item_id", "item_num" };
            return JsonNode.Parse($"{{\"{k[0]}\":[{{\"{k[1]}\":{parts[1]},\"{k[2]}\":{parts[2]}}}]}}").AsObject();
        }

        private static JsonObject BountyDiamonds(int value)
        {
            return BountyGoods("{\"1\":[1,5," + value + "]}");
        }

        [Reply(4001)]
        private object Bounties(short id, byte[] body)
        {
            return BountyInfo(EventResult(new MissionbarInfoRes(), 0), BountyBoard());
        }

        /// <summary>4002: every mission below quality 5 goes to its next row, for diamonds.</summary>
        [Reply(4002)]
        private object BountyUpgrade(short id, byte[] body)
        {
            JsonObject cost = BountyDiamonds(BountyUpgradeCost);
            if (!Holds(cost)) return EventResult(new MissionbarUpRes(), LackDiamonds);
            Change(cost, false);
            Dictionary<int, Dictionary<string, string>> rows = Table("MissionConfig");
            foreach (JsonNode slot in EventArray(BountyBoard(), "missionbarOne"))
            {
                if (int.Parse(rows[(int)slot["mid"]]["quality"]) < 5) slot["mid"] = (int)slot["mid"] + 1;
            }
            MissionbarUpRes res = EventResult(new MissionbarUpRes(), 0);
            Fill(res, new JsonObject { ["cost"] = cost });
            return res;
        }

        /// <summary>4003: a new board; free once the refresh has cooled down, else for diamonds.</summary>
        [Reply(4003)]
        private object BountyRefresh(short id, byte[] body)
        {
            JsonObject board = BountyBoard();
            MissionbarInfoRes res = EventResult(new MissionbarInfoRes(), 0);
            if (((int?)board["refend"] ?? 0) > Now())
            {
                JsonObject cost = BountyDiamonds(Parameter("MissionRefreshCost"));
                if (!Holds(cost)) return EventResult(res, LackDiamonds);
                Change(cost, false);
                Fill(res, new JsonObject { ["cost"] = cost });
            }
            foreach (JsonNode slot in EventArray(board, "missionbarOne")) slot["mid"] = BountyDraw();
            board["refend"] = Now() + BountyCooldown;
            return BountyInfo(res, board);
        }

        /// <summary>4004: the mission in slot mindex is done when the player holds what it asks for.</summary>
        [Reply(4004)]
        private object BountyComplete(short id, byte[] body)
        {
            int mindex = Read<MissionbarComplete>(body).mindex;
            JsonObject board = BountyBoard();
            JsonNode slot = null;
            foreach (JsonNode s in EventArray(board, "missionbarOne")) if ((int)s["mindex"] == mindex) slot = s;
            if (slot == null || (int)board["completenum"] >= BountiesPerDay) return EventResult(new MissionbarCompleteRes(), EventNotClaimable);
            Dictionary<string, string> row = Table("MissionConfig")[(int)slot["mid"]];
            JsonObject cost = BountyGoods(row["condition"]);
            if (!Holds(cost)) return EventResult(new MissionbarCompleteRes(), LackItems);
            JsonObject add = BountyGoods(row["reward"]);
            Change(cost, false);
            Change(add, true);
            slot["mid"] = BountyDraw();
            board["completenum"] = (int)board["completenum"] + 1;
            MissionbarCompleteRes res = EventResult(new MissionbarCompleteRes(), 0);
            Fill(res, new JsonObject { ["missionbarOne"] = new JsonArray(Copy(slot)), ["cost"] = cost, ["add"] = add });
            return res;
        }

        [Reply(8910)]
        private object TimeGift(short id, byte[] body)
        {
            TimeGiftInfoRes res = EventResult(new TimeGiftInfoRes(), 0);
            if (state["timegift"] is JsonObject gift) Fill(res, gift);
            return res;
        }
    }
}
