// Part of the game server stand-in (not in the repository): the chat's "+" tools (shared power and
// activity, paid alliance notice and recruiting line, roll call and its sign-in) and the price of a new alliance flag. State: "rollcall" ({"end": unix seconds, "signed": [uids]}), the
// roll call the player started last; "kills" (troops the lord has killed, 0 if absent).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>How long a roll call runs, in seconds.</summary>
        private const int RollCallSeconds = 600;
        // Error codes (LanguageConfigEN has their text): the roll call over, signed already.
        private const int RollCallEnded = 2305001;
        private const int RollCallSigned = 2305002;

        /// <summary>A shared battle report's lines (WarInfo) carry the report's bytes as the sharer sent them, kept in base64.</summary>
        private static void ReportBytes(List<ChatMessage> lines)
        {
            foreach (ChatMessage m in lines)
            {
                if (m.childtype == (int)ChatExtType.WarInfo) m.message = System.Convert.FromBase64String(Text(m.message));
            }
        }

        /// <summary>
        /// The text a chat line of a "+" tool carries, made from the lord's state: power "power|kills",
        /// activity today's task score, the alliance "its power (its members' summed)|its name", a shared report its bytes (base64), a recruiting line "alliance|members|text", a roll call its end time (and the roll call starts: 3024 to all).
        /// Any other line keeps what the player typed.
        /// </summary>
        private string ExtText(UserChat line)
        {
            switch ((ChatExtType)line.childtype)
            {
                case ChatExtType.Power: return Num("power", 0) + "|" + Num("kills", 0);
                case ChatExtType.Activity: return Num("task_score", 0).ToString();
                case ChatExtType.Alliance:
                    int power = 0;
                    foreach (JsonNode m in state["alliance"]?["member_info"] as JsonArray ?? new JsonArray()) power += (int?)m["power"] ?? 0;
                    return power + "|" + (string)state["alliance"]?["a_name"];
                case ChatExtType.ArmyHelp: return AskText();
                case ChatExtType.RollCall:
                    state["rollcall"] = new JsonObject { ["end"] = Now() + RollCallSeconds, ["signed"] = new JsonArray() };
                    Push(3024, RollCallCount());
                    return (Now() + RollCallSeconds).ToString();
                case ChatExtType.WarInfo: return System.Convert.ToBase64String(line.message);
                case ChatExtType.Notice:
                case ChatExtType.AllianceInvite:
                    // Paid with the tool's item if held, else its ChatExtendConfig price in diamonds (8750 follows).
                    if (!Take(state["items"] as JsonArray, line.childtype == (int)ChatExtType.Notice ? 1032701 : 1032601, 1))
                    {
                        Pay(new Dictionary<int, long> { [5] = int.Parse(Table("ChatExtendConfig")[line.childtype]["expend"]) });
                        Push(8750, new UserPropertyPush { owned = new ResourceData { finance = { new FinanceInfo { type = 5, value = (int)Have(5) } } } });
                    }
                    if (line.childtype == (int)ChatExtType.Notice) break;
                    JsonObject a = state["alliance"] as JsonObject;
                    return (string)a?["a_name"] + "|" + ((a?["member_info"] as JsonArray)?.Count ?? 0) + "|" + Text(line.message);
            }
            return Text(line.message);
        }

        /// <summary>The roll call as it stands: its end, the alliance's members, how many signed, and whether the player did.</summary>
        private SignNumPush RollCallCount()
        {
            JsonObject call = state["rollcall"] as JsonObject;
            JsonArray signed = call?["signed"] as JsonArray ?? new JsonArray();
            return new SignNumPush
            {
                generalendTime = call == null ? 0 : (int)call["end"],
                allancemembers = ((state["alliance"] as JsonObject)?["member_info"] as JsonArray)?.Count ?? 1,
                signnums = signed.Count,
                hassign = signed.ToJsonString().Contains(Num("uid", 10001).ToString()),
            };
        }

        /// <summary>A new alliance flag costs its AllianceFlagConfig price in diamonds (8750 follows).</summary>
        private void PayFlag(int flag)
        {
            Pay(new Dictionary<int, long> { [5] = int.Parse(Table("AllianceFlagConfig")[flag]["price"]) });
            Push(8750, new UserPropertyPush { owned = new ResourceData { finance = { new FinanceInfo { type = 5, value = (int)Have(5) } } } });
        }

        /// <summary>2305: the player signs the running roll call once (else refused: over, or signed already); the new count follows (3024).</summary>
        [Reply(2305)]
        private object Sign(short id, byte[] body)
        {
            SignNumPush now = RollCallCount();
            bool ok = now.generalendTime > Now() && !now.hassign;
            if (ok)
            {
                ((JsonArray)state["rollcall"]["signed"]).Add(Num("uid", 10001));
                Push(3024, RollCallCount());
            }
            return new SignRes { result = new Result { no = ok ? 0 : now.hassign ? RollCallSigned : RollCallEnded } };
        }
    }
}
