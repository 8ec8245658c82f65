// Part of the game server stand-in (not in the repository): the siege square's jobs (J046) sped up and
// cancelled. 8503/8505 take an item's seconds off the make ("siege_make") or strengthen ("siege_up") job
// (type 1) or finish it for diamonds (type 2, a started minute each); 8507/8508 drop the job and give its
// cost back (the ArmyConfig trainCost times the number made, the SiegeMachineConfig upgradeExpend).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The job under key sped up: the cost paid, or null (nothing paid) when there is no job or the diamonds or items are short;
        /// a job still under way tells its new end when it comes (PushWhenSiegeJobEnds).</summary>
        private ResourceData SpeedSiegeJob(string key, int type, Item item)
        {
            int now = Now();
            int left = state[key] is JsonObject job ? (int)job["end"] - now : 0;
            if (left <= 0) return null;
            ResourceData cost;
            if (type == 2)
            {
                int diamonds = MathUtil.QuickTimeToDiamond(left, left);
                if (Have((int)eProperty.Currency) < diamonds) return null;
                cost = Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = diamonds });
                left = 0;
            }
            else
            {
                cost = PayItem(item);
                if (cost == null) return null;
                left = Math.Max(0, left - ItemSeconds(item));
            }
            state[key]["end"] = now + left;
            if (left > 0) PushWhenSiegeJobEnds(key, now + left);
            return cost;
        }

        [Reply(8503)]
        private object SpeedMake(short id, byte[] body)
        {
            UserAddMakeApparatusReq req = Read<UserAddMakeApparatusReq>(body);
            UserAddMakeApparatusRes res = new UserAddMakeApparatusRes { result = new Result() };
            FinishMake();
            res.cost = SpeedSiegeJob("siege_make", req.type, req.item);
            if (res.cost == null) res.result.no = state["siege_make"] == null ? NothingUnderWay : req.type == 2 ? LackDiamonds : LackItems;
            res.apparatus = Apparatus();
            return res;
        }

        [Reply(8505)]
        private object SpeedStrengthen(short id, byte[] body)
        {
            UserAddUpLvApparatusReq req = Read<UserAddUpLvApparatusReq>(body);
            UserAddUpLvApparatusRes res = new UserAddUpLvApparatusRes { result = new Result() };
            FinishStrengthen();
            res.cost = SpeedSiegeJob("siege_up", req.type, req.item);
            if (res.cost == null) res.result.no = state["siege_up"] == null ? NothingUnderWay : req.type == 2 ? LackDiamonds : LackItems;
            res.apparatus = Apparatus();
            return res;
        }

        /// <summary>A siege job's cost: the third cell of each resource of the table (ArmyConfig trainCost, SiegeMachineConfig upgradeExpend), num times.</summary>
        private static Dictionary<int, long> SiegeCost(Dictionary<string, List<int>> table, int num)
        {
            Dictionary<int, long> cost = new Dictionary<int, long>();
            if (table != null) foreach (KeyValuePair<string, List<int>> kv in table) cost[int.Parse(kv.Key)] = (long)kv.Value[2] * num;
            return cost;
        }

        /// <summary>The job under key dropped and its cost given back: what was given, or null when there is no job.</summary>
        private ResourceData CancelSiegeJob(string key, Func<JsonObject, Dictionary<int, long>> cost)
        {
            if (!(state[key] is JsonObject job)) return null;
            Dictionary<int, long> back = cost(job);
            state.Remove(key);
            return Pay(back, 1);
        }

        [Reply(8507)]
        private object CancelMake(short id, byte[] body)
        {
            UserCancelMakeApparatusRes res = new UserCancelMakeApparatusRes { result = new Result() };
            FinishMake();
            res.add = CancelSiegeJob("siege_make", job => SiegeCost(ArmyTables.GetConfig<ArmyConfig>((int)job["id"]).trainCost, (int)job["num"]));
            if (res.add == null) res.result.no = NothingUnderWay;
            else res.apparatus = Apparatus();
            return res;
        }

        [Reply(8508)]
        private object CancelStrengthen(short id, byte[] body)
        {
            UserCancelUpLvApparatusRes res = new UserCancelUpLvApparatusRes { result = new Result() };
            FinishStrengthen();
            res.add = CancelSiegeJob("siege_up", job => SiegeCost(ArmyTables.GetConfig<SiegeMachineConfig>((int)job["id"]).upgradeExpend, 1));
            if (res.add == null) res.result.no = NothingUnderWay;
            else res.apparatus = Apparatus();
            return res;
        }
    }
}
