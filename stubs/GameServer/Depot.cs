// Part of the game server stand-in (not in the repository): the alliance warehouse. State: "depot" (what
// the player keeps in his alliance's warehouse, by eProperty type) and "depot_today" ({"day": unix day,
// "stored": amount stored that day}). A march to the warehouse (2502 type 10 store, 11 take, with the
// resources in its info) goes as AllianceWarehouse_Go: a store takes the resources from the city when it
// leaves (they count in the day's store then) and puts them in the warehouse when it arrives; a take
// carries them home from there. Once a day the store pays "depot_rate" of each amount as interest
// ("depot_interest_day": the day it was taken).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The resources the warehouse keeps: gold, wood, stone and iron ore, each as stored.</summary>
        private static readonly int[] DepotTypes = { 1, 2, 3, 4 };

        /// <summary>The player's entry of the warehouse (AllianceDepotOnceInfo field names).</summary>
        private JsonObject DepotEntry()
        {
            JsonArray info = new JsonArray();
            foreach (int type in DepotTypes) info.Add(new JsonObject { ["type"] = type, ["value"] = (int?)state["depot"]?[type.ToString()] ?? 0 });
            return new JsonObject
            {
                ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["pos"] = Copy(state["position"]), ["icon"] = Num("icon", 1), ["info"] = info,
            };
        }

        private int StoredToday()
        {
            return (int?)state["depot_today"]?["day"] == Now() / 86400 ? (int)state["depot_today"]["stored"] : 0;
        }

        /// <summary>7801: who keeps what in the warehouse (the player, once he stored something). 7802: the player's own, and what he stored today.</summary>
        [Reply(7801, 7802)]
        private object Depot(short id, byte[] body)
        {
            if (id == 7802)
            {
                AskUserAllianceDepotRes mine = new AskUserAllianceDepotRes { result = new Result(), daily = StoredToday() };
                Fill(mine, new JsonObject { ["info"] = DepotEntry() });
                return mine;
            }
            AskAllianceDepotRes res = new AskAllianceDepotRes { result = new Result(), sBuildKey = new byte[0] };
            Fill(res, new JsonObject { ["list"] = state["depot"] == null ? new JsonArray() : new JsonArray(DepotEntry()) });
            return res;
        }

        /// <summary>
        /// A march to the warehouse: a store takes its resources from the city now (8750 follows) and counts in
        /// what was stored today.
        /// </summary>
        private void DepotMarch(JsonNode march, GoForBattle req)
        {
            JsonObject carry = new JsonObject();
            Dictionary<int, long> take = new Dictionary<int, long>();
            foreach (FinanceInfo f in req.info)
            {
                carry[f.type.ToString()] = f.value;
                take[f.type] = f.value;
            }
            march["depot"] = req.type == 10 ? "store" : "take";
            march["carry"] = carry;
            if (req.type != 10) return;
            Pay(take);
            long stored = 0;
            foreach (long n in take.Values) stored += n;
            state["depot_today"] = new JsonObject { ["day"] = Now() / 86400, ["stored"] = StoredToday() + (int)stored };
            UserPropertyPush owned = new UserPropertyPush { owned = new ResourceData() };
            owned.owned.finance.AddRange(Finances().finance);
            Push(8750, owned);
        }

        /// <summary>At the warehouse: what a store carries is kept there; a take carries it home. The march turns home (2521).</summary>
        private void AtDepot(JsonNode march)
        {
            if (!(state["depot"] is JsonObject depot)) state["depot"] = depot = new JsonObject();
            bool store = (string)march["depot"] == "store";
            JsonObject gain = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> kv in march["carry"] as JsonObject)
            {
                int have = (int?)depot[kv.Key] ?? 0;
                int n = store ? (int)kv.Value : System.Math.Min(have, (int)kv.Value);
                depot[kv.Key] = store ? have + n : have - n;
                if (!store) gain[kv.Key] = (long)n;
            }
            if (!store) march["gain"] = gain;
            TurnHome(march, (int)BattleEvent.AllianceWarehouse_Back, System.Math.Max(1, Now() - (int)march["begin"]));
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
        }

        /// <summary>The day's interest on the player's store ("depot_rate" of each amount), unless taken today ("depot_interest_day").</summary>
        private List<FinanceInfo> DepotInterest()
        {
            List<FinanceInfo> interest = new List<FinanceInfo>();
            if ((int?)state["depot_interest_day"] == Now() / 86400) return interest;
            foreach (KeyValuePair<string, JsonNode> kv in state["depot"] as JsonObject ?? new JsonObject())
            {
                int n = (int)((int)kv.Value * ((double?)state["depot_rate"] ?? 0));
                if (n > 0) interest.Add(new FinanceInfo { type = int.Parse(kv.Key), value = n });
            }
            return interest;
        }

        /// <summary>At login: the day's interest waiting, if any (7806).</summary>
        private void PushDepotInterest()
        {
            AllianceDepotDailyRes push = new AllianceDepotDailyRes { result = new Result() };
            push.info.AddRange(DepotInterest());
            if (push.info.Count > 0) Push(7806, push);
        }

        // Error code (LanguageConfigEN has its text): no interest waits.
        private const int NoInterest = 7807001;

        /// <summary>7807: the day's interest joins the resources (refused, NoInterest, when none waits); the answer holds their totals.</summary>
        [Reply(7807)]
        private object TakeDepotInterest(short id, byte[] body)
        {
            List<FinanceInfo> interest = DepotInterest();
            TakeAllianceDepotDailyRes res = new TakeAllianceDepotDailyRes { result = new Result { no = interest.Count > 0 ? 0 : NoInterest }, info = new ResourceData() };
            Dictionary<int, long> add = new Dictionary<int, long>();
            foreach (FinanceInfo f in interest) add[f.type] = f.value;
            Pay(add, 1);
            state["depot_interest_day"] = Now() / 86400;
            foreach (FinanceInfo f in interest) res.info.finance.Add(new FinanceInfo { type = f.type, value = (int)Have(f.type) });
            return res;
        }
    }
}
