// Part of the game server stand-in (not in the repository): the alliance's buildings on the world map.
// State: "map_buildings" (MapAllianceBuildList field names, shown by 2501) holds every alliance building;
// those whose sAllianceID is the player's alliance are its own. A building put down (2081) stands unbuilt
// (iIsRange 0, iIsHave 0) until a march of soldiers reaches it (2502 type 8): then it is built (iIsRange 1,
// iIsHave 1) and the march stays there as its garrison (eventType AllianceBase) until recalled (2506, 2084)
// or the building is demolished (2083). Building and upgrading cost the alliance score ("tech"."score" of
// "alliance", see Alliance.cs) the AllianceBuildingConfig row's buildingExpend. "super_res_left": what a
// super-resource building (isChose 2) still holds, by its key (first its config hp); a march gathering
// there (Alliance_Collect_Start) takes what its load carries and turns home. The state starts with the
// Silver Hawks' chamber of commerce at 306,399, and with "march_all" 2 (Army.cs): the player's march queues.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The player's alliance's score to build with (made with its technology at first).</summary>
        private JsonObject AllianceTechState()
        {
            JsonObject a = state["alliance"] as JsonObject;
            if (a == null) return new JsonObject { ["score"] = 0 };
            if (!(a["tech"] is JsonObject tech)) a["tech"] = tech = Copy(state["alliance_tech"]) as JsonObject ?? new JsonObject();
            return tech;
        }

        private string MyAllianceId()
        {
            return (string)(state["alliance"] as JsonObject)?["a_id"] ?? "";
        }

        /// <summary>The player's position in the alliance (1 leader, 2 officer, 3 member; 0 none).</summary>
        private int MyAlliancePosition()
        {
            return (int?)MyMember()?["position"] ?? 0;
        }

        /// <summary>The player's own entry among his alliance's members, or null.</summary>
        private JsonNode MyMember()
        {
            foreach (JsonNode m in (state["alliance"] as JsonObject)?["member_info"] as JsonArray ?? new JsonArray())
            {
                if (Long(m["uid"]) == Num("uid", 10001)) return m;
            }
            return null;
        }

        private JsonNode BuildingByKey(byte[] key)
        {
            foreach (JsonNode b in StateList("map_buildings"))
            {
                if ((string)b["sBuildKey"] == Text(key)) return b;
            }
            return null;
        }

        /// <summary>The marches of the player bound for or staying at the tile.</summary>
        private List<JsonNode> MarchesAt(int x, int y)
        {
            List<JsonNode> found = new List<JsonNode>();
            foreach (JsonNode march in StateList("marches"))
            {
                int ev = (int)march["eventType"];
                bool toward = ev == (int)BattleEvent.AllianceBase_Go || ev == (int)BattleEvent.AllianceBase || ev == (int)BattleEvent.Alliance_Collect_Start;
                if (toward && (int)march["end"]["x"] == x && (int)march["end"]["y"] == y) found.Add(march);
            }
            return found;
        }

        /// <summary>2561 to every connection: the building put down or changed (type 1, 2) or gone (3).</summary>
        private void PushBuilding(JsonNode b, int type)
        {
            MapAllianceBuildList build = new MapAllianceBuildList();
            Fill(build, b.AsObject());
            PushAll(2561, new MapAllianceBuildPush { type = type, build = build });
        }

        /// <summary>
        /// The land of the alliance's built fortress (3 tiles around it) and how far the castle is from it:
        /// the answer to 2085, pushed (2089) when the fortress is built or goes.
        /// </summary>
        private AllianceBuildPlusInfo FortressLand()
        {
            AllianceBuildPlusInfo info = new AllianceBuildPlusInfo();
            foreach (JsonNode b in StateList("map_buildings"))
            {
                if ((string)b["sAllianceID"] != MyAllianceId() || (int)b["iIsRange"] != 1
                    || ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).buildingType != (int)eAlliBuildType.AllianceBase) continue;
                info.iBuildID = (int)b["iBuildID"];
                info.iRangeAll = 3;
                info.iRangeNow = Math.Min(3, MathUtil.GetMapDistance((int)state["position"]["x"], (int)state["position"]["y"], (int)b["iX"], (int)b["iY"]));
                info.iRangeOn = 1;
            }
            return info;
        }

        [Reply(2085)]
        private object FortressLandReply(short id, byte[] body)
        {
            return new AllianceBuildPlusAck { result = new Result(), allianceBuildPlusInfo = FortressLand() };
        }

        /// <summary>2012: the alliance's buildings and its score.</summary>
        [Reply(2012)]
        private object AllianceBuildings(short id, byte[] body)
        {
            AllianceBuildAck res = new AllianceBuildAck { result = new Result(), score = (int?)AllianceTechState()["score"] ?? 0 };
            foreach (JsonNode b in StateList("map_buildings"))
            {
                if ((string)b["sAllianceID"] != MyAllianceId()) continue;
                res.allianceBuildList.Add(new AllianceBuildList
                {
                    iBuildID = (int)b["iBuildID"], iX = (int)b["iX"], iY = (int)b["iY"], sBuildKey = Bytes((string)b["sBuildKey"]),
                });
            }
            return res;
        }

        /// <summary>
        /// 2081: the building is put down at the tile: only by the leader or an officer (error 2081901),
        /// on a free tile (2081902), with the score its row costs (2081903); the score left comes back.
        /// </summary>
        [Reply(2081)]
        private object PutDownBuilding(short id, byte[] body)
        {
            AllianceBuildPutDownReq req = Read<AllianceBuildPutDownReq>(body);
            AllianceBuildPutDownAck res = new AllianceBuildPutDownAck { result = new Result() };
            AllianceBuildingConfig cfg = ArmyTables.GetConfig<AllianceBuildingConfig>(req.iBuildID);
            JsonObject tech = AllianceTechState();
            int score = (int?)tech["score"] ?? 0;
            bool taken = RowAt("lords", req.iX, req.iY) != null || RowAt("map_resources", req.iX, req.iY) != null
                || RowAt("map_monsters", req.iX, req.iY) != null || RowAt("map_buildings", req.iX, req.iY) != null
                || ((int)state["position"]["x"] == req.iX && (int)state["position"]["y"] == req.iY);
            if (cfg == null || MyAlliancePosition() != 1 && MyAlliancePosition() != 2) res.result.no = 2081901;
            else if (taken) res.result.no = 2081902;
            else if (score < cfg.buildingExpend) res.result.no = 2081903;
            if (res.result.no != 0) return res;
            tech["score"] = score - cfg.buildingExpend;
            JsonObject a = state["alliance"].AsObject();
            string key = "b" + req.iBuildID + "_" + req.iX + "_" + req.iY;
            JsonObject row = new JsonObject
            {
                ["mid"] = key, ["iX"] = req.iX, ["iY"] = req.iY, ["sBuildKey"] = key, ["iBuildID"] = req.iBuildID, ["iBuildStatus"] = 0,
                ["iIsHave"] = 0, ["iIsRange"] = 0, ["iHpNow"] = cfg.hp, ["iBeginTime"] = 0, ["iEndTime"] = 0, ["sAllianceID"] = MyAllianceId(),
                ["sAllianceName"] = (string)a["a_name"], ["sAllianceShortName"] = (string)a["short_name"], ["iBuildIndex"] = 0,
                ["iAllianceIcon"] = (int?)a["flag"] ?? 1, ["bUpLevelIsNeedCost"] = true,
            };
            StateList("map_buildings").Add(row);
            PushBuilding(row, 1);
            res.score = (int)tech["score"];
            return res;
        }

        /// <summary>2080: the building, its garrison (the player's marches there) and the player's position.</summary>
        [Reply(2080)]
        private object BuildingInfo(short id, byte[] body)
        {
            JsonNode b = BuildingByKey(Read<AllianceBuildInfoReq>(body).sBuildKey);
            AllianceBuildInfoAck res = new AllianceBuildInfoAck { result = new Result() };
            if (b == null)
            {
                res.result.no = 2080901;
                return res;
            }
            JsonArray users = new JsonArray();
            foreach (JsonNode march in MarchesAt((int)b["iX"], (int)b["iY"]))
            {
                JsonObject gather = Copy(MarchInfo(march)["gather"]).AsObject();
                gather["gname"] = (string)b["sAllianceShortName"];
                gather["isreach"] = (int)march["eventType"] == (int)BattleEvent.AllianceBase ? 1 : 0;
                users.Add(gather);
            }
            Fill(res, new JsonObject
            {
                ["sBuildKey"] = Copy(b["sBuildKey"]), ["iBuildID"] = Copy(b["iBuildID"]), ["sAllianceID"] = Copy(b["sAllianceID"]),
                ["sAllianceName"] = Copy(b["sAllianceName"]), ["iCaptainUID"] = users.Count > 0 ? Num("uid", 10001) : 0,
                ["iBuildStatus"] = Copy(b["iBuildStatus"]), ["iIsHave"] = Copy(b["iIsHave"]), ["iIsRange"] = Copy(b["iIsRange"]),
                ["iHpNow"] = Copy(b["iHpNow"]), ["marchuserList"] = users, ["position"] = MyAlliancePosition(),
                ["allianceicon"] = Copy(b["iAllianceIcon"]),
            });
            return res;
        }

        /// <summary>
        /// 2082: the building as it stands, and how many soldiers it still takes: its config hp less the
        /// soldiers already sent there.
        /// </summary>
        [Reply(2082)]
        private object BuildingStatus(short id, byte[] body)
        {
            JsonNode b = BuildingByKey(Read<AllianceBuildAttStatusReq>(body).sBuildKey);
            AllianceBuildAttStatusAck res = new AllianceBuildAttStatusAck { result = new Result() };
            if (b == null)
            {
                res.result.no = 2082901;
                return res;
            }
            int room = ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).hp;
            foreach (JsonNode march in MarchesAt((int)b["iX"], (int)b["iY"]))
            {
                foreach (JsonNode s in march["army"] as JsonArray) room -= (int)s["armyNum"];
            }
            res.iArmyMax = Math.Max(0, room);
            res.iBuildID = (int)b["iBuildID"];
            res.iBuildStatus = (int)b["iBuildStatus"];
            res.iIsHave = (int)b["iIsHave"];
            res.iHpNow = (int)b["iHpNow"];
            return res;
        }

        /// <summary>
        /// 2083: the leader or an officer demolishes the building (error 2083901); its garrison and the
        /// marches going there go home.
        /// </summary>
        [Reply(2083)]
        private object DemolishBuilding(short id, byte[] body)
        {
            JsonNode b = BuildingByKey(Read<AllianceBuildDelReq>(body).sBuildKey);
            AllianceBuildDelAck res = new AllianceBuildDelAck { result = new Result() };
            if (b == null || MyAlliancePosition() != 1 && MyAlliancePosition() != 2)
            {
                res.result.no = 2083901;
                return res;
            }
            foreach (JsonNode march in MarchesAt((int)b["iX"], (int)b["iY"])) LeaveBuilding(march);
            StateList("map_buildings").Remove(b);
            PushBuilding(b, 3);
            PushAll(2089, new AllianceBuildPlusPush { allianceBuildPlusInfo = FortressLand() });
            return res;
        }

        /// <summary>2084: a march of the garrison is sent home (error 2084901: none such).</summary>
        [Reply(2084)]
        private object SendGarrisonHome(short id, byte[] body)
        {
            AllianceBuildArmyBackReq req = Read<AllianceBuildArmyBackReq>(body);
            AllianceBuildArmyBackAck res = new AllianceBuildArmyBackAck { result = new Result(), sBuildKey = req.sBuildKey, sMarchKey = req.sMarchKey };
            foreach (JsonNode march in StateList("marches"))
            {
                if ((string)march["gfbID"] == Text(req.sMarchKey) && LeaveBuilding(march)) return res;
            }
            res.result.no = 2084901;
            return res;
        }

        /// <summary>
        /// 2087: the building goes up to the row its config names (upgradeTo), and stands built at that level
        /// (iIsRange 1, iIsHave 1): only the leader or an officer (error 2087901), not past the last level
        /// (2087902), for its buildingExpend in score (2087903).
        /// </summary>
        [Reply(2087)]
        private object UpgradeBuilding(short id, byte[] body)
        {
            JsonNode b = BuildingByKey(Read<AllianceBuildUpgradeReq>(body).sBuildKey);
            AllianceBuildUpgradeAck res = new AllianceBuildUpgradeAck { result = new Result() };
            AllianceBuildingConfig cfg = b == null ? null : ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]);
            JsonObject tech = AllianceTechState();
            int score = (int?)tech["score"] ?? 0;
            if (cfg == null || MyAlliancePosition() != 1 && MyAlliancePosition() != 2) res.result.no = 2087901;
            else if (cfg.upgradeTo == 0) res.result.no = 2087902;
            else if (score < cfg.buildingExpend) res.result.no = 2087903;
            if (res.result.no != 0) return res;
            tech["score"] = score - cfg.buildingExpend;
            b["iBuildID"] = cfg.upgradeTo;
            b["iHpNow"] = ArmyTables.GetConfig<AllianceBuildingConfig>(cfg.upgradeTo).hp;
            b["iIsRange"] = 1;
            b["iIsHave"] = 1;
            PushBuilding(b, 2);
            PushAll(2089, new AllianceBuildPlusPush { allianceBuildPlusInfo = FortressLand() });
            return res;
        }

        /// <summary>
        /// A march staying at a building (or still going there to guard or gather) turns home, and the
        /// building's garrison has changed (2561); false if it is none such.
        /// </summary>
        private bool LeaveBuilding(JsonNode march)
        {
            int ev = (int)march["eventType"];
            if (ev != (int)BattleEvent.AllianceBase && ev != (int)BattleEvent.AllianceBase_Go && ev != (int)BattleEvent.Alliance_Collect_Start) return false;
            int need = ev == (int)BattleEvent.AllianceBase ? (int)march["need"] : Math.Max(1, Now() - (int)march["begin"]);
            TurnHome(march, ev == (int)BattleEvent.Alliance_Collect_Start ? (int)BattleEvent.Alliance_Collect_Back : (int)BattleEvent.AllianceBase_Back, need);
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
            if (RowAt("map_buildings", (int)march["start"]["x"], (int)march["start"]["y"]) is JsonNode b) PushBuilding(b, 2);
            return true;
        }

        /// <summary>A march to an alliance building: gathering at a super-resource point (isChose 2), else a garrison.</summary>
        private int AllianceMarch(int x, int y)
        {
            JsonNode b = RowAt("map_buildings", x, y);
            bool super = b != null && ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).isChose == 2;
            return super ? (int)BattleEvent.Alliance_Collect_Start : (int)BattleEvent.AllianceBase_Go;
        }

        /// <summary>What a super-resource point still holds (at first its config hp).</summary>
        private int SuperResLeft(JsonNode b)
        {
            if (!(state["super_res_left"] is JsonObject left)) state["super_res_left"] = left = new JsonObject();
            string key = (string)b["sBuildKey"];
            if (left[key] == null) left[key] = ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).hp;
            return (int)left[key];
        }

        /// <summary>
        /// 2090: a super-resource point: what it holds and still holds, and the player's marches gathering
        /// there with what their load carries, their speed per second (the level-1 MapFieldConfig row of the
        /// point's resource, by the hour) and what they have gathered since arriving.
        /// </summary>
        [Reply(2090)]
        private object SuperResInfo(short id, byte[] body)
        {
            JsonNode b = BuildingByKey(Read<AllianceResourceInfoReq>(body).bkey);
            AllianceResourceInfoRes res = new AllianceResourceInfoRes { result = new Result() };
            if (b == null)
            {
                res.result.no = 2090901;
                return res;
            }
            JsonArray gatherers = new JsonArray();
            int speed = ArmyTables.GetConfig<MapFieldConfig>((ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).buildingType - 1001) * 100 + 1).collectSpeed / 3600;
            foreach (JsonNode march in MarchesAt((int)b["iX"], (int)b["iY"]))
            {
                int current = Math.Clamp(speed * (Now() - (int)march["begin"] - (int)march["need"]), 0, Load(march));
                gatherers.Add(new JsonObject { ["marchinfo"] = Copy(MarchInfo(march)["gather"]), ["load"] = Load(march), ["speed"] = speed, ["current"] = current });
            }
            Fill(res, new JsonObject
            {
                ["resourcecollectinfo"] = new JsonObject
                {
                    ["bkey"] = Copy(b["sBuildKey"]), ["bid"] = Copy(b["iBuildID"]), ["alliancename"] = Copy(b["sAllianceName"]),
                    ["limit"] = ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).hp, ["last"] = SuperResLeft(b),
                    ["collectvalue"] = 0, ["load"] = 0, ["x"] = Copy(b["iX"]), ["y"] = Copy(b["iY"]),
                },
                ["memscollectinfo"] = gatherers,
            });
            return res;
        }

        /// <summary>What a march's soldiers carry (ArmyConfig weight).</summary>
        private static int Load(JsonNode march)
        {
            int load = 0;
            foreach (JsonNode s in march["army"] as JsonArray) load += (ArmyTables.GetConfig<ArmyConfig>((int)s["armyID"])?.weight ?? 0) * (int)s["armyNum"];
            return load;
        }

        /// <summary>
        /// A march reaches an alliance building (true; false elsewhere): at an unbuilt one it builds it,
        /// and it stays there as the garrison. At a super-resource point it takes what its load carries
        /// of what is left (the building's type less 1001: 1 gold, 2 wood, 3 stone, 4 iron ore) and then
        /// turns home as any march (false).
        /// </summary>
        private bool ReachBuilding(JsonNode march)
        {
            JsonNode b = RowAt("map_buildings", (int)march["end"]["x"], (int)march["end"]["y"]);
            if ((int)march["eventType"] == (int)BattleEvent.Alliance_Collect_Start && b != null)
            {
                int take = Math.Min(Load(march), SuperResLeft(b));
                state["super_res_left"][(string)b["sBuildKey"]] = SuperResLeft(b) - take;
                int type = ArmyTables.GetConfig<AllianceBuildingConfig>((int)b["iBuildID"]).buildingType - 1001;
                march["gain"] = new JsonObject { [type.ToString()] = (long)take };
                return false;
            }
            if ((int)march["eventType"] != (int)BattleEvent.AllianceBase_Go || b == null) return false;
            b["iIsRange"] = 1;
            b["iIsHave"] = 1;
            PushBuilding(b, 2);
            PushAll(2089, new AllianceBuildPlusPush { allianceBuildPlusInfo = FortressLand() });
            march["eventType"] = (int)BattleEvent.AllianceBase;
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
            return true;
        }
    }
}
