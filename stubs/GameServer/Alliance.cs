// Part of the game server stand-in (not in the repository): the player's alliance (members, news and
// applications, invitations, technology, help, shop, donations, mail) and the chat (world, alliance, private,
// system notices). State: "alliance" (the player's own, a copy of its record, AllianceInfo field names; its members may carry
// valueday/valueseason/week_score, their donations today, this season and this week, and joined, when they joined; also "news", "invited", "tech", "mail",
// daily_help_contribution), "lords" (the other lords, {uid, nickname, power, icon, ...}; one with an
// apply_msg asks to join the player's alliance while he is not in it, as a lord of another account whose
// application (2005) reached the player as its leader; "help" his open help request),
// "alliance_tech" (a new alliance's technology), "alliance_shop" (what the player bought), "chat"
// ({"world": [...], "alliance": [...]} in ChatMessage field names) and "private" (lines by the lord's uid).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // The alliances, one record each ("alliances" of the state file, and those lords found): the finder,
        // another alliance's screen and a lord's profile read them; a member's own "alliance" is a copy of his.
        private readonly JsonArray alliances;

        /// <summary>The record of the alliance with this id, or null.</summary>
        private JsonObject AllianceRecord(string aid)
        {
            foreach (JsonNode a in alliances)
            {
                if ((string)a["a_id"] == aid) return a.AsObject();
            }
            return null;
        }

        /// <summary>Each lord's own alliance at the start: its record (his alliance's, where there is none) lists him among its members.</summary>
        private void LoadAlliances()
        {
            foreach (JsonObject lord in players.Values)
            {
                if (!(lord["alliance"] is JsonObject own)) continue;
                JsonObject record = AllianceRecord((string)own["a_id"]);
                if (record == null) alliances.Add(record = Copy(own).AsObject());
                JsonArray members = record["member_info"].AsArray();
                foreach (JsonNode m in own["member_info"].AsArray())
                {
                    if (!Member(record, Long(m["uid"]))) members.Add(Copy(m));
                }
                record["alliance_member_num"] = members.Count;
            }
            foreach (JsonObject lord in players.Values)
            {
                if (lord["alliance"] is JsonObject own) lord["alliance"] = Copy(AllianceRecord((string)own["a_id"]));
            }
        }

        private static bool Member(JsonNode alliance, long uid)
        {
            foreach (JsonNode m in alliance["member_info"] as JsonArray ?? new JsonArray())
            {
                if (Long(m["uid"]) == uid) return true;
            }
            return false;
        }

        /// <summary>
        /// After a request: the lord's alliance, where his request changed it (its settings, members, news...),
        /// is its record and every member's copy; a lord it no longer lists has none.
        /// </summary>
        private void KeepAlliance()
        {
            if (!(state["alliance"] is JsonObject mine) || JsonNode.DeepEquals(mine, AllianceRecord((string)mine["a_id"]))) return;
            ShareAlliance(mine);
        }

        private void ShareAlliance(JsonObject changed)
        {
            string aid = (string)changed["a_id"];
            JsonObject record = AllianceRecord(aid);
            if (record == null) alliances.Add(Copy(changed));
            else alliances[alliances.IndexOf(record)] = Copy(changed);
            foreach (JsonObject lord in players.Values)
            {
                // A lord of no alliance it lists anew (an applicant agreed to, 2017) has joined it.
                bool joined = lord["alliance"] == null && Member(changed, Long(lord["uid"])) && (record == null || !Member(record, Long(lord["uid"])));
                if (lord == state || (string)lord["alliance"]?["a_id"] != aid && !joined) continue;
                if (Member(changed, Long(lord["uid"]))) lord["alliance"] = Copy(changed);
                else lord.Remove("alliance");
            }
        }

        /// <summary>2010: the lord leaves his alliance: its record no longer lists him, and goes with its last member.</summary>
        private void LeaveAlliance()
        {
            if (!(state["alliance"] is JsonObject left)) return;
            state.Remove("alliance");
            JsonArray members = left["member_info"].AsArray();
            for (int i = members.Count - 1; i >= 0; i--)
            {
                if (Long(members[i]["uid"]) == Num("uid", 10001)) members.RemoveAt(i);
            }
            left["alliance_member_num"] = members.Count;
            News(left, (int)NewType.Apply_Exchange);
            if (members.Count > 0) ShareAlliance(left);
            else alliances.Remove(AllianceRecord((string)left["a_id"]));
        }

        /// <summary>
        /// The alliance's news tells that the player joined it (2, Agree_Apply), left it (3, Apply_Exchange) or
        /// took the lead of a leader long away (12); or that he made the member (a_name, he b_name) leader (5),
        /// officer (6), no member (8) or no officer (9).
        /// </summary>
        private void News(JsonObject a, int type, JsonNode member = null)
        {
            if (!(a["news"] is JsonArray news)) a["news"] = news = new JsonArray();
            string me = (string)state["name"] ?? "";
            news.Add(member == null
                ? new JsonObject { ["new_type"] = type, ["a_name"] = me, ["a_uid"] = Num("uid", 10001), ["time"] = Now() }
                : new JsonObject { ["new_type"] = type, ["a_name"] = Copy(member["name"]), ["a_uid"] = Copy(member["uid"]), ["b_name"] = me, ["b_uid"] = Num("uid", 10001), ["time"] = Now() });
        }

        /// <summary>
        /// 2006 makes the member named an officer, 2007 a plain member again, 2008 hands the lead to
        /// them (the player becomes a member), 2009 removes them, 2011 gives the player the lead of a
        /// leader long away, for its diamonds (TakeOverLead; the leader becomes a member). Each change is
        /// the alliance's news (News). The answer is the alliance as it then stands.
        /// </summary>
        [Reply(2006, 2007, 2008, 2009, 2011)]
        private object MemberChange(short id, byte[] body)
        {
            long uid = Read<SetViceLeaderRequest>(body).uid;
            if (id == (short)ENUM_PROTOCOL.AL_REPLACE_LEADER && !TakeOverLead()) id = (short)ENUM_PROTOCOL.AL_ALLIANCE_INFO;
            JsonObject a = state["alliance"] as JsonObject;
            if (id == (short)ENUM_PROTOCOL.AL_REPLACE_LEADER) News(a, (int)NewType.Other_Agree_Apply);
            JsonArray members = a?["member_info"] as JsonArray ?? new JsonArray();
            long me = Num("uid", 10001);
            for (int i = members.Count - 1; i >= 0; i--)
            {
                JsonNode m = members[i];
                long muid = Long(m["uid"]);
                if (id == (short)ENUM_PROTOCOL.AL_REPLACE_LEADER)
                {
                    if (muid == me) m["position"] = (int)eAllianceStatus.Leader;
                    else if ((int)m["position"] == (int)eAllianceStatus.Leader) m["position"] = (int)eAllianceStatus.Member;
                    continue;
                }
                if (muid != uid) continue;
                switch (id)
                {
                    case (short)ENUM_PROTOCOL.AL_VICELEADER: m["position"] = (int)eAllianceStatus.Assistant; News(a, (int)NewType.NewAlliancemgr, m); break;
                    case (short)ENUM_PROTOCOL.AL_CANCEL_VICELEADER: m["position"] = (int)eAllianceStatus.Member; News(a, (int)NewType.Removealliancemgr, m); break;
                    case (short)ENUM_PROTOCOL.AL_KICK_OUT_ALLIANCE: members.RemoveAt(i); News(a, (int)NewType.Kickmember, m); break;
                    case (short)ENUM_PROTOCOL.AL_CHANGE_LEADER:
                        m["position"] = (int)eAllianceStatus.Leader;
                        News(a, (int)NewType.NewAllianceLeager, m);
                        foreach (JsonNode other in members)
                        {
                            if (Long(other["uid"]) == me) other["position"] = (int)eAllianceStatus.Member;
                        }
                        break;
                }
            }
            if (a != null)
            {
                foreach (JsonNode m in members)
                {
                    if ((int)m["position"] == (int)eAllianceStatus.Leader) a["leader"] = Copy(m);
                }
                a["alliance_member_num"] = members.Count;
            }
            GetAllianceResponse reply = new GetAllianceResponse();
            FillAlliance((short)ENUM_PROTOCOL.AL_ALLIANCE_INFO, reply);
            return reply;
        }

        /// <summary>
        /// 2016: an application (new_type 1, apply_res 0) from each lord with an apply_msg, then the
        /// alliance's news, newest first. 2017 answers one: the lord joins as a member on yes, the application becomes news
        /// with the answer (1 yes, 2 no) and the player as the one who gave it; the alliance follows (2001).
        /// </summary>
        [Reply(2016, 2017)]
        private object AllianceNews(short id, byte[] body)
        {
            JsonObject a = state["alliance"] as JsonObject;
            AllianceNewsResponse reply = new AllianceNewsResponse();
            if (a == null)
            {
                return reply;
            }
            if (!(a["news"] is JsonArray news)) a["news"] = news = new JsonArray();
            JsonArray lords = state["lords"] as JsonArray ?? new JsonArray();
            int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            JsonArray members = a["member_info"] as JsonArray;
            if (id == (short)ENUM_PROTOCOL.AL_ALLOW_ALLIANCE_APPLY)
            {
                AllowAllianceApplyRequest answer = Read<AllowAllianceApplyRequest>(body);
                JsonNode lord = Applicant(lords, members, answer.uid);
                if (lord != null)
                {
                    news.Add(new JsonObject
                    {
                        ["new_type"] = 1, ["a_name"] = Copy(lord["nickname"]), ["a_uid"] = answer.uid, ["a_icon"] = Copy(lord["icon"]),
                        ["b_name"] = (string)state["name"] ?? "", ["b_uid"] = Num("uid", 10001), ["apply_res"] = answer.apply_res ? 1 : 2, ["time"] = now,
                    });
                    if (answer.apply_res)
                    {
                        members.Add(new JsonObject
                        {
                            ["uid"] = answer.uid, ["name"] = Copy(lord["nickname"]), ["power"] = Copy(lord["power"]), ["header"] = Copy(lord["icon"]),
                            ["position"] = (int)eAllianceStatus.Member, ["is_online"] = true, ["joined"] = now,
                        });
                        a["alliance_member_num"] = members.Count;
                        news.Add(new JsonObject { ["new_type"] = 2, ["a_name"] = Copy(lord["nickname"]), ["a_uid"] = answer.uid, ["time"] = now });
                    }
                    else
                    {
                        lord.AsObject().Remove("apply_msg");
                    }
                    GetAllianceResponse changed = new GetAllianceResponse();
                    FillAlliance((short)ENUM_PROTOCOL.AL_ALLIANCE_INFO, changed);
                    Push((short)ENUM_PROTOCOL.AL_ALLIANCE_INFO, changed);
                }
            }
            JsonArray list = new JsonArray();
            foreach (JsonNode lord in lords)
            {
                if (Applicant(lords, members, Long(lord["uid"])) == null) continue;
                list.Add(new JsonObject
                {
                    ["new_type"] = 1, ["a_name"] = Copy(lord["nickname"]), ["a_uid"] = Copy(lord["uid"]), ["a_icon"] = Copy(lord["icon"]),
                    ["apply_msg"] = Copy(lord["apply_msg"]), ["apply_res"] = 0, ["time"] = now,
                });
            }
            for (int i = news.Count - 1; i >= 0; i--) list.Add(Copy(news[i]));
            Fill(reply, new JsonObject { ["news_info"] = list });
            return reply;
        }

        private static long Long(JsonNode n)
        {
            return long.Parse(n.ToJsonString());
        }

        /// <summary>
        /// A private line to a lord, kept under "private" by his uid (ChatMessage field names, accpuid
        /// the lord) and sent back to the player (2304).
        /// </summary>
        private object PrivateLine(UserChat line)
        {
            if (!(state["private"] is JsonObject talks)) state["private"] = talks = new JsonObject();
            if (!(talks[line.uid.ToString()] is JsonArray talk)) talks[line.uid.ToString()] = talk = new JsonArray();
            // The other lord's name wherever the stand-in keeps him: an account, "lords", an alliance's members.
            string to = "";
            foreach (JsonObject p in players.Values) if (Long(p["uid"]) == line.uid) to = (string)p["name"];
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (Long(lord["uid"]) == line.uid) to = (string)lord["nickname"];
            }
            foreach (JsonNode a in alliances) foreach (JsonNode m in a["member_info"] as JsonArray ?? new JsonArray()) if (to == "" && Long(m["uid"]) == line.uid) to = (string)m["name"];
            state["private_last"] = Num("private_last", 0) + 1;
            JsonObject sent = new JsonObject
            {
                ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1), ["message"] = Text(line.message),
                ["timestamp"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), ["messageid"] = Num("private_last", 0), ["accpuid"] = line.uid, ["accpnickname"] = to,
            };
            talk.Add(sent);
            Dragon.GetMessageRes push = new Dragon.GetMessageRes();
            Fill(push, new JsonObject { ["list"] = new JsonArray(Copy(sent)) });
            Push((short)ENUM_PROTOCOL.CS_USER_ONCE_PRIVATE_MSG, push);
            return null;
        }

        /// <summary>2808: the channel the player locked is kept as the login's msg_lock.</summary>
        [Reply(2808)]
        private object LockChannel(short id, byte[] body)
        {
            if (!(state["login"] is JsonObject login)) state["login"] = login = new JsonObject();
            login["msg_lock"] = Read<SetMsgLock>(body).msg_lock;
            return null;
        }

        /// <summary>2303: the last line of each private conversation.</summary>
        [Reply(2303)]
        private object PrivateList(short id, byte[] body)
        {
            JsonArray last = new JsonArray();
            foreach (KeyValuePair<string, JsonNode> talk in state["private"] as JsonObject ?? new JsonObject())
            {
                JsonArray lines = talk.Value as JsonArray;
                if (lines != null && lines.Count > 0) last.Add(Copy(lines[lines.Count - 1]));
            }
            Dragon.GetMessageRes reply = new Dragon.GetMessageRes();
            SetResultOk(reply);
            Fill(reply, new JsonObject { ["list"] = last });
            return reply;
        }

        /// <summary>2309: the conversation with the other lord (of recvuid and senduid, the one not the player) is deleted.</summary>
        [Reply(2309)]
        private object DeletePrivate(short id, byte[] body)
        {
            DeleteMessageReq ask = Read<DeleteMessageReq>(body);
            long other = ask.recvuid == Num("uid", 10001) ? ask.senduid : ask.recvuid;
            (state["private"] as JsonObject)?.Remove(other.ToString());
            DeleteMessageRes reply = new DeleteMessageRes { uid = other };
            SetResultOk(reply);
            return reply;
        }

        /// <summary>2304: the newest private lines with a lord, or those older than the messageid asked for.</summary>
        [Reply(2304)]
        private object PrivatePage(short id, byte[] body)
        {
            UserOncePrivateReq ask = Read<UserOncePrivateReq>(body);
            JsonArray page = new JsonArray();
            foreach (JsonNode l in (state["private"] as JsonObject)?[ask.uid.ToString()] as JsonArray ?? new JsonArray())
            {
                if (ask.messageid == 0 || Long(l["messageid"]) < ask.messageid) page.Add(Copy(l));
            }
            while (page.Count > 20) page.RemoveAt(0);
            Dragon.GetMessageRes reply = new Dragon.GetMessageRes();
            SetResultOk(reply);
            Fill(reply, new JsonObject { ["messageid"] = ask.messageid, ["list"] = page });
            return reply;
        }

        /// <summary>
        /// The lord with that uid if he asks to join: he has an apply_msg and is not a member yet (one
        /// removed, or whose alliance ended, asks again; one refused doesn't).
        /// </summary>
        private static JsonNode Applicant(JsonArray lords, JsonArray members, long uid)
        {
            foreach (JsonNode m in members ?? new JsonArray())
            {
                if (Long(m["uid"]) == uid) return null;
            }
            foreach (JsonNode lord in lords)
            {
                if (Long(lord["uid"]) == uid && lord["apply_msg"] != null) return lord;
            }
            return null;
        }

        /// <summary>
        /// 2005: an open alliance is joined (StoreAlliance); an application (is_public_apply false) is kept
        /// among the lords its leader sees asking to join (2016), and the answer is that alliance, applied.
        /// </summary>
        [Reply(2005)]
        private object JoinAlliance(short id, byte[] body)
        {
            JoinAllianceRequest join = Read<JoinAllianceRequest>(body);
            GetAllianceResponse reply = new GetAllianceResponse();
            JsonObject record = AllianceRecord(Text(join.a_id));
            if (join.is_public_apply || record == null)
            {
                StoreAlliance(id, body);
                FillAlliance(id, reply);
                return reply;
            }
            if (LeaderOf(record) is JsonObject leader)
            {
                if (!(leader["lords"] is JsonArray lords)) leader["lords"] = lords = new JsonArray();
                JsonNode me = null;
                foreach (JsonNode lord in lords)
                {
                    if (Long(lord["uid"]) == Num("uid", 10001)) me = lord;
                }
                if (me == null) lords.Add(me = new JsonObject { ["uid"] = (long)Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["power"] = Num("power", 0), ["icon"] = Num("icon", 1) });
                me["apply_msg"] = Text(join.apply_msg);
            }
            Fill(reply, new JsonObject { ["info"] = WithAbsence(record) });
            return reply;
        }

        /// <summary>The account of the alliance's leader (its member in position 1), or null where no account leads it.</summary>
        private JsonObject LeaderOf(JsonNode alliance)
        {
            foreach (JsonNode m in alliance["member_info"] as JsonArray ?? new JsonArray())
            {
                if ((int)m["position"] != (int)eAllianceStatus.Leader) continue;
                foreach (JsonObject lord in players.Values)
                {
                    if (Long(lord["uid"]) == Long(m["uid"])) return lord;
                }
            }
            return null;
        }

        /// <summary>
        /// The alliance's technology, kept under its "tech" (made from "alliance_tech" at first): credits
        /// ("score"), the technologies at their level ({techID, voteNum}), the type the player voted for,
        /// the one being researched and when that ends. 2052 moves the player's vote to the type asked
        /// for; 2053 starts the research of the type asked for when none runs and the credits pay its
        /// AllianceTechConfig point, which takes its time; once over, the technology is at its next level.
        /// </summary>
        [Reply(2051, 2052, 2053)]
        private object AllianceTech(short id, byte[] body)
        {
            JsonObject a = state["alliance"] as JsonObject;
            if (a == null) return null;
            if (!(a["tech"] is JsonObject tech)) a["tech"] = tech = Copy(state["alliance_tech"]) as JsonObject ?? new JsonObject();
            if (!(tech["techs"] is JsonArray techs)) tech["techs"] = techs = new JsonArray();
            int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            int up = (int?)tech["up_id"] ?? 0;
            foreach (JsonNode t in techs)
            {
                if (up != 0 && (int)t["techID"] == up && (int)tech["up_end"] <= now)
                {
                    t["techID"] = ArmyTables.GetConfig<AllianceTechConfig>(up).next;
                    tech["up_id"] = up = 0;
                }
            }
            if (id == (short)ENUM_PROTOCOL.AL_ALLIANCE_VOTE)
            {
                int type = Read<AllianceVote>(body).techType;
                int before = (int?)tech["vote_type"] ?? 0;
                foreach (JsonNode t in techs)
                {
                    int techType = ArmyTables.GetConfig<AllianceTechConfig>((int)t["techID"]).type;
                    int votes = (int?)t["voteNum"] ?? 0;
                    if (techType == before) votes--;
                    if (techType == type) votes++;
                    t["voteNum"] = Math.Max(0, votes);
                }
                tech["vote_type"] = type;
            }
            else if (id == (short)ENUM_PROTOCOL.AL_ALLIANCE_TECH_UPGRADE)
            {
                int type = Read<AllianceTechUpgrade>(body).techType;
                foreach (JsonNode t in techs)
                {
                    AllianceTechConfig cfg = ArmyTables.GetConfig<AllianceTechConfig>((int)t["techID"]);
                    if (cfg.type != type || up != 0 || cfg.next == 0 || ((int?)tech["score"] ?? 0) < cfg.point) continue;
                    tech["score"] = (int)tech["score"] - cfg.point;
                    tech["up_id"] = up = cfg.id;
                    tech["up_end"] = now + cfg.time;
                }
            }
            JsonObject info = new JsonObject
            {
                ["allianceScore"] = (int?)tech["score"] ?? 0, ["techVoteType"] = (int?)tech["vote_type"] ?? 0, ["oneTechInfo"] = Copy(techs),
                ["techUpID"] = up, ["techUpTime"] = up == 0 ? 0 : (int)tech["up_end"] - now, ["resType"] = id == (short)ENUM_PROTOCOL.AL_ALLIANCE_TECH_INFO ? 0 : 1,
            };
            object reply = id == (short)ENUM_PROTOCOL.AL_ALLIANCE_TECH_INFO ? new AllianceTechInfoRes()
                : id == (short)ENUM_PROTOCOL.AL_ALLIANCE_VOTE ? new AllianceVoteRes() : (object)new AllianceTechUpgradeRes();
            SetResultOk(reply);
            Fill(reply, new JsonObject { ["allianceTechStruct"] = info });
            return reply;
        }

        /// <summary>
        /// 2031: the open help requests of the members (a lord's "help": help_type, help_id, bid,
        /// help_level, help_times, max_times). 2032 helps the one named by hid ("H" and the uid; empty:
        /// every one), each open one once, for "help_reward" contribution a help up to the
        /// "help_daily_max" of the day (the alliance's daily_help_contribution).
        /// </summary>
        [Reply(2031, 2032)]
        private object AllianceHelp(short id, byte[] body)
        {
            JsonObject a = state["alliance"] as JsonObject;
            List<JsonNode> open = new List<JsonNode>();
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                bool member = false;
                foreach (JsonNode m in a?["member_info"] as JsonArray ?? new JsonArray()) member |= Long(m["uid"]) == Long(lord["uid"]);
                if (member && lord["help"] is JsonObject help && (int)help["help_times"] < (int)help["max_times"]) open.Add(lord);
            }
            if (id == (short)ENUM_PROTOCOL.CS_ALLIANCE_HELP_LIST)
            {
                JsonArray list = new JsonArray();
                foreach (JsonNode lord in open)
                {
                    JsonObject row = Copy(lord["help"]).AsObject();
                    row["hid"] = "H" + Long(lord["uid"]);
                    row["uid"] = Copy(lord["uid"]);
                    row["name"] = Copy(lord["nickname"]);
                    row["icon"] = Copy(lord["icon"]);
                    list.Add(row);
                }
                GetAllianceHelpListResponse reply = new GetAllianceHelpListResponse();
                Fill(reply, new JsonObject { ["help_info"] = list });
                return reply;
            }
            string hid = Text(Read<HelpAllianceMemberRequest>(body).hid);
            int reward = 0;
            foreach (JsonNode lord in open)
            {
                if (hid.Length > 0 && hid != "H" + Long(lord["uid"])) continue;
                lord["help"]["help_times"] = (int)lord["help"]["help_times"] + 1;
                reward += Num("help_reward", 10);
            }
            int today = (int?)a?["daily_help_contribution"] ?? 0;
            reward = Math.Max(0, Math.Min(reward, Num("help_daily_max", 100) - today));
            if (a != null) a["daily_help_contribution"] = today + reward;
            AllianceHelpPlayerResponse helped = new AllianceHelpPlayerResponse();
            SetResultOk(helped);
            helped.rewardContributeValue = reward;
            return helped;
        }

        /// <summary>
        /// A system notice (childtype SysNotice0) kept in the world channel and sent to everyone (2301).
        /// </summary>
        private void Notice(string text)
        {
            if (!(state["chat"] is JsonObject chat)) state["chat"] = chat = new JsonObject();
            if (!(chat["world"] is JsonArray lines)) chat["world"] = lines = new JsonArray();
            JsonObject notice = new JsonObject
            {
                ["message"] = text, ["timestamp"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), ["childtype"] = (int)ChatExtType.SysNotice0,
                ["messageid"] = lines.Count == 0 ? 501 : Long(lines[lines.Count - 1]["messageid"]) + 1,
            };
            lines.Add(notice);
            Dragon.GetMessageRes push = new Dragon.GetMessageRes();
            Fill(push, new JsonObject { ["type"] = 1, ["list"] = new JsonArray(Copy(notice)) });
            PushAll(2301, push);
        }

        /// <summary>
        /// Founding an alliance (2002) below the castle level of free founding (freeBuildGuildCastleLevel)
        /// costs buildGuildPrice diamonds; the castle is the building on plot 9101 (its id's last three
        /// digits are its level).
        /// </summary>
        private void PayAllianceCreation()
        {
            int castle = 0;
            foreach (JsonNode b in state["buildings"] as JsonArray ?? new JsonArray())
            {
                if ((int)b["areaID"] == 9101) castle = (int)b["buildingID"] % 1000;
            }
            if (castle >= int.Parse(LanguageManager.Instance.GetParameter("freeBuildGuildCastleLevel"))) return;
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            res["5"] = ((long?)res["5"] ?? 0) - int.Parse(LanguageManager.Instance.GetParameter("buildGuildPrice"));
        }

        // Error codes (LanguageConfigEN has their text): a claim within the wait after joining, a donation
        // while donations cool down.
        private const int WelfareLocked = 2556001;
        private const int DonationsCooling = 2555001;

        /// <summary>
        /// 2554: the player's alliance welfare kept under "welfare" (ContributeInfoRsp field names; its
        /// donation cooldown as DonateCD computes it), with
        /// the alliance's points (its technology credits) and the time since he joined his alliance (his
        /// member record's "joined", kept when he joins one; a founder's and the state file's members' are
        /// older than any wait). 2556 claims the day's gift when the contribution reaches gift_need, a
        /// claim is left and the wait after joining (timeContributeJoinGuild minutes) is over (else
        /// WelfareLocked): the gift is his, gift_need contribution is spent and one claim fewer is left.
        /// </summary>
        [Reply(2554, 2556)]
        private object Welfare(short id, byte[] body)
        {
            if (!(state["welfare"] is JsonObject welfare)) state["welfare"] = welfare = new JsonObject();
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            int joined = (int?)MyMember()?["joined"] ?? 0;
            if (id == (short)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_DRAW)
            {
                DrawContributionRsp draw = new DrawContributionRsp();
                SetResultOk(draw);
                int need = (int?)welfare["gift_need"] ?? 0;
                int times = (int?)welfare["gitf_times"] ?? 0;
                long devote = (long?)res["8"] ?? 0;
                if (Now() - joined <= int.Parse(LanguageManager.Instance.GetParameter("timeContributeJoinGuild")) * 60)
                {
                    draw.result.no = WelfareLocked;
                    return draw;
                }
                if (times <= 0 || devote < need)
                {
                    draw.result.no = times <= 0 ? EventNotClaimable : Lack((int)eProperty.Contribution);
                    return draw;
                }
                welfare["gitf_times"] = times - 1;
                res["8"] = devote - need;
                foreach (JsonNode f in welfare["gifts"]?["finance"] as JsonArray ?? new JsonArray())
                {
                    string type = ((int)f["type"]).ToString();
                    res[type] = ((long?)res[type] ?? 0) + (long)f["value"];
                }
                draw.cost_score = need;
                Fill(draw, new JsonObject { ["add_resource"] = Copy(welfare["gifts"]) });
                return draw;
            }
            ContributeInfoRsp info = new ContributeInfoRsp();
            Fill(info, DonateCD(welfare));
            info.join_alliance_time = Now() - joined;
            info.cscore = (int)((long?)res["8"] ?? 0);
            info.alliance_score = (int?)(state["alliance"]?["tech"] ?? state["alliance_tech"])?["score"] ?? 0;
            return info;
        }

        /// <summary>
        /// 2557: the donation cooldown paid away: the time it has left (the welfare's cd_last while it
        /// blocks donations, else cur_cd, as the client shows it) in diamonds (MathUtil.QuickTimeToDiamond),
        /// and the welfare has no cooldown after; too few diamonds is Lack(diamonds).
        /// </summary>
        [Reply(2557)]
        private object RemoveDonateCD(short id, byte[] body)
        {
            if (!(state["welfare"] is JsonObject welfare)) state["welfare"] = welfare = new JsonObject();
            JsonObject cd = DonateCD(welfare);
            int left = (bool)cd["is_cool_down"] ? (int)cd["cd_last"] : (int)cd["cur_cd"];
            int cost = MathUtil.QuickTimeToDiamond(left, left);
            RemoveCDRsp reply = new RemoveCDRsp { type = Read<RemoveCDReq>(body).type };
            SetResultOk(reply);
            if (Have(5) < cost)
            {
                reply.result.no = Lack(5);
                return reply;
            }
            reply.cost = Pay(new Dictionary<int, long> { [5] = cost });
            welfare["is_cool_down"] = false;
            welfare["cd_end"] = 0;
            return reply;
        }

        /// <summary>
        /// The welfare (a copy) with its donation cooldown as the client reads it: cur_cd the time left until
        /// "cd_end"; the donation that took it past "donate_cd_max" set "is_cool_down", which blocks donations
        /// until it has run out, cd_last being that time.
        /// </summary>
        private JsonObject DonateCD(JsonObject welfare)
        {
            JsonObject cd = Copy(welfare) as JsonObject;
            int left = Math.Max(0, ((int?)welfare["cd_end"] ?? 0) - Now());
            bool locked = left > 0 && ((bool?)welfare["is_cool_down"] ?? false);
            cd.Remove("cd_end");
            cd["cur_cd"] = left;
            cd["is_cool_down"] = locked;
            cd["cd_last"] = locked ? left : 0;
            return cd;
        }

        /// <summary>
        /// 2555: a donation of the AllianceDonateConfig level asked for: its gold (or diamonds) for its
        /// contribution, which the player's member record counts today and this season (2092), and its
        /// alliance points for the alliance's technology credits (the player's alliance points, 9). Its
        /// cooldown (goldCoolDown or gemCoolDown) adds to the welfare's; none while that blocks donations.
        /// </summary>
        [Reply(2555)]
        private object Donate(short id, byte[] body)
        {
            AllianceDonateConfig cfg = ArmyTables.GetConfig<AllianceDonateConfig>(Read<ContributeReq>(body).level);
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            ContributeRsp reply = new ContributeRsp();
            SetResultOk(reply);
            JsonObject a = state["alliance"] as JsonObject;
            string type = cfg != null && cfg.goldCost > 0 ? "1" : "5";
            int cost = cfg == null ? 0 : cfg.goldCost > 0 ? cfg.goldCost : cfg.gemCost;
            if (!(state["welfare"] is JsonObject welfare)) state["welfare"] = welfare = new JsonObject();
            JsonObject cd = DonateCD(welfare);
            if (cfg == null || a == null || (bool)cd["is_cool_down"] || ((long?)res[type] ?? 0) < cost)
            {
                reply.result.no = cfg == null ? NoSuchEntry : a == null ? NotInAlliance : (bool)cd["is_cool_down"] ? DonationsCooling : Lack(int.Parse(type));
                return reply;
            }
            int left = (int)cd["cur_cd"] + (cfg.goldCost > 0 ? cfg.goldCoolDown : cfg.gemCoolDown);
            welfare["cd_end"] = Now() + left;
            welfare["is_cool_down"] = left > Num("donate_cd_max", 3600);
            res[type] = (long)res[type] - cost;
            res["8"] = ((long?)res["8"] ?? 0) + cfg.contribution;
            if (MyMember() is JsonNode m)
            {
                m["valueday"] = ((int?)m["valueday"] ?? 0) + cfg.contribution;
                m["valueseason"] = ((int?)m["valueseason"] ?? 0) + cfg.contribution;
                m["week_score"] = ((int?)m["week_score"] ?? 0) + cfg.contribution;
            }
            if (!(a["tech"] is JsonObject tech)) a["tech"] = tech = Copy(state["alliance_tech"]) as JsonObject ?? new JsonObject();
            tech["score"] = ((int?)tech["score"] ?? 0) + cfg.alliancePoint;
            Fill(reply, new JsonObject
            {
                ["cost"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = int.Parse(type), ["value"] = cost }) },
                ["add"] = new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 8, ["value"] = cfg.contribution }, new JsonObject { ["type"] = 9, ["value"] = cfg.alliancePoint }) },
            });
            return reply;
        }

        /// <summary>
        /// 2041: the alliance shop for the player: his contribution (resource 8), the most of an entry he
        /// may buy ("alliance_shop_max") and what he bought of each ("alliance_shop" {id, num}). 2042 buys
        /// num of a ShopGuildConfig entry within that limit for expend each: the items are his.
        /// </summary>
        [Reply(2041, 2042)]
        private object AllianceShop(short id, byte[] body)
        {
            if (!(state["alliance_shop"] is JsonArray bought)) state["alliance_shop"] = bought = new JsonArray();
            if (!(state["resources"] is JsonObject res)) state["resources"] = res = new JsonObject();
            int max = Num("alliance_shop_max", 5);
            if (id == (short)ENUM_PROTOCOL.AL_ALLIANCE_SHOP_BUY)
            {
                AllianceShopBuy buy = Read<AllianceShopBuy>(body);
                ShopGuildConfig cfg = ArmyTables.GetConfig<ShopGuildConfig>(buy.id);
                JsonNode held = null;
                foreach (JsonNode b in bought) if ((int)b["id"] == buy.id) held = b;
                int before = held == null ? 0 : (int)held["num"];
                long devote = (long?)res["8"] ?? 0;
                AllianceShopBuyRes result = new AllianceShopBuyRes();
                SetResultOk(result);
                if (cfg == null || buy.num < 1 || before + buy.num > max || devote < (long)cfg.expend * buy.num)
                {
                    result.result.no = cfg == null || buy.num < 1 ? NoSuchEntry : before + buy.num > max ? SoldOut : Lack((int)eProperty.Contribution);
                    return result;
                }
                res["8"] = devote - (long)cfg.expend * buy.num;
                if (held == null) bought.Add(new JsonObject { ["id"] = buy.id, ["num"] = buy.num });
                else held["num"] = before + buy.num;
                if (!(state["items"] is JsonArray items)) state["items"] = items = new JsonArray();
                JsonNode item = null;
                foreach (JsonNode i in items) if ((int)i["item_id"] == cfg.item) item = i;
                if (item == null) items.Add(new JsonObject { ["item_id"] = cfg.item, ["item_num"] = cfg.num * buy.num });
                else item["item_num"] = (int)item["item_num"] + cfg.num * buy.num;
                result.cost = cfg.expend * buy.num;
                Fill(result, new JsonObject { ["add"] = new JsonObject { ["items"] = new JsonArray(new JsonObject { ["item_id"] = cfg.item, ["item_num"] = cfg.num * buy.num }) } });
                return result;
            }
            AllianceShopInfoRes info = new AllianceShopInfoRes();
            Fill(info, new JsonObject { ["devote"] = (long?)res["8"] ?? 0, ["buyMax"] = max, ["allianceShopOne"] = Copy(bought) });
            return info;
        }

        /// <summary>
        /// 7205: an alliance mail (answering a type-6 mail, or to all members) is kept under the alliance's
        /// "mail" ({to, title, content, time}; to 0: all); one to a lord who is not a member is refused (2310103).
        /// </summary>
        [Reply(7205)]
        private object AllianceMail(short id, byte[] body)
        {
            UserMailSendReq send = Read<UserMailSendReq>(body);
            JsonObject a = state["alliance"] as JsonObject;
            UserMailSendRes reply = new UserMailSendRes();
            SetResultOk(reply);
            bool member = false;
            foreach (JsonNode m in a?["member_info"] as JsonArray ?? new JsonArray()) member |= Long(m["uid"]) == send.uid;
            if (a == null || (send.SendType == (int)SendType.SingleSend && !member))
            {
                reply.result.no = 2310103;
                return reply;
            }
            if (!(a["mail"] is JsonArray mail)) a["mail"] = mail = new JsonArray();
            mail.Add(new JsonObject
            {
                ["to"] = send.SendType == (int)SendType.SingleSend ? send.uid : 0, ["title"] = Text(send.sName), ["content"] = Text(send.sContent),
                ["time"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(),
            });
            return reply;
        }

        /// <summary>
        /// 2801: the lords the alliance may invite (of this server, in no alliance, not a member, not invited yet) and the
        /// seconds until the list may be refreshed; 2802 refreshes it, which waits "invite_refresh" seconds
        /// before the next; 2804 invites one (kept under the alliance's "invited") and answers the list without him.
        /// </summary>
        [Reply(2801, 2802, 2804)]
        private object InviteLords(short id, byte[] body)
        {
            JsonObject a = state["alliance"] as JsonObject;
            if (a == null) return null;
            if (!(a["invited"] is JsonArray invited)) a["invited"] = invited = new JsonArray();
            int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            if (id == (short)ENUM_PROTOCOL.CS_INVITE_PLAYER) invited.Add(Read<InvitePlayer>(body).uid);
            int wait = Math.Max(0, ((int?)a["invite_fresh_end"] ?? 0) - now);
            if (id == (short)ENUM_PROTOCOL.CS_FRESH_INVITE && wait == 0)
            {
                wait = Num("invite_refresh", 600);
                a["invite_fresh_end"] = now + wait;
            }
            JsonArray users = new JsonArray();
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                long uid = Long(lord["uid"]);
                bool taken = lord["gid"] != null || !OnThisMap(lord);
                foreach (JsonNode i in invited) taken |= Long(i) == uid;
                foreach (JsonNode m in a["member_info"] as JsonArray ?? new JsonArray()) taken |= Long(m["uid"]) == uid;
                if (!taken) users.Add(new JsonObject { ["uid"] = uid, ["name"] = Copy(lord["nickname"]), ["power"] = Copy(lord["power"]) ?? 0, ["header"] = Copy(lord["icon"]) });
            }
            InviteListRes reply = new InviteListRes();
            Fill(reply, new JsonObject { ["users"] = users, ["time"] = wait });
            return reply;
        }

        /// <summary>
        /// The alliance's members (2809) with their donations today and this season (2092), most today first.
        /// </summary>
        [Reply(2809, 2092)]
        private object AllianceMembers(short id, byte[] body)
        {
            JsonArray members = (state["alliance"] as JsonObject)?["member_info"] as JsonArray ?? new JsonArray();
            JsonArray list = new JsonArray();
            foreach (JsonNode m in members)
            {
                JsonObject row = new JsonObject { ["uid"] = Copy(m["uid"]), ["name"] = Copy(m["name"]), ["icon"] = Copy(m["header"]) ?? 1 };
                if (id == (short)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_RANK)
                {
                    row["valueday"] = Copy(m["valueday"]) ?? 0;
                    row["valueseason"] = Copy(m["valueseason"]) ?? 0;
                    row["postion"] = Copy(m["position"]);
                    row["battlevalue"] = Copy(m["power"]) ?? 0;
                    int at = 0;
                    while (at < list.Count && (int)list[at]["valueday"] >= (int)row["valueday"]) at++;
                    list.Insert(at, row);
                }
                else
                {
                    list.Add(row);
                }
            }
            if (id == (short)ENUM_PROTOCOL.CS_ALLIANCE_CONTRIBUTE_RANK)
            {
                ContributeRankRes rank = new ContributeRankRes();
                SetResultOk(rank);
                Fill(rank, new JsonObject { ["contributeinfolist"] = list });
                return rank;
            }
            AllianceMembersListRes reply = new AllianceMembersListRes();
            SetResultOk(reply);
            Fill(reply, new JsonObject { ["members"] = list });
            return reply;
        }

        /// <summary>
        /// 2307: the newest lines of the world (type 1) or alliance (type 0) channel, or those older than
        /// the messageid asked for. 2302 keeps a world or alliance line the player sent and sends it to
        /// everyone (2301) in that form; a private line goes to PrivateLine.
        /// </summary>
        [Reply(2302, 2307)]
        private object Chat(short id, byte[] body)
        {
            if (!(state["chat"] is JsonObject chat)) state["chat"] = chat = new JsonObject();
            if (id == (short)ENUM_PROTOCOL.CS_USER_CHAT)
            {
                UserChat line = Read<UserChat>(body);
                if (line.type == (int)ChatType.Private) return PrivateLine(line);
                if (line.type != (int)ChatType.World && line.type != (int)ChatType.Alliance) return null;
                string channel = line.type == (int)ChatType.World ? "world" : "alliance";
                if (!(chat[channel] is JsonArray lines)) chat[channel] = lines = new JsonArray();
                long last = lines.Count == 0 ? 500 : Long(lines[lines.Count - 1]["messageid"]);
                JsonObject sent = new JsonObject
                {
                    ["uid"] = Num("uid", 10001), ["nickname"] = (string)state["name"] ?? "", ["icon"] = Num("icon", 1),
                    ["message"] = ExtText(line), ["timestamp"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), ["messageid"] = last + 1,
                    ["childtype"] = line.childtype, ["alliancename"] = (string)(state["alliance"] as JsonObject)?["a_name"] ?? "",
                };
                lines.Add(sent);
                Dragon.GetMessageRes push = new Dragon.GetMessageRes();
                Fill(push, new JsonObject { ["type"] = line.type == (int)ChatType.World ? 1 : 0, ["list"] = new JsonArray(Copy(sent)) });
                ReportBytes(push.list);
                PushAll(2301, push);
                return null;
            }
            GetMessageReq ask = Read<GetMessageReq>(body);
            if (ask.type == 1) RollCallOver();
            JsonArray held = chat[ask.type == 1 ? "world" : "alliance"] as JsonArray ?? new JsonArray();
            JsonArray page = new JsonArray();
            foreach (JsonNode l in held)
            {
                if (ask.messageid == 0 || Long(l["messageid"]) < ask.messageid) page.Add(Copy(l));
            }
            while (page.Count > 20) page.RemoveAt(0);
            Dragon.GetMessageRes reply = new Dragon.GetMessageRes();
            SetResultOk(reply);
            Fill(reply, new JsonObject { ["type"] = ask.type, ["messageid"] = ask.messageid, ["list"] = page });
            ReportBytes(reply.list);
            return reply;
        }
    }
}
