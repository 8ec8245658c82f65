// Stand-in for the game server (not in the repository), continued: the alliance Sunday event (8316-8318,
// 8320-8323).
// State key "sunday": aid (the event's activity id), open (1 while it runs, 0 once its rewards are out),
// status (1: the player may take tasks, if in an alliance), targets (the points goals), num
// (tasks taken today), buy (tasks bought), taskid (the task taken, 0 none), progress (how far it has
// come), tasks [{id, index, time}] (the board; id 0 an empty slot until time), refill (seconds until a
// deleted slot gets a task again), received [{index, id}] (the goals' rewards received). An alliance's
// points are its record's "sunday_score"; a lord of none has no points and no tasks. A goal's reward is "activity_rewards" ("aid:2:index"). The daily allowance
// is ParameterConfig initialAvailableActivityTaskNum (3), a bought task costs BuyActivityTaskPrice
// diamonds (100), as the client reads them.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int SundayAllowance = 3;
        private const int SundayTaskPrice = 100;

        private JsonObject Sunday()
        {
            return EventObject(state, "sunday");
        }

        private static int SundayInt(JsonObject sunday, string key)
        {
            return (int?)sunday[key] ?? 0;
        }

        /// <summary>The player's alliance's record (null in none).</summary>
        private JsonObject SundayAlliance()
        {
            return AllianceRecord((string)state["alliance"]?["a_id"]);
        }

        /// <summary>8316: the board, the points and the tasks taken, or (once over) the rewards received.</summary>
        [Reply(8316)]
        private object SundayBoard(short id, byte[] body)
        {
            JsonObject sunday = Sunday();
            JsonObject alliance = SundayAlliance();
            ActivityTaskRes res = new ActivityTaskRes
            {
                aSorce = (int?)alliance?["sunday_score"] ?? 0, buyNum = SundayInt(sunday, "buy"), num = SundayInt(sunday, "num"),
                status = alliance == null ? 0 : SundayInt(sunday, "status"), taskid = SundayInt(sunday, "taskid"), openstatus = SundayInt(sunday, "open"),
            };
            Fill(res, new JsonObject { ["id_list"] = alliance == null ? new JsonArray() : Copy(sunday["tasks"]) ?? new JsonArray(), ["receiveAward"] = Copy(sunday["received"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>8317: one more task today for diamonds, once.</summary>
        [Reply(8317)]
        private object SundayBuyTask(short id, byte[] body)
        {
            JsonObject sunday = Sunday();
            JsonObject cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = SundayTaskPrice }) };
            if (SundayInt(sunday, "buy") > 0 || SundayAlliance() == null) return EventResult(new ActivityAcceptRes(), EventNotClaimable);
            if (!EventPay(cost)) return EventResult(new ActivityAcceptRes(), LackDiamonds);
            sunday["buy"] = 1;
            ActivityAcceptRes res = EventResult(new ActivityAcceptRes(), 0);
            res.buyNum = 1;
            res.cost = new ResourceData();
            Fill(res.cost, cost);
            return res;
        }

        /// <summary>8318: the task taken and its progress.</summary>
        [Reply(8318)]
        private object SundayMyTask(short id, byte[] body)
        {
            JsonObject sunday = Sunday();
            return EventResult(new ActivityMyTaskRes { tid = SundayInt(sunday, "taskid"), num = SundayInt(sunday, "progress") }, 0);
        }

        /// <summary>8320: once the event is over, the goals reached and not yet received pay their rewards.</summary>
        [Reply(8320)]
        private object SundayAwards(short id, byte[] body)
        {
            ActivityReceiveAwardReq req = Read<ActivityReceiveAwardReq>(body);
            JsonObject sunday = Sunday();
            JsonArray targets = sunday["targets"] as JsonArray ?? new JsonArray();
            JsonArray received = EventArray(sunday, "received");
            if (SundayInt(sunday, "open") == 1 || received.Count > 0) return EventResult(new ActivityReceiveAwardRes(), EventNotClaimable);
            JsonObject add = new JsonObject { ["finance"] = new JsonArray(), ["items"] = new JsonArray() };
            foreach (ActivityAward award in req.award_list)
            {
                if (award.index < 0 || award.index >= targets.Count || ((int?)SundayAlliance()?["sunday_score"] ?? 0) < (int)targets[award.index]) continue;
                received.Add(new JsonObject { ["index"] = award.index, ["id"] = award.id });
                JsonObject reward = (state["activity_rewards"] as JsonObject)?[req.aid + ":2:" + award.index] as JsonObject;
                foreach (string list in new[] { "finance", "items" })
                {
                    foreach (JsonNode entry in reward?[list] as JsonArray ?? new JsonArray()) add[list].AsArray().Add(Copy(entry));
                }
            }
            if (received.Count == 0) return EventResult(new ActivityReceiveAwardRes(), EventNotClaimable);
            ActivityReceiveAwardRes res = EventResult(new ActivityReceiveAwardRes(), 0);
            res.add = EventCredit(add);
            return res;
        }

        /// <summary>8321: the alliances' ranking: the stored alliances with Sunday points, most first.</summary>
        [Reply(8321)]
        private object SundayRank(short id, byte[] body)
        {
            ActivityRankRes res = EventResult(new ActivityRankRes(), 0);
            List<JsonNode> ranked = alliances.Where(a => a["sunday_score"] != null).OrderByDescending(a => (int)a["sunday_score"]).ToList();
            Fill(res, new JsonObject { ["ranks"] = new JsonArray(ranked.Select((a, i) => (JsonNode)new JsonObject
            {
                ["rank"] = i + 1, ["uid"] = Copy(a["leader"]?["uid"]), ["name"] = Copy(a["a_name"]), ["lader_name"] = Copy(a["leader"]?["name"]),
                ["score"] = Copy(a["sunday_score"]), ["icon"] = Copy(a["flag"]), ["zoneid"] = Copy(state["zoneid"]),
            }).ToArray()) });
            return res;
        }

        /// <summary>
        /// 8322: type 1 takes the task of a slot (while none is taken, the event lets tasks be taken and the
        /// day's tasks are not used up); type 4 deletes a slot's task, the slot waiting "refill" seconds.
        /// </summary>
        [Reply(8322)]
        private object SundayHandleTask(short id, byte[] body)
        {
            ActivityTaskHandlerReq req = Read<ActivityTaskHandlerReq>(body);
            JsonObject sunday = Sunday();
            JsonNode slot = null;
            foreach (JsonNode task in EventArray(sunday, "tasks"))
            {
                if ((int)task["index"] == req.index && (int)task["id"] == req.tid && req.tid != 0) slot = task;
            }
            if (slot == null) return EventResult(new ActivityTaskHandlerRes(), NoSuchEntry);
            if (req.type == 1)
            {
                if (SundayAlliance() == null || SundayInt(sunday, "taskid") != 0 || SundayInt(sunday, "status") != 1
                    || SundayInt(sunday, "num") >= SundayAllowance + SundayInt(sunday, "buy"))
                {
                    return EventResult(new ActivityTaskHandlerRes(), EventNotClaimable);
                }
                sunday["taskid"] = req.tid;
                sunday["progress"] = 0;
                sunday["num"] = SundayInt(sunday, "num") + 1;
            }
            else if (req.type == 4)
            {
                slot["id"] = 0;
                slot["time"] = Now() + SundayInt(sunday, "refill");
            }
            ActivityTaskHandlerRes res = EventResult(new ActivityTaskHandlerRes(), 0);
            res.tid = SundayInt(sunday, "taskid");
            return res;
        }

        /// <summary>8323: the Sunday event running and the task taken in it.</summary>
        [Reply(8323)]
        private object SundayMainShow(short id, byte[] body)
        {
            JsonObject sunday = Sunday();
            if (sunday["aid"] == null) return EventResult(new ActivityMainShowRes(), EventNotClaimable);
            return EventResult(new ActivityMainShowRes { activityID = SundayInt(sunday, "aid"), taskID = SundayInt(sunday, "taskid") }, 0);
        }
    }
}
