// Part of the game server stand-in (not in the repository): the home city's buildings. Building,
// upgrading, cancelling, demolishing and finishing early (1102) with the time and cost of the game's own
// BuildingConfig rows, the end of a job (pushed as 1104 when its time is up, or applied at the next
// login), the mines' stock (1201, 1202 and the login's resources), the plots unlocked (1103), buildings
// moved (1105), the daily tax (3005) and the workers (8760-8763). The state keeps: "buildings" (CityArea
// per plot), login.buidwork (the running jobs, UpdateBuilding), "mines" (per plot: since = the time its
// stock was last emptied, boost = the end of its production boost), "tax" (the time the next tax is
// due), "workers" (all) and "worker_teams" (FarmerTeamInfo).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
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
        private const int TaxPerCastleLevel = 1000;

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

        /// <summary>At the job's end time the server finishes it and pushes 1104 to the open connections.</summary>
        private void ScheduleEnd(int areaId)
        {
            JsonNode job = Job(areaId);
            int due = (int)job["endtime"];
            Timer timer = null;
            timer = new Timer(_ =>
            {
                lock (stateLock)
                {
                    JsonNode now = Job(areaId);
                    if (now != null && (int)now["endtime"] == due)
                    {
                        CopmleteBuildPush push = FinishJob(now);
                        PushAll(1104, push);
                    }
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
            if (status == 2) bid = Cell(BuildingRow(bid), "upgradeTo");
            else if (status == 3) bid = 0;
            if (plot != null) plot["buildingID"] = bid;
            if (status != 3 && IsMine(bid)) Mine(areaId)["since"] = Now();
            CopmleteBuildPush push = new CopmleteBuildPush { oper = status, areaID = areaId, bid = bid, btype = Cell(BuildingRow(bid), "buildingType") };
            SetResultOk(push);
            return push;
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
            switch (req.option)
            {
                case 9:   // Build
                case 10:  // BuildImmediate
                    {
                        if (bid != 0 || job != null) return Refused(1);
                        Dictionary<string, string> first = null;
                        foreach (Dictionary<string, string> r in BuildingRows.Values)
                        {
                            if (Cell(r, "buildingType") == req.btype && Cell(r, "level") == 1) first = r;
                        }
                        if (first == null) return Refused(1);
                        bid = Cell(first, "id");
                        cost = RowCost(first);
                        if (req.option == 10) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(Cell(first, "time"), cost) } };
                        if (!Pay(cost)) return Refused(2);
                        if (plot == null) Plots().Add(plot = new JsonObject { ["areaID"] = req.areaID, ["buildingID"] = bid });
                        plot["buildingID"] = bid;
                        if (req.option == 9) res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 1, Cell(first, "time"), req.farmer));
                        else if (IsMine(bid)) Mine(req.areaID)["since"] = Now();
                        break;
                    }
                case 1:   // LevelUp
                case 13:  // LevelUpImmediate
                    {
                        Dictionary<string, string> next = BuildingRow(Cell(row, "upgradeTo"));
                        if (next == null || job != null) return Refused(1);
                        cost = RowCost(next);
                        if (req.option == 13) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(Cell(next, "time"), cost) } };
                        if (!Pay(cost)) return Refused(2);
                        if (req.option == 1) res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 2, Cell(next, "time"), req.farmer));
                        else plot["buildingID"] = bid = Cell(next, "id");
                        break;
                    }
                case 4:   // Destroy
                    if (row == null || job != null) return Refused(1);
                    res.free = FromJson<UpdateBuilding>(StartJob(req.areaID, bid, 3, Cell(row, "time"), 0));
                    break;
                case 2:   // CancleLevelUp: the next level's cost comes back
                case 7:   // CancleBuild: the building's cost comes back and the plot is empty
                case 15:  // CancleDestroy
                    {
                        int status = req.option == 2 ? 2 : req.option == 7 ? 1 : 3;
                        if (job == null || (int)job["status"] != status) return Refused(1);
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
                        if (job == null || item == null || item.item_num <= 0 || have < item.item_num) return Refused(1);
                        ItemRows.TryGetValue(item.item_id, out Dictionary<string, string> itemRow);
                        foreach (JsonNode held in state["items"] as JsonArray)
                        {
                            if ((int)held["item_id"] == item.item_id) held["item_num"] = have - item.item_num;
                        }
                        job["endtime"] = (int)job["endtime"] - Cell(itemRow, "parameter3") * 60 * item.item_num;
                        res.item = item;
                        res.bid = bid;
                        res.free = FromJson<UpdateBuilding>(job);
                        ScheduleEnd(req.areaID);
                        break;
                    }
                case 11:  // BuildSpeed
                case 14:  // LevelUpSpeed
                case 6:   // DestroySpeed: free in the last minutes, else a diamond a minute left
                    {
                        if (job == null) return Refused(1);
                        int left = (int)job["endtime"] - Now();
                        if (left > FreeFinishSeconds) cost.Add(new FinanceInfo { type = 5, value = Diamonds(left, new List<FinanceInfo>()) });
                        if (!Pay(cost)) return Refused(2);
                        CopmleteBuildPush done = FinishJob(job);
                        bid = done.bid;
                        Push(1104, done);
                        break;
                    }
                case 8:   // DistributionFarmer
                    if (job == null) return Refused(1);
                    job["farmer"] = req.farmer;
                    res.free = FromJson<UpdateBuilding>(job);
                    break;
                default:
                    return Refused(1);
            }
            res.bid = bid;
            if (cost.Count > 0) res.cost = Finances(cost);
            if (add.Count > 0) res.add = Finances(add);
            if (IsMine(bid)) res.resource = MineInfo(req.areaID, bid);
            return res;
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
            double seconds = Math.Max(0, now - since) + Math.Max(0, Math.Min(now, boost) - since);
            int limit = p.Count > 1 ? (int)p[1] : 0;
            int current = (int)Math.Min(limit, seconds / 3600 * p[0]);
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
                res.result.no = 1;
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
                res.result.no = 1;
                return res;
            }
            ResourceData cost = new ResourceData();
            if (req.acc_type == 1)
            {
                List<FinanceInfo> diamonds = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Cell(BuildingRow(bid), "level") * 2 } };
                if (!Pay(diamonds))
                {
                    res.result.no = 2;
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
                    res.result.no = 1;
                    return res;
                }
                held["item_num"] = (int)held["item_num"] - 1;
                cost.items.Add(new Item { item_id = req.item.item_id, item_num = 1 });
            }
            // The stock made so far is kept: the boost counts from now.
            ResourceInfo before = MineInfo(req.areaID, bid);
            List<float> p = Parameters(bid);
            JsonNode mine = Mine(req.areaID);
            mine["since"] = Now() - (int)(before.current / p[0] * 3600);
            mine["boost"] = Math.Max(Now(), (int)mine["boost"]) + 86400;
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
                res.result.no = 1;
                return res;
            }
            List<FinanceInfo> cost = RowCost(row, "unlockCost");
            if (req.useMoney == 1) cost = new List<FinanceInfo> { new FinanceInfo { type = 5, value = Diamonds(0, cost) } };
            if (!Pay(cost))
            {
                res.result.no = 2;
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
                res.result.no = 1;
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
                    res.result.no = 1;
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
                    res.result.no = 2;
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

        /// <summary>3005: once a day the castle pays TaxPerCastleLevel gold a castle level.</summary>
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
            List<FinanceInfo> tax = new List<FinanceInfo> { new FinanceInfo { type = 1, value = castle * TaxPerCastleLevel } };
            Change(1, castle * TaxPerCastleLevel);
            state["tax"] = now + TaxSeconds;
            res.last = TaxSeconds;
            res.add = Finances(tax);
            return res;
        }

        // ------------------------------------------------------------ login

        /// <summary>The login's part of the buildings: ended jobs are done, each mine reports its stock, the tax its time.</summary>
        private void BuildingsAtLogin(JsonObject login)
        {
            FinishEndedJobs();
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
