// Part of the game server stand-in (not in the repository): the home city's buildings. Building,
// upgrading, cancelling, demolishing and finishing early (1102) with the time and cost of the game's own
// BuildingConfig rows, the end of a job (pushed as 1104 when its time is up, or applied at the next
// login), the mines' stock (1201, 1202 and the login's resources), the plots unlocked (1103), buildings
// moved (1105), the daily tax (3005), the workers (8760-8763) and the main task to build as buildings
// stand (2103). The state keeps: "buildings" (CityArea
// per plot), login.buidwork (the running jobs, UpdateBuilding), "mines" (per plot: since = the time its
// stock was last emptied, boost = the end of its production boost), "tax" (the time the next tax is
// due), "workers" (all) and "worker_teams" (FarmerTeamInfo).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int FreeFinishSeconds = 300;  // PlayerDatabase.freeTime without VIP
        private const int TaxSeconds = 86400;
        private const int BoostSeconds = 86400;  // a production boost lasts a day

        private static readonly Dictionary<int, Dictionary<string, string>> BuildingRows = Table("BuildingConfig");
        private static readonly Dictionary<int, Dictionary<string, string>> ItemRows = Table("ItemConfig");
        private static readonly Dictionary<int, Dictionary<string, string>> GridLimitRows = Table("GridLimitConfig");

        // The job timers (kept so they are not collected before they fire).
        private readonly List<Timer> jobTimers = new List<Timer>();

        /// <summary>A table of the game's data (src/Resources/Config, ConfigManager's format) by id.</summary>
        private static Dictionary<int, Dictionary<string, string>> Table(string name)
        {
            Dictionary<int, Dictionary<string, string>> rows = new Dictionary<int, Dictionary<string, string>>();
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "src", "Resources", "Config", name + ".txt"))) dir = Path.GetDirectoryName(dir);
            if (dir == null) return rows;
            string[] lines = File.ReadAllLines(Path.Combine(dir, "src", "Resources", "Config", name + ".txt"));
            string[] head = lines[0].Split('|');
            for (int i = 2; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('|');
                if (cells.Length < head.Length) continue;
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int c = 0; c < head.Length; c++) row[head[c]] = cells[c];
                rows[int.Parse(cells[0])] = row;
            }
            return rows;
        }

        private static int Cell(Dictionary<string, string> row, string name)
        {
            return row == null ? 0 : int.Parse(row[name], CultureInfo.InvariantCulture);
        }

        private static Dictionary<string, string> BuildingRow(int id)
        {
            BuildingRows.TryGetValue(id, out Dictionary<string, string> row);
            return row;
        }

        /// <summary>The resources a row costs: its buildingExpend entries [1, type, amount].</summary>
        private static List<FinanceInfo> RowCost(Dictionary<string, string> row, string column = "buildingExpend")
        {
            List<FinanceInfo> cost = new List<FinanceInfo>();
            if (row == null) return cost;
            foreach (KeyValuePair<string, JsonNode> kv in JsonNode.Parse(row[column]).AsObject())
            {
                JsonArray e = kv.Value.AsArray();
                if ((int)e[0] == 1) cost.Add(new FinanceInfo { type = (int)e[1], value = (int)e[2] });
            }
            return cost;
        }

        /// <summary>The diamonds that replace a time and resources: a diamond a started minute and one per 100 units.</summary>
        private static int Diamonds(int seconds, List<FinanceInfo> resources)
        {
            int diamonds = seconds > 0 ? (seconds + 59) / 60 : 0;
            foreach (FinanceInfo f in resources) diamonds += (f.value + 99) / 100;
            return diamonds;
        }

        private long Held(int type)
        {
            return state["resources"]?[type.ToString()]?.GetValue<long>() ?? 0;
        }

        private void Change(int type, long by)
        {
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            res[type.ToString()] = Held(type) + by;
        }

        /// <summary>Takes the resources when all are held; false (nothing taken) when one is short.</summary>
        private bool Pay(List<FinanceInfo> cost)
        {
            foreach (FinanceInfo f in cost) if (Held(f.type) < f.value) return false;
            foreach (FinanceInfo f in cost) Change(f.type, -f.value);
            return true;
        }

        /// <summary>The error code (Lack) for the first amount of cost not held; 0 when all are.</summary>
        private int Short(List<FinanceInfo> cost)
        {
            FinanceInfo lacking = cost.Find(f => Held(f.type) < f.value);
            return lacking == null ? 0 : Lack(lacking.type);
        }

        private static ResourceData Finances(List<FinanceInfo> list)
        {
            ResourceData data = new ResourceData();
            data.finance.AddRange(list);
            return data;
        }

        private JsonArray Plots()
        {
            if (!(state["buildings"] is JsonArray plots)) state["buildings"] = plots = new JsonArray();
            return plots;
        }

        private JsonNode Plot(int areaId)
        {
            foreach (JsonNode p in Plots()) if ((int)p["areaID"] == areaId) return p;
            return null;
        }

        private JsonArray Jobs()
        {
            if (!(state["login"] is JsonObject login)) state["login"] = login = new JsonObject();
            if (!(login["buidwork"] is JsonArray works)) login["buidwork"] = works = new JsonArray();
            return works;
        }

        private JsonNode Job(int areaId)
        {
            foreach (JsonNode w in Jobs()) if ((int)w["areaID"] == areaId) return w;
            return null;
        }

        private static T FromJson<T>(JsonNode json) where T : new()
        {
            T message = new T();
            Fill(message, json.AsObject());
            return message;
        }

        /// <summary>Starts a job (status: 1 build, 2 upgrade, 3 demolition) and its end push.</summary>
        private JsonNode StartJob(int areaId, int bid, int status, int seconds, int farmer)
        {
            int now = Now();
            JsonObject job = new JsonObject
            {
                ["areaID"] = areaId, ["bid"] = bid, ["status"] = status, ["begintime"] = now,
                ["endtime"] = now + seconds, ["needtime"] = seconds, ["farmer"] = farmer,
            };
            Jobs().Add(job);
            ScheduleEnd(areaId);
            return job;
        }

        /// <summary>
        /// A build's or upgrade's seconds as the upgrade screen promises them (BuildingLevelUpView.SetTime): the
        /// row's time over 1 + the build speed of the active talents 1080017 and 1080005 and of the worn
        /// equipment (EquipmentNewConfig parameterType 1, "7701", in percent), the crew above buildFarmerMin
        /// taking that many buildFarmerMax-ths off.
        /// </summary>
        private int BuildTime(Dictionary<string, string> row, int farmer)
        {
            float perc = 0f;
            JsonArray talents = state["talents"] as JsonArray ?? new JsonArray();
            foreach (int talent in new[] { 1080017, 1080005 })
            {
                if (talents.Any(t => (int)t["talent"] == talent)) perc += ArmyTables.GetConfig<PlayerTalentConfig>(talent).parameter[0];
            }
            foreach (JsonNode e in state["equipment"] as JsonArray ?? new JsonArray())
            {
                EquipmentNewConfig cfg = (int?)e["status"] == 1 ? ArmyTables.GetConfig<EquipmentNewConfig>((int)e["cigid"]) : null;
                for (int j = 0; j < (cfg?.parameterType.Count ?? 0); j++) if (cfg.parameterType[j] == 1) perc += cfg.parameter[j] * 0.01f;
            }
            double farmerPerc = 1 - (double)(farmer - Cell(row, "buildFarmerMin")) / Cell(row, "buildFarmerMax");
            return (int)(Cell(row, "time") / (1 + perc) * farmerPerc);
        }

        /// <summary>At the job's end time the server finishes it and pushes 1104 (and the workers, 8760) to the connection that started it.</summary>
        private void ScheduleEnd(int areaId)
        {
            JsonNode job = Job(areaId);
            int due = (int)job["endtime"];
            Connection owner = current;
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (stateLock)
                {
                    current = owner;
                    JsonNode now = Job(areaId);
                    if (now != null && (int)now["endtime"] == due)
                    {
                        PushTo(owner, 1104, FinishJob(now));
                        PushTo(owner, 8760, WorkerCount());
                        if (MainTaskProgress() is TaskStatus task) PushTo(owner, 2103, task);
                    }
                    current = null;
                    jobTimers.Remove(timer);
                }
            }, null, Math.Max(0, due - Now()) * 1000L, Timeout.Infinite);
            jobTimers.Add(timer);
        }

        /// <summary>Ends a job: a built building stands, an upgrade takes the next level, a demolished plot is empty.</summary>
        private CopmleteBuildPush FinishJob(JsonNode job)
        {
            int areaId = (int)job["areaID"];
            int status = (int)job["status"];
            Jobs().Remove(job);
            JsonNode plot = Plot(areaId);
            int bid = plot == null ? 0 : (int)plot["buildingID"];
            int was = status == 1 ? 0 : bid;  // a new building stands on its plot from its job's start
            if (status == 2) bid = Cell(BuildingRow(bid), "upgradeTo");
            else if (status == 3) bid = 0;
            if (plot != null) plot["buildingID"] = bid;
            GainPower(was, bid);
            if (status == 1 && IsMine(bid)) Mine(areaId)["since"] = Now();
            CopmleteBuildPush push = new CopmleteBuildPush { oper = status, areaID = areaId, bid = bid, btype = Cell(BuildingRow(bid), "buildingType") };
            SetResultOk(push);
            WithLord(push);
            return push;
        }

        /// <summary>The lord's power follows a building from one row to another (BuildingConfig fightValue; 0 is none).</summary>
        private void GainPower(int from, int to)
        {
            state["power"] = Num("power", 0) + Cell(BuildingRow(to), "fightValue") - Cell(BuildingRow(from), "fightValue");
        }

        /// <summary>The jobs whose time is up are ended (the login after them finds them done).</summary>
        private void FinishEndedJobs()
        {
            int now = Now();
            foreach (JsonNode job in new List<JsonNode>(Jobs()))
            {
                if ((int)job["endtime"] <= now) FinishJob(job);
            }
        }

        // Error codes (LanguageConfigEN has their text): the building at its highest level, the castle too low
        // to open that land, the land open already, a move to a plot of another kind, more workers than
        // the building takes.
        private const int BuildingAtTop = 2087902;
        private const int CastleTooLow = 980102;
        private const int LandOpen = 1103001;
        private const int OtherKindOfPlot = 1105001;
        private const int TooManyWorkers = 8762001;

        private static BuildingRes Refused(int no)
        {
            return new BuildingRes { result = new Result { no = no } };
        }

        /// <summary>
        /// 1102 CS_BUILD_OPER: option (BuildRequestCommand) on the plot areaID; btype names the type of a
        /// new building. Costs and times are those of the BuildingConfig row the option leads to.
        /// </summary>
        [Reply(1102)]
        private object Build(short id, byte[] body)
        {
            Building req = Read<Building>(body);
            JsonNode plot = Plot(req.areaID);
            int bid = plot == null ? 0 : (int)plot["buildingID"];
            Dictionary<string, string> row = BuildingRow(bid);
            JsonNode job = Job(req.areaID);
            BuildingRes res = new BuildingRes { option = req.option, areaID = req.areaID };
            SetResultOk(res);
            List<FinanceInfo> cost = new List<FinanceInfo>();
            List<FinanceInfo> add = new List<FinanceInfo>();
            List<Item> used = new List<Item>();
            switch (req.option)
            {
                case 9:   // Build
                case 10:  // BuildImmediate
                    {
                        if (bid != 0 || job != null) return Refused(job != null ? WorkUnderWay : TileTaken);
                        Dictionary<string, string> first = null;
                        foreach (Dictionary<string, string> r in BuildingRows.Values)
                        {
                            if (Cell(r, "buildingType") == req.btype && Cell(r, "level") == 1) first = r;
                        }
                        if (first == null) return Refused(NoSuchEntry);
                        bid = Cell(first, "id");
                        cost = RowCost(first);
                        if (req.option == 10) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(Cell(first, "time"), cost) } };
                        if (req.farmer > FreeWorkers()) return Refused(LackWorkers);
                        if (!Pay(cost)) return Refused(Short(cost));
                        if (plot == null) Plots().Add(plot = new JsonObject { ["areaID"] = req.areaID, ["buildingID"] = bid });
                        plot["buildingID"] = bid;
                        if (req.option == 9) res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 1, BuildTime(first, req.farmer), req.farmer));
                        else
                        {
                            GainPower(0, bid);
                            if (IsMine(bid)) Mine(req.areaID)["since"] = Now();
                        }
                        break;
                    }
                case 1:   // LevelUp
                case 13:  // LevelUpImmediate
                    {
                        Dictionary<string, string> next = BuildingRow(Cell(row, "upgradeTo"));
                        if (next == null || job != null) return Refused(job != null ? WorkUnderWay : row == null ? NoBuilding : BuildingAtTop);
                        cost = RowCost(next);
                        if (req.option == 13) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(Cell(next, "time"), cost) } };
                        if (req.farmer > FreeWorkers()) return Refused(LackWorkers);
                        if (!Pay(cost)) return Refused(Short(cost));
                        if (req.option == 1) res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 2, BuildTime(next, req.farmer), req.farmer));
                        else
                        {
                            GainPower(bid, Cell(next, "id"));
                            plot["buildingID"] = bid = Cell(next, "id");
                        }
                        break;
                    }
                case 4:   // Destroy
                    if (row == null || job != null) return Refused(job != null ? WorkUnderWay : NoBuilding);
                    res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 3, Cell(row, "time"), 0));
                    break;
                case 2:   // CancleLevelUp: the next level's cost comes back
                case 7:   // CancleBuild: the building's cost comes back and the plot is empty
                case 15:  // CancleDestroy
                    {
                        int status = req.option == 2 ? 2 : req.option == 7 ? 1 : 3;
                        if (job == null || (int)job["status"] != status) return Refused(NothingUnderWay);
                        Jobs().Remove(job);
                        if (req.option == 2) add = RowCost(BuildingRow(Cell(row, "upgradeTo")));
                        if (req.option == 7)
                        {
                            add = RowCost(row);
                            plot["buildingID"] = bid = 0;
                        }
                        foreach (FinanceInfo f in add) Change(f.type, f.value);
                        res.free = new UpdateBuilding { areaID = req.areaID, bid = bid, status = 0 };
                        break;
                    }
                case 3:   // LevelUpItem
                case 12:  // BuildItem
                case 5:   // DestroyItem: the item's minutes come off the job
                    {
                        Item item = req.item;
                        int have = 0;
                        foreach (JsonNode held in state["items"] as JsonArray ?? new JsonArray())
                        {
                            if ((int)held["item_id"] == item?.item_id) have = (int)held["item_num"];
                        }
                        if (job == null || item == null || item.item_num <= 0 || have < item.item_num) return Refused(job == null ? NothingUnderWay : LackItems);
                        ItemRows.TryGetValue(item.item_id, out Dictionary<string, string> itemRow);
                        foreach (JsonNode held in state["items"] as JsonArray)
                        {
                            if ((int)held["item_id"] == item.item_id) held["item_num"] = have - item.item_num;
                        }
                        job["endtime"] = (int)job["endtime"] - Cell(itemRow, "parameter3") * 60 * item.item_num;
                        res.item = item;
                        used.Add(item);
                        res.bid = bid;
                        res.free = FromJson<UpdateBuilding>(job);
                        ScheduleEnd(req.areaID);
                        break;
                    }
                case 11:  // BuildSpeed
                case 14:  // LevelUpSpeed
                case 6:   // DestroySpeed: free in the last minutes, else a diamond a minute left
                    {
                        if (job == null) return Refused(NothingUnderWay);
                        int left = (int)job["endtime"] - Now();
                        if (left > FreeFinishSeconds) cost.Add(new FinanceInfo { type = 5, value = Diamonds(left, new List<FinanceInfo>()) });
                        if (!Pay(cost)) return Refused(Short(cost));
                        CopmleteBuildPush done = FinishJob(job);
                        bid = done.bid;
                        Push(1104, done);
                        break;
                    }
                case 8:   // DistributionFarmer
                    if (job == null) return Refused(NothingUnderWay);
                    job["farmer"] = req.farmer;
                    res.free = FromJson<UpdateBuilding>(job);
                    break;
                default:
                    return Refused(NoSuchEntry);
            }
            res.bid = bid;
            if (cost.Count > 0 || used.Count > 0) res.cost = Finances(cost);
            if (used.Count > 0) res.cost.items.AddRange(used);
            if (add.Count > 0) res.add = Finances(add);
            if (IsMine(bid)) res.resource = MineInfo(req.areaID, bid);
            Push(8760, WorkerCount());
            if (MainTaskProgress() is TaskStatus task) Push(2103, task);
            return res;
        }

        /// <summary>
        /// An open main task to build or upgrade (TaskConfig condition 1 or 2) counts the highest level a
        /// building of its buildingType stands at, and is done (status 1) once that reaches its num; the new
        /// status for 2103 where one changed, else null.
        /// </summary>
        private TaskStatus MainTaskProgress()
        {
            JsonObject login = state["login"] as JsonObject;
            if (!(login?["main_task"] is JsonArray tasks)) return null;
            bool changed = false;
            foreach (JsonNode task in tasks)
            {
                if ((int)task["status"] != 0 || !Table("TaskConfig").TryGetValue((int)task["tid"], out var row) || (row["condition"] != "1" && row["condition"] != "2")) continue;
                int level = 0;
                foreach (JsonNode p in Plots())
                {
                    Dictionary<string, string> b = BuildingRow((int)p["buildingID"]);
                    if (b != null && Cell(b, "buildingType") == int.Parse(row["buildingType"])) level = Math.Max(level, Cell(b, "level"));
                }
                if (level == (int)task["current"]) continue;
                task["current"] = level;
                if (level >= (int)task["limit"]) task["status"] = 1;
                changed = true;
            }
            if (!changed) return null;
            TaskStatus status = new TaskStatus { score = (int?)login["task_score"] ?? 0 };
            Fill(status, new JsonObject { ["main_task"] = Copy(tasks) });
            return status;
        }

        // ------------------------------------------------------------ mines

        /// <summary>The resource a mine type makes (eProperty), 0 for other buildings.</summary>
        private static int MineResource(int bid)
        {
            switch (Cell(BuildingRow(bid), "buildingType"))
            {
                case 117: return 1;
                case 120: return 2;
                case 119: return 3;
                case 118: return 4;
            }
            return 0;
        }

        private static bool IsMine(int bid)
        {
            return bid > 0 && MineResource(bid) != 0;
        }

        private JsonNode Mine(int areaId)
        {
            if (!(state["mines"] is JsonObject mines)) state["mines"] = mines = new JsonObject();
            if (!(mines[areaId.ToString()] is JsonObject mine)) mines[areaId.ToString()] = mine = new JsonObject { ["since"] = Now(), ["boost"] = 0 };
            return mine;
        }

        private static List<float> Parameters(int bid)
        {
            return JsonSerializer.Deserialize<List<float>>(BuildingRow(bid)["parameter"]);
        }

        /// <summary>A mine's stock: parameter[0] an hour since it was last emptied (twice that while boosted), at most parameter[1].</summary>
        private ResourceInfo MineInfo(int areaId, int bid)
        {
            List<float> p = Parameters(bid);
            JsonNode mine = Mine(areaId);
            int now = Now();
            int since = (int)mine["since"];
            int boost = (int)mine["boost"];
            double seconds = Math.Max(0, now - since) + Math.Max(0, Math.Min(now, boost) - Math.Max(since, boost - BoostSeconds));
            int limit = p.Count > 1 ? (int)p[1] : 0;
            // Workers on the mine's own work scale its output: mainFarmerMin of them make the row's.
            int workers = (int?)Team(0, areaId)?["num"] ?? 0;
            float rate = workers > 0 ? p[0] * workers / Cell(BuildingRow(bid), "mainFarmerMin") : p[0];
            int current = (int)Math.Min(limit, seconds / 3600 * rate);
            bool running = Job(areaId) == null;
            return new ResourceInfo { areaID = areaId, current = running ? current : 0, limit = limit, last_time = Math.Max(0, boost - now) };
        }

        /// <summary>1201: the mine's stock goes to the player and the mine starts from empty.</summary>
        [Reply(1201)]
        private object DrawMine(short id, byte[] body)
        {
            int areaId = Read<DrawResource>(body).areaID;
            JsonNode plot = Plot(areaId);
            int bid = plot == null ? 0 : (int)plot["buildingID"];
            DrawResourceRes res = new DrawResourceRes();
            SetResultOk(res);
            if (!IsMine(bid) || Job(areaId) != null)
            {
                res.result.no = IsMine(bid) ? WorkUnderWay : NoBuilding;
                return res;
            }
            ResourceInfo stock = MineInfo(areaId, bid);
            Change(MineResource(bid), stock.current);
            Mine(areaId)["since"] = Now();
            res.add = Finances(new List<FinanceInfo> { new FinanceInfo { type = MineResource(bid), value = stock.current } });
            res.info = MineInfo(areaId, bid);
            return res;
        }

        /// <summary>
        /// 1202: a day's production boost, for acc_type 1 twice the mine's level in diamonds (as the
        /// client asks), for acc_type 2 the boost item sent.
        /// </summary>
        [Reply(1202)]
        private object BoostMine(short id, byte[] body)
        {
            AccResource req = Read<AccResource>(body);
            JsonNode plot = Plot(req.areaID);
            int bid = plot == null ? 0 : (int)plot["buildingID"];
            AccResourceRes res = new AccResourceRes { areaID = req.areaID, acc_type = req.acc_type };
            SetResultOk(res);
            if (!IsMine(bid))
            {
                res.result.no = NoBuilding;
                return res;
            }
            ResourceData cost = new ResourceData();
            if (req.acc_type == 1)
            {
                List<FinanceInfo> diamonds = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Cell(BuildingRow(bid), "level") * 2 } };
                if (!Pay(diamonds))
                {
                    res.result.no = LackDiamonds;
                    return res;
                }
                cost.finance.AddRange(diamonds);
            }
            else
            {
                JsonNode held = null;
                foreach (JsonNode i in state["items"] as JsonArray ?? new JsonArray())
                {
                    if ((int)i["item_id"] == req.item?.item_id) held = i;
                }
                if (held == null || (int)held["item_num"] < 1)
                {
                    res.result.no = LackItems;
                    return res;
                }
                held["item_num"] = (int)held["item_num"] - 1;
                cost.items.Add(new Item { item_id = req.item.item_id, item_num = 1 });
            }
            // The boost counts from now; the stock made before it stays as it is.
            JsonNode mine = Mine(req.areaID);
            mine["boost"] = Math.Max(Now(), (int)mine["boost"]) + BoostSeconds;
            res.cost = cost;
            res.info = MineInfo(req.areaID, bid);
            return res;
        }

        // ------------------------------------------------------------ plots

        /// <summary>
        /// 1103: a plot group (GridLimitConfig id) is unlocked once the castle has its level, for its
        /// unlockCost (or, useMoney 1, the same in diamonds); its plots stand empty from then on.
        /// </summary>
        [Reply(1103)]
        private object UnlockPlots(short id, byte[] body)
        {
            UnlockArea req = Read<UnlockArea>(body);
            UnlockAreaRes res = new UnlockAreaRes { areaID = req.areaID, useMoney = req.useMoney };
            SetResultOk(res);
            GridLimitRows.TryGetValue(req.areaID, out Dictionary<string, string> row);
            int castle = 0;
            foreach (JsonNode p in Plots())
            {
                if (Cell(BuildingRow((int)p["buildingID"]), "buildingType") == 101) castle = Cell(BuildingRow((int)p["buildingID"]), "level");
            }
            List<int> plots = row == null ? new List<int>() : JsonSerializer.Deserialize<List<int>>(row["gridId"]);
            bool open = plots.Exists(a => Plot(a) != null);
            if (row == null || open || castle < Cell(row, "unLockLimit"))
            {
                res.result.no = row == null ? NoSuchEntry : open ? LandOpen : CastleTooLow;
                return res;
            }
            List<FinanceInfo> cost = RowCost(row, "unlockCost");
            if (req.useMoney == 1) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(0, cost) } };
            if (!Pay(cost))
            {
                res.result.no = Short(cost);
                return res;
            }
            List<FinanceInfo> reward = RowCost(row, "unlockReward");
            foreach (FinanceInfo f in reward) Change(f.type, f.value);
            foreach (int a in plots) Plots().Add(new JsonObject { ["areaID"] = a, ["buildingID"] = 0 });
            res.cost = Finances(cost);
            if (reward.Count > 0) res.add = Finances(reward);
            return res;
        }

        /// <summary>1105: two plots of a kind trade what stands on them (and their jobs); oper 2 costs changePositionPrice diamonds, oper 1 the move item 1030004.</summary>
        [Reply(1105)]
        private object MoveBuilding(short id, byte[] body)
        {
            BuildExchange req = Read<BuildExchange>(body);
            BuildExchangeRes res = new BuildExchangeRes { srcID = req.srcID, tarID = req.tarID };
            SetResultOk(res);
            JsonNode src = Plot(req.srcID);
            if (src == null || (int)src["buildingID"] == 0 || req.srcID / 100 != req.tarID / 100)
            {
                res.result.no = src == null || (int)src["buildingID"] == 0 ? NoBuilding : OtherKindOfPlot;
                return res;
            }
            ResourceData cost = new ResourceData();
            if (req.oper == 1)
            {
                JsonNode held = null;
                foreach (JsonNode i in state["items"] as JsonArray ?? new JsonArray())
                {
                    if ((int)i["item_id"] == 1030004 && (int)i["item_num"] > 0) held = i;
                }
                if (held == null)
                {
                    res.result.no = LackItems;
                    return res;
                }
                held["item_num"] = (int)held["item_num"] - 1;
                cost.items.Add(new Item { item_id = 1030004, item_num = 1 });
            }
            else
            {
                List<FinanceInfo> diamonds = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Parameter("changePositionPrice") } };
                if (!Pay(diamonds))
                {
                    res.result.no = LackDiamonds;
                    return res;
                }
                cost.finance.AddRange(diamonds);
            }
            JsonNode tar = Plot(req.tarID);
            if (tar == null) Plots().Add(tar = new JsonObject { ["areaID"] = req.tarID, ["buildingID"] = 0 });
            int srcBid = (int)src["buildingID"];
            src["buildingID"] = (int)tar["buildingID"];
            tar["buildingID"] = srcBid;
            JsonObject mines = state["mines"] as JsonObject;
            JsonNode srcMine = mines?[req.srcID.ToString()];
            JsonNode tarMine = mines?[req.tarID.ToString()];
            if (mines != null)
            {
                mines.Remove(req.srcID.ToString());
                mines.Remove(req.tarID.ToString());
                if (srcMine != null) mines[req.tarID.ToString()] = srcMine;
                if (tarMine != null) mines[req.srcID.ToString()] = tarMine;
            }
            foreach (JsonNode job in Jobs())
            {
                int area = (int)job["areaID"];
                if (area == req.srcID || area == req.tarID)
                {
                    job["areaID"] = area == req.srcID ? req.tarID : req.srcID;
                    res.freelist.Add(FromJson<UpdateBuilding>(job));
                }
            }
            res.cost = cost;
            return res;
        }

        private static int Parameter(string key)
        {
            string dir = AppContext.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "src", "Resources", "Config", "ParameterConfig.txt"))) dir = Path.GetDirectoryName(dir);
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "src", "Resources", "Config", "ParameterConfig.txt")))
            {
                string[] cells = line.Split('|');
                if (cells[0] == key) return int.Parse(cells[1], CultureInfo.InvariantCulture);
            }
            return 0;
        }

        // ------------------------------------------------------------ tax

        /// <summary>3005: once a day the castle pays TaxPerCastleLevel (ParameterConfig) gold a castle level.</summary>
        [Reply(3005)]
        private object DrawTax(short id, byte[] body)
        {
            DrawTaxRes res = new DrawTaxRes();
            int now = Now();
            int due = state["tax"]?.GetValue<int>() ?? 0;
            if (due > now)
            {
                res.last = due - now;
                return res;
            }
            int castle = 0;
            foreach (JsonNode p in Plots())
            {
                if (Cell(BuildingRow((int)p["buildingID"]), "buildingType") == 101) castle = Cell(BuildingRow((int)p["buildingID"]), "level");
            }
            // The answer's add is what the player holds after the tax (the client sets, not adds, it).
            Change(1, castle * Parameter("TaxPerCastleLevel"));
            state["tax"] = now + TaxSeconds;
            res.last = TaxSeconds;
            res.add = Finances(new List<FinanceInfo> { new FinanceInfo { type = 1, value = (int)Held(1) } });
            return res;
        }

        // ------------------------------------------------------------ workers

        /// <summary>All workers: parameter[0] of every farm (148) the city has.</summary>
        private int AllWorkers()
        {
            int all = 0;
            foreach (JsonNode p in Plots())
            {
                int bid = (int)p["buildingID"];
                if (Cell(BuildingRow(bid), "buildingType") == 148) all += (int)Parameters(bid)[0];
            }
            return all;
        }

        private JsonArray WorkerTeams()
        {
            if (!(state["worker_teams"] is JsonArray teams)) state["worker_teams"] = teams = new JsonArray();
            return teams;
        }

        /// <summary>The workers not on a job or in a team.</summary>
        private int FreeWorkers()
        {
            int busy = 0;
            foreach (JsonNode job in Jobs()) busy += (int?)job["farmer"] ?? 0;
            foreach (JsonNode team in WorkerTeams()) busy += (int)team["num"];
            return AllWorkers() - busy;
        }

        private UserFarmerNumRes WorkerCount()
        {
            UserFarmerNumRes res = new UserFarmerNumRes { free = FreeWorkers(), all = AllWorkers() };
            SetResultOk(res);
            return res;
        }

        /// <summary>
        /// The teams: each job's workers (worktype 1, with its end time), then the teams set with 8762
        /// (worktype as asked: 0 for a resource building's production, 8 for another building's own work,
        /// which is 5 with the training's end time while its camp trains).
        /// </summary>
        private List<FarmerTeamInfo> TeamList()
        {
            List<FarmerTeamInfo> list = new List<FarmerTeamInfo>();
            foreach (JsonNode job in Jobs())
            {
                int bid = (int)job["bid"];
                list.Add(new FarmerTeamInfo
                {
                    areaid = (int)job["areaID"], worktype = 1, buildtype = Cell(BuildingRow(bid), "buildingType"), buildlv = Cell(BuildingRow(bid), "level"),
                    num = (int?)job["farmer"] ?? 0, time = (int)job["endtime"], needtime = (int)job["needtime"], param = Changeable(bid, true),
                });
            }
            foreach (JsonNode team in WorkerTeams())
            {
                JsonNode plot = Plot((int)team["areaid"]);
                int bid = plot == null ? 0 : (int)plot["buildingID"];
                JsonObject training = (int)team["worktype"] == 8 ? TrainingJob(bid) : null;
                bool trains = training != null && (int)training["endtime"] > Now();
                list.Add(new FarmerTeamInfo
                {
                    areaid = (int)team["areaid"], worktype = trains ? 5 : (int)team["worktype"], buildtype = Cell(BuildingRow(bid), "buildingType"),
                    buildlv = Cell(BuildingRow(bid), "level"), num = (int)team["num"], param = Changeable(bid, false),
                    time = trains ? (int)training["endtime"] : 0, needtime = trains ? (int)training["needtime"] : 0,
                });
            }
            return list;
        }

        /// <summary>The most workers a building's job (its next row's buildFarmerMax) or its own work (mainFarmerMax) takes.</summary>
        private static int WorkerMax(int bid, bool job)
        {
            return job ? Cell(BuildingRow(Cell(BuildingRow(bid), "upgradeTo")) ?? BuildingRow(bid), "buildFarmerMax") : Cell(BuildingRow(bid), "mainFarmerMax");
        }

        /// <summary>A team's param (eWorkerMaintainState): Change where 8762 takes another count (some workers allowed), else Maintain.</summary>
        private static int Changeable(int bid, bool job)
        {
            return bid != 0 && WorkerMax(bid, job) > 0 ? (int)eWorkerMaintainState.Change : (int)eWorkerMaintainState.Maintain;
        }

        /// <summary>A building's team for a work; a training's (5) is its camp's own team (8).</summary>
        private JsonNode Team(int worktype, int areaId)
        {
            foreach (JsonNode team in WorkerTeams())
            {
                if ((int)team["areaid"] == areaId && (int)team["worktype"] == (worktype == 5 ? 8 : worktype)) return team;
            }
            return null;
        }

        [Reply(8760)]
        private object Workers(short id, byte[] body)
        {
            return WorkerCount();
        }

        [Reply(8761)]
        private object WorkerTeamList(short id, byte[] body)
        {
            UserFarmerWorkRes res = new UserFarmerWorkRes();
            SetResultOk(res);
            res.list.AddRange(TeamList());
            return res;
        }

        /// <summary>
        /// 8763: how many workers a building has for the work asked (1: its job, other: its own team; a
        /// building's own work, 8, on a resource plot (93xx) is its production, worktype 0).
        /// </summary>
        [Reply(8763)]
        private object WorkersOfBuilding(short id, byte[] body)
        {
            UserGetAreaFarmerReq req = Read<UserGetAreaFarmerReq>(body);
            UserGetAreaFarmerRes res = new UserGetAreaFarmerRes();
            SetResultOk(res);
            int work = req.worktype == 8 && IsResourcePlot(req.areaid) ? 0 : req.worktype;
            JsonNode job = work == 1 ? Job(req.areaid) : null;
            JsonNode team = job ?? Team(work, req.areaid);
            res.info = team == null ? 0 : (int?)team[job != null ? "farmer" : "num"] ?? 0;
            return res;
        }

        private static bool IsResourcePlot(int areaId)
        {
            return areaId / 100 == 93;
        }

        /// <summary>
        /// 8762: a building's workers for a work become num, at most its row's mainFarmerMax (buildFarmerMax
        /// for a job) and what is free; the new counts (8760) go before the answer, on which the worker list
        /// redraws with them. Work 1 is the job, 0 a resource plot's production team.
        /// </summary>
        [Reply(8762)]
        private object ChangeWorkers(short id, byte[] body)
        {
            UserChangeFarmerTeamReq req = Read<UserChangeFarmerTeamReq>(body);
            UserChangeFarmerTeamRes res = new UserChangeFarmerTeamRes();
            SetResultOk(res);
            JsonNode plot = Plot(req.areaid);
            JsonNode job = req.worktype == 1 ? Job(req.areaid) : null;
            JsonNode team = job ?? Team(req.worktype, req.areaid);
            string field = job != null ? "farmer" : "num";
            int now = team == null ? 0 : (int?)team[field] ?? 0;
            int bid = plot == null ? 0 : (int)plot["buildingID"];
            int max = WorkerMax(bid, job != null);
            if (bid == 0 || (req.worktype == 1 && job == null) || req.num < 0 || req.num > max || req.num - now > FreeWorkers())
            {
                res.result.no = bid == 0 ? NoBuilding : req.num < 0 || req.num > max ? TooManyWorkers : req.num - now > FreeWorkers() ? LackWorkers : NothingUnderWay;
                return res;
            }
            if (team == null) WorkerTeams().Add(team = new JsonObject { ["areaid"] = req.areaid, ["worktype"] = req.worktype, ["num"] = 0 });
            team[field] = req.num;
            res.list.AddRange(TeamList());
            PushTo(current, 8760, WorkerCount());
            return res;
        }

        // ------------------------------------------------------------ login

        /// <summary>The login's part of the buildings: ended jobs are done, each mine reports its stock, the tax its time.</summary>
        private void BuildingsAtLogin(JsonObject login)
        {
            FinishEndedJobs();
            if (MainTaskProgress() != null) login["main_task"] = Copy(state["login"]["main_task"]);
            login["areas"] = Copy(Plots());
            login["buidwork"] = Copy(Jobs());
            JsonArray stock = new JsonArray();
            foreach (JsonNode p in Plots())
            {
                int bid = (int)p["buildingID"];
                if (!IsMine(bid)) continue;
                ResourceInfo info = MineInfo((int)p["areaID"], bid);
                stock.Add(new JsonObject { ["areaID"] = info.areaID, ["current"] = info.current, ["limit"] = info.limit, ["last_time"] = info.last_time });
            }
            login["resources"] = stock;
            int due = state["tax"]?.GetValue<int>() ?? 0;
            login["taxlast"] = Math.Max(0, due - Now());
            login["taxall"] = TaxSeconds;
        }
    }
}
