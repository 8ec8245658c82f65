// Stand-in for the game server's accounts and lords (not in the repository): one state per account, a new
// account's lord made from the state file's template, the account and game logins (1001, 1002), the push
// to a connection whose account logs in elsewhere (1005) and to a client older than --min-version (1006).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // An answer method returns this where the request gets no answer of its own (only pushes).
        private static readonly object NoAnswer = new object();

        /// <summary>The oldest client version let in (1002); older ones get 1006. Null: any.</summary>
        public string MinVersion { get; set; }

        /// <summary>
        /// The state file is the template of a lord; "accounts" names the accounts that exist at start, each
        /// with the template's lord unless "players" holds its own state (account name → state).
        /// </summary>
        private void LoadPlayers()
        {
            foreach (JsonNode name in template["accounts"] as JsonArray ?? new JsonArray())
            {
                JsonObject own = template["players"]?[(string)name] as JsonObject;
                players[(string)name] = own != null ? Copy(own).AsObject() : Lord(template);
            }
        }

        /// <summary>A copy of the template's lord, without what belongs to the server.</summary>
        private static JsonObject Lord(JsonObject from)
        {
            JsonObject lord = Copy(from).AsObject();
            lord.Remove("accounts");
            lord.Remove("players");
            lord.Remove("new_lord");
            return lord;
        }

        /// <summary>A new account's lord: the template with its "new_lord" fields, the next uid and a name of it.</summary>
        private void NewLord(string account)
        {
            int uid = 0;
            foreach (JsonObject p in players.Values) uid = Math.Max(uid, (int)p["uid"]);
            JsonObject lord = Lord(template);
            if (template["new_lord"] is JsonObject fresh)
            {
                foreach (KeyValuePair<string, JsonNode> kv in fresh) lord[kv.Key] = Copy(kv.Value);
            }
            lord["uid"] = uid + 1;
            lord["name"] = (string)lord["name"] + (uid + 1);
            players[account] = lord;
            Log("new account " + account + ": lord " + lord["name"]);
        }

        /// <summary>
        /// 1001: type 2 = login (status 2100101 when the account is unknown, so the client registers),
        /// type 1 = register (a new lord). The openid is the account name.
        /// </summary>
        [Reply(1001)]
        private object AccountLogin(short id, byte[] body)
        {
            AccountLoginRequest req = Read<AccountLoginRequest>(body);
            string account = Text(req.account);
            AccountLoginResponse res = new AccountLoginResponse();
            res.type = req.type;
            if (req.type == 1 && !players.ContainsKey(account)) NewLord(account);
            if (players.ContainsKey(account))
            {
                res.status = 0;
                res.openid = Bytes(account);
            }
            else
            {
                res.status = 2100101;
            }
            Log("1001 account=" + account + " type=" + req.type + " -> status " + res.status);
            return res;
        }

        /// <summary>
        /// 1002: the openid's lord (a new one for an unknown openid, as a visitor's device id). A client
        /// older than MinVersion gets only 1006 (result 0: update). Another connection of the same account
        /// gets 1005 and is logged out.
        /// </summary>
        [Reply(1002)]
        private object Login(short id, byte[] body)
        {
            LoginRequest login = Read<LoginRequest>(body);
            string account = Text(login.openid);
            Log("1002 login openid=" + account + " type=" + login.type + " version=" + Text(login.client_version));
            if (MinVersion != null && Version.TryParse(Text(login.client_version), out Version version)
                && version < Version.Parse(MinVersion))
            {
                Push(1006, new VersionLowPush { result = new Result { no = 0 } });
                return NoAnswer;
            }
            if (!players.ContainsKey(account)) NewLord(account);
            lock (connections)
            {
                foreach (Connection other in connections)
                {
                    if (other == current || other.Account != account) continue;
                    other.Account = null;
                    byte[] frame = Frame(1005, 0, new OtherLogin { result = new Result { no = 0 } });
                    try { lock (other.Stream) { other.Stream.Write(frame, 0, frame.Length); } }
                    catch (Exception e) { Log("push 1005 failed: " + e.Message); }
                }
            }
            current.Account = account;
            return BuildLoginResponse();
        }

        /// <summary>
        /// 1002: every field the client's handler dereferences (result, baseInfo, timestr, pos, tech_status,
        /// allSkillInfo, ...), the lists it fills the databases from, and anything under "login" in the
        /// state file (LoginResponse field names).
        /// </summary>
        private object BuildLoginResponse()
        {
            DateTime now = DateTime.Now;
            JsonObject j = new JsonObject();
            j["result"] = new JsonObject { ["no"] = 0 };
            j["baseInfo"] = new JsonObject
            {
                ["uid"] = Num("uid", 10001),
                ["nickname"] = (string)state["name"] ?? "Lord",
                ["level"] = Num("level", 1),
                ["exp"] = Num("exp", 0),
                ["icon"] = Num("icon", 1),
            };
            JsonArray finance = new JsonArray();
            if (state["resources"] is JsonObject res)
            {
                foreach (KeyValuePair<string, JsonNode> kv in res)
                {
                    if (int.TryParse(kv.Key, out int type))
                        finance.Add(new JsonObject { ["type"] = type, ["value"] = kv.Value.GetValue<long>() });
                }
            }
            j["finance"] = finance;
            j["areas"] = Copy(state["buildings"]) ?? new JsonArray();
            j["soldiers"] = Copy(state["soldiers"]) ?? new JsonArray();
            j["items"] = Copy(state["items"]) ?? new JsonArray();
            JsonObject pos = Copy(state["position"]) as JsonObject ?? new JsonObject { ["x"] = 0, ["y"] = 0 };
            pos["zoneid"] = Num("zoneid", 1);
            j["pos"] = pos;
            j["zoneid"] = Num("zoneid", 1);
            j["timestr"] = now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            j["serverTime"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            j["tech_status"] = new JsonObject();
            j["allSkillInfo"] = new JsonObject { ["miUpID"] = 0, ["miUpType"] = 0, ["miUpTime"] = 0 };
            j["exile"] = Num("exile", 0);
            j["map_version"] = Num("map_version", 1);
            j["clientstatuss"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = Num("agreement", 1) });
            if (state["login"] is JsonObject extra)
            {
                foreach (KeyValuePair<string, JsonNode> kv in extra)
                    j[kv.Key] = Copy(kv.Value);
            }
            BuildingsAtLogin(j);
            LoginArmy(j);
            LoginResponse response = new LoginResponse();
            Fill(response, j);
            return response;
        }
    }
}
