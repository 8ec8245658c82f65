// Stand-in for the game server (not in the repository), continued: tasks, sign-in, activities, invites,
// VIP, month cards, gifts, bounties, lucky games and the wishing well. Each answer is computed from the
// request and the player state (stubs/GameServer/player.json); a reward is credited once, into the
// state's resources and items, and handed to the client as the answer's ResourceData.
// State keys: "login" task_score, main_task, daily, achievement, daily_score_status (the task board, which
// the login carries); "signin" {count, last, reward}; "activities";
// "activity_info" (by activity id); "activity_rewards" ("id:type:index" -> reward); "invite";
// "invite_friends" (the friends invited); "invite_rewards" (gift id -> reward); "vip"; "monthcards" (each
// with the "reward" of a day); "wish" (today's wishes); "gifts" {list, show, end}; "mflag" (1: the lord has
// taken the free first rename, read by the login).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>Error number of a claim that is not (or no longer) open: its text is LanguageConfigEN row 2100201.</summary>
        private const int EventNotClaimable = 2100201;

        /// <summary>The state's object under key, created empty when absent.</summary>
        private JsonObject EventObject(JsonObject parent, string key)
        {
            if (!(parent[key] is JsonObject o)) parent[key] = o = new JsonObject();
            return o;
        }

        private JsonArray EventArray(JsonObject parent, string key)
        {
            if (!(parent[key] is JsonArray a)) parent[key] = a = new JsonArray();
            return a;
        }

        /// <summary>
        /// Adds a reward (ResourceData field names: finance {type,value}, items {item_id,item_num}) to the
        /// state's resources and items, and returns it as the message the answer carries.
        /// </summary>
        private ResourceData EventCredit(JsonNode reward)
        {
            ResourceData data = new ResourceData();
            if (!(reward is JsonObject r)) return data;
            JsonObject resources = EventObject(state, "resources");
            foreach (JsonNode f in r["finance"] as JsonArray ?? new JsonArray())
            {
                string type = f["type"].ToString();
                resources[type] = EventLong(resources[type]) + EventLong(f["value"]);
            }
            JsonArray items = EventArray(state, "items");
            foreach (JsonNode add in r["items"] as JsonArray ?? new JsonArray())
            {
                JsonNode have = null;
                foreach (JsonNode held in items)
                {
                    if ((int)held["item_id"] == (int)add["item_id"]) have = held;
                }
                if (have == null) items.Add(new JsonObject { ["item_id"] = (int)add["item_id"], ["item_num"] = (int)add["item_num"] });
                else have["item_num"] = (int)have["item_num"] + (int)add["item_num"];
            }
            Fill(data, r);
            return data;
        }

        /// <summary>Takes a cost (same form as a reward) from the state; false, and nothing taken, when short.</summary>
        private bool EventPay(JsonNode cost)
        {
            if (!(cost is JsonObject c)) return true;
            JsonObject resources = EventObject(state, "resources");
            foreach (JsonNode f in c["finance"] as JsonArray ?? new JsonArray())
            {
                if (EventLong(resources[f["type"].ToString()]) < EventLong(f["value"])) return false;
            }
            foreach (JsonNode f in c["finance"] as JsonArray ?? new JsonArray())
            {
                string type = f["type"].ToString();
                resources[type] = EventLong(resources[type]) - EventLong(f["value"]);
            }
            return true;
        }

        private static long EventLong(JsonNode n)
        {
            return n == null ? 0 : long.Parse(n.ToJsonString(), CultureInfo.InvariantCulture);
        }

        private static T EventResult<T>(T reply, int no) where T : class
        {
            SetResultOk(reply);
            if (no != 0) reply.GetType().GetProperty("result").SetValue(reply, new Result { no = no });
            return reply;
        }

        // ---------------------------------------------------------------- tasks (2101, 2102)

        /// <summary>
        /// The task board lives in the login's fields (state "login": task_score, main_task, daily,
        /// achievement, daily_score_status), so that the login carries it; 2101 lists the same.
        /// </summary>
        [Reply(2101)]
        private object TaskBoard(short id, byte[] body)
        {
            JsonObject login = EventObject(state, "login");
            TaskListRes list = new TaskListRes();
            JsonObject fill = new JsonObject();
            foreach (string key in new[] { "task_score", "main_task", "daily", "achievement", "daily_score_status" })
            {
                if (login[key] != null) fill[key] = Copy(login[key]);
            }
            Fill(list, fill);
            return list;
        }

        /// <summary>
        /// TaskDraw{tid, type}: a main task or achievement whose status is 1 (complete), or a daily chest
        /// whose points (its tid) the task score reaches and that is not claimed (status 2), is marked
        /// claimed and pays its reward: a main task's from TaskConfig, an achievement's from AchievementConfig
        /// (TaskReward), a chest's from the lord's level in PlayerExpConfig (DailyChest). Anything else pays nothing.
        /// </summary>
        [Reply(2102)]
        private object TaskClaim(short id, byte[] body)
        {
            TaskDraw draw = Read<TaskDraw>(body);
            JsonObject login = EventObject(state, "login");
            string list = draw.type == 0 ? "main_task" : draw.type == 1 ? "daily" : draw.type == 2 ? "achievement" : "daily_score_status";
            TaskDrawRes res = new TaskDrawRes { tid = draw.tid, type = draw.type };
            foreach (JsonNode task in login[list] as JsonArray ?? new JsonArray())
            {
                if ((int)task["tid"] != draw.tid || (int)task["status"] == 2) continue;
                bool open = draw.type == 3 ? (int?)login["task_score"] >= draw.tid : (int)task["status"] == 1;
                if (!open) continue;
                task["status"] = 2;
                res.add = EventCredit(draw.type == 3 ? DailyChest(draw.tid) : TaskReward(draw.type, draw.tid));
                if (draw.type == 0) NextMainTask(login, draw.tid);
            }
            return res;
        }

        /// <summary>
        /// The chest of tid points as DailyTaskAwardView shows it: PlayerExpConfig's dailyReward{tid} at the
        /// lord's level, less 104 below castle level 15 and 103 below 10.
        /// </summary>
        private JsonObject DailyChest(int tid)
        {
            PlayerExpConfig cfg = ArmyTables.GetConfig<PlayerExpConfig>(Num("level", 1));
            Dictionary<string, List<int>> table = tid == 20 ? cfg?.dailyReward20 : tid == 40 ? cfg?.dailyReward40
                : tid == 60 ? cfg?.dailyReward60 : tid == 80 ? cfg?.dailyReward80 : tid == 100 ? cfg?.dailyReward100 : null;
            List<List<int>> rewards = table == null ? new List<List<int>>() : new List<List<int>>(table.Values);
            int castle = 0;
            foreach (JsonNode p in Plots())
            {
                if (Cell(BuildingRow((int)p["buildingID"]), "buildingType") == 101) castle = Math.Max(castle, Cell(BuildingRow((int)p["buildingID"]), "level"));
            }
            if (castle > 0 && castle < 15) rewards.Remove(rewards.Find(r => r[1] == 104));
            if (castle > 0 && castle < 10) rewards.Remove(rewards.Find(r => r[1] == 103));
            return Rewards(rewards);
        }

        /// <summary>
        /// A main task's reward is its TaskConfig reward; an achievement tier's, its AchievementConfig reward in
        /// diamonds and its gift (GiftConfig rewardGem diamonds and rewardItem, "kind,id,count;..." as
        /// GiftAchievementItem reads it).
        /// </summary>
        private JsonObject TaskReward(int type, int tid)
        {
            TaskConfig main = type == 0 ? ArmyTables.GetConfig<TaskConfig>(tid) : null;
            if (main?.reward != null) return Rewards(new List<List<int>>(main.reward.Values));
            AchievementConfig tier = type == 2 ? ArmyTables.GetConfig<AchievementConfig>(tid) : null;
            if (tier == null) return null;
            GiftConfig gift = ArmyTables.GetConfig<GiftConfig>(tier.gift);
            List<List<int>> rewards = new List<List<int>> { new List<int> { 1, 5, tier.reward + (gift?.rewardGem ?? 0) } };
            foreach (string r in (gift?.rewardItem ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                rewards.Add(new List<int>(Array.ConvertAll(r.Split(','), int.Parse)));
            }
            return Rewards(rewards);
        }

        /// <summary>Rewards as [1, property, amount] or [2, item, count] (properties 101-104 are the resources gold to iron, as the wish types).</summary>
        private static JsonObject Rewards(List<List<int>> rewards)
        {
            JsonArray finance = new JsonArray();
            JsonArray items = new JsonArray();
            foreach (List<int> r in rewards)
            {
                if (r[0] == 1) finance.Add(new JsonObject { ["type"] = r[1] > 100 && r[1] <= 104 ? r[1] - 100 : r[1], ["value"] = r[2] });
                else if (r[0] == 2) items.Add(new JsonObject { ["item_id"] = r[1], ["item_num"] = r[2] });
            }
            return new JsonObject { ["finance"] = finance, ["items"] = items };
        }

        // ---------------------------------------------------------------- sign-in (7001, 7002)

        private static string EventToday()
        {
            return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "signin": {count (days signed), last (the day of the last sign-in), reward (an item per day)}:
        /// today counts as signed only when last is today.
        /// </summary>
        [Reply(7001)]
        private object SignList(short id, byte[] body)
        {
            JsonObject sign = EventObject(state, "signin");
            SignListRes res = EventResult(new SignListRes(), 0);
            res.signed = (string)sign["last"] == EventToday() ? 1 : 0;
            res.count = (int?)sign["count"] ?? 0;
            Fill(res, new JsonObject { ["reward"] = Copy(sign["reward"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>Signs today in once: the next day's item (by the days signed, round the list) is credited.</summary>
        [Reply(7002)]
        private object SignIn(short id, byte[] body)
        {
            JsonObject sign = EventObject(state, "signin");
            JsonArray rewards = EventArray(sign, "reward");
            if ((string)sign["last"] == EventToday() || rewards.Count == 0) return EventResult(new SignRewardRes(), EventNotClaimable);
            int count = (int?)sign["count"] ?? 0;
            sign["last"] = EventToday();
            sign["count"] = count + 1;
            SignRewardRes res = EventResult(new SignRewardRes(), 0);
            res.reward = EventCredit(new JsonObject { ["items"] = new JsonArray(Copy(rewards[count % rewards.Count])) });
            return res;
        }

        // ---------------------------------------------------------------- activities (8311, 8313, 8314)

        /// <summary>The running activities: "activities" (ActivityObject field names).</summary>
        [Reply(8311)]
        private object ActivityList(short id, byte[] body)
        {
            UserActivityRes res = EventResult(new UserActivityRes(), 0);
            Fill(res, new JsonObject { ["list"] = Copy(state["activities"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>An activity's goals and points: "activity_info" by id (ActivityInfoRes field names).</summary>
        [Reply(8313)]
        private object ActivityInfo(short id, byte[] body)
        {
            int aid = Read<ActivityInfoReq>(body).id;
            ActivityInfoRes res = EventResult(new ActivityInfoRes(), 0);
            if ((state["activity_info"] as JsonObject)?[aid.ToString()] is JsonObject info) Fill(res, info);
            res.id = aid;
            return res;
        }

        /// <summary>
        /// ActivityReceiveRewardReq{id, type (1 the player's goals, else the alliance's), index}: a goal
        /// completed and not yet received is marked received and pays "activity_rewards" ("id:type:index").
        /// </summary>
        [Reply(8314)]
        private object ActivityReward(short id, byte[] body)
        {
            ActivityReceiveRewardReq req = Read<ActivityReceiveRewardReq>(body);
            JsonObject info = (state["activity_info"] as JsonObject)?[req.id.ToString()] as JsonObject;
            JsonArray goals = info?[req.type == 1 ? "usertarget" : "alliancetarget"] as JsonArray ?? new JsonArray();
            foreach (JsonNode goal in goals)
            {
                if ((int)goal["index"] != req.index || (int)goal["completestatus"] != 1 || (int)goal["receivestatus"] != 0) continue;
                goal["receivestatus"] = 1;
                ActivityReceiveRewardRes res = EventResult(new ActivityReceiveRewardRes { id = req.id, type = req.type }, 0);
                res.add = EventCredit((state["activity_rewards"] as JsonObject)?[req.id + ":" + req.type + ":" + req.index]);
                return res;
            }
            return EventResult(new ActivityReceiveRewardRes { id = req.id, type = req.type }, EventNotClaimable);
        }

        // ---------------------------------------------------------------- invites (8401-8403)

        /// <summary>The invite chests: "invite" (UserInviteInfoAck field names; giftGet 1 taken, 0 open, -1 not reached).</summary>
        [Reply(8401)]
        private object InviteInfo(short id, byte[] body)
        {
            UserInviteInfoAck res = EventResult(new UserInviteInfoAck(), 0);
            if (state["invite"] is JsonObject invite) Fill(res, invite);
            return res;
        }

        /// <summary>The invite record: the friends invited, "invite_friends" (UserInviteInfo field names: zoneid, nickname, level).</summary>
        [Reply(8402)]
        private object InviteRecord(short id, byte[] body)
        {
            UserInviteAllAck res = EventResult(new UserInviteAllAck(), 0);
            Fill(res, new JsonObject { ["userInviteInfo"] = Copy(state["invite_friends"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>UserInviteGetReq{getType (1 the friends-count chests, else the level chests), getID}: an open chest is taken once and pays "invite_rewards" by id.</summary>
        [Reply(8403)]
        private object InviteClaim(short id, byte[] body)
        {
            UserInviteGetReq req = Read<UserInviteGetReq>(body);
            JsonObject invite = EventObject(state, "invite");
            UserInviteGetAck res = new UserInviteGetAck { getType = req.getType, getID = req.getID };
            foreach (JsonNode gift in invite[req.getType == 1 ? "numGift" : "levelGift"] as JsonArray ?? new JsonArray())
            {
                if ((int)gift["giftID"] != req.getID || (int)gift["giftGet"] != 0) continue;
                gift["giftGet"] = 1;
                EventResult(res, 0);
                res.add = EventCredit((state["invite_rewards"] as JsonObject)?[req.getID.ToString()]);
                return res;
            }
            return EventResult(res, EventNotClaimable);
        }

        // ---------------------------------------------------------------- VIP and month cards (7301, 7501, 7502)

        /// <summary>UserVipInfoRes from "vip": lv, exp, time (VIP end, unix seconds), show, sign (days logged in).</summary>
        [Reply(7301)]
        private object VipInfo(short id, byte[] body)
        {
            UserVipInfoRes res = EventResult(new UserVipInfoRes(), 0);
            if (state["vip"] is JsonObject vip) Fill(res, vip);
            return res;
        }

        /// <summary>The month cards: "monthcards" (OnceMonthCard: id, last days left, max days bought, give claimed today).</summary>
        [Reply(7501)]
        private object MonthCards(short id, byte[] body)
        {
            UserMonthCardRes res = new UserMonthCardRes();
            foreach (JsonNode card in state["monthcards"] as JsonArray ?? new JsonArray())
            {
                res.cardlist.Add(new OnceMonthCard { id = (int)card["id"], last = (int)card["last"], max = (int)card["max"], give = (int)card["give"] });
            }
            return res;
        }
        /// <summary>
        /// UserGiveMonthCardRewardReq{id}: a card with days left whose reward is not taken today pays its
        /// "reward" (in the card's state) once and counts as given.
        /// </summary>
        [Reply(7502)]
        private object MonthCardReward(short id, byte[] body)
        {
            int cardId = Read<UserGiveMonthCardRewardReq>(body).id;
            foreach (JsonNode card in state["monthcards"] as JsonArray ?? new JsonArray())
            {
                if ((int)card["id"] != cardId || (int)card["last"] <= 0 || (int)card["give"] != 0) continue;
                card["give"] = 1;
                UserGiveMonthCardRewardRes res = EventResult(new UserGiveMonthCardRewardRes(), 0);
                res.card = new OnceMonthCard { id = cardId, last = (int)card["last"], max = (int)card["max"], give = 1 };
                res.add = EventCredit(card["reward"]);
                return res;
            }
            return EventResult(new UserGiveMonthCardRewardRes(), EventNotClaimable);
        }

        // ---------------------------------------------------------------- wishing well (6008, 6009)

        /// <summary>"wish": the wishes of the day (WishPoorInfo field names) and "day", the day they count for.</summary>
        private JsonObject EventWishes()
        {
            JsonObject wish = EventObject(state, "wish");
            if ((string)wish["day"] != EventToday())
            {
                state["wish"] = wish = new JsonObject { ["day"] = EventToday(), ["freetimes"] = 1 };
            }
            return wish;
        }

        private WishPoorInfo EventWishInfo(JsonObject wish)
        {
            WishPoorInfo info = new WishPoorInfo();
            JsonObject fields = Copy(wish).AsObject();
            fields.Remove("day");
            Fill(info, fields);
            return info;
        }

        [Reply(6008)]
        private object WishPool(short id, byte[] body)
        {
            return new WishPollFreshRes { result = new Result(), info = EventWishInfo(EventWishes()) };
        }

        /// <summary>
        /// WishReq{type 101 gold .. 104 iron}: the well (BuildingConfig parameter by type) pays its amount
        /// of that resource; a free wish first, else diamonds, 2 more for each paid wish of that type today
        /// (at most 200). A resource the well's level does not give, or too few diamonds, pays nothing.
        /// </summary>
        [Reply(6009)]
        private object Wish(short id, byte[] body)
        {
            int type = Read<WishReq>(body).type;
            JsonObject wish = EventWishes();
            Dictionary<string, string> well = null;
            foreach (JsonNode plot in state["buildings"] as JsonArray ?? new JsonArray())
            {
                Dictionary<string, string> row = BuildingRow((int)plot["buildingID"]);
                if (row != null && row["buildingType"] == "128") well = row;
            }
            string[] amounts = well == null ? new string[0] : well["parameter"].Trim('[', ']').Split(',');
            int amount = type >= 101 && type - 101 < amounts.Length ? (int)float.Parse(amounts[type - 101], CultureInfo.InvariantCulture) : 0;
            string times = new[] { "cointimes", "woodtimes", "stonetimes", "steeltimes" }[Math.Clamp(type - 101, 0, 3)];
            WishRes res = new WishRes { type = type };
            if (amount <= 0) return EventResult(res, EventNotClaimable);
            if ((int?)wish["freetimes"] > 0)
            {
                wish["freetimes"] = (int)wish["freetimes"] - 1;
            }
            else
            {
                int price = Math.Min(((int?)wish[times] ?? 0) * 2 + 2, 200);
                JsonObject cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = price }) };
                if (!EventPay(cost)) return EventResult(res, EventNotClaimable);
                wish[times] = ((int?)wish[times] ?? 0) + 1;
                res.cost = new ResourceData();
                Fill(res.cost, cost);
            }
            EventResult(res, 0);
            res.add = EventCredit(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = type - 100, ["value"] = amount }) });
            res.info = EventWishInfo(wish);
            return res;
        }

        // ---------------------------------------------------------------- gifts (7601, 7602)

        /// <summary>"gifts": the recharge gifts on offer ({id, end}) and the one shown (show, end); end is a unix time, sent as the seconds left.</summary>
        [Reply(7601)]
        private object RechargeGifts(short id, byte[] body)
        {
            UserRechargeGiftInfoRes res = EventResult(new UserRechargeGiftInfoRes(), 0);
            if (!(state["gifts"] is JsonObject gifts)) return res;
            JsonArray list = new JsonArray();
            foreach (JsonNode gift in gifts["list"] as JsonArray ?? new JsonArray()) list.Add(new JsonObject { ["id"] = Copy(gift["id"]), ["time"] = Math.Max(0, ((int?)gift["end"] ?? 0) - Now()) });
            Fill(res, new JsonObject { ["list"] = list, ["show"] = Copy(gifts["show"]) ?? 0 });
            return res;
        }

        [Reply(7602)]
        private object ShownGift(short id, byte[] body)
        {
            UserShowGiftRes res = EventResult(new UserShowGiftRes(), 0);
            if (state["gifts"] is JsonObject gifts) Fill(res, new JsonObject { ["show"] = Copy(gifts["show"]) ?? 0, ["time"] = Math.Max(0, ((int?)gifts["end"] ?? 0) - Now()) });
            return res;
        }

        /// <summary>"protect": createTime, isProtectNew, and the unix times the attack (attEnd, 0 once the lord marches out: EndProtection) and scout (spyEnd) protection end.</summary>
        [Reply(4101)]
        private object Protection(short id, byte[] body)
        {
            JsonObject protect = EventObject(state, "protect");
            int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            return new ProtectInfoRes
            {
                createTime = (int?)protect["createTime"] ?? 0,
                isProtectNew = (bool?)protect["isProtectNew"] ?? false,
                attTime = Math.Max(0, ((int?)protect["attEnd"] ?? 0) - now),
                spyTime = Math.Max(0, ((int?)protect["spyEnd"] ?? 0) - now),
            };
        }

        /// <summary>Marching out against another (2502, 8520) ends the attack protection (attEnd 0), pushed as 4101.</summary>
        private void EndProtection()
        {
            EventObject(state, "protect")["attEnd"] = 0;
            Push(4101, Protection(4101, null));
        }
    }
}

