// Part of the game server stand-in (not in the repository): the battle and scout reports that the
// marches leave (Map.cs keeps them under "reports" and "spy_reports"). Each report gets a "key" (its id
// for the client, a number) when first listed and "read" once the list or the report was seen. A
// gathering is a collection report (category 3), a monster or a lord fought is an attack report
// (category 1, won as Map.cs fights plainly: nobody dies; a siege weapon's strike on a castle a siege
// report), a resource transport (the resources "sent") a transport report (category 4), a trade (its
// income and events, "market", MarketAllWin field names) a trade report (category 5), a lord's attack on
// the castle (his "attacker") a defence report (category 2) whose "resist" diamonds are claimed once
// ("drawn"); a scout of a lord's castle is a scout report of that lord (with what the scout "seen"
// there), of a resource tile one of what it holds. The replay of a fight is one round of the soldiers
// sent against none. A march sped up (2508) goes three times faster the rest of its way. The login tells
// how many reports and scout reports are unread.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The reports of a state list, each with its key.</summary>
        private JsonArray Keyed(string key)
        {
            JsonArray reports = StateList(key);
            long next = 1;
            foreach (JsonNode r in reports) if (r["key"] != null) next = Math.Max(next, (long)r["key"] + 1);
            foreach (JsonNode r in reports) if (r["key"] == null) r["key"] = next++;
            return reports;
        }

        private static int CategoryOf(JsonNode r)
        {
            int ev = (int)r["eventType"];
            return r["attacker"] is JsonObject ? 2 : ev == (int)BattleEvent.Resource_Go ? 3 : ev == (int)BattleEvent.RESOURCE_TRANSPORT_GO ? 4
                : ev == (int)BattleEvent.Market_Go ? 5 : 1;
        }

        /// <summary>The player as a side of a report (WarPlayer field names).</summary>
        private JsonObject Me()
        {
            return new JsonObject
            {
                ["uid"] = state["uid"]?.DeepClone() ?? 10001, ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1),
                ["pos"] = Copy(state["position"]),
            };
        }

        private static JsonObject Side(JsonNode lord)
        {
            return new JsonObject { ["uid"] = Copy(lord["uid"]), ["nickname"] = (string)lord["nickname"], ["icon"] = (int?)lord["icon"] ?? 1, ["pos"] = Copy(lord["pos"]) };
        }

        /// <summary>A report as the client lists it (MsgWarReportInfo with its WarReport).</summary>
        private MsgWarReportInfo ReportInfo(JsonNode r)
        {
            int ev = (int)r["eventType"];
            int sent = 0;
            JsonArray army = new JsonArray();
            foreach (JsonNode s in r["army"] as JsonArray ?? new JsonArray())
            {
                sent += (int)s["armyNum"];
                army.Add(new JsonObject { ["armyType"] = (int)s["armyType"], ["armyID"] = (int)s["armyID"], ["sendNum"] = (int)s["armyNum"], ["liveNum"] = (int)s["armyNum"] });
            }
            JsonObject report = new JsonObject
            {
                ["key"] = r["key"].ToString(), ["warTime"] = (int)r["time"], ["fightResult"] = (bool?)r["win"] ?? true,
                ["attacker"] = r["attacker"] is JsonObject enemy ? Side(enemy) : Me(),
                ["type"] = ev == (int)BattleEvent.Resource_Go ? (int)WarInfoType.ResourceCollection
                    : ev == (int)BattleEvent.RESOURCE_TRANSPORT_GO ? (int)WarInfoType.ResourceTransport
                    : ev == (int)BattleEvent.Monster_Go ? (int)WarInfoType.MonsterCombat : ev == (int)BattleEvent.Market_Go ? (int)WarInfoType.Trade
                    : ev == (int)BattleEvent.SiegeBattle_Go ? (int)WarInfoType.PVPSiegePlayer : (int)WarInfoType.PVPPlayerCombat,
                ["monster_id"] = (int?)r["monster_id"] ?? 0, ["carry_num"] = sent, ["attackerArmy"] = army,
            };
            if (r["defencer"] is JsonObject lord) report["defencer"] = Side(lord);
            if (r["market"] is JsonObject market) report["market_base"] = Copy(market);
            if (r["attacker"] is JsonObject)
            {
                report["defencer"] = Me();
                report["drawReward"] = (bool?)r["drawn"] == true || r["resist"] == null ? 0 : 1;
                report["add"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (int?)r["resist"] ?? 0 }) };
            }
            if (r["sent"] is JsonObject sentRes)
            {
                JsonArray finance = new JsonArray();
                foreach (KeyValuePair<string, JsonNode> kv in sentRes) finance.Add(new JsonObject { ["type"] = int.Parse(kv.Key), ["value"] = (long)kv.Value });
                report["cost"] = new JsonObject { ["finance"] = finance };
            }
            if (r["gain"] is JsonObject gain)
            {
                foreach (KeyValuePair<string, JsonNode> kv in gain)
                {
                    report["resource_type"] = int.Parse(kv.Key);
                    report["resource_num"] = (long)kv.Value;
                }
            }
            MsgWarReportInfo info = new MsgWarReportInfo
            {
                @base = new MsgWarReportBase { key = (long)r["key"], warTime = (int)r["time"], is_read = (bool?)r["read"] ?? false, type = CategoryOf(r) },
                report = new WarReport(), x = (int)r["x"], y = (int)r["y"], battle_id = Bytes(r["key"].ToString()),
            };
            Fill(info.report, report);
            return info;
        }

        /// <summary>The login's unread battle and scout reports (the Reports tab's red points), by their read flags.</summary>
        private void ReportsAtLogin(JsonObject login)
        {
            int Unread(string key) { int n = 0; foreach (JsonNode r in StateList(key)) if (!((bool?)r["read"] ?? false)) n++; return n; }
            login["unread_war_report_num"] = Unread("reports");
            login["spy_num"] = Unread("spy_reports");
        }

        /// <summary>2523: each category with reports, its newest one and how many are unread.</summary>
        [Reply(2523)]
        private object WarReportTypes(short id, byte[] body)
        {
            MsgWarReportTypeRes res = new MsgWarReportTypeRes { result = new Result() };
            foreach (int type in new[] { 1, 2, 3, 4, 5 })
            {
                MsgWarReportListRes page = new MsgWarReportListRes { result = new Result(), type = type };
                foreach (JsonNode r in Keyed("reports"))
                {
                    if (CategoryOf(r) != type) continue;
                    if (!((bool?)r["read"] ?? false)) page.unread++;
                    if (page.list.Count == 0 || (long)r["key"] > page.list[0].@base.key) { page.list.Clear(); page.list.Add(ReportInfo(r)); }
                }
                if (page.list.Count > 0) res.types.Add(page);
            }
            return res;
        }

        /// <summary>2524: a category's reports older than the one asked (all for id 0), newest first; they are read now.</summary>
        [Reply(2524)]
        private object WarReportList(short id, byte[] body)
        {
            MsgWarReportListReq req = Read<MsgWarReportListReq>(body);
            MsgWarReportListRes res = new MsgWarReportListRes { result = new Result(), type = req.type };
            JsonArray reports = Keyed("reports");
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                JsonNode r = reports[i];
                if (CategoryOf(r) != req.type || (req.id != 0 && (long)r["key"] >= req.id)) continue;
                res.list.Add(ReportInfo(r));
                r["read"] = true;
            }
            return res;
        }

        /// <summary>2525: the reports named leave the list.</summary>
        [Reply(2525)]
        private object WarReportDelete(short id, byte[] body)
        {
            WarReportDel req = Read<WarReportDel>(body);
            WarReportDelRes res = new WarReportDelRes { result = new Result(), type = req.type };
            JsonArray reports = Keyed("reports");
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if (!req.ids.Contains((long)reports[i]["key"])) continue;
                res.ids.Add((long)reports[i]["key"]);
                reports.RemoveAt(i);
            }
            return res;
        }

        /// <summary>2529: the replay of a fight: one round, the soldiers sent against none, the attacker winning.</summary>
        [Reply(2529)]
        private object WarReportReplay(short id, byte[] body)
        {
            string key = Text(Read<WarReportBattleDetailReq>(body).battle_id);
            WarReportBattleDetailResp res = new WarReportBattleDetailResp { result = new Result() };
            foreach (JsonNode r in Keyed("reports"))
            {
                if (r["key"].ToString() != key) continue;
                JsonArray atk = new JsonArray();
                foreach (JsonNode s in r["army"] as JsonArray ?? new JsonArray())
                {
                    atk.Add(new JsonObject { ["army_id"] = (int)s["armyID"], ["last_num"] = (int)s["armyNum"], ["total_num"] = (int)s["armyNum"] });
                }
                JsonNode lord = r["defencer"];
                res.detail = new WarReportBattleDetail();
                Fill(res.detail, new JsonObject
                {
                    ["rounds"] = new JsonArray(new JsonObject { ["round_id"] = 1, ["atk_armies"] = atk }), ["who_win"] = 1,
                    ["atker"] = new JsonObject { ["nickname"] = (string)state["name"] ?? "" },
                    ["defer"] = new JsonObject { ["type"] = lord != null ? 0 : 2, ["nickname"] = (string)lord?["nickname"] ?? "" },
                });
                return res;
            }
            res.result.no = 2529001;
            return res;
        }

        /// <summary>A scout report as the client reads it (SpyInfo): the lord or resource scouted, when, whether read.</summary>
        private SpyInfo Spy(JsonNode r)
        {
            SpyInfo info = new SpyInfo();
            JsonObject spy = new JsonObject
            {
                ["spy_id"] = "s" + r["key"], ["is_success"] = true, ["spy_type"] = (int)eSpyType.Base, ["spyer"] = Me(),
                ["time_stamp"] = (int)r["time"], ["time_str"] = DateTimeOffset.FromUnixTimeSeconds((int)r["time"]).ToString("yyyy-MM-dd HH:mm"), ["is_read"] = (bool?)r["read"] ?? false,
            };
            // A lord's castle, or a resource tile (its kind, level and what it holds, the tile for the side).
            JsonObject tile = new JsonObject { ["uid"] = 0, ["nickname"] = "", ["icon"] = 1, ["pos"] = new JsonObject { ["x"] = (int)r["x"], ["y"] = (int)r["y"] } };
            spy["spieder"] = r["defencer"] is JsonObject lord ? Side(lord) : tile;
            if ((int)r["eventType"] == (int)BattleEvent.Spy_Resource_Go && RowAt("map_resources", (int)r["x"], (int)r["y"]) is JsonNode mine)
            {
                spy["spy_type"] = (int)eSpyType.Resource;
                spy["resource_type"] = (int)mine["type"];
                spy["resource_level"] = (int?)mine["level"] ?? 1;
                spy["resource_num"] = (long)mine["current"];
            }
            // What the scout saw of a castle, kept with the report ("seen", SpyInfo field names: the level of
            // the scout's watchtower, the resources held, the wall, the troops, the towers).
            foreach (KeyValuePair<string, JsonNode> kv in r["seen"] as JsonObject ?? new JsonObject()) spy[kv.Key] = Copy(kv.Value);
            Fill(info, spy);
            return info;
        }

        /// <summary>2550: the scout reports; 2551 marks one read; 2552 deletes one.</summary>
        [Reply(2550, 2551, 2552)]
        private object SpyReports(short id, byte[] body)
        {
            JsonArray reports = Keyed("spy_reports");
            if (id == 2550)
            {
                SpyInfoRes res = new SpyInfoRes { result = new Result() };
                foreach (JsonNode r in reports) res.list.Add(Spy(r));
                return res;
            }
            string spyId = Text(id == 2551 ? Read<ReadSpyInfoReq>(body).spy_id : Read<DelSpyInfoReq>(body).spy_id);
            for (int i = reports.Count - 1; i >= 0; i--)
            {
                if ("s" + reports[i]["key"] != spyId) continue;
                if (id == 2551) reports[i]["read"] = true;
                else reports.RemoveAt(i);
            }
            return id == 2551 ? null : new DelSpyInfoRes { result = new Result(), spy_id = Bytes(spyId) };
        }
        /// <summary>
        /// 2508: a march speeds up: it goes worldMapSpeedUpTimes (3) times faster the rest of its way, for a
        /// march speed-up item (1034506) where one is held, else for addSpeedPrice (100) diamonds (error
        /// 2130002 without them); a march not found is error 2508001.
        /// </summary>
        [Reply(2508)]
        private object SpeedUpMarch(short id, byte[] body)
        {
            string gfbID = Text(Read<AccCallBackMarch>(body).gfbID);
            AccCallBackMarchRes res = new AccCallBackMarchRes { result = new Result() };
            foreach (JsonNode march in StateList("marches"))
            {
                if ((string)march["gfbID"] != gfbID) continue;
                if (HeldItem(1034506) > 0)
                {
                    JsonObject cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(1034506, 1)) }, 1);
                    Change(cost, false);
                    res.cost = new ResourceData();
                    Fill(res.cost, cost);
                    // The client's 2508 handler reads no cost: the item used is taken as things taken are (1400).
                    Push(1400, new DeletePush { data = res.cost });
                }
                else if ((long?)state["resources"]?["5"] >= 100)
                {
                    res.cost = Pay(new Dictionary<int, long> { { 5, 100 } });
                    Push(2516, Finances());
                }
                else
                {
                    res.result.no = LackDiamonds;
                    return res;
                }
                int left = Math.Max(0, (int)march["begin"] + (int)march["need"] - Now());
                march["need"] = (int)march["need"] - (left - left / 3);
                res.info = MarchMessage(march);
                WhenMarchEnds(gfbID, Now() + left / 3);
                return res;
            }
            res.result.no = 2508001;
            return res;
        }
    }
}
