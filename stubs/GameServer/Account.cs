// Stand-in for the game server's accounts and lords (not in the repository): one state per account, a new
// account's lord made from the state file's template, the account and game logins (1001, 1002), the push
// to a connection whose account logs in elsewhere (1005) and to a client older than --min-version (1006),
// the account's bindings, a new game, the head photo, the talents, the lord's skills and the guide step;
// HTTP: POST push (a message pushed by hand), POST upload and GET head/NAME.png (the head photos).
// The state file: "accounts" (the accounts at start, the first the tests'), "players" (account -> its own fields
// over the template), "new_lord" (a new account's fields); per lord: "power", "binds" (AccountType fields),
// "skills" ({id, type, con_end, cold_end}), "skill_up" (the skill research running), "upload_cooldown",
// "icon_uploaded", "sign", "mflag" (renamed once), "newbie" (the guide step), "redpoints" (RedPointInfo: the
// login's red points, type 30 the customer service's).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // An answer method returns this where the request gets no answer of its own (only pushes).
        private static readonly object NoAnswer = new object();
        // Error codes (LanguageConfigEN has their text): a new game with no device id, a head photo not
        // uploaded, no lord with that uid, a lord skill still cooling down.
        private const int NoDevice = 2702001;
        private const int NoPhoto = 1008001;
        private const int NoSuchLord = 7102002;
        private const int SkillCooling = 220004;

        /// <summary>The oldest client version let in (1002); older ones get 1006. Null: any.</summary>
        public string MinVersion { get; set; }

        /// <summary>
        /// The state file is the template of a lord; "accounts" names the accounts that exist at start, each
        /// with the template's lord and the fields "players" holds for it (account name → its own fields); the
        /// template's war situation is on the account's own lord.
        /// </summary>
        private void LoadPlayers()
        {
            foreach (JsonNode name in template["accounts"] as JsonArray ?? new JsonArray())
            {
                JsonObject lord = Lord(template);
                if (template["players"]?[(string)name] is JsonObject own)
                {
                    foreach (KeyValuePair<string, JsonNode> kv in own) lord[kv.Key] = Copy(kv.Value);
                }
                // The template lord's war-situation rows (the march on his castle) name this account's lord, as a new lord's do.
                Own(lord["war_situation"], Long(template["uid"]), lord);
                players[(string)name] = lord;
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

        /// <summary>
        /// A new account's lord: the template with its "new_lord" fields, the next uid and a name of it,
        /// which the rows of the template lord himself in the copy take.
        /// </summary>
        private void NewLord(string account)
        {
            long uid = 0;
            foreach (JsonObject p in players.Values) uid = Math.Max(uid, (long)p["uid"]);
            // Past every uid the state holds (its lords, alliances' members), so no other lord shares it.
            foreach (Match m in Regex.Matches(template.ToJsonString(), "\"uid\":(\\d+)")) uid = Math.Max(uid, long.Parse(m.Groups[1].Value));
            JsonObject lord = Lord(template);
            if (template["new_lord"] is JsonObject fresh)
            {
                foreach (KeyValuePair<string, JsonNode> kv in fresh) lord[kv.Key] = Copy(kv.Value);
            }
            // Parsed, as a loaded state's numbers are: read both as int and as long.
            lord["uid"] = Copy(uid + 1);
            lord["name"] = (string)lord["name"] + (uid + 1);
            foreach (KeyValuePair<string, JsonNode> kv in lord) Own(kv.Value, Long(template["uid"]), lord);
            players[account] = lord;
            Log("new account " + account + ": lord " + lord["name"]);
        }

        /// <summary>The template lord's own rows (his uid: the lord a march comes to, his ranks) name the new lord.</summary>
        private static void Own(JsonNode node, long templateUid, JsonObject lord)
        {
            if (node is JsonObject o)
            {
                if (o["uid"] is JsonValue v && v.GetValueKind() == System.Text.Json.JsonValueKind.Number && Long(v) == templateUid)
                {
                    o["uid"] = Copy(lord["uid"]);
                    if (o["name"] != null) o["name"] = Copy(lord["name"]);
                    if (o["nickname"] != null) o["nickname"] = Copy(lord["name"]);
                }
                foreach (KeyValuePair<string, JsonNode> kv in o) Own(kv.Value, templateUid, lord);
            }
            else if (node is JsonArray a)
            {
                foreach (JsonNode n in a) Own(n, templateUid, lord);
            }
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
        /// gets 1005 and is logged out. After the answer, the lord's marches are told as when each starts (2521 type 1).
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
                    PushTo(other, 1005, new OtherLogin { result = new Result { no = 0 } });
                }
            }
            current.Account = account;
            current.Language = Text(login.language);
            PushDepotInterest();
            foreach (JsonNode march in StateList("marches")) Push(2521, new MarchInfoPush { type = 1, info = MarchMessage(march) });
            return BuildLoginResponse();
        }

        /// <summary>
        /// 1002: every field the client's handler dereferences (result, baseInfo, timestr, pos, tech_status,
        /// allSkillInfo, ...), the lists it fills the databases from, the lord's alliance (guild, its name, flag and
        /// his position), and anything under "login" in the
        /// state file (LoginResponse field names).
        /// </summary>
        private object BuildLoginResponse()
        {
            DateTime now = DateTime.UtcNow;
            JsonObject j = new JsonObject();
            j["result"] = new JsonObject { ["no"] = 0 };
            j["baseInfo"] = new JsonObject
            {
                ["uid"] = Num("uid", 10001),
                ["nickname"] = (string)state["name"] ?? "Lord",
                ["level"] = Num("level", 1),
                ["exp"] = Num("exp", 0),
                ["icon"] = Num("icon", 1),
                ["mflag"] = Num("mflag", 0),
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
            finance.Add(new JsonObject { ["type"] = (int)eProperty.Exp, ["value"] = Num("exp", 0) });
            finance.Add(new JsonObject { ["type"] = (int)eProperty.Battle, ["value"] = Num("power", 0) });
            j["finance"] = finance;
            j["areas"] = Copy(state["buildings"]) ?? new JsonArray();
            j["soldiers"] = Copy(state["soldiers"]) ?? new JsonArray();
            j["items"] = Copy(state["items"]) ?? new JsonArray();
            JsonObject pos = Copy(state["position"]) as JsonObject ?? new JsonObject { ["x"] = 0, ["y"] = 0 };
            pos["zoneid"] = Num("zoneid", 10001);
            j["pos"] = pos;
            j["zoneid"] = Num("zoneid", 10001);
            j["timestr"] = now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            j["serverTime"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            j["tech_status"] = new JsonObject();
            j["allSkillInfo"] = AllSkills();
            j["generalendTime"] = Num("generalendTime", 0);
            long uploaded = state["icon_uploaded"]?.GetValue<long>() ?? 0;
            j["icon_refresh_last"] = (int)Math.Max(0, uploaded + Num("upload_cooldown", 0) - Now());
            j["exile"] = Num("exile", 0);
            j["marketbegin"] = (int?)state["market"]?["begin"] ?? 0;
            j["marketend"] = (int?)state["market"]?["end"] ?? 0;
            j["map_version"] = Num("map_version", 1);
            j["clientstatuss"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = Num("agreement", 1) });
            j["redpoints"] = Copy(state["redpoints"]) ?? new JsonArray();
            if (state["alliance"] is JsonObject mine)
            {
                j["guild"] = Copy(mine["a_id"]);
                j["alliance_name"] = Copy(mine["a_name"]);
                j["alliance_flag"] = Copy(mine["flag"]);
                j["alliance_position"] = MyAlliancePosition();
                j["contribute_draw_times"] = (int?)(state["welfare"] as JsonObject)?["gitf_times"] ?? 0;
            }
            if (state["login"] is JsonObject extra)
            {
                foreach (KeyValuePair<string, JsonNode> kv in extra)
                    j[kv.Key] = Copy(kv.Value);
            }
            BuildingsAtLogin(j);
            LoginArmy(j);
            WallAtLogin(j);
            InvitesAtLogin(j);
            ReportsAtLogin(j);
            SituationAtLogin(j);
            LoginResponse response = new LoginResponse();
            Fill(response, j);
            return response;
        }

        /// <summary>The lord's level, experience and power, for the answers that set them again.</summary>
        private JsonObject LordValues()
        {
            return new JsonObject { ["level"] = Num("level", 1), ["exp"] = Num("exp", 0), ["battle"] = Num("power", 0) };
        }

        // The answers and pushes whose client handler sets the lord's level, experience and power from them.
        private static readonly HashSet<Type> LordCarriers = new HashSet<Type>
        {
            typeof(BuildingRes), typeof(CopmleteBuildPush), typeof(TrainingRes), typeof(AccTrainingRes), typeof(RecvSoldierRes),
            typeof(CureSoldierRes), typeof(CureAllSoldierRes), typeof(DrawCureSoldierRes), typeof(TechnologyUpRes),
            typeof(AccTechnologyUpRes), typeof(CompleteTechUpRes), typeof(UserBuildTechUpgradeRes), typeof(UserBuildTechCompleteRes),
        };

        /// <summary>Such a message carries the lord's level, experience and power (battle, or the push's battle_balue).</summary>
        private object WithLord(object message)
        {
            if (message == null || !LordCarriers.Contains(message.GetType())) return message;
            JsonObject fill = LordValues();
            fill["battle_balue"] = fill["battle"].DeepClone();
            foreach (KeyValuePair<string, JsonNode> kv in fill)
            {
                System.Reflection.PropertyInfo p = message.GetType().GetProperty(kv.Key);
                if (p != null && p.CanWrite) p.SetValue(message, Convert.ChangeType((int)kv.Value, p.PropertyType));
            }
            return message;
        }

        // ---------------------------------------------------------------- bindings, new game

        /// <summary>2704: the login types the account is bound to ("binds": AccountType field names).</summary>
        [Reply(2704)]
        private object AccountStatus(short id, byte[] body)
        {
            AccountStatusRes res = new AccountStatusRes();
            SetResultOk(res);
            Fill(res, new JsonObject { ["infos"] = Copy(state["binds"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>2703: the binding of the type asked for is dropped (bind 0); the answer lists them all.</summary>
        [Reply(2703)]
        private object AccountUnbind(short id, byte[] body)
        {
            int type = Read<AccountUnBind>(body).type;
            AccountUnBindRes res = new AccountUnBindRes();
            SetResultOk(res);
            foreach (JsonNode bind in state["binds"] as JsonArray ?? new JsonArray())
            {
                if ((int)bind["type"] == type) bind["bind"] = 0;
            }
            Fill(res, new JsonObject { ["infos"] = Copy(state["binds"]) ?? new JsonArray() });
            return res;
        }

        /// <summary>2702: the device's openid gets a new lord (its old game, if any, is dropped).</summary>
        [Reply(2702)]
        private object NewGame(short id, byte[] body)
        {
            string device = Text(Read<NewGame>(body).openid);
            NewGameRes res = new NewGameRes();
            res.result = new Result { no = device.Length == 0 ? NoDevice : 0 };
            if (device.Length > 0) NewLord(device);
            return res;
        }

        // ---------------------------------------------------------------- head photo, talents

        /// <summary>1008: the uploaded photo (its number) is the head; the next upload waits "upload_cooldown" seconds.</summary>
        [Reply(1008)]
        private object UploadIcon(short id, byte[] body)
        {
            int icon = Read<UploadIcon>(body).icon;
            UploadIconRes res = new UploadIconRes();
            bool uploaded = photos.ContainsKey(Num("uid", 0) + "_" + icon + ".png");
            res.result = new Result { no = uploaded ? 0 : NoPhoto };
            if (uploaded)
            {
                state["icon"] = icon;
                state["icon_uploaded"] = (long)Now();
                res.icon = icon;
                res.last = Num("upload_cooldown", 0);
            }
            return res;
        }

        /// <summary>
        /// 3004: the talent at the level is switched; it costs the reset book (use_item) or
        /// ParameterConfig's ChangeTalentCost in diamonds, taken from the stored items or resources.
        /// </summary>
        [Reply(3004)]
        private object ChangeTalent(short id, byte[] body)
        {
            ChangeTalent change = Read<ChangeTalent>(body);
            ChangeTalentRes res = new ChangeTalentRes();
            JsonObject cost;
            bool paid;
            if (change.use_item)
            {
                cost = new JsonObject { ["items"] = new JsonArray(new JsonObject { ["item_id"] = 1034701, ["item_num"] = 1 }) };
                paid = Take(state["items"] as JsonArray, 1034701, 1);
            }
            else
            {
                int price = Parameter("ChangeTalentCost");
                cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = price }) };
                long diamonds = state["resources"]?["5"]?.GetValue<long>() ?? 0;
                paid = diamonds >= price;
                if (paid) state["resources"]["5"] = diamonds - price;
            }
            res.result = new Result { no = paid ? 0 : change.use_item ? LackItems : LackDiamonds };
            if (!paid) return res;
            if (!(state["talents"] is JsonArray talents)) state["talents"] = talents = new JsonArray();
            for (int i = talents.Count - 1; i >= 0; i--)
            {
                if ((int)talents[i]["level"] == change.level) talents.RemoveAt(i);
            }
            talents.Add(new JsonObject { ["level"] = change.level, ["talent"] = change.talent });
            Fill(res, new JsonObject { ["level"] = change.level, ["talent"] = change.talent, ["cost"] = cost });
            return res;
        }

        /// <summary>Takes num of an item from a stored item list; false when there are not so many.</summary>
        private static bool Take(JsonArray items, int itemId, int num)
        {
            foreach (JsonNode held in items ?? new JsonArray())
            {
                if ((int)held["item_id"] == itemId && (int)held["item_num"] >= num)
                {
                    held["item_num"] = (int)held["item_num"] - num;
                    return true;
                }
            }
            return false;
        }

        // ---------------------------------------------------------------- profiles

        /// <summary>
        /// 1121: the profile of the lord with the uid asked for (any account of this server, or a lord of the map): name,
        /// alliance, levels (the castle's from its building id; a lord of the map's as the map shows them, 2501: "level" his
        /// castle's, "playerlevel" or the same his own), power and the signature kept by 1122.
        /// </summary>
        [Reply(1121)]
        private object CheckPlayer(short id, byte[] body)
        {
            long uid = Read<CheckPlayerInfoReq>(body).llUID;
            CheckPlayerInfoAck ack = new CheckPlayerInfoAck();
            JsonObject lord = null;
            foreach (JsonObject p in players.Values)
            {
                if (p["uid"].ToString() == uid.ToString()) lord = p;
            }
            // A lord of the map ("lords") is known too; his alliance (gid) is the one the map and the chat show.
            JsonNode seen = null;
            foreach (JsonNode l in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (l["uid"].ToString() == uid.ToString()) seen = l;
            }
            string allianceName = (string)lord?["alliance"]?["a_name"];
            foreach (JsonNode a in alliances)
            {
                if (allianceName == null && seen != null && (string)a["a_id"] == (string)seen["gid"]) allianceName = (string)a["a_name"];
            }
            if (lord == null && seen != null)
            {
                lord = new JsonObject
                {
                    ["name"] = Copy(seen["nickname"]), ["level"] = Copy(seen["playerlevel"] ?? seen["level"]), ["castle"] = Copy(seen["level"]),
                    ["icon"] = Copy(seen["icon"]), ["power"] = Copy(seen["power"]),
                };
            }
            ack.result = new Result { no = lord == null ? NoSuchLord : 0 };
            if (lord == null) return ack;
            int castle = (int?)lord["castle"] ?? 0;
            foreach (JsonNode b in lord["buildings"] as JsonArray ?? new JsonArray())
            {
                if ((int)b["buildingID"] / 1000 == (int)eBuildingType.Castle) castle = (int)b["buildingID"] % 1000;
            }
            Fill(ack, new JsonObject
            {
                ["llUID"] = uid, ["snickname"] = (string)lord["name"], ["sAllianceName"] = allianceName ?? "",
                ["iCityLvl"] = castle, ["iUserLvl"] = (int?)lord["level"] ?? 1, ["iIcon"] = (int?)lord["icon"] ?? 1,
                ["sSign"] = (string)lord["sign"] ?? "", ["iFightNum"] = (int?)lord["power"] ?? 0, ["iFightRank"] = PowerRank(uid),
            });
            return ack;
        }

        /// <summary>8304: the account's red points of the type ("redpoints": RedPointInfo, 30 the service's) are read.</summary>
        [Reply(8304)]
        private object ClearRedPoint(short id, byte[] body)
        {
            int type = Read<ClearRedPointReq>(body).type;
            foreach (JsonNode point in state["redpoints"] as JsonArray ?? new JsonArray())
            {
                if ((int)point["type"] == type) point["hasread"] = true;
            }
            ClearRedPointRes res = new ClearRedPointRes();
            SetResultOk(res);
            return res;
        }

        // ---------------------------------------------------------------- rename, head

        // The rename card (ThaneChangeNameView uses it before diamonds).
        private const int RenameCard = 1032501;

        /// <summary>
        /// Takes a price: the item when one is asked for and held, else the diamonds (ParameterConfig's key);
        /// what is taken is told by 1400. False (nothing taken) when the diamonds are short.
        /// </summary>
        private bool TakePrice(bool card, string priceKey)
        {
            JsonObject taken = card && HeldItem(RenameCard) > 0
                ? new JsonObject { ["items"] = new JsonArray(ItemEntry(RenameCard, 1)) }
                : new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = long.Parse(LanguageManager.Instance.GetParameter(priceKey)) }) };
            if (taken["finance"] != null && Held(5) < (long)taken["finance"][0]["value"]) return false;
            Change(taken, false);
            DeletePush push = new DeletePush { data = new ResourceData() };
            Fill(push.data, taken);
            Push(1400, push);
            return true;
        }

        /// <summary>
        /// 1003: ready 0 checks a name (any is free here), ready 1 renames: the first rename (mflag 0) is free,
        /// a later one takes the rename card or changeNamePrice diamonds (refused with too few).
        /// </summary>
        [Reply(1003)]
        private object Rename(short id, byte[] body)
        {
            NameRequest rename = Read<NameRequest>(body);
            NameResponse res = new NameResponse { nickname = rename.nickname, ready = rename.ready };
            SetResultOk(res);
            if (rename.ready != 1) return res;
            if (Num("mflag", 0) != 0 && !TakePrice(rename.useItem == 1, "changeNamePrice"))
            {
                res.result.no = LackDiamonds;
                return res;
            }
            state["name"] = Text(rename.nickname);
            state["mflag"] = 1;
            return res;
        }

        /// <summary>1004: the head (a preset id) for changeHeadPrice diamonds, refused with too few.</summary>
        [Reply(1004)]
        private object ChangeHead(short id, byte[] body)
        {
            ModifyIcon req = Read<ModifyIcon>(body);
            ModifyIconRes res = new ModifyIconRes { iconID = req.iconID };
            SetResultOk(res);
            if (!TakePrice(false, "changeHeadPrice"))
            {
                res.result.no = LackDiamonds;
                return res;
            }
            state["icon"] = req.iconID;
            return res;
        }

        /// <summary>1122: the signature is kept.</summary>
        [Reply(1122)]
        private object ChangeSign(short id, byte[] body)
        {
            state["sign"] = Text(Read<ChangeSignReq>(body).sSign);
            ChangeSignAck ack = new ChangeSignAck();
            SetResultOk(ack);
            return ack;
        }

        // ---------------------------------------------------------------- the lord's skills

        /// <summary>The stored skill of a type ("skills": {id, type, con_end, cold_end}; unix seconds).</summary>
        private JsonObject Skill(int type)
        {
            foreach (JsonNode skill in state["skills"] as JsonArray ?? new JsonArray())
            {
                if ((int)skill["type"] == type) return (JsonObject)skill;
            }
            return null;
        }

        /// <summary>The login's allSkillInfo: each skill with its effect and cooldown left, and the upgrade running.</summary>
        private JsonObject AllSkills()
        {
            long now = Now();
            JsonArray list = new JsonArray();
            foreach (JsonNode skill in state["skills"] as JsonArray ?? new JsonArray())
            {
                list.Add(new JsonObject
                {
                    ["iSkillID"] = (int)skill["id"], ["iSkillType"] = (int)skill["type"],
                    ["iConTime"] = Math.Max(0, (long)skill["con_end"] - now), ["iColdTime"] = Math.Max(0, (long)skill["cold_end"] - now),
                });
            }
            JsonObject all = new JsonObject { ["oneSkillInfo"] = list, ["miUpID"] = 0, ["miUpType"] = 0, ["miUpTime"] = 0 };
            if (state["skill_up"] is JsonObject up)
            {
                all["miUpID"] = (int)up["id"];
                all["miUpType"] = (int)up["type"];
                all["begintime"] = (int)up["begintime"];
                all["endtime"] = (int)up["endtime"];
                all["needtime"] = (int)up["needtime"];
            }
            return all;
        }

        /// <summary>
        /// 3205: a skill whose cooldown has passed starts its effect (PlayerSkillConfig parameter2 seconds)
        /// and its cooldown; one still cooling down is refused. Harvest (type 1) gives its resources at once;
        /// Gaea's Power (type 5) ends every other skill's cooldown.
        /// </summary>
        [Reply(3205)]
        private object UseSkill(short id, byte[] body)
        {
            int type = Read<UserSkillUseReq>(body).miSkillType;
            JsonObject skill = Skill(type);
            UserSkillUseAck ack = new UserSkillUseAck();
            long now = Now();
            bool ready = skill != null && (long)skill["cold_end"] <= now;
            ack.result = new Result { no = ready ? 0 : SkillCooling };
            if (!ready) return ack;
            Dictionary<string, string> row = Table("PlayerSkillConfig")[(int)skill["id"]];
            skill["con_end"] = Math.Max(now, (long)skill["con_end"]) + int.Parse(row["parameter2"]);
            skill["cold_end"] = now + int.Parse(row["cooldown"]);
            ack.miSkillType = type;
            if (type == 1)
            {
                // Harvest: parameter1 seconds of every mine's production (parameter[0] an hour) at once.
                List<FinanceInfo> add = new List<FinanceInfo>();
                foreach (JsonNode plot in Plots())
                {
                    int bid = (int)plot["buildingID"];
                    if (!IsMine(bid)) continue;
                    int got = (int)(Parameters(bid)[0] * float.Parse(row["parameter1"], CultureInfo.InvariantCulture) / 3600);
                    FinanceInfo same = add.Find(f => f.type == MineResource(bid));
                    if (same == null) add.Add(same = new FinanceInfo { type = MineResource(bid) });
                    same.value += got;
                    Change(same.type, got);
                }
                ack.add = Finances(add);
            }
            if (type == 5)
            {
                foreach (JsonNode other in state["skills"].AsArray())
                {
                    if (other != skill) other["cold_end"] = now;
                }
            }
            return ack;
        }

        /// <summary>
        /// 3202: the next level of the skill starts (its gold and time from PlayerSkillConfig; 3208 at its end); refused below its
        /// unlock level and while the laboratory researches.
        /// </summary>
        [Reply(3202)]
        private object UpgradeSkill(short id, byte[] body)
        {
            UserSkillUpgradeReq req = Read<UserSkillUpgradeReq>(body);
            JsonObject skill = Skill(req.miSkillType);
            UserSkillUpgradeAck ack = new UserSkillUpgradeAck();
            Dictionary<int, Dictionary<string, string>> table = Table("PlayerSkillConfig");
            string next = skill == null ? "0" : table[(int)skill["id"]]["next"];
            long gold = state["resources"]?["1"]?.GetValue<long>() ?? 0;
            int no = next == "0" ? MaxLevel : Researching() ? ResearchBusy
                : Num("level", 1) < int.Parse(table[int.Parse(next)]["unlock"]) ? LordLevelLow
                : gold < int.Parse(table[int.Parse(next)]["gold"]) ? Lack((int)eProperty.Gold) : 0;
            ack.result = new Result { no = no };
            if (no != 0) return ack;
            int price = int.Parse(table[int.Parse(next)]["gold"]);
            int need = int.Parse(table[int.Parse(next)]["time"]);
            int now = Now();
            state["resources"]["1"] = gold - price;
            JsonObject up = new JsonObject
            {
                ["id"] = (int)skill["id"], ["type"] = req.miSkillType, ["begintime"] = now, ["endtime"] = now + need, ["needtime"] = need,
            };
            state["skill_up"] = up;
            PushWhenResearchDone("skill_up", 3208, FinishSkill);
            JsonObject fill = LordValues();
            fill["oper"] = 2;
            fill["skillType"] = req.miSkillType;
            fill["skillID"] = (int)skill["id"];
            fill["ctl"] = req.ctl;
            fill["begintime"] = now;
            fill["endtime"] = now + need;
            fill["needtime"] = need;
            fill["cost"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = price }) };
            Fill(ack, fill);
            return ack;
        }

        /// <summary>
        /// 3203: the running skill upgrade is finished at once, free in its last FreeFinishSeconds, else for
        /// diamonds (as the game counts them), or shortened by a speed-up item; once done, 3208 hands over
        /// the new level.
        /// </summary>
        [Reply(3203)]
        private object SpeedUpSkill(short id, byte[] body)
        {
            UserSkillUpgradeSpeedReq req = Read<UserSkillUpgradeSpeedReq>(body);
            UserSkillUpgradeSpeedAck ack = new UserSkillUpgradeSpeedAck();
            JsonObject up = state["skill_up"] as JsonObject;
            int now = Now();
            JsonObject cost;
            bool paid;
            if (up != null && req.item != null)
            {
                cost = new JsonObject { ["items"] = new JsonArray(new JsonObject { ["item_id"] = req.item.item_id, ["item_num"] = req.item.item_num }) };
                paid = Take(state["items"] as JsonArray, req.item.item_id, req.item.item_num);
                if (paid) up["endtime"] = (int)up["endtime"] - ItemSeconds(req.item);
            }
            else
            {
                int left = up == null ? 0 : Math.Max(0, (int)up["endtime"] - now);
                int price = left <= FreeFinishSeconds ? 0 : MathUtil.QuickTimeToDiamond(left, left);
                cost = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = price }) };
                long diamonds = state["resources"]?["5"]?.GetValue<long>() ?? 0;
                paid = up != null && diamonds >= price;
                if (paid)
                {
                    state["resources"]["5"] = diamonds - price;
                    up["endtime"] = now;
                }
            }
            ack.result = new Result { no = paid ? 0 : up == null ? NothingUnderWay : req.item != null ? LackItems : LackDiamonds };
            if (!paid) return ack;
            int last = Math.Max(0, (int)up["endtime"] - now);
            JsonObject fill = LordValues();
            fill["oper"] = 2;
            fill["skillType"] = (int)up["type"];
            fill["skillID"] = (int)up["id"];
            fill["last_time"] = last;
            fill["begintime"] = (int)up["begintime"];
            fill["endtime"] = (int)up["endtime"];
            fill["needtime"] = (int)up["needtime"];
            fill["cost"] = cost;
            Fill(ack, fill);
            if (last == 0) Push(3208, FinishSkill());
            else PushWhenResearchDone("skill_up", 3208, FinishSkill);
            return ack;
        }

        /// <summary>The running skill upgrade is done: the skill takes its next level; the answer is 3208's, which tells the client.</summary>
        private object FinishSkill()
        {
            JsonObject up = (JsonObject)state["skill_up"];
            Dictionary<string, string> next = Table("PlayerSkillConfig")[int.Parse(Table("PlayerSkillConfig")[(int)up["id"]]["next"])];
            Skill((int)up["type"])["id"] = int.Parse(next["id"]);
            state.Remove("skill_up");
            state["exp"] = Num("exp", 0) + int.Parse(next["exp"]);
            state["power"] = Num("power", 0) + int.Parse(next["fightValue"]);
            LevelUp();
            UserSkillCompleteAck done = new UserSkillCompleteAck();
            SetResultOk(done);
            JsonObject fill = LordValues();
            fill["skillType"] = (int)up["type"];
            fill["skillID"] = int.Parse(next["id"]);
            Fill(done, fill);
            return done;
        }

        /// <summary>3204: the running skill upgrade stops and half its gold comes back.</summary>
        [Reply(3204)]
        private object CancelSkill(short id, byte[] body)
        {
            UserSkillCancelUpdateAck ack = new UserSkillCancelUpdateAck();
            JsonObject up = state["skill_up"] as JsonObject;
            ack.result = new Result { no = up == null ? NothingUnderWay : 0 };
            if (up == null) return ack;
            Dictionary<int, Dictionary<string, string>> table = Table("PlayerSkillConfig");
            int back = int.Parse(table[int.Parse(table[(int)up["id"]]["next"])]["gold"]) / 2;
            state["resources"]["1"] = state["resources"]["1"].GetValue<long>() + back;
            state.Remove("skill_up");
            Fill(ack, new JsonObject { ["add"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 1, ["value"] = back }) } });
            return ack;
        }

        // ---------------------------------------------------------------- the guide

        /// <summary>3007: the guide step reached is stored ("newbie").</summary>
        [Reply(3007)]
        private object SetNewbie(short id, byte[] body)
        {
            int nid = Read<SetNewbie>(body).nid;
            state["newbie"] = nid;
            SetNewbieRes res = new SetNewbieRes();
            SetResultOk(res);
            res.nid = nid;
            return res;
        }

        /// <summary>3008: an empty tile beside the castle for the guide's march.</summary>
        [Reply(3008)]
        private object EmptyResource(short id, byte[] body)
        {
            QueryEmptyResourceRes res = new QueryEmptyResourceRes();
            SetResultOk(res);
            res.nid = Read<QueryEmptyResource>(body).nid;
            res.x = (int?)state["position"]?["x"] + 2 ?? 2;
            res.y = (int?)state["position"]?["y"] + 2 ?? 2;
            return res;
        }

        /// <summary>3009 (skip) and 3010 (end): the guide is done (step 0).</summary>
        [Reply(3009, 3010)]
        private object EndNewbie(short id, byte[] body)
        {
            state["newbie"] = 0;
            if (id == 3009)
            {
                JumpNewbieRes skipped = new JumpNewbieRes();
                SetResultOk(skipped);
                return skipped;
            }
            SetNewbieEndRes res = new SetNewbieEndRes();
            SetResultOk(res);
            return res;
        }

        // ---------------------------------------------------------------- HTTP: push, upload, head

        // The head photos uploaded, by file name (uid_number.png).
        private readonly Dictionary<string, byte[]> photos = new Dictionary<string, byte[]>();

        // The message type a pushed id's handler reads, where the push names none.
        private static readonly Dictionary<int, string> PushTypes = new Dictionary<int, string>
        {
            {1104, "CopmleteBuildPush"}, {1400, "DeletePush"}, {8750, "UserPropertyPush"}, {8920, "LordUpLevelRewardRes"}, {2511, "OtherExilePush"},
            {2503, "WarSituationPush"},
        };

        /// <summary>
        /// POST push {"id": N, "message": {...}, "type": "Name" (optional), "account": "name" (optional: else
        /// every connection)}: the message is filled from the JSON and pushed; a level-up (8920), the
        /// owned resources (8750), what is taken (1400) and the marches on their way (2503) are kept in the account's state as well. POST upload (multipart: file,
        /// openid = uid_number) keeps a head photo, GET head/uid_number.png gives it back.
        /// </summary>
        private bool Route(string path, string header, byte[] buffer, int start, int end, out string text, out byte[] bytes, out string type)
        {
            text = "{\"Result\":200}";
            bytes = null;
            type = "application/json";
            path = path.Split('?')[0].TrimEnd('/');
            if (path.EndsWith("/push"))
            {
                JsonObject push = JsonNode.Parse(Encoding.UTF8.GetString(buffer, start, end - start)).AsObject();
                short pushId = (short)(int)push["id"];
                string typeName = (string)push["type"] ?? (PushTypes.TryGetValue(pushId, out string known) ? known : null);
                object message = Activator.CreateInstance(FindType(typeName));
                SetResultOk(message);
                Fill(message, push["message"] as JsonObject ?? new JsonObject());
                string account = (string)push["account"];
                lock (stateLock)
                {
                    foreach (KeyValuePair<string, JsonObject> p in players)
                    {
                        if (account == null || p.Key == account) Keep(p.Value, pushId, push["message"] as JsonObject);
                    }
                }
                byte[] frame = Frame(pushId, 0, message);
                lock (connections)
                {
                    foreach (Connection c in connections)
                    {
                        if (account != null && c.Account != account) continue;
                        try { lock (c.Stream) { c.Stream.Write(frame, 0, frame.Length); } }
                        catch (IOException e) { Log("push " + pushId + " failed: " + e.Message); }
                    }
                }
                Log("HTTP push " + pushId + " " + typeName + " to " + (account ?? "every connection"));
                return true;
            }
            if (path.EndsWith("/upload"))
            {
                Dictionary<string, byte[]> form = Multipart(header, buffer, start, end);
                string name = Encoding.UTF8.GetString(form["openid"]) + ".png";
                lock (stateLock) photos[name] = form["file"];
                Log("HTTP upload " + name + " (" + form["file"].Length + " bytes)");
                // Where the picture is given back (a shared screenshot's link reads "data").
                Match host = Regex.Match(header, @"(?im)^Host:\s*(\S+)");
                text = "{\"Result\":200,\"data\":\"http://" + host.Groups[1].Value + "/head/" + name + "\"}";
                return true;
            }
            int head = path.IndexOf("/head/", StringComparison.Ordinal);
            if (head >= 0)
            {
                lock (stateLock) photos.TryGetValue(path.Substring(head + 6), out bytes);
                bytes = bytes ?? new byte[0];
                type = "image/png";
                return true;
            }
            return false;
        }

        /// <summary>What a pushed message changes in an account's state: the lord's level (8920), the resources owned (8750), what is taken (1400), the castle exiled (2511 at its tile), the marches on their way to it (2503, added to its war situation).</summary>
        private static void Keep(JsonObject account, short id, JsonObject message)
        {
            if (message == null) return;
            if (id == 8920)
            {
                if (message["level"] != null) account["level"] = (int)message["level"];
                if (message["exp"] != null) account["exp"] = (int)message["exp"];
            }
            else if (id == 2511 && (int?)message["x"] == (int?)account["position"]?["x"] && (int?)message["y"] == (int?)account["position"]?["y"])
            {
                account["exile"] = 2;
            }
            else if (id == 8750 && message["owned"]?["finance"] is JsonArray owned)
            {
                if (!(account["resources"] is JsonObject res)) account["resources"] = res = new JsonObject();
                foreach (JsonNode f in owned) res[f["type"].ToString()] = f["value"].GetValue<long>();
            }
            else if (id == 2503 && message["sit"] is JsonArray sit)
            {
                if (!(account["war_situation"] is JsonObject war)) account["war_situation"] = war = new JsonObject();
                if (!(war["sit"] is JsonArray kept)) war["sit"] = kept = new JsonArray();
                foreach (JsonNode row in sit) kept.Add(row.DeepClone());
            }
            else if (id == 1400 && message["data"] is JsonObject taken)
            {
                foreach (JsonNode f in taken["finance"] as JsonArray ?? new JsonArray())
                    account["resources"][f["type"].ToString()] = ((long?)account["resources"][f["type"].ToString()] ?? 0) - (long)f["value"];
                foreach (JsonNode i in taken["items"] as JsonArray ?? new JsonArray()) Take(account["items"] as JsonArray, (int)i["item_id"], (int)i["item_num"]);
            }
        }

        /// <summary>The parts of a multipart/form-data body by field name.</summary>
        private static Dictionary<string, byte[]> Multipart(string header, byte[] buffer, int start, int end)
        {
            string boundary = header.Substring(header.IndexOf("boundary=", StringComparison.Ordinal) + 9).Split('\r')[0].Trim('"');
            byte[] mark = Encoding.ASCII.GetBytes("--" + boundary);
            Dictionary<string, byte[]> parts = new Dictionary<string, byte[]>();
            int at = Find(buffer, mark, start, end);
            while (at >= 0)
            {
                int partStart = at + mark.Length + 2;
                int next = Find(buffer, mark, partStart, end);
                if (next < 0) break;
                int headEnd = Find(buffer, Encoding.ASCII.GetBytes("\r\n\r\n"), partStart, next);
                string partHead = Encoding.UTF8.GetString(buffer, partStart, headEnd - partStart);
                int nameAt = partHead.IndexOf("name=\"", StringComparison.Ordinal) + 6;
                string name = partHead.Substring(nameAt, partHead.IndexOf('"', nameAt) - nameAt);
                byte[] data = new byte[next - 2 - (headEnd + 4)];
                Array.Copy(buffer, headEnd + 4, data, 0, data.Length);
                parts[name] = data;
                at = next;
            }
            return parts;
        }

        private static int Find(byte[] data, byte[] pattern, int from, int to)
        {
            for (int i = from; i + pattern.Length <= to; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
