// Part of the game server stand-in (not in the repository): reinforcing an ally. A lord of "lords" with
// "embassy": true has an embassy holding "embassy_max" soldiers; "assists" are the reinforcements standing
// in it (AssistanceInfo field names: ekey, player {uid, nickname, pos, icon, gid, gcname}, atime, soldier
// [{soldier_id, soldier_num}]). A march of soldiers to the castle of a lord of the player's alliance is a
// reinforcement (ArmyHelp_Go); at his castle it stays (ArmyHelp) and stands in his embassy. The player's
// own "assists" are the reinforcements in his city. ("march_all": the player's march queues, see Army.cs.)
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>Whether the lord at the tile belongs to the player's alliance.</summary>
        private bool Ally(int x, int y)
        {
            string gid = (string)RowAt("lords", x, y)?["gid"];
            return !string.IsNullOrEmpty(gid) && gid == (string)state["alliance"]?["a_id"];
        }

        /// <summary>A reinforcement at the ally's castle: it stays there (2521, ArmyHelp) and stands in his embassy.</summary>
        private void Stationed(JsonNode march)
        {
            JsonNode lord = RowAt("lords", (int)march["end"]["x"], (int)march["end"]["y"], (int?)march["target_zoneid"] ?? 0);
            JsonArray soldiers = new JsonArray();
            foreach (JsonNode s in march["army"] as JsonArray) soldiers.Add(new JsonObject { ["soldier_id"] = (int)s["armyID"], ["soldier_num"] = (int)s["armyNum"] });
            if (!(lord["assists"] is JsonArray assists)) lord["assists"] = assists = new JsonArray();
            assists.Add(new JsonObject
            {
                ["ekey"] = (string)march["gfbID"], ["atime"] = Now(), ["soldier"] = soldiers,
                ["player"] = new JsonObject
                {
                    ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["pos"] = Copy(state["position"]), ["icon"] = Num("icon", 1),
                    ["gid"] = (string)state["alliance"]?["a_id"] ?? "", ["gcname"] = (string)state["alliance"]?["short_name"] ?? "",
                },
            });
            march["eventType"] = (int)BattleEvent.ArmyHelp;
            PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
        }

        /// <summary>
        /// 3103: the player's reinforcement standing at an ally's castle is called home: it leaves his embassy and
        /// marches home as long as it came (2521, ArmyHelp_Back); one not standing there is error 3103001.
        /// </summary>
        [Reply(3103)]
        private object AssistCallBack(short id, byte[] body)
        {
            byte[] ekey = Read<AssistCallBackReq>(body).ekey;
            AssistCallBackRes res = new AssistCallBackRes { result = new Result(), ekey = ekey };
            foreach (JsonNode march in StateList("marches"))
            {
                if ((string)march["gfbID"] != Text(ekey) || (int)march["eventType"] != (int)BattleEvent.ArmyHelp) continue;
                JsonArray assists = RowAt("lords", (int)march["end"]["x"], (int)march["end"]["y"], (int?)march["target_zoneid"] ?? 0)?["assists"] as JsonArray ?? new JsonArray();
                for (int i = assists.Count - 1; i >= 0; i--) if ((string)assists[i]["ekey"] == Text(ekey)) assists.RemoveAt(i);
                TurnHome(march, (int)BattleEvent.ArmyHelp_Back, (int)march["need"]);
                PushAll(2521, new MarchInfoPush { type = 2, info = MarchMessage(march) });
                return res;
            }
            res.result.no = 3103001;
            return res;
        }

        /// <summary>3100: the reinforcements in a lord's embassy, its room, and whether the player has one there.</summary>
        [Reply(3100)]
        private object QueryAssistance(short id, byte[] body)
        {
            long uid = Read<QueryAssistanceReq>(body).uid;
            QueryAssistanceRes res = new QueryAssistanceRes { result = new Result(), uid = uid };
            foreach (JsonNode lord in StateList("lords"))
            {
                if ((long)lord["uid"] != uid) continue;
                JsonArray assists = lord["assists"] as JsonArray ?? new JsonArray();
                Fill(res, new JsonObject { ["assists"] = Copy(assists), ["maxNum"] = (int?)lord["embassy_max"] ?? 0, ["icon"] = (int?)lord["icon"] ?? 1 });
                res.hasSend = assists.ToJsonString().Contains("\"uid\":" + Num("uid", 10001) + ",");
            }
            return res;
        }

        /// <summary>
        /// 3026 (type 1): the reinforcements in a city (the player's own "assists" of his alliance's lords, as
        /// 2306 counts them, or a lord's), their soldiers and the room of the lord's embassy.
        /// </summary>
        [Reply(3026)]
        private object ReinforceStatus(short id, byte[] body)
        {
            long uid = Read<ReinforceStatusReq>(body).uid;
            JsonNode lord = null;
            foreach (JsonNode l in StateList("lords")) if ((long)l["uid"] == uid) lord = l;
            JsonArray assists = uid == Num("uid", 10001) ? Of(StateList("assists"), MyAllianceId()) : lord?["assists"] as JsonArray ?? new JsonArray();
            ReinforceStatusRes res = new ReinforceStatusRes { result = new Result(), type = 1, soldiersNum = Soldiers(assists), maxNum = (int?)lord?["embassy_max"] ?? 0 };
            Fill(res, new JsonObject { ["assists"] = Copy(assists) });
            return res;
        }
    }
}
