// Part of the game server stand-in (not in the repository): the market's trade routes (7401-7412).
// State "market": "count" the runs left, "trader" the free (top) trader, "traders" the traders hired
// [{id, status 1, endtime}], "prices" trader id -> diamonds to hire for "hire_days", "speedup_percent"
// item id -> the percent of the time left one speed-up item takes, "route" the cities chosen [{pos, uid}],
// "begin"/"end" of the run under way and "ends" (when each city is reached), "speed" tiles an hour,
// "last" what the last run brought, "cofc" {x, y} the alliance's
// chamber of commerce (uid 0), "partner_traders" lord uid -> the trader his city has. The partners are
// the chamber and the alliance's members who stand on the map ("lords" with a pos). While a run is under
// way the caravan is one of the player's "marches" (Market_Go, from the castle to the route's first city,
// for the run's whole time), pushed to the client (2521) as it leaves, is sped up and comes home.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // Error codes (LanguageConfigEN has their text): no city chosen or no run left, a run is under way.
        private const int NoTradeRun = 7404001;
        private const int TradeUnderWay = 7404002;
        // The lord asked has no caravan out (7408; 7405 the player's own).
        private const int NoCaravan = 7408001;

        private JsonObject Market
        {
            get
            {
                if (!(state["market"] is JsonObject m)) state["market"] = m = new JsonObject();
                return m;
            }
        }

        /// <summary>The partner cities (AllianceUserMarketInfo field names): the chamber, then the members on the map.</summary>
        private List<JsonObject> Partners()
        {
            JsonNode cofc = Market["cofc"];
            List<JsonObject> list = new List<JsonObject>
            {
                new JsonObject { ["uid"] = 0, ["x"] = (int?)cofc?["x"] ?? 0, ["y"] = (int?)cofc?["y"] ?? 0, ["lv"] = 0 },
            };
            JsonArray members = (state["alliance"] as JsonObject)?["member_info"] as JsonArray ?? new JsonArray();
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (lord["pos"] == null) continue;
                foreach (JsonNode m in members)
                {
                    if (Long(m["uid"]) != Long(lord["uid"])) continue;
                    list.Add(new JsonObject
                    {
                        ["uid"] = Long(lord["uid"]), ["icon"] = (int?)lord["icon"] ?? 1, ["name"] = (string)lord["nickname"],
                        ["x"] = (int)lord["pos"]["x"], ["y"] = (int)lord["pos"]["y"], ["lv"] = (int?)lord["level"] ?? 1,
                        ["trader"] = (int?)Market["partner_traders"]?[Long(lord["uid"]).ToString()] ?? 0,
                    });
                }
            }
            return list;
        }

        /// <summary>The chosen cities as MarketUserInfo, with the time each is reached in a run under way.</summary>
        private JsonArray Route()
        {
            JsonArray route = new JsonArray();
            JsonArray ends = Market["ends"] as JsonArray;
            int i = 0;
            foreach (JsonNode chosen in Market["route"] as JsonArray ?? new JsonArray())
            {
                foreach (JsonObject p in Partners())
                {
                    if (Long(p["uid"]) != Long(chosen["uid"])) continue;
                    route.Add(new JsonObject
                    {
                        ["pos"] = (int)chosen["pos"], ["uid"] = Long(p["uid"]), ["icon"] = (int?)p["icon"] ?? 0, ["name"] = (string)p["name"] ?? "",
                        ["x"] = (int)p["x"], ["y"] = (int)p["y"], ["level"] = (int)p["lv"], ["trader"] = (int?)p["trader"] ?? 0,
                        ["endtime"] = ends != null && i < ends.Count ? (int)ends[i] : 0,
                    });
                }
                i++;
            }
            return route;
        }

        /// <summary>
        /// The gold a city of the route gives a run: its income a minute as the market screen shows it
        /// (MarketDatabase.GetMarketMoney: the player's market row's parameter[0] times the chamber's
        /// AllianceBuildingConfig 10101 parameter[0], a lord's market row of his level's parameter[1] or else
        /// ParameterConfig's MarketProfit), for each minute of the run there and back.
        /// </summary>
        private int Income(JsonNode city)
        {
            BuildingConfig market = null;
            foreach (JsonNode b in StateList("buildings"))
            {
                BuildingConfig cfg = ArmyTables.GetConfig<BuildingConfig>((int)b["buildingID"]);
                if (cfg != null && cfg.buildingType == (int)eBuildingType.Market) market = cfg;
            }
            // His market's row at his level (a building id is its type times 1000 plus its level).
            BuildingConfig his = (int)city["level"] > 0 ? ArmyTables.GetConfig<BuildingConfig>((int)eBuildingType.Market * 1000 + (int)city["level"]) : null;
            int minute = market == null ? 0 : Long(city["uid"]) == 0 ? (int)(market.parameter[0] * (ArmyTables.GetConfig<AllianceBuildingConfig>(10101)?.parameter[0] ?? 0))
                : (int)market.parameter[0] * (his != null ? (int)his.parameter[1] : Parameter("MarketProfit"));
            return minute * Legs()[^1] / 60;
        }

        /// <summary>The caravan's arrivals, seconds from its start: each city of the route in turn at its speed, then home.</summary>
        private List<int> Legs()
        {
            int x = (int)state["position"]["x"], y = (int)state["position"]["y"], speed = (int?)Market["speed"] ?? 1, time = 0;
            List<int> legs = new List<int>();
            foreach (JsonNode to in Route().Append(Copy(state["position"])))
            {
                time += MathUtil.BattleTime(x, y, (int)to["x"], (int)to["y"], speed);
                legs.Add(time);
                x = (int)to["x"];
                y = (int)to["y"];
            }
            return legs;
        }

        private int Begin => (int?)Market["begin"] ?? 0;
        private int End => (int?)Market["end"] ?? 0;

        /// <summary>The caravan under way among the player's marches, or null.</summary>
        private JsonNode Caravan()
        {
            foreach (JsonNode march in StateList("marches"))
            {
                if ((int)march["eventType"] == (int)BattleEvent.Market_Go) return march;
            }
            return null;
        }

        private readonly List<System.Threading.Timer> tradeTimers = new List<System.Threading.Timer>();

        /// <summary>
        /// When the run's end is reached, the caravan is home: the route's income (Income a city) is
        /// the account's and kept as "last", the caravan leaves the marches, and the client is told (2521, 7406).
        /// </summary>
        private void WhenTradeEnds()
        {
            tradeTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    if (Begin == 0 || End > Now()) return;
                    JsonObject got = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = Route().Sum(Income) }) }, 1);
                    Change(got, true);
                    Market["last"] = Copy(got);
                    Market["begin"] = 0;
                    Market["end"] = 0;
                    Market.Remove("ends");
                    if (Caravan() is JsonNode caravan)
                    {
                        StateList("marches").Remove(caravan);
                        PushAll(2521, new MarchInfoPush { type = 3, info = MarchMessage(caravan) });
                    }
                    UserFinishMarketRes done = new UserFinishMarketRes();
                    SetResultOk(done);
                    Fill(done, new JsonObject { ["oGet"] = got });
                    PushAll(7406, done);
                }
            }, null, Math.Max(0, End - Now()) * 1000L + 200, System.Threading.Timeout.Infinite));
        }

        /// <summary>7401: the runs left, the traders, the route and how far a run under way has come.</summary>
        [Reply(7401)]
        private object MarketInfo(short id, byte[] body)
        {
            UserMarketInfoRes res = new UserMarketInfoRes();
            SetResultOk(res);
            JsonArray route = Route();
            int curpos = 0;
            if (Begin > 0 && Now() < End)
            {
                curpos = 1;
                foreach (JsonNode city in route) if ((int)city["endtime"] <= Now()) curpos++;
            }
            JsonArray hired = new JsonArray();
            foreach (JsonNode t in Market["traders"] as JsonArray ?? new JsonArray()) hired.Add((int)t["id"]);
            Fill(res, new JsonObject
            {
                ["nCount"] = (int?)Market["count"] ?? 0, ["nBeginTime"] = Begin, ["nEndTime"] = End, ["nTrader"] = (int?)Market["trader"] ?? 1,
                ["tTraderList"] = hired, ["tUserList"] = route, ["nRefreshTime"] = Now() + 86400, ["ncurpos"] = curpos,
            });
            return res;
        }

        /// <summary>7402: the cities a route may take.</summary>
        [Reply(7402)]
        private object MarketPartners(short id, byte[] body)
        {
            AllianceUserListMakectInfoRes res = new AllianceUserListMakectInfoRes();
            SetResultOk(res);
            Fill(res, new JsonObject { ["list"] = new JsonArray(Partners().ConvertAll(p => (JsonNode)p).ToArray()) });
            return res;
        }

        /// <summary>7403: keeps the partners chosen, in the order given (not while a run is under way).</summary>
        [Reply(7403)]
        private object MarketChoose(short id, byte[] body)
        {
            UserAddMakectObjListReq req = Read<UserAddMakectObjListReq>(body);
            UserAddMakectObjListRes res = new UserAddMakectObjListRes();
            if (Begin > 0)
            {
                res.result = new Result { no = TradeUnderWay };
                return res;
            }
            JsonArray route = new JsonArray();
            foreach (MarketUserInfo chosen in req.list)
            {
                if (Partners().Exists(p => Long(p["uid"]) == chosen.uid)) route.Add(new JsonObject { ["pos"] = route.Count + 1, ["uid"] = chosen.uid });
            }
            Market["route"] = route;
            SetResultOk(res);
            Fill(res, new JsonObject { ["list"] = Route(), ["alli"] = new JsonArray(Partners().ConvertAll(p => (JsonNode)p).ToArray()) });
            return res;
        }

        /// <summary>7404: the caravan leaves: each city is reached after its distance at the caravan's speed, then home.</summary>
        [Reply(7404)]
        private object MarketStart(short id, byte[] body)
        {
            UserStartMarketRes res = new UserStartMarketRes();
            JsonArray route = Route();
            if (Begin > 0)
            {
                res.result = new Result { no = TradeUnderWay };
                return res;
            }
            if (route.Count == 0 || ((int?)Market["count"] ?? 0) <= 0)
            {
                res.result = new Result { no = NoTradeRun };
                return res;
            }
            List<int> legs = Legs();
            JsonArray ends = new JsonArray();
            Market["begin"] = Now();
            for (int i = 0; i < route.Count; i++) ends.Add(Begin + legs[i]);
            Market["end"] = Begin + legs[^1];
            Market["ends"] = ends;
            Market["count"] = (int)Market["count"] - 1;
            JsonObject march = new JsonObject
            {
                ["gfbID"] = "m" + Begin, ["eventType"] = (int)BattleEvent.Market_Go, ["start"] = Copy(state["position"]),
                ["end"] = new JsonObject { ["x"] = (int)route[0]["x"], ["y"] = (int)route[0]["y"] }, ["begin"] = Begin, ["need"] = End - Begin, ["army"] = new JsonArray(),
            };
            StateList("marches").Add(march);
            Push(2521, new MarchInfoPush { type = 1, info = MarchMessage(march) });
            SetResultOk(res);
            res.nBeginTime = Begin;
            res.nEndTime = End;
            WhenTradeEnds();
            return res;
        }

        /// <summary>7405: where the caravan is: its march (from, to, its start and end; the client places it between).</summary>
        [Reply(7405)]
        private object MarketLook(short id, byte[] body)
        {
            UserLookMarketRes res = new UserLookMarketRes();
            if (!(Caravan() is JsonNode caravan))
            {
                res.result = new Result { no = NoCaravan };
                return res;
            }
            SetResultOk(res);
            res.nBeginX = (int)caravan["start"]["x"];
            res.nBeginY = (int)caravan["start"]["y"];
            res.nEndX = (int)caravan["end"]["x"];
            res.nEndY = (int)caravan["end"]["y"];
            res.nBeginTime = (int)caravan["begin"];
            res.nEndTime = (int)caravan["begin"] + (int)caravan["need"];
            res.gfbID = Bytes((string)caravan["gfbID"]);
            return res;
        }

        /// <summary>7407: hires a trader for its price in diamonds.</summary>
        [Reply(7407)]
        private object MarketHire(short id, byte[] body)
        {
            int trader = Read<UserBuyMarketTraderReq>(body).trader;
            UserBuyMarketTraderRes res = new UserBuyMarketTraderRes();
            int? price = (int?)(Market["prices"] as JsonObject)?[trader.ToString()];
            if (price == null)
            {
                res.result = new Result { no = NoSuchEntry };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = price }) }, 1);
            if (!Holds(cost))
            {
                res.result = new Result { no = LackDiamonds };
                return res;
            }
            Change(cost, false);
            int endtime = Now() + 86400 * ((int?)Market["hire_days"] ?? 7);
            if (!(Market["traders"] is JsonArray traders)) Market["traders"] = traders = new JsonArray();
            traders.Add(new JsonObject { ["id"] = trader, ["status"] = 1, ["endtime"] = endtime });
            SetResultOk(res);
            Fill(res, new JsonObject { ["trader"] = trader, ["cost"] = cost, ["status"] = 1, ["endtime"] = endtime });
            return res;
        }

        /// <summary>7409: each market speed-up item used takes its percent ("speedup_percent") off the time the run has left.</summary>
        [Reply(7409)]
        private object MarketSpeedUp(short id, byte[] body)
        {
            UserMarketAddSpeedReq req = Read<UserMarketAddSpeedReq>(body);
            UserMarketAddSpeedRes res = new UserMarketAddSpeedRes();
            JsonObject cost = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry(req.addtype, 1)) }, req.usenum);
            if (Begin == 0 || req.usenum < 1 || !Holds(cost))
            {
                res.result = new Result { no = LackItems };
                return res;
            }
            Change(cost, false);
            int percent = (int?)(Market["speedup_percent"] as JsonObject)?[req.addtype.ToString()] ?? 0;
            Market["end"] = Now() + (int)((End - Now()) * Math.Pow((100 - percent) / 100.0, req.usenum));
            if (Caravan() is JsonNode caravan)
            {
                caravan["need"] = End - Begin;
                Push(2521, new MarchInfoPush { type = 2, info = MarchMessage(caravan) });
            }
            SetResultOk(res);
            res.nEndTime = End;
            Fill(res, new JsonObject { ["cost"] = cost });
            WhenTradeEnds();
            return res;
        }

        /// <summary>
        /// 7408: the caravan of the lord asked (the player's own, while a run is under way): the lord, then one
        /// row a city of the route: reached, its trade done and the gold it gave (event 0); still ahead, nothing
        /// yet (event 4, shown without resources). The chamber of commerce is named "0", as the client reads it.
        /// </summary>
        [Reply(7408)]
        private object MarketDetails(short id, byte[] body)
        {
            UserLookMarketMoreRes res = new UserLookMarketMoreRes();
            if (Begin == 0 || Read<UserLookMarketMoreReq>(body).uid != Long(state["uid"] ?? 10001))
            {
                res.result = new Result { no = NoCaravan };
                return res;
            }
            SetResultOk(res);
            JsonArray rows = new JsonArray();
            foreach (JsonNode city in Route())
            {
                bool reached = (int)city["endtime"] <= Now();
                rows.Add(new JsonObject
                {
                    ["sName"] = Long(city["uid"]) == 0 ? "0" : (string)city["name"], ["nEvent"] = reached ? 0 : 4,
                    ["nGold"] = reached ? Income(city) : 0,
                });
            }
            Fill(res, new JsonObject { ["icon"] = Num("icon", 1), ["uid"] = Long(state["uid"] ?? 10001), ["sName"] = (string)state["name"] ?? "", ["list"] = rows });
            return res;
        }

        /// <summary>7411: the free trader (status 0, till the week's end) and the hired ones.</summary>
        [Reply(7411)]
        private object MarketTraders(short id, byte[] body)
        {
            UserMarketTraderInfoRes res = new UserMarketTraderInfoRes();
            SetResultOk(res);
            JsonArray list = new JsonArray(new JsonObject { ["id"] = (int?)Market["trader"] ?? 1, ["status"] = 0, ["endtime"] = Now() + 7 * 86400 });
            foreach (JsonNode t in Market["traders"] as JsonArray ?? new JsonArray()) list.Add(Copy(t));
            Fill(res, new JsonObject { ["list"] = list });
            return res;
        }

        /// <summary>7412: the ledger: the gold the route is to bring, what the last run brought.</summary>
        [Reply(7412)]
        private object MarketBook(short id, byte[] body)
        {
            UserMarketBookInfoRes res = new UserMarketBookInfoRes();
            int expect = Route().Sum(Income);
            Fill(res, new JsonObject
            {
                ["marketing"] = Begin > 0,
                ["expect"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = expect }) },
            });
            if (Market["last"] is JsonObject last) Fill(res, new JsonObject { ["actual"] = Copy(last) });
            return res;
        }
    }
}
