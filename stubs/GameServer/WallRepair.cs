// Part of the game server stand-in (not in the repository): the wall's fire and repairs (J044).
// State keys: "wall_status" {wallValue, burning, endBurn, modifyWall, perDown} the wall's durability,
// its fire and repair cooldown, the times as unix seconds (the login's WallStatus counts them from now;
// without the key the login's "wallStatus" stands); "wall" {curhp, maxhp, endtime, breaktime} (Army.cs):
// broken until breaktime, its HP recovering (ParameterConfig wallCure a second) until endtime. The state file
// may give the fire's and the break's ends as seconds from the lord's first login ("burnFor", "breakFor").
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private JsonObject WallState()
        {
            if (!(state["wall_status"] is JsonObject w)) state["wall_status"] = w = Copy(state["login"]?["wallStatus"]) as JsonObject ?? new JsonObject();
            return w;
        }

        /// <summary>The stored state as the client reads it: times as seconds from now.</summary>
        private WallStatus WallNow()
        {
            JsonObject w = WallState();
            int now = Now();
            int endBurn = Math.Max(0, ((int?)w["endBurn"] ?? 0) - now);
            return new WallStatus
            {
                wallValue = (int?)w["wallValue"] ?? 0, burning = ((bool?)w["burning"] ?? false) && endBurn > 0, endBurn = endBurn,
                modifyWall = Math.Max(0, ((int?)w["modifyWall"] ?? 0) - now), perDown = (int?)w["perDown"] ?? 0,
            };
        }

        /// <summary>Login: the stored wall state, when there is one; an end given as seconds from now becomes a time.</summary>
        private void WallAtLogin(JsonObject login)
        {
            FromNow(state["wall_status"] as JsonObject, "burnFor", "endBurn");
            FromNow(state["wall"] as JsonObject, "breakFor", "breaktime");
            if (state["wall_status"] is JsonObject) login["wallStatus"] = ToJson(WallNow());
        }

        private static void FromNow(JsonObject o, string seconds, string end)
        {
            if (o?[seconds] == null) return;
            o[end] = Now() + (int)o[seconds];
            o.Remove(seconds);
        }

        private static JsonNode ToJson(WallStatus s)
        {
            return new JsonObject { ["wallValue"] = s.wallValue, ["burning"] = s.burning, ["endBurn"] = s.endBurn, ["modifyWall"] = s.modifyWall, ["perDown"] = s.perDown };
        }

        /// <summary>Diamonds paid when held (the answer's cost), else null.</summary>
        private ResourceData PayDiamonds(int price)
        {
            return Have((int)eProperty.Currency) < price ? null : Pay(new Dictionary<int, long> { { (int)eProperty.Currency, price } });
        }

        // Error codes (LanguageConfigEN has their text): the wall not burning, the wall at full durability.
        private const int NotBurning = 2514001;
        private const int WallFull = 2515001;

        /// <summary>2514: the fire is put out for outfirePrice diamonds.</summary>
        [Reply(2514)]
        private object OutFire(short id, byte[] body)
        {
            OutFireRes res = new OutFireRes { result = new Result() };
            ResourceData cost = WallNow().burning ? PayDiamonds(Parameter("outfirePrice")) : null;
            if (cost == null)
            {
                res.result.no = WallNow().burning ? LackDiamonds : NotBurning;
                return res;
            }
            WallState()["burning"] = false;
            WallState()["endBurn"] = 0;
            res.cost = cost;
            res.status = WallNow();
            return res;
        }

        /// <summary>
        /// 2515: the wall regains wallRepairValue durability up to its level's (the wall row's parameter[0]);
        /// free once the wallRepairTime cooldown has passed (type 0), for wallRepairCost diamonds before (type 1).
        /// </summary>
        [Reply(2515)]
        private object ModifyWall(short id, byte[] body)
        {
            ModifyWall req = Read<ModifyWall>(body);
            ModifyWallRes res = new ModifyWallRes { result = new Result() };
            WallStatus now = WallNow();
            int max = 0;
            foreach (JsonNode b in StateList("buildings"))
            {
                BuildingConfig cfg = ArmyTables.GetConfig<BuildingConfig>((int)b["buildingID"]);
                if (cfg != null && cfg.buildingType == (int)eBuildingType.Wall) max = (int)cfg.parameter[0];
            }
            ResourceData cost = now.modifyWall > 0 ? (req.type == 1 ? PayDiamonds(Parameter("wallRepairCost")) : null) : new ResourceData();
            if (now.wallValue >= max || cost == null)
            {
                res.result.no = now.wallValue >= max ? WallFull : LackDiamonds;
                return res;
            }
            WallState()["wallValue"] = Math.Min(max, now.wallValue + Parameter("wallRepairValue"));
            WallState()["modifyWall"] = Now() + Parameter("wallRepairTime");
            res.cost = cost;
            res.status = WallNow();
            return res;
        }

        /// <summary>
        /// 8703: a broken wall is rebuilt for 100 diamonds (type 1) or the item sent (type 2); its HP then
        /// recovers from 0 at wallCure a second.
        /// </summary>
        [Reply(8703)]
        private object ResetBrokenWall(short id, byte[] body)
        {
            UserResetBreakWallReq req = Read<UserResetBreakWallReq>(body);
            UserResetBreakWallRes res = new UserResetBreakWallRes { result = new Result() };
            JsonObject wall = state["wall"] as JsonObject;
            bool item = req.type == 2 && req.item != null && HeldItem(req.item.item_id) >= req.item.item_num;
            ResourceData cost = wall == null || (int)wall["breaktime"] <= Now() ? null : item ? PayItem(req.item) : req.type == 1 ? PayDiamonds(100) : null;
            if (cost == null)
            {
                res.result.no = req.type == 1 ? LackDiamonds : LackItems;
                return res;
            }
            wall["breaktime"] = 0;
            wall["curhp"] = 0;
            wall["endtime"] = Now() + (int)Math.Ceiling((long)wall["maxhp"] / (double)Parameter("wallCure"));
            res.cost = cost;
            res.wallinfo = FromJson<WallDefInfo>(wall);
            res.soldiers.AddRange(FromJson<UserWallSoldierInfoRes>(new JsonObject { ["soldiers"] = Copy(StateList("wall_soldiers")) }).soldiers);
            return res;
        }

        /// <summary>
        /// 8704: the wall's HP recovery is sped up by the items sent (type 2) or finished for diamonds
        /// (type 1, MathUtil.QuickTimeToDiamond of the time left).
        /// </summary>
        [Reply(8704)]
        private object AddWallHp(short id, byte[] body)
        {
            UserAddWallHpReq req = Read<UserAddWallHpReq>(body);
            UserAddWallHpRes res = new UserAddWallHpRes { result = new Result() };
            JsonObject wall = state["wall"] as JsonObject;
            int left = wall == null ? 0 : (int)wall["endtime"] - Now();
            bool item = req.type == 2 && req.item != null && HeldItem(req.item.item_id) >= req.item.item_num;
            ResourceData cost = left <= 0 ? null : item ? PayItem(req.item) : req.type == 1 ? PayDiamonds(MathUtil.QuickTimeToDiamond(left, left)) : null;
            if (cost == null)
            {
                res.result.no = req.type == 1 ? LackDiamonds : LackItems;
                return res;
            }
            // An item saves its parameter3 minutes (as ItemAccView counts them).
            left = req.type == 1 ? 0 : Math.Max(0, left - ArmyTables.GetConfig<ItemConfig>(req.item.item_id).parameter3 * 60 * req.item.item_num);
            long max = (long)wall["maxhp"];
            wall["curhp"] = Math.Max(0, max - (long)left * Parameter("wallCure"));
            wall["endtime"] = left > 0 ? Now() + left : 0;
            res.cost = cost;
            res.wallinfo = FromJson<WallDefInfo>(wall);
            return res;
        }
    }
}
