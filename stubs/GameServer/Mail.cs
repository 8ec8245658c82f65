// Stand-in for the game server's mail and friends. Mail (7201-7204): the inbox kept under "mails" in the
// account's state (MailInfo field names), read marks, claims (the attached finance credited once to
// "resources") and deletes. Friends (7101-7103, 7105, 7106): "friends" {list, applySend, applyGet} holding uids of the
// other lords under "lords" ({uid, nickname, icon, vip, ...}).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private JsonArray Mails()
        {
            if (!(state["mails"] is JsonArray mails)) state["mails"] = mails = new JsonArray();
            return mails;
        }

        /// <summary>7201: the mails kept; messageid is echoed (1 marks the paged request).</summary>
        [Reply(7201)]
        private object MailList(short id, byte[] body)
        {
            UserMailListRes res = new UserMailListRes();
            res.messageid = Read<UserMailListReq>(body).messageid;
            Fill(res, new JsonObject { ["mailList"] = Copy(Mails()) });
            return res;
        }

        /// <summary>7202: the mail is kept as read.</summary>
        [Reply(7202)]
        private object MailRead(short id, byte[] body)
        {
            string mid = Text(Read<UserReadMailReq>(body).sMailID);
            foreach (JsonNode m in Mails())
            {
                if ((string)m["sMailID"] == mid) m["nRead"] = 1;
            }
            return null;
        }

        /// <summary>
        /// 7203: of the mails named, those with an attachment not yet given are marked given (nGive 1)
        /// and their finance is added to the resources; the answer names only those.
        /// </summary>
        [Reply(7203)]
        private object MailClaim(short id, byte[] body)
        {
            HashSet<string> asked = new HashSet<string>();
            foreach (byte[] b in Read<UserGiveMailRewardReq>(body).sMailID) asked.Add(Text(b));
            if (!(state["resources"] is JsonObject resources)) state["resources"] = resources = new JsonObject();
            UserGiveMailRewardRes res = new UserGiveMailRewardRes();
            foreach (JsonNode m in Mails())
            {
                string mid = (string)m["sMailID"];
                if (!asked.Contains(mid) || m["tReward"] == null || (int?)m["nGive"] == 1) continue;
                m["nGive"] = 1;
                foreach (JsonNode f in m["tReward"]["finance"] as JsonArray ?? new JsonArray())
                {
                    string type = ((int)f["type"]).ToString();
                    resources[type] = JsonNode.Parse(((resources[type] == null ? 0 : long.Parse(resources[type].ToJsonString())) + (long)f["value"]).ToString());
                }
                res.sMailID.Add(Bytes(mid));
            }
            if (res.sMailID.Count > 0) Push(2516, Finances());
            return res;
        }

        /// <summary>
        /// 7204: the mails named leave the inbox, but for one whose attachment is not given yet (it stays to be
        /// claimed); the answer names those removed.
        /// </summary>
        [Reply(7204)]
        private object MailDelete(short id, byte[] body)
        {
            HashSet<string> asked = new HashSet<string>();
            foreach (byte[] b in Read<UserDelMailReq>(body).sMailID) asked.Add(Text(b));
            JsonArray mails = Mails();
            UserDelMailRes res = new UserDelMailRes();
            for (int i = mails.Count - 1; i >= 0; i--)
            {
                string mid = (string)mails[i]["sMailID"];
                if (!asked.Contains(mid) || (mails[i]["tReward"] != null && (int?)mails[i]["nGive"] != 1)) continue;
                mails.RemoveAt(i);
                res.sMailID.Add(Bytes(mid));
            }
            if (res.sMailID.Count > 0) Push(2516, Finances());
            return res;
        }

        private JsonObject Friends()
        {
            if (!(state["friends"] is JsonObject friends)) state["friends"] = friends = new JsonObject();
            foreach (string key in new[] { "list", "applySend", "applyGet" })
            {
                if (!(friends[key] is JsonArray)) friends[key] = new JsonArray();
            }
            return friends;
        }

        /// <summary>A friend row (FriendInfoList/FriendApply*List field names) for a lord the state holds.</summary>
        private JsonObject FriendRow(long uid, int from, int friendState)
        {
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                if ((long)lord["uid"] != uid) continue;
                return new JsonObject
                {
                    ["iUID"] = uid, ["sName"] = (string)lord["nickname"], ["iIcon"] = (int?)lord["icon"] ?? 1,
                    ["iVipLevel"] = (int?)lord["vip"] ?? 0, ["iPlan"] = 0, ["iFrom"] = from, ["iState"] = friendState,
                };
            }
            // A member of the player's alliance the lords do not hold, by his member record.
            foreach (JsonNode m in state["alliance"]?["member_info"] as JsonArray ?? new JsonArray())
            {
                if (Long(m["uid"]) != uid) continue;
                return new JsonObject { ["iUID"] = uid, ["sName"] = (string)m["name"], ["iIcon"] = (int?)m["header"] ?? 1, ["iVipLevel"] = 0, ["iPlan"] = 0, ["iFrom"] = from, ["iState"] = friendState };
            }
            return null;
        }

        private static JsonNode Find(JsonArray rows, long uid)
        {
            foreach (JsonNode row in rows)
            {
                if ((long)row["iUID"] == uid) return row;
            }
            return null;
        }

        /// <summary>7101: the friends and the requests kept.</summary>
        [Reply(7101)]
        private object FriendInfo(short id, byte[] body)
        {
            JsonObject friends = Friends();
            UserFriendInfoRes res = new UserFriendInfoRes();
            SetResultOk(res);
            Fill(res, new JsonObject
            {
                ["friendList"] = Copy(friends["list"]), ["applySendList"] = Copy(friends["applySend"]),
                ["applyGetList"] = Copy(friends["applyGet"]),
            });
            return res;
        }

        /// <summary>
        /// 7102: a request to a lord the server knows, not yet a friend nor asked, is kept as sent (waiting);
        /// a lord already a friend or asked is answered with error 7102001, a uid the server does not know with 7102002.
        /// </summary>
        [Reply(7102)]
        private object FriendApply(short id, byte[] body)
        {
            FriendApplySendReq req = Read<FriendApplySendReq>(body);
            JsonObject friends = Friends();
            JsonObject row = FriendRow(req.iUID, req.iFrom, 2);
            FriendApplySendRes res = new FriendApplySendRes();
            res.result = new Result();
            if (row == null || Find((JsonArray)friends["list"], req.iUID) != null || Find((JsonArray)friends["applySend"], req.iUID) != null)
            {
                res.result.no = row == null ? 7102002 : 7102001;
                return res;
            }
            row["sMessage"] = Text(req.sMessage);
            ((JsonArray)friends["applySend"]).Add(Copy(row));
            Fill(res, new JsonObject { ["applySendList"] = new JsonArray(row) });
            return res;
        }

        /// <summary>
        /// 7103: a request received is accepted (iType 1: the lord becomes a friend) or refused; it leaves the list.
        /// The answer, as 7101's, holds the friends and requests as they now are.
        /// </summary>
        [Reply(7103)]
        private object FriendHandle(short id, byte[] body)
        {
            FriendApplyHandleReq req = Read<FriendApplyHandleReq>(body);
            JsonObject friends = Friends();
            JsonArray got = (JsonArray)friends["applyGet"];
            JsonNode asked = Find(got, req.iUID);
            if (asked == null) return FriendInfo(id, body);
            got.Remove(asked);
            if (req.iType == 1 && Find((JsonArray)friends["list"], req.iUID) == null)
            {
                ((JsonArray)friends["list"]).Add(FriendRow(req.iUID, (int?)asked["iFrom"] ?? 1, 1));
            }
            return FriendInfo(id, body);
        }

        /// <summary>
        /// 7105: the members of the player's alliance but him, each with his rank (iJob, his position) and
        /// friend state (1 a friend, 2 asked, 0 none).
        /// </summary>
        [Reply(7105)]
        private object FriendAlliance(short id, byte[] body)
        {
            JsonObject friends = Friends();
            JsonArray members = new JsonArray();
            foreach (JsonNode m in state["alliance"]?["member_info"] as JsonArray ?? new JsonArray())
            {
                long uid = Long(m["uid"]);
                if (uid == Num("uid", 10001)) continue;
                JsonObject row = FriendRow(uid, 1, Find((JsonArray)friends["list"], uid) != null ? 1 : Find((JsonArray)friends["applySend"], uid) != null ? 2 : 0);
                row["iJob"] = (int?)m["position"] ?? 3;
                members.Add(row);
            }
            FriendAllianceRes res = new FriendAllianceRes();
            SetResultOk(res);
            Fill(res, new JsonObject { ["allianceList"] = members });
            return res;
        }

        /// <summary>7106: the friend leaves the list; the answer, as 7101's, holds the friends and requests left.</summary>
        [Reply(7106)]
        private object FriendDelete(short id, byte[] body)
        {
            JsonArray list = (JsonArray)Friends()["list"];
            list.Remove(Find(list, Read<FriendDeleteReq>(body).iUID));
            return FriendInfo(id, body);
        }

        /// <summary>The account's resource amounts, as the 2516 push tells them.</summary>
        private FinanceInfoPush Finances()
        {
            FinanceInfoPush push = new FinanceInfoPush();
            foreach (KeyValuePair<string, JsonNode> kv in state["resources"] as JsonObject ?? new JsonObject())
            {
                push.finance.Add(new FinanceInfo { type = int.Parse(kv.Key), value = (int)long.Parse(kv.Value.ToJsonString()) });
            }
            return push;
        }
    }
}
