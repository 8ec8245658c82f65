// Part of the game server stand-in (not in the repository): 1702, a lacking value bought for diamonds;
// 2526, a defence report's resist diamonds claimed; 2528, a report category cleared (Reports.cs).
// State key: "fast_buy_prices" (rtype -> diamonds a point; rtype 1 is the blacksmith's forging value,
// which the client keeps itself).
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>1702: num points of the value rtype, paid num times its price in diamonds.</summary>
        [Reply(1702)]
        private object FastBuy(short id, byte[] body)
        {
            FasterBuy req = Read<FasterBuy>(body);
            JsonNode price = state["fast_buy_prices"]?[req.rtype.ToString()];
            if (price == null || req.num < 1) return EventResult(new FasterBuyRes(), NoSuchEntry);
            JsonObject cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (int)price * req.num }) };
            if (!EventPay(cost)) return EventResult(new FasterBuyRes(), LackDiamonds);
            FasterBuyRes res = EventResult(new FasterBuyRes(), 0);
            res.cost = new ResourceData();
            Fill(res.cost, cost);
            res.rtype = req.rtype;
            res.num = req.num;
            return res;
        }

        /// <summary>2528: every report of the category asked for leaves the list.</summary>
        [Reply(2528)]
        private object WarReportClear(short id, byte[] body)
        {
            WarReportClearReq req = Read<WarReportClearReq>(body);
            JsonArray reports = Keyed("reports");
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if (CategoryOf(reports[i]) == req.type) reports.RemoveAt(i);
            }
            return new WarReportClearRes { result = new Result(), type = req.type };
        }
    
        /// <summary>2526: the resist diamonds of a defence report not yet claimed.</summary>
        [Reply(2526)]
        private object DrawWarReportReward(short id, byte[] body)
        {
            DrawWarReport req = Read<DrawWarReport>(body);
            foreach (JsonNode r in Keyed("reports"))
            {
                if ((long)r["key"] != req.id || r["resist"] == null || (bool?)r["drawn"] == true) continue;
                r["drawn"] = true;
                JsonObject add = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (long)(int)r["resist"] }) };
                Change(add, true);
                DrawWarReportRes res = EventResult(new DrawWarReportRes(), 0);
                res.id = req.id;
                res.add = new ResourceData();
                Fill(res.add, add);
                return res;
            }
            return EventResult(new DrawWarReportRes(), NoSuchEntry);
        }
    }
}
