// Part of the game server stand-in (not in the repository): the reinforcement ask in alliance chat.
// The player's embassy is his building of type 143 ("buildings"); its room is BuildingConfig's
// parameter[2]; the soldiers standing in it are his "assists" of his alliance's lords. An ally's ("lords" with the alliance's
// gid) are "embassy_max" and his "assists". The roll call's end: "rollcall" gets "over": true once its
// result line is in the world channel.
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The ask's line carries the asker's castle, "x|y".</summary>
        private string AskText()
        {
            return (int)state["position"]["x"] + "|" + (int)state["position"]["y"];
        }

        /// <summary>2306: the room and the soldiers in the embassy of the player and of each ally that has one.</summary>
        [Reply(2306)]
        private object AssistanceRoom(short id, byte[] body)
        {
            AllianceAssInfoRes res = new AllianceAssInfoRes { result = new Result() };
            foreach (JsonNode b in StateList("buildings"))
            {
                if ((int)b["buildingID"] / 1000 == 143)
                {
                    string room = BuildingRow((int)b["buildingID"])["parameter"].Trim('[', ']').Split(',')[2];
                    res.ass.Add(new AllianceAssInfo { uid = Num("uid", 10001), maxnum = int.Parse(room), hasnum = Soldiers(StateList("assists"), MyAllianceId()) });
                }
            }
            foreach (JsonNode lord in StateList("lords"))
            {
                if ((bool?)lord["embassy"] == true && (string)lord["gid"] == (string)state["alliance"]?["a_id"])
                {
                    res.ass.Add(new AllianceAssInfo { uid = (long)lord["uid"], maxnum = (int)lord["embassy_max"], hasnum = Soldiers(lord["assists"] as JsonArray ?? new JsonArray()) });
                }
            }
            return res;
        }

        /// <summary>
        /// A roll call past its end is told once in the world channel (RollCallOver) by the lord who
        /// started it, with how many of the alliance's members signed in.
        /// </summary>
        private void RollCallOver()
        {
            SignNumPush call = RollCallCount();
            if (!(state["rollcall"] is JsonObject rollcall) || call.generalendTime > Now() || rollcall["over"] != null) return;
            rollcall["over"] = true;
            if (!(state["chat"]["world"] is JsonArray lines)) state["chat"]["world"] = lines = new JsonArray();
            lines.Add(new JsonObject
            {
                ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1), ["childtype"] = (int)ChatExtType.RollCallOver,
                ["message"] = "Roll call over: " + call.signnums + " of " + call.allancemembers + " members signed in.", ["timestamp"] = call.generalendTime,
                ["messageid"] = lines.Count == 0 ? 501 : Long(lines[lines.Count - 1]["messageid"]) + 1,
            });
        }

        /// <summary>The soldiers of reinforcements (AssistanceInfo rows); with gid, only those of that alliance's lords.</summary>
        private static int Soldiers(JsonArray assists, string gid = null)
        {
            int n = 0;
            foreach (JsonNode a in Of(assists, gid))
            {
                foreach (JsonNode s in a["soldier"] as JsonArray) n += (int)s["soldier_num"];
            }
            return n;
        }

        /// <summary>The reinforcements (AssistanceInfo rows) of that alliance's lords; all of them where gid is null.</summary>
        private static JsonArray Of(JsonArray assists, string gid)
        {
            JsonArray rows = new JsonArray();
            foreach (JsonNode a in assists)
            {
                if (gid == null || (string)a["player"]?["gid"] == gid) rows.Add(Copy(a));
            }
            return rows;
        }
    }
}
