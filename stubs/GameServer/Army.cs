// Part of the game server stand-in (not in the repository): the army, hospital, technology, city
// defence and siege answers. Training, healing and research jobs are kept in the account's state with
// their end times; costs and times come from the game's own tables (ArmyConfig, TechConfig ...).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // The game's tables, read from the data folder as the client reads them.
        private static readonly ConfigManager ArmyTables = new ConfigManager();

        /// <summary>The list kept under key in the state (made empty when missing).</summary>
        private JsonArray StateList(string key)
        {
            if (!(state[key] is JsonArray list)) state[key] = list = new JsonArray();
            return list;
        }

        /// <summary>The amounts by eProperty type taken from the stored resources; the answer's cost.</summary>
        private ResourceData Pay(Dictionary<int, long> amounts, int sign = -1)
        {
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            ResourceData data = new ResourceData();
            foreach (KeyValuePair<int, long> kv in amounts)
            {
                if (kv.Value <= 0) continue;
                long have = res[kv.Key.ToString()]?.GetValue<long>() ?? 0;
                res[kv.Key.ToString()] = have + sign * kv.Value;
                data.finance.Add(new FinanceInfo { type = kv.Key, value = (int)kv.Value });
            }
            return data;
        }

        /// <summary>The stored resource amount of an eProperty type.</summary>
        private long Have(int type)
        {
            return state["resources"]?[type.ToString()]?.GetValue<long>() ?? 0;
        }

        /// <summary>The error code (Lack) for the first of these amounts the account does not hold; 0 when it holds them all.</summary>
        private int Short(Dictionary<int, long> amounts)
        {
            foreach (KeyValuePair<int, long> kv in amounts) if (Have(kv.Key) < kv.Value) return Lack(kv.Key);
            return 0;
        }

        /// <summary>The soldiers of a type held by the account (soldier_num of the "soldiers" entry), changed by add.</summary>
        private int AddSoldiers(int type, int add)
        {
            JsonArray soldiers = StateList("soldiers");
            foreach (JsonNode s in soldiers)
            {
                if ((int)s["soldier_id"] != type) continue;
                s["soldier_num"] = (int)s["soldier_num"] + add;
                return (int)s["soldier_num"];
            }
            soldiers.Add(new JsonObject { ["soldier_id"] = type, ["soldier_num"] = add });
            return add;
        }

        /// <summary>Seconds an item of ItemConfig saves (its parameter3 minutes, as ItemAccView counts them), times the count.</summary>
        private static int ItemSeconds(Item item)
        {
            ItemConfig cfg = item == null ? null : ArmyTables.GetConfig<ItemConfig>(item.item_id);
            return cfg == null ? 0 : cfg.parameter3 * 60 * Math.Max(1, item.item_num);
        }

        /// <summary>Takes the items used from the stored items; the answer's cost, or null (nothing taken) when fewer are held.</summary>
        private ResourceData PayItem(Item item)
        {
            ResourceData data = new ResourceData();
            if (item == null) return data;
            if (HeldItem(item.item_id) < item.item_num) return null;
            foreach (JsonNode held in StateList("items"))
            {
                if ((int)held["item_id"] == item.item_id) held["item_num"] = (int)held["item_num"] - item.item_num;
            }
            data.items.Add(new Item { item_id = item.item_id, item_num = item.item_num });
            return data;
        }

        // ---------------------------------------------------------------- training (J033-J035)

        /// <summary>The ArmyConfig row of the level an army kind has reached (the client's CurrentArmyCfg).</summary>
        private ArmyConfig ArmyRow(int armyType)
        {
            return ArmyTables.GetConfig<ArmyConfig>(armyType * 1000 + (ArmyLevels()[armyType.ToString()]?.GetValue<int>() ?? 1));
        }

        private JsonObject TrainingJob(int bid)
        {
            foreach (JsonNode t in StateList("training"))
            {
                if ((int)t["bid"] == bid) return t.AsObject();
            }
            return null;
        }

        /// <summary>
        /// 1401: the cost of train_num soldiers (ArmyConfig trainCost, by eProperty) is paid; type 2 keeps a
        /// job of trainTime a soldier (TrainTime: by the camp's workers) under "training", type 1 pays diamonds
        /// for the time and the resources (MathUtil.ImmediatelyComplete) and adds the soldiers at once.
        /// </summary>
        [Reply(1401)]
        private object Train(short id, byte[] body)
        {
            Training req = Read<Training>(body);
            TrainingRes res = new TrainingRes
            {
                result = new Result(), train_type = req.train_type, soldier_type = req.soldier_type, train_num = (int)req.train_num,
                bid = req.bid, oper = req.oper,
            };
            ArmyConfig cfg = ArmyRow(req.soldier_type);
            if (cfg == null || req.train_num == 0 || TrainingJob(req.bid) != null)
            {
                res.result.no = cfg == null || req.train_num == 0 ? NoSuchEntry : WorkUnderWay;
                return res;
            }
            Dictionary<int, long> cost = new Dictionary<int, long>();
            foreach (KeyValuePair<string, List<int>> kv in cfg.trainCost) cost[int.Parse(kv.Key)] = (long)kv.Value[2] * req.train_num;
            int need = TrainTime(req.bid, cfg.trainTime * (int)req.train_num);
            if (req.train_type == 1)
            {
                Dictionary<eProperty, int> asDiamonds = new Dictionary<eProperty, int>();
                foreach (KeyValuePair<int, long> kv in cost) asDiamonds[(eProperty)kv.Key] = (int)kv.Value;
                cost = new Dictionary<int, long> { [(int)eProperty.Currency] = MathUtil.ImmediatelyComplete(need, asDiamonds) };
            }
            foreach (KeyValuePair<int, long> kv in cost)
            {
                if (Have(kv.Key) < kv.Value)
                {
                    res.result.no = Lack(kv.Key);
                    return res;
                }
            }
            res.cost = Pay(cost);
            if (req.train_type == 1)
            {
                AddSoldiers(req.soldier_type, (int)req.train_num);
                return res;
            }
            int now = Now();
            StateList("training").Add(new JsonObject
            {
                ["bid"] = req.bid, ["soldier_type"] = req.soldier_type, ["num"] = (int)req.train_num,
                ["begintime"] = now, ["endtime"] = now + need, ["needtime"] = need,
                ["cost"] = new JsonObject { ["1"] = cost.GetValueOrDefault(1), ["2"] = cost.GetValueOrDefault(2), ["3"] = cost.GetValueOrDefault(3), ["4"] = cost.GetValueOrDefault(4) },
            });
            res.begintime = now;
            res.endtime = now + need;
            res.needtime = need;
            res.last_time = now + need;
            PushWhenTrained(req.bid, now + need);
            return res;
        }

        /// <summary>
        /// A training's seconds as the camp's view shows them (TrainSoldierView.RefreshTrainTime): each of the
        /// camp's workers past the first takes 1/(mainFarmerMax x TrainingParam) off, a camp without any adds as much.
        /// </summary>
        private int TrainTime(int bid, int seconds)
        {
            int area = 0;
            foreach (JsonNode p in Plots()) if ((int)p["buildingID"] == bid && area == 0) area = (int)p["areaID"];
            int workers = TeamList().Find(t => t.areaid == area)?.num ?? 0;
            float worker1 = 1f - ((workers - 1) / (WorkerMax(bid, false) * float.Parse(LanguageManager.Instance.GetParameter("TrainingParam"))));
            return (int)Math.Ceiling(seconds * worker1);
        }

        /// <summary>
        /// 1402: acc_type 1 finishes the job for diamonds (a started minute each), 2 takes the item's
        /// minutes off; last_time is what is left.
        /// </summary>
        [Reply(1402)]
        private object AccTrain(short id, byte[] body)
        {
            AccTraining req = Read<AccTraining>(body);
            AccTrainingRes res = new AccTrainingRes { result = new Result(), acc_type = req.acc_type, bid = req.bid };
            JsonObject job = TrainingJob(req.bid);
            int now = Now();
            int left = job == null ? 0 : (int)job["endtime"] - now;
            if (left <= 0)
            {
                res.result.no = 1;
                return res;
            }
            if (req.acc_type == 1)
            {
                int diamonds = MathUtil.QuickTimeToDiamond(left, left);
                if (Have((int)eProperty.Currency) < diamonds)
                {
                    res.result.no = 2;
                    return res;
                }
                res.cost = Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = diamonds });
                left = 0;
            }
            else
            {
                res.cost = PayItem(req.item);
                if (res.cost == null)
                {
                    res.result.no = LackItems;
                    return res;
                }
                left = Math.Max(0, left - ItemSeconds(req.item));
            }
            job["endtime"] = now + left;
            if (left > 0) PushWhenTrained(req.bid, now + left);
            res.begintime = (int)job["begintime"];
            res.endtime = now + left;
            res.needtime = (int)job["needtime"];
            res.last_time = left;
            return res;
        }

        private readonly List<System.Threading.Timer> trainTimers = new List<System.Threading.Timer>();

        /// <summary>1405 on the open connections once the account's job of the building has reached its end time.</summary>
        private void PushWhenTrained(int bid, int end)
        {
            JsonObject account = state;
            trainTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    foreach (JsonNode job in account["training"] as JsonArray ?? new JsonArray())
                    {
                        if ((int)job["bid"] != bid || (int)job["endtime"] > Now()) continue;
                        PushAll(1405, new CompleteTrainPush
                        {
                            result = new Result(), bid = bid, armyType = (int)job["soldier_type"], armyNum = (int)job["num"],
                        });
                    }
                }
            }, null, Math.Max(0, end - Now()) * 1000L + 200, System.Threading.Timeout.Infinite));
        }

        /// <summary>1403: the job goes and its cost comes back (add).</summary>
        [Reply(1403)]
        private object CancelTrain(short id, byte[] body)
        {
            CancelTraining req = Read<CancelTraining>(body);
            CancelTrainingRes res = new CancelTrainingRes { result = new Result(), bid = req.bid };
            JsonObject job = TrainingJob(req.bid);
            if (job == null)
            {
                res.result.no = 1;
                return res;
            }
            StateList("training").Remove(job);
            Dictionary<int, long> back = new Dictionary<int, long>();
            foreach (KeyValuePair<string, JsonNode> kv in job["cost"].AsObject()) back[int.Parse(kv.Key)] = kv.Value.GetValue<long>();
            res.add = Pay(back, 1);
            return res;
        }

        /// <summary>1404: a finished job's soldiers join the account's (soldier, bid).</summary>
        [Reply(1404)]
        private object ReceiveSoldiers(short id, byte[] body)
        {
            RecvSoldier req = Read<RecvSoldier>(body);
            RecvSoldierRes res = new RecvSoldierRes { result = new Result(), bid = req.bid };
            JsonObject job = TrainingJob(req.bid);
            if (job == null || (int)job["endtime"] > Now())
            {
                res.result.no = job == null ? NothingUnderWay : NotReady;
                return res;
            }
            StateList("training").Remove(job);
            int type = (int)job["soldier_type"];
            int num = (int)job["num"];
            res.current = AddSoldiers(type, num);
            res.soldier = new Soldier { soldier_id = type, soldier_num = num };
            return res;
        }

        /// <summary>1410: the soldiers the account holds.</summary>
        [Reply(1410)]
        private object SoldierInfo(short id, byte[] body)
        {
            SoldireInfoRes res = new SoldireInfoRes { result = new Result() };
            Fill(res, new JsonObject { ["soldier"] = Copy(StateList("soldiers")) });
            return res;
        }

        // ---------------------------------------------------------------- troops (J036, J037)

        /// <summary>1412: the soldiers named leave the account (never below none).</summary>
        [Reply(1412)]
        private object Disband(short id, byte[] body)
        {
            UserDisbandSoldierRes res = new UserDisbandSoldierRes { result = new Result() };
            foreach (Soldier s in Read<UserDisbandSoldierReq>(body).soldiers)
            {
                int held = AddSoldiers(s.soldier_id, 0);
                AddSoldiers(s.soldier_id, -Math.Min(held, s.soldier_num));
            }
            return res;
        }

        /// <summary>
        /// 1408: the account's soldiers: idle, among them its siege weapons (soldier ids above 300, as
        /// TroopDetailsView sorts them, idle or marching), those in the hospital and those on its "marches" (each march
        /// where it goes, what it does as TroopDetailsItem reads its type, its soldiers), and the march
        /// queues (one, or "march_all").
        /// </summary>
        [Reply(1408)]
        private object ArmyStatus(short id, byte[] body)
        {
            int idle = 0, machines = 0;
            foreach (JsonNode s in StateList("soldiers"))
            {
                idle += (int)s["soldier_num"];
                if ((int)s["soldier_id"] > 300) machines += (int)s["soldier_num"];
            }
            int damaged = 0;
            Heal();
            foreach (JsonNode s in StateList("wounded")) damaged += (int)s["soldier_num"];
            foreach (JsonNode s in StateList("healed")) damaged += (int)s["soldier_num"];
            int marching = 0, marchingMachines = 0;
            JsonArray marches = new JsonArray();
            foreach (JsonNode m in StateList("marches"))
            {
                JsonArray soldiers = new JsonArray();
                foreach (JsonNode s in m["army"] as JsonArray ?? new JsonArray())
                {
                    soldiers.Add(new JsonObject { ["soldier_id"] = (int)s["armyType"], ["soldier_num"] = (int)s["armyNum"] });
                    marching += (int)s["armyNum"];
                    if ((int)s["armyType"] > 300) marchingMachines += (int)s["armyNum"];
                }
                marches.Add(new JsonObject
                {
                    ["marchid"] = (string)m["gfbID"], ["type"] = TroopState((int)m["eventType"]), ["pos"] = Copy(m["end"]), ["soldier"] = soldiers,
                });
            }
            QueryArmyStatusRes res = new QueryArmyStatusRes { result = new Result() };
            Fill(res, new JsonObject
            {
                ["all"] = idle + damaged + marching, ["idle"] = idle, ["idle_army"] = Copy(StateList("soldiers")), ["damaged"] = damaged,
                ["march_num"] = marches.Count, ["march_all"] = Num("march_all", 1), ["all_soldiers_num"] = idle,
                ["all_machines_num"] = machines + marchingMachines, ["idle_machines_num"] = machines, ["march"] = marches,
            });
            return res;
        }

        /// <summary>
        /// A march's type as TroopDetailsItem reads it: 3 fighting a monster, 5 gathering, 21 reinforcing,
        /// 31 a rally, 66 a transport, 101 any other attack.
        /// </summary>
        private static int TroopState(int eventType)
        {
            switch ((BattleEvent)eventType)
            {
                case BattleEvent.Monster_Go: case BattleEvent.Monster_Back: return 3;
                case BattleEvent.Resource_Go: case BattleEvent.Resource_Back: case BattleEvent.Resource_Collect:
                case BattleEvent.PickResource_Go: case BattleEvent.PickResource_Back: return 5;
                case BattleEvent.ArmyHelp_Go: case BattleEvent.ArmyHelp_Back: case BattleEvent.ArmyHelp: return 21;
                case BattleEvent.ArmyMass: case BattleEvent.ArmyMass_Go: case BattleEvent.ArmyMass_Join_Go: case BattleEvent.ArmyMass_Join_Back:
                case BattleEvent.ArmyMass_Battle_Back: return 31;
                case BattleEvent.RESOURCE_TRANSPORT_GO: case BattleEvent.RESOURCE_TRANSPORT_BACK: case BattleEvent.Market_Go: return 66;
                default: return 101;
            }
        }

        /// <summary>The troop sets (formations) kept under "formations": {seq, soldier}.</summary>
        [Reply(1406, 1407)]
        private object Formations(short id, byte[] body)
        {
            JsonArray formations = StateList("formations");
            if (id == 1407)
            {
                QueryFormationRes list = new QueryFormationRes { result = new Result() };
                Fill(list, new JsonObject { ["army"] = Copy(formations) });
                return list;
            }
            SetFormation req = Read<SetFormation>(body);
            JsonArray soldiers = new JsonArray();
            foreach (Soldier s in req.soldier)
            {
                if (s.soldier_num > 0) soldiers.Add(new JsonObject { ["soldier_id"] = s.soldier_id, ["soldier_num"] = s.soldier_num });
            }
            for (int i = formations.Count - 1; i >= 0; i--)
            {
                if ((int)formations[i]["seq"] == req.seq) formations.RemoveAt(i);
            }
            formations.Add(new JsonObject { ["seq"] = req.seq, ["soldier"] = Copy(soldiers) });
            SetFormationRes res = new SetFormationRes { result = new Result(), seq = req.seq };
            Fill(res, new JsonObject { ["soldier"] = soldiers });
            return res;
        }

        // ---------------------------------------------------------------- hospital (J039)

        // The hospital keeps "wounded" (Soldier list), "healed" (healed, not yet collected), "cure_times"
        // ({soldier_id, times}) and "healing" {type, since}: it heals one soldier of type every
        // trainTime seconds (ArmyConfig), the kind chosen first (1906), else the lowest kind wounded.

        private JsonObject Healing()
        {
            if (!(state["healing"] is JsonObject healing)) state["healing"] = healing = new JsonObject { ["type"] = 0, ["since"] = Now() };
            return healing;
        }

        private int HealSeconds(int type)
        {
            ArmyConfig cfg = ArmyRow(type);
            return cfg == null ? 0 : Math.Max(1, cfg.trainTime);
        }

        /// <summary>The soldiers of a kind in one of the hospital lists, changed by add (kinds at 0 leave the list).</summary>
        private int HospitalCount(string list, int type, int add = 0)
        {
            JsonArray soldiers = StateList(list);
            foreach (JsonNode s in soldiers)
            {
                if ((int)s["soldier_id"] != type) continue;
                int num = (int)s["soldier_num"] + add;
                if (num <= 0) soldiers.Remove(s);
                else s["soldier_num"] = num;
                return Math.Max(0, num);
            }
            if (add > 0) soldiers.Add(new JsonObject { ["soldier_id"] = type, ["soldier_num"] = add });
            return Math.Max(0, add);
        }

        /// <summary>The soldiers healed since the last look move from "wounded" to "healed".</summary>
        private void Heal()
        {
            JsonObject healing = Healing();
            int now = Now();
            while (true)
            {
                int type = (int)healing["type"];
                if (type == 0 || HospitalCount("wounded", type) == 0)
                {
                    type = 0;
                    foreach (JsonNode w in StateList("wounded")) if (type == 0 || (int)w["soldier_id"] < type) type = (int)w["soldier_id"];
                    healing["type"] = type;
                    healing["since"] = Math.Max((int)healing["since"], now - 1);
                    if (type == 0) return;
                }
                int each = HealSeconds(type);
                int done = Math.Min(((now - (int)healing["since"]) / each), HospitalCount("wounded", type));
                if (done <= 0) return;
                HospitalCount("wounded", type, -done);
                HospitalCount("healed", type, done);
                healing["since"] = (int)healing["since"] + done * each;
            }
        }

        private int CureTimes(int type)
        {
            foreach (JsonNode t in StateList("cure_times")) if ((int)t["soldier_id"] == type) return (int)t["times"];
            return 0;
        }

        /// <summary>The gold to heal num of a kind at once, as HospitalDatabase.CureArmyCost reckons it.</summary>
        private long CureGold(int type, int num)
        {
            ArmyConfig cfg = ArmyRow(type);
            if (cfg == null) return 0;
            int per = Math.Min(1 + CureTimes(type), int.Parse(LanguageManager.Instance.GetParameter("HospitalTreatParam_1")));
            List<object> divisors = (List<object>)MiniJSON.Json.Deserialize(LanguageManager.Instance.GetParameter("healResParm"));
            return (long)cfg.trainCost["1"][2] * num * per / int.Parse(LanguageManager.Instance.GetParameter("HospitalTreatParam_2")) / (long)divisors[0];
        }

        /// <summary>Heals num of a kind (at most those still wounded) at once: paid in gold, back with the army, counted in cure_times.</summary>
        private int CureNow(int type, int num, ResourceData cost)
        {
            num = Math.Min(num, HospitalCount("wounded", type));
            long gold = CureGold(type, num);
            if (num <= 0 || Have((int)eProperty.Gold) < gold) return 0;
            cost.finance.AddRange(Pay(new Dictionary<int, long> { [(int)eProperty.Gold] = gold }).finance);
            HospitalCount("wounded", type, -num);
            AddSoldiers(type, num);
            bool counted = false;
            foreach (JsonNode t in StateList("cure_times"))
            {
                if ((int)t["soldier_id"] == type) { t["times"] = (int)t["times"] + 1; counted = true; }
            }
            if (!counted) StateList("cure_times").Add(new JsonObject { ["soldier_id"] = type, ["times"] = 1 });
            return num;
        }

        private JsonObject HospitalState()
        {
            Heal();
            JsonObject healing = Healing();
            int type = (int)healing["type"];
            int all = 0;
            foreach (JsonNode w in StateList("wounded")) all += (int)w["soldier_num"] * HealSeconds((int)w["soldier_id"]);
            return new JsonObject
            {
                ["soldiers"] = Copy(StateList("wounded")), ["allSoldiers"] = Copy(StateList("wounded")), ["autocures"] = Copy(StateList("healed")),
                ["autocure"] = new JsonObject { ["soldier_id"] = type, ["last_time"] = type == 0 ? 0 : HealSeconds(type) - (Now() - (int)healing["since"]) },
                ["ctimes"] = Copy(StateList("cure_times")), ["cure_one_need_time"] = type == 0 ? 0 : HealSeconds(type),
                ["all_cured_need_time"] = all,
            };
        }

        private HospitalStatus HospitalStatus()
        {
            HospitalStatus status = new HospitalStatus();
            Fill(status, HospitalState());
            return status;
        }

        /// <summary>1901 the state; 1906 heals the kind asked for first.</summary>
        [Reply(1901, 1906)]
        private object Hospital(short id, byte[] body)
        {
            if (id == 1906)
            {
                Heal();
                int type = Read<HospitalChangeTypeReq>(body).soldierType;
                if (HospitalCount("wounded", type) > 0)
                {
                    Healing()["type"] = type;
                    Healing()["since"] = Now();
                }
                return new HospitalChangeTypeRes { result = new Result(), status = HospitalStatus() };
            }
            return new HospitalRes { result = new Result(), status = HospitalStatus() };
        }

        /// <summary>1902: the wounded of one kind healed at once for gold.</summary>
        [Reply(1902)]
        private object Cure(short id, byte[] body)
        {
            Heal();
            Soldier soldier = Read<CureSoldier>(body).soldier;
            CureSoldierRes res = new CureSoldierRes { result = new Result(), soldier = soldier, cost = new ResourceData() };
            if (soldier == null || (soldier.soldier_num = CureNow(soldier.soldier_id, soldier.soldier_num, res.cost)) == 0)
                res.result.no = soldier == null || HospitalCount("wounded", soldier.soldier_id) == 0 ? NoWounded : Lack((int)eProperty.Gold);
            res.status = HospitalStatus();
            return res;
        }

        /// <summary>1903: all wounded healed at once for gold (nothing when the gold is short).</summary>
        [Reply(1903)]
        private object CureAll(short id, byte[] body)
        {
            Heal();
            CureAllSoldierRes res = new CureAllSoldierRes { result = new Result(), cost = new ResourceData() };
            long gold = 0;
            foreach (JsonNode w in StateList("wounded")) gold += CureGold((int)w["soldier_id"], (int)w["soldier_num"]);
            if (gold > Have((int)eProperty.Gold) || StateList("wounded").Count == 0) res.result.no = StateList("wounded").Count == 0 ? NoWounded : Lack((int)eProperty.Gold);
            foreach (JsonNode w in res.result.no == 0 ? Copy(StateList("wounded")).AsArray() : new JsonArray())
            {
                int type = (int)w["soldier_id"], num = (int)w["soldier_num"];
                CureNow(type, num, res.cost);
                res.soldiers.Add(new Soldier { soldier_id = type, soldier_num = num });
            }
            res.status = HospitalStatus();
            return res;
        }

        /// <summary>1904: the healed soldiers rejoin the army.</summary>
        [Reply(1904)]
        private object DrawCured(short id, byte[] body)
        {
            Heal();
            DrawCureSoldierRes res = new DrawCureSoldierRes { result = new Result() };
            foreach (JsonNode h in StateList("healed"))
            {
                AddSoldiers((int)h["soldier_id"], (int)h["soldier_num"]);
                res.soldiers.Add(new Soldier { soldier_id = (int)h["soldier_id"], soldier_num = (int)h["soldier_num"] });
            }
            StateList("healed").Clear();
            res.status = HospitalStatus();
            return res;
        }

        // ---------------------------------------------------------------- bolts and the quick shop (J045, J032)

        /// <summary>The arsenal's bolts, "bolts" {current, limit}; the limit is the arsenal row's parameter.</summary>
        private JsonObject Bolts()
        {
            if (!(state["bolts"] is JsonObject bolts)) state["bolts"] = bolts = new JsonObject { ["current"] = 0, ["limit"] = 0 };
            foreach (JsonNode b in StateList("buildings"))
            {
                BuildingConfig cfg = ArmyTables.GetConfig<BuildingConfig>((int)b["buildingID"]);
                if (cfg != null && cfg.buildingType == (int)eBuildingType.Arsenal && cfg.parameter.Count > 0) bolts["limit"] = (int)cfg.parameter[0];
            }
            return bolts;
        }

        // Error code (LanguageConfigEN has its text): the arrow towers hold all their bolts.
        private const int BoltsFull = 1801001;

        /// <summary>1801: the missing bolts, ArmyConfig 206's gold each, fill the arsenal.</summary>
        [Reply(1801)]
        private object AddBolts(short id, byte[] body)
        {
            JsonObject bolts = Bolts();
            int lack = Math.Max(0, (int)bolts["limit"] - (int)bolts["current"]);
            long gold = (long)lack * ArmyRow((int)eArmyType.Arrow).trainCost["1"][2];
            AddBoltRes res = new AddBoltRes { result = new Result() };
            if (lack == 0 || Have((int)eProperty.Gold) < gold)
            {
                res.result.no = lack == 0 ? BoltsFull : Lack((int)eProperty.Gold);
                return res;
            }
            res.cost = Pay(new Dictionary<int, long> { [(int)eProperty.Gold] = gold });
            bolts["current"] = (int)bolts["limit"];
            res.bolt = new BoltStatus { current = (int)bolts["current"], limit = (int)bolts["limit"] };
            return res;
        }

        /// <summary>
        /// 5001: num of a ShopQuickConfig row (shopid) for its diamonds (expend), used at once: a resource
        /// pack (ItemConfig parameter1 the eProperty, parameter4 the amount) is added, a VIP or protection
        /// item takes effect (UseEffect); an item with nothing of that (parameter1 0: the wheel ticket, the
        /// lucky coin) is kept, the row's num of it each.
        /// </summary>
        [Reply(5001)]
        private object QuickBuy(short id, byte[] body)
        {
            ShopQuickBuyReq req = Read<ShopQuickBuyReq>(body);
            ShopQuickBuyRes res = new ShopQuickBuyRes { result = new Result() };
            ShopQuickConfig quick = ArmyTables.GetConfig<ShopQuickConfig>(req.shopid);
            ItemConfig item = quick == null ? null : ArmyTables.GetConfig<ItemConfig>(quick.item);
            int num = Math.Max(1, req.num);
            if (item == null || Have((int)eProperty.Currency) < (long)quick.expend * num)
            {
                res.result.no = item == null ? NoSuchEntry : LackDiamonds;
                return res;
            }
            res.cost = Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = (long)quick.expend * num });
            res.add = Pay(new Dictionary<int, long> { [item.parameter1] = (long)item.parameter4 * num }, 1);
            if (item.parameter1 == 0)
            {
                JsonObject kept = new JsonObject { ["items"] = new JsonArray(ItemEntry(item.id, quick.num * num)) };
                Change(kept, true);
                Fill(res.add, kept);
            }
            if (UseEffect(item, num).protect)
            {
                (int att, int spy, int _) = TimesLeft();
                JsonObject protect = EventObject(state, "protect");
                Push(4101, new ProtectInfoRes { createTime = (int?)protect["createTime"] ?? 0, isProtectNew = (bool?)protect["isProtectNew"] ?? false, attTime = att, spyTime = spy });
            }
            return res;
        }

        // ---------------------------------------------------------------- guards (J038)

        // "guards": the soldiers in the imperial guard legion (Soldier list), at most "guard_limit" in all.

        /// <summary>8930: the legion (its limit follows as the 8933 push).</summary>
        [Reply(8930)]
        private object GuardLegion(short id, byte[] body)
        {
            PushTrainLegionInfo push = new PushTrainLegionInfo { result = new Result() };
            push.legionInfo.Add(new LegionInfo { soldierMaxLimit = Num("guard_limit", 0) });
            Push(8933, push);
            return new TrainLegionInfoRes { result = new Result() };
        }

        /// <summary>
        /// 8931: each kind's guards become the number asked for, taken from or given back to the idle
        /// soldiers; change is the idle count of each kind after it. Refused with 2502001 where a kind has not
        /// that many idle, 8931002 where all of them are more than the legion takes.
        /// </summary>
        [Reply(8931)]
        private object SetGuards(short id, byte[] body)
        {
            SetTrainLegionSoldiersReq req = Read<SetTrainLegionSoldiersReq>(body);
            SetTrainLegionSoldiersRes res = new SetTrainLegionSoldiersRes { result = new Result() };
            int total = 0;
            foreach (BattleSoldier s in req.soldiers)
            {
                int guards = HospitalCount("guards", s.armyType);
                if (s.armyNum < 0 || s.armyNum - guards > AddSoldiers(s.armyType, 0)) res.result.no = 2502001;
                total += s.armyNum;
            }
            if (total > Num("guard_limit", 0)) res.result.no = 8931002;
            if (res.result.no != 0) return res;
            foreach (BattleSoldier s in req.soldiers)
            {
                int delta = s.armyNum - HospitalCount("guards", s.armyType);
                HospitalCount("guards", s.armyType, delta);
                res.change.Add(new Soldier { soldier_id = s.armyType, soldier_num = AddSoldiers(s.armyType, -delta) });
            }
            return res;
        }

        /// <summary>8932: the legion's auto-fill switch, kept as "guard_auto".</summary>
        [Reply(8932)]
        private object GuardAuto(short id, byte[] body)
        {
            state["guard_auto"] = Read<SetTrainLegionSateReq>(body).value;
            return new SetTrainLegionSateRes { result = new Result() };
        }

        /// <summary>1413: type 0 and 1 the idle soldiers (1: those the wall may take), 2 the guards of each kind and the legion's limit.</summary>
        [Reply(1413)]
        private object SoldierNumbers(short id, byte[] body)
        {
            SoldireNumReq req = Read<SoldireNumReq>(body);
            SoldireNumRes res = new SoldireNumRes { result = new Result(), reqtype = req.reqtype };
            string list = req.reqtype == 2 ? "guards" : "soldiers";
            Fill(res, new JsonObject { ["soldiers"] = Copy(StateList(list)) });
            foreach (JsonNode s in StateList(list)) res.soldierNum += (int)s["soldier_num"];
            if (req.reqtype == 2)
            {
                // Every kind the city holds, with none guarding where the legion has none of it.
                foreach (JsonNode s in StateList("soldiers"))
                {
                    if (HospitalCount("guards", (int)s["soldier_id"]) == 0) res.soldiers.Add(new Soldier { soldier_id = (int)s["soldier_id"] });
                }
            }
            res.limit = req.reqtype == 2 ? Num("guard_limit", 0) : 0;
            return res;
        }

        // ---------------------------------------------------------------- the wall (J044)

        // "wall_soldiers": the soldiers stationed on the wall, at most the wall row's parameter[2];
        // "wall": its {curhp, maxhp, endtime, breaktime}.

        private int WallCapacity()
        {
            foreach (JsonNode b in StateList("buildings"))
            {
                BuildingConfig cfg = ArmyTables.GetConfig<BuildingConfig>((int)b["buildingID"]);
                if (cfg != null && cfg.buildingType == (int)eBuildingType.Wall && cfg.parameter.Count > 2) return (int)cfg.parameter[2];
            }
            return 0;
        }

        /// <summary>8701: the wall's soldiers and state.</summary>
        [Reply(8701)]
        private object WallSoldiers(short id, byte[] body)
        {
            UserWallSoldierInfoRes res = new UserWallSoldierInfoRes { result = new Result() };
            JsonObject wall = state["wall"] as JsonObject ?? new JsonObject();
            Fill(res, new JsonObject { ["soldiers"] = Copy(StateList("wall_soldiers")), ["wallinfo"] = Copy(wall), ["curhp"] = Copy(wall["curhp"]) });
            return res;
        }

        /// <summary>8702: each kind's soldiers on the wall become the number asked for, from or back to the idle ones.</summary>
        [Reply(8702)]
        private object StationOnWall(short id, byte[] body)
        {
            UserWallSoldierChangeReq req = Read<UserWallSoldierChangeReq>(body);
            UserWallSoldierChangeRes res = new UserWallSoldierChangeRes { result = new Result() };
            int total = 0;
            foreach (Soldier s in req.soldiers)
            {
                if (s.soldier_num < 0 || s.soldier_num - HospitalCount("wall_soldiers", s.soldier_id) > AddSoldiers(s.soldier_id, 0)) res.result.no = 1;
                total += s.soldier_num;
            }
            if (total > WallCapacity()) res.result.no = 2;
            if (res.result.no != 0) return res;
            foreach (Soldier s in req.soldiers)
            {
                int delta = s.soldier_num - HospitalCount("wall_soldiers", s.soldier_id);
                HospitalCount("wall_soldiers", s.soldier_id, delta);
                res.change.Add(new Soldier { soldier_id = s.soldier_id, soldier_num = AddSoldiers(s.soldier_id, -delta) });
            }
            Fill(res, new JsonObject { ["soldiers"] = Copy(StateList("wall_soldiers")) });
            return res;
        }

        // ---------------------------------------------------------------- research (J042, J043)

        // "army_levels": army type -> the level reached (1 when missing); "army_tech_up": the army research
        // running, "wall_tech_up" the wall one, each {id (the ArmyConfig / WallTechConfig row researched),
        // begintime, endtime, needtime, cost (eProperty type -> amount paid)}; "wall_techs": the wall
        // technologies held (OneBuildTech: techType, techID).

        /// <summary>Whether the laboratory researches (an army level, a wall technology or a lord skill).</summary>
        private bool Researching()
        {
            return state["army_tech_up"] != null || state["wall_tech_up"] != null || state["skill_up"] != null;
        }

        /// <summary>
        /// Why a research cannot start: its highest level reached (top), the laboratory researching, or its
        /// price short (oper 1 the diamonds, else the first of cost's resources).
        /// </summary>
        private int ResearchRefusal(bool top, int oper, Dictionary<int, long> cost)
        {
            return top ? MaxLevel : Researching() ? ResearchBusy : oper == 1 ? LackDiamonds : Short(cost);
        }

        /// <summary>
        /// The price of a research of time seconds and these resources (eProperty type -> amount): oper 2 the
        /// resources, oper 1 diamonds for the time and the resources (MathUtil.ImmediatelyComplete); null
        /// when the account cannot pay it.
        /// </summary>
        private Dictionary<int, long> ResearchPrice(int oper, int time, Dictionary<int, long> cost)
        {
            if (oper == 1)
            {
                Dictionary<eProperty, int> asDiamonds = new Dictionary<eProperty, int>();
                foreach (KeyValuePair<int, long> kv in cost) asDiamonds[(eProperty)kv.Key] = (int)kv.Value;
                cost = new Dictionary<int, long> { [(int)eProperty.Currency] = MathUtil.ImmediatelyComplete(time, asDiamonds) };
            }
            foreach (KeyValuePair<int, long> kv in cost)
            {
                if (Have(kv.Key) < kv.Value) return null;
            }
            return cost;
        }

        /// <summary>The research of row id starts under key: its price is paid (the answer's cost) and kept with its times.</summary>
        private ResourceData StartResearch(string key, int id, int time, Dictionary<int, long> price)
        {
            int start = Now();
            JsonObject paid = new JsonObject();
            foreach (KeyValuePair<int, long> kv in price) paid[kv.Key.ToString()] = kv.Value;
            state[key] = new JsonObject { ["id"] = id, ["begintime"] = start, ["endtime"] = start + time, ["needtime"] = time, ["cost"] = paid };
            return Pay(price);
        }

        /// <summary>
        /// The research running under key is shortened by the item's minutes (oper 2) or finished at once
        /// (oper 1), free in its last FreeFinishSeconds, else for diamonds; no is the refusal. Once it is
        /// done, finish's message goes out as done, else at its new end. The research (its new end) is returned.
        /// </summary>
        private JsonObject SpeedUpResearch(string key, int oper, Item item, short done, Func<object> finish, out ResourceData cost, out int no)
        {
            JsonObject up = state[key] as JsonObject;
            int now = Now();
            int left = up == null ? 0 : Math.Max(0, (int)up["endtime"] - now);
            int price = left <= FreeFinishSeconds ? 0 : MathUtil.QuickTimeToDiamond(left, left);
            bool useItem = oper == 2 && item != null && HeldItem(item.item_id) >= item.item_num;
            cost = null;
            no = left <= 0 ? NothingUnderWay : (oper == 2 ? useItem : Have((int)eProperty.Currency) >= price) ? 0 : oper == 2 ? LackItems : LackDiamonds;
            if (no != 0) return null;
            cost = useItem ? PayItem(item) : Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = price });
            up["endtime"] = now + (useItem ? Math.Max(0, left - ItemSeconds(item)) : 0);
            if ((int)up["endtime"] == now) Push(done, finish());
            else PushWhenResearchDone(key, done, finish);
            return up;
        }

        /// <summary>The research running under key stops and half its price comes back (the answer's add); null when none runs.</summary>
        private ResourceData CancelResearch(string key)
        {
            if (!(state[key] is JsonObject up)) return null;
            state.Remove(key);
            Dictionary<int, long> back = new Dictionary<int, long>();
            foreach (KeyValuePair<string, JsonNode> kv in up["cost"].AsObject()) back[int.Parse(kv.Key)] = kv.Value.GetValue<long>() / 2;
            return Pay(back, 1);
        }

        /// <summary>
        /// At the end of the research running under key, if it still runs with that end, finish's message goes
        /// out as done on the account's last connection (a login since the start has a new one).
        /// </summary>
        private void PushWhenResearchDone(string key, short done, Func<object> finish)
        {
            Connection owner = current;
            int end = (int)state[key]["endtime"];
            trainTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    lock (connections) current = connections.FindLast(c => c.Account == owner.Account) ?? owner;
                    if ((int?)state[key]?["endtime"] == end) PushTo(current, done, finish());
                    current = null;
                }
            }, null, Math.Max(0, end - Now()) * 1000L, System.Threading.Timeout.Infinite));
        }

        private JsonObject ArmyLevels()
        {
            if (!(state["army_levels"] is JsonObject levels)) state["army_levels"] = levels = new JsonObject();
            return levels;
        }

        /// <summary>
        /// 1501: the next level of an army kind (ArmyConfig upgradeTo of the level reached): oper 2 takes
        /// its upgradeTime (ArmyConfig holds no resources for it), kept under "army_tech_up" until 1504;
        /// oper 1 pays diamonds for the time and the level is reached at once. Refused while the
        /// laboratory researches.
        /// </summary>
        [Reply(1501)]
        private object ResearchArmy(short id, byte[] body)
        {
            TechnologyUp req = Read<TechnologyUp>(body);
            TechnologyUpRes res = new TechnologyUpRes { result = new Result(), oper = req.oper, armyType = req.armyType, ctl = req.ctl };
            ArmyConfig now = ArmyRow(req.armyType);
            ArmyConfig next = now == null ? null : ArmyTables.GetConfig<ArmyConfig>(now.upgradeTo);
            Dictionary<int, long> price = next == null ? null : ResearchPrice(req.oper, next.upgradeTime, new Dictionary<int, long>());
            if (next == null || Researching() || price == null)
            {
                res.result.no = ResearchRefusal(next == null, req.oper, new Dictionary<int, long>());
                return res;
            }
            res.armyID = next.id;
            res.cost = StartResearch("army_tech_up", next.id, next.upgradeTime, price);
            JsonObject up = (JsonObject)state["army_tech_up"];
            if (req.oper == 1)
            {
                FinishArmyTech();
                return res;
            }
            res.begintime = (int)up["begintime"];
            res.endtime = (int)up["endtime"];
            res.needtime = next.upgradeTime;
            res.last_time = next.upgradeTime;
            PushWhenResearchDone("army_tech_up", 1504, FinishArmyTech);
            return res;
        }

        /// <summary>1502: the running army research is sped up (SpeedUpResearch); 1504 follows once it is done.</summary>
        [Reply(1502)]
        private object SpeedUpArmyTech(short id, byte[] body)
        {
            AccTechnologyUp req = Read<AccTechnologyUp>(body);
            AccTechnologyUpRes res = new AccTechnologyUpRes { result = new Result(), oper = req.oper };
            JsonObject up = SpeedUpResearch("army_tech_up", req.oper, req.item, 1504, FinishArmyTech, out ResourceData cost, out int no);
            res.result.no = no;
            if (up == null) return res;
            ArmyConfig tech = ArmyTables.GetConfig<ArmyConfig>((int)up["id"]);
            res.cost = cost;
            res.armyID = tech.id;
            res.armyType = tech.armyType;
            res.last_time = Math.Max(0, (int)up["endtime"] - Now());
            res.begintime = (int)up["begintime"];
            res.endtime = (int)up["endtime"];
            res.needtime = (int)up["needtime"];
            return res;
        }

        /// <summary>1503: the running army research stops and half its price comes back.</summary>
        [Reply(1503)]
        private object CancelArmyTech(short id, byte[] body)
        {
            CancelUpdateRes res = new CancelUpdateRes { result = new Result() };
            res.add = CancelResearch("army_tech_up");
            if (res.add == null) res.result.no = NothingUnderWay;
            return res;
        }

        /// <summary>The running army research is done: "army_levels" keeps the new level; the 1504 that tells the client.</summary>
        private CompleteTechUpRes FinishArmyTech()
        {
            ArmyConfig done = ArmyTables.GetConfig<ArmyConfig>((int)state["army_tech_up"]["id"]);
            ArmyLevels()[done.armyType.ToString()] = done.level;
            state.Remove("army_tech_up");
            CompleteTechUpRes push = new CompleteTechUpRes { result = new Result(), armyType = done.armyType, armyID = done.id };
            Fill(push, LordValues());
            return push;
        }

        /// <summary>8711: the wall technologies held.</summary>
        [Reply(8711)]
        private object WallTechs(short id, byte[] body)
        {
            UserBuildTechInfoRes res = new UserBuildTechInfoRes { result = new Result() };
            Fill(res, new JsonObject { ["oneSkillInfo"] = Copy(StateList("wall_techs")) });
            return res;
        }

        /// <summary>
        /// 8712: the next level of a wall technology (WallTechConfig nextLevel of the level held): oper 2
        /// pays its gold, wood, stone and iron and takes its time; oper 1 pays diamonds for the time and
        /// the resources (MathUtil.ImmediatelyComplete) and the level is reached at once. Refused while
        /// the laboratory researches.
        /// </summary>
        [Reply(8712)]
        private object ResearchWall(short id, byte[] body)
        {
            UserBuildTechUpgradeReq req = Read<UserBuildTechUpgradeReq>(body);
            UserBuildTechUpgradeRes res = new UserBuildTechUpgradeRes { result = new Result(), oper = req.oper };
            WallTechConfig now = null;
            foreach (JsonNode tech in StateList("wall_techs"))
            {
                if ((int)tech["techType"] == req.type) now = ArmyTables.GetConfig<WallTechConfig>((int)tech["techID"]);
            }
            WallTechConfig next = now == null ? null : ArmyTables.GetConfig<WallTechConfig>(now.nextLevel);
            Dictionary<int, long> cost = next == null ? null : new Dictionary<int, long>
            {
                [(int)eProperty.Gold] = next.gold, [(int)eProperty.Wood] = next.wood, [(int)eProperty.Stone] = next.stone, [(int)eProperty.IronOre] = next.iron,
            };
            Dictionary<int, long> price = next == null ? null : ResearchPrice(req.oper, next.time, cost);
            if (price == null || Researching())
            {
                res.result.no = ResearchRefusal(next == null, req.oper, cost);
                return res;
            }
            Fill(res, LordValues());
            res.cost = StartResearch("wall_tech_up", next.id, next.time, price);
            res.techID = next.id;
            JsonObject up = (JsonObject)state["wall_tech_up"];
            if (req.oper == 1)
            {
                FinishWallTech();
                Fill(res, LordValues());
                return res;
            }
            res.begintime = (int)up["begintime"];
            res.endtime = (int)up["endtime"];
            res.needtime = next.time;
            PushWhenResearchDone("wall_tech_up", 8715, FinishWallTech);
            return res;
        }

        /// <summary>8713: the running wall research is sped up (SpeedUpResearch); 8715 follows once it is done.</summary>
        [Reply(8713)]
        private object SpeedUpWallTech(short id, byte[] body)
        {
            UserBuildTechUpgradeSpeedReq req = Read<UserBuildTechUpgradeSpeedReq>(body);
            UserBuildTechUpgradeSpeedRes res = new UserBuildTechUpgradeSpeedRes { result = new Result(), oper = req.oper };
            JsonObject up = SpeedUpResearch("wall_tech_up", req.oper, req.item, 8715, FinishWallTech, out ResourceData cost, out int no);
            res.result.no = no;
            if (up == null) return res;
            res.cost = cost;
            res.techID = (int)up["id"];
            res.battle = Num("power", 0);
            res.last_time = Math.Max(0, (int)up["endtime"] - Now());
            res.begintime = (int)up["begintime"];
            res.endtime = (int)up["endtime"];
            res.needtime = (int)up["needtime"];
            return res;
        }

        /// <summary>8714: the running wall research stops and half its resources come back.</summary>
        [Reply(8714)]
        private object CancelWallTech(short id, byte[] body)
        {
            UserBuildTechCancelUpdateRes res = new UserBuildTechCancelUpdateRes { result = new Result() };
            res.add = CancelResearch("wall_tech_up");
            if (res.add == null) res.result.no = NothingUnderWay;
            return res;
        }

        /// <summary>The running wall research is done: its technology takes the new level; the 8715 that tells the client.</summary>
        private UserBuildTechCompleteRes FinishWallTech()
        {
            JsonObject up = (JsonObject)state["wall_tech_up"];
            WallTechConfig done = ArmyTables.GetConfig<WallTechConfig>((int)up["id"]);
            foreach (JsonNode tech in StateList("wall_techs"))
            {
                if ((int)tech["techType"] == done.type) tech["techID"] = done.id;
            }
            state.Remove("wall_tech_up");
            state["exp"] = Num("exp", 0) + done.exp;
            state["power"] = Num("power", 0) + done.fightValue;
            LevelUp();
            UserBuildTechCompleteRes push = new UserBuildTechCompleteRes { result = new Result(), techID = done.id };
            Fill(push, LordValues());
            return push;
        }

        // ---------------------------------------------------------------- alliance help (J031)

        private static readonly string[] HelpLists = { "a_build_helps", "a_tech_helps", "a_skill_helps", "a_build_tech_helps" };

        /// <summary>2030: the job (help_id, help_type 1..4) joins the kept "helps" lists, which the answer carries.</summary>
        [Reply(2030)]
        private object AskAllianceHelp(short id, byte[] body)
        {
            SendAllianceHelpRequest req = Read<SendAllianceHelpRequest>(body);
            SendAllianceHelpResponse res = new SendAllianceHelpResponse { result = new Result() };
            if (!(state["helps"] is JsonObject helps)) state["helps"] = helps = new JsonObject();
            if (state["alliance"] == null || req.help_type < 1 || req.help_type > HelpLists.Length)
            {
                res.result.no = state["alliance"] == null ? NotInAlliance : NoSuchEntry;
                return res;
            }
            if (!(helps[HelpLists[req.help_type - 1]] is JsonArray list)) helps[HelpLists[req.help_type - 1]] = list = new JsonArray();
            list.Add(new JsonObject { ["buildid"] = req.help_id });
            Fill(res, Copy(helps).AsObject());
            return res;
        }

        // ---------------------------------------------------------------- hospital notices (J041)

        /// <summary>
        /// The notices of soldiers who died with the hospital full, kept as "hospital_dead"
        /// (HospitalDead field names): 8100 lists them, 8101 marks one read, 8102 removes one.
        /// </summary>
        [Reply(8100, 8101, 8102)]
        private object HospitalNotices(short id, byte[] body)
        {
            JsonArray notices = StateList("hospital_dead");
            if (id == 8100)
            {
                HospDeadMsgRes list = new HospDeadMsgRes { result = new Result() };
                Fill(list, new JsonObject { ["list"] = Copy(notices) });
                return list;
            }
            string notice = Text(id == 8101 ? Read<ReadHospDeadMsgReq>(body).id : Read<DelHospDeadMsgReq>(body).id);
            foreach (JsonNode n in notices)
            {
                if ((string)n["id"] != notice) continue;
                if (id == 8101) n["read"] = 1;
                else { notices.Remove(n); break; }
            }
            return id == 8101 ? null : new DelHospDeadMsgRes { result = new Result(), id = Bytes(notice) };
        }

        // ---------------------------------------------------------------- medical tent (J040)

        /// <summary>
        /// 8870: the tent's mode, kept as the login's madicalTent list; a change costs the
        /// SwitchMadicalTentAttributeCost diamonds unless the tent holds a free change.
        /// </summary>
        [Reply(8870)]
        private object TentMode(short id, byte[] body)
        {
            MadicalTentAttributeTypeReq req = Read<MadicalTentAttributeTypeReq>(body);
            MadicalTentAttributeTypeRes res = new MadicalTentAttributeTypeRes { result = new Result() };
            if (!(state["login"] is JsonObject login)) state["login"] = login = new JsonObject();
            JsonNode held = (login["madicalTent"] as JsonArray)?[0];
            bool free = held != null && (bool)held["isHaveFreeChance"];
            long diamonds = free ? 0 : int.Parse(LanguageManager.Instance.GetParameter("SwitchMadicalTentAttributeCost"));
            if (Have((int)eProperty.Currency) < diamonds)
            {
                res.result.no = LackDiamonds;
                return res;
            }
            res.cost = Pay(new Dictionary<int, long> { [(int)eProperty.Currency] = diamonds });
            JsonObject info = new JsonObject { ["areaID"] = req.areaID, ["attributeType"] = req.type, ["isHaveFreeChance"] = false };
            login["madicalTent"] = new JsonArray(Copy(info));
            Fill(res, new JsonObject { ["info"] = info });
            return res;
        }

        // ---------------------------------------------------------------- siege square (J046)

        // "apparatus": the machines held (MsgApparatusInfo: type 1030x01 for armyType 30x, num);
        // "siege_make": the make job {id (ArmyConfig id), num, begintime, end, need}.

        /// <summary>A finished make job's machines join those held.</summary>
        private void FinishMake()
        {
            if (!(state["siege_make"] is JsonObject job) || (int)job["end"] > Now()) return;
            ArmyConfig cfg = ArmyTables.GetConfig<ArmyConfig>((int)job["id"]);
            int type = 1030001 + (cfg.armyType - 300) * 100;
            JsonArray held = StateList("apparatus");
            JsonNode kind = null;
            foreach (JsonNode a in held) if ((int)a["type"] == type) kind = a;
            if (kind == null) held.Add(kind = new JsonObject { ["type"] = type, ["num"] = 0 });
            kind["num"] = (int)kind["num"] + (int)job["num"];
            state.Remove("siege_make");
        }

        private MsgAllApparatusInfo Apparatus()
        {
            FinishMake();
            FinishStrengthen();
            MsgAllApparatusInfo info = new MsgAllApparatusInfo();
            JsonObject fill = new JsonObject { ["apparatus"] = Copy(StateList("apparatus")) };
            if (state["siege_make"] is JsonObject job) fill["makelist"] = Copy(job);
            if (state["siege_up"] is JsonObject up) fill["uplist"] = Copy(up);
            Fill(info, fill);
            return info;
        }

        /// <summary>8501: the machines held and the job running.</summary>
        [Reply(8501)]
        private object SiegeInfo(short id, byte[] body)
        {
            return new UserApparatusInfoRes { result = new Result(), apparatus = Apparatus() };
        }

        /// <summary>8502: num machines of an ArmyConfig row, its trainCost and trainTime each; one job at a time.</summary>
        [Reply(8502)]
        private object MakeSiege(short id, byte[] body)
        {
            UserMakeApparatusReq req = Read<UserMakeApparatusReq>(body);
            UserMakeApparatusRes res = new UserMakeApparatusRes { result = new Result() };
            FinishMake();
            ArmyConfig cfg = ArmyTables.GetConfig<ArmyConfig>(req.id);
            Dictionary<int, long> cost = SiegeCost(cfg?.trainCost, req.num);
            bool enough = true;
            foreach (KeyValuePair<int, long> kv in cost) enough &= Have(kv.Key) >= kv.Value;
            if (cfg == null || req.num <= 0 || state["siege_make"] != null || !enough)
            {
                res.result.no = cfg == null || req.num <= 0 ? NoSuchEntry : state["siege_make"] != null ? WorkUnderWay : Short(cost);
                return res;
            }
            res.cost = Pay(cost);
            int start = Now();
            int need = cfg.trainTime * req.num;
            state["siege_make"] = new JsonObject { ["id"] = cfg.id, ["num"] = req.num, ["begintime"] = start, ["end"] = start + need, ["need"] = need };
            PushWhenSiegeJobEnds("siege_make", start + need);
            res.apparatus = Apparatus();
            return res;
        }

        /// <summary>The login's trainstatuslist: each kept job with the seconds it has left; the wall and army research running; the army levels reached.</summary>
        private void LoginArmy(JsonObject login)
        {
            JsonArray list = new JsonArray();
            foreach (JsonNode t in StateList("training"))
            {
                list.Add(new JsonObject
                {
                    ["bid"] = Copy(t["bid"]), ["soldier_type"] = Copy(t["soldier_type"]), ["num"] = Copy(t["num"]),
                    ["last"] = Math.Max(0, (int)t["endtime"] - Now()), ["all"] = Copy(t["needtime"]),
                });
            }
            login["trainstatuslist"] = list;
            login["hospital_status"] = HospitalState();
            login["bolt_status"] = Copy(Bolts());
            if (state["wall_tech_up"] is JsonObject up)
            {
                login["build_tech_status"] = new JsonObject { ["upID"] = Copy(up["id"]), ["begintime"] = Copy(up["begintime"]), ["endtime"] = Copy(up["endtime"]), ["needtime"] = Copy(up["needtime"]) };
            }
            if (state["army_tech_up"] is JsonObject army)
            {
                login["tech_status"] = new JsonObject { ["armyID"] = Copy(army["id"]), ["begintime"] = Copy(army["begintime"]), ["endtime"] = Copy(army["endtime"]), ["needtime"] = Copy(army["needtime"]) };
            }
            JsonArray tech = new JsonArray();
            foreach (KeyValuePair<string, JsonNode> kv in ArmyLevels()) tech.Add(new JsonObject { ["armyType"] = int.Parse(kv.Key), ["armyID"] = int.Parse(kv.Key) * 1000 + (int)kv.Value });
            login["tech"] = tech;
            foreach (string help in HelpLists) login[help] = Copy(state["helps"]?[help]) ?? new JsonArray();
        }
    }
}
