// Part of the game server stand-in (not in the repository): strengthening the siege machines' parts
// in the siege square (J046). State: "siege_up" the strengthen job {id (SiegeMachineConfig id),
// begintime, end, need}; when it ends, the part's next level (upgradeTo) takes the id's place in
// the "place" list of the machine it belongs to (the row's below, an "apparatus" type).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>A finished strengthen job puts the part's next level on its machine.</summary>
        private void FinishStrengthen()
        {
            if (!(state["siege_up"] is JsonObject job) || (int)job["end"] > Now()) return;
            SiegeMachineConfig cfg = ArmyTables.GetConfig<SiegeMachineConfig>((int)job["id"]);
            JsonNode kind = null;
            foreach (JsonNode a in StateList("apparatus")) if ((int)a["type"] == cfg.below) kind = a;
            if (kind == null) StateList("apparatus").Add(kind = new JsonObject { ["type"] = cfg.below, ["num"] = 0 });
            if (!(kind["place"] is JsonArray place)) kind["place"] = place = new JsonArray();
            for (int i = place.Count - 1; i >= 0; i--) if ((int)place[i] == cfg.id) place.RemoveAt(i);
            place.Add(cfg.upgradeTo);
            state.Remove("siege_up");
        }

        /// <summary>The level of a part its machine has now: the id in its place list, else the part's level 1 row.</summary>
        private int CurrentPart(SiegeMachineConfig cfg)
        {
            foreach (JsonNode a in StateList("apparatus"))
            {
                if ((int)a["type"] != cfg.below || !(a["place"] is JsonArray place)) continue;
                foreach (JsonNode p in place)
                {
                    SiegeMachineConfig now = ArmyTables.GetConfig<SiegeMachineConfig>((int)p);
                    if (now != null && now.part == cfg.part) return now.id;
                }
            }
            foreach (SiegeMachineConfig c in ArmyTables.GetConfigs<SiegeMachineConfig>().Values)
            {
                if (c.below == cfg.below && c.part == cfg.part && c.level == 1) return c.id;
            }
            return 0;
        }

        /// <summary>At a siege job's end ("siege_make" or "siege_up") its machines are held or the part takes its next level,
        /// and 8506 tells the connection that started it (type 1 with the machines' armyType and number, type 2 with the part).</summary>
        private void PushWhenSiegeJobEnds(string key, int due)
        {
            Connection owner = current;
            trainTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    current = owner;
                    if (state[key] is JsonObject job && (int)job["end"] == due)
                    {
                        int part = (int)job["id"];
                        bool made = key == "siege_make";
                        if (made) FinishMake(); else FinishStrengthen();
                        PushTo(owner, 8506, made ? new UserApparatusOverRes { result = new Result(), type = 1, id = ArmyTables.GetConfig<ArmyConfig>(part).armyType, num = (int)job["num"] }
                            : new UserApparatusOverRes { result = new Result(), type = 2, id = part });
                    }
                    current = null;
                }
            }, null, System.Math.Max(0, due - Now()) * 1000L + 200, System.Threading.Timeout.Infinite));
        }

        /// <summary>8504: a part's current level raised to the next, its upgradeExpend paid and its time taken; one job at a time.</summary>
        [Reply(8504)]
        private object StrengthenSiege(short id, byte[] body)
        {
            UserUpLvApparatusReq req = Read<UserUpLvApparatusReq>(body);
            UserUpLvApparatusRes res = new UserUpLvApparatusRes { result = new Result() };
            FinishStrengthen();
            SiegeMachineConfig cfg = ArmyTables.GetConfig<SiegeMachineConfig>(req.id);
            Dictionary<int, long> cost = SiegeCost(cfg?.upgradeExpend, 1);
            bool enough = true;
            foreach (KeyValuePair<int, long> kv in cost) enough &= Have(kv.Key) >= kv.Value;
            if (cfg == null || cfg.upgradeTo == 0 || CurrentPart(cfg) != cfg.id || state["siege_up"] != null || !enough)
            {
                res.result.no = cfg == null || CurrentPart(cfg) != cfg.id ? NoSuchEntry : cfg.upgradeTo == 0 ? MaxLevel : state["siege_up"] != null ? WorkUnderWay : Short(cost);
                return res;
            }
            res.cost = Pay(cost);
            int start = Now();
            state["siege_up"] = new JsonObject { ["id"] = cfg.id, ["begintime"] = start, ["end"] = start + cfg.time, ["need"] = cfg.time };
            res.apparatus = Apparatus();
            PushWhenSiegeJobEnds("siege_up", start + cfg.time);
            return res;
        }
    }
}
