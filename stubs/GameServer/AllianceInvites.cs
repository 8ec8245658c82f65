// Part of the game server stand-in (not in the repository): the invitations alliances send the player
// (2805 the list, 2806 one accepted, 2807 one refused; "alliance_invites" in AllianceInvite field names,
// their count at login), the invite list's wait paid away (2803), the first join's diamonds
// (joinGuildReward, once: "login"."alliancejoinnode" set), and a leader long away (an alliance's
// "leader_last_seen", seconds; LeaderAwayDays or more ago): the alliance is sent with leader_absence and
// a member takes over the lead for replaceGuildOwner diamonds (2011).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        private const int LeaderAwayDays = 7;

        /// <summary>The first alliance the player joins pays joinGuildReward diamonds (pushed, 8750).</summary>
        private void PayFirstJoin()
        {
            if (!(state["login"] is JsonObject login)) state["login"] = login = new JsonObject();
            if (((int?)login["alliancejoinnode"] ?? 0) != 0) return;
            login["alliancejoinnode"] = 1;
            Pay(new Dictionary<int, long> { [5] = int.Parse(LanguageManager.Instance.GetParameter("joinGuildReward")) }, 1);
            Push(8750, new UserPropertyPush { owned = new ResourceData { finance = { new FinanceInfo { type = 5, value = (int)Have(5) } } } });
        }

        /// <summary>An alliance as sent: its leader_absence from its leader's last login; applied where the player asks to join it (its leader's applicant).</summary>
        private JsonNode WithAbsence(JsonNode alliance)
        {
            JsonNode sent = Copy(alliance);
            if (sent is JsonObject a && a["leader_last_seen"] != null)
                a["leader_absence"] = Now() - Long(a["leader_last_seen"]) >= LeaderAwayDays * 86400L;
            if (sent is JsonObject b && LeaderOf(b)?["lords"] is JsonArray lords && Applicant(lords, b["member_info"] as JsonArray, Num("uid", 10001)) != null)
                b["applied"] = true;
            return sent;
        }

        /// <summary>
        /// 2011: a member takes the lead of a leader long away, for replaceGuildOwner diamonds (pushed);
        /// false where the leader is not away or the diamonds are short (nothing changes).
        /// </summary>
        private bool TakeOverLead()
        {
            JsonObject a = state["alliance"] as JsonObject;
            int price = int.Parse(LanguageManager.Instance.GetParameter("replaceGuildOwner"));
            if (a == null || WithAbsence(a)["leader_absence"]?.GetValue<bool>() != true || Have(5) < price) return false;
            a.Remove("leader_last_seen");
            Pay(new Dictionary<int, long> { [5] = price });
            Push(8750, new UserPropertyPush { owned = new ResourceData { finance = { new FinanceInfo { type = 5, value = (int)Have(5) } } } });
            return true;
        }

        /// <summary>2803: the wait before the invite list's next refresh paid in diamonds; the list, refreshed.</summary>
        [Reply(2803)]
        private object PayInviteWait(short id, byte[] body)
        {
            JsonObject a = state["alliance"] as JsonObject;
            if (a == null) return null;
            int wait = Math.Max(0, ((int?)a["invite_fresh_end"] ?? 0) - Now());
            int price = MathUtil.QuickTimeToDiamond(Num("invite_refresh", 600), wait);
            if (Have(5) >= price)
            {
                a["invite_fresh_end"] = Now();
                Pay(new Dictionary<int, long> { [5] = price });
                Push(8750, new UserPropertyPush { owned = new ResourceData { finance = { new FinanceInfo { type = 5, value = (int)Have(5) } } } });
            }
            return InviteLords((short)ENUM_PROTOCOL.CS_INVITE_LIST, body);
        }

        /// <summary>
        /// 2805: the invitations the player holds. 2806 accepts one: the player joins that alliance (one
        /// of "alliances") as a member and the invitation goes; 2807 refuses one: it goes.
        /// </summary>
        [Reply(2805, 2806, 2807)]
        private object Invitations(short id, byte[] body)
        {
            JsonArray invites = StateList("alliance_invites");
            if (id == (short)ENUM_PROTOCOL.CS_REQUEST_INVITE)
            {
                RequestInviteRes list = new RequestInviteRes();
                Fill(list, new JsonObject { ["invites"] = Copy(invites) });
                return list;
            }
            string aid = Text(id == (short)ENUM_PROTOCOL.CS_ACCEPT_INVITE ? Read<AcceptInvite>(body).aid : Read<RefuseInvite>(body).aid);
            for (int i = invites.Count - 1; i >= 0; i--)
            {
                if ((string)invites[i]["aid"] == aid) invites.RemoveAt(i);
            }
            if (id == (short)ENUM_PROTOCOL.CS_REFUSE_INVITE) return new RefuseInvite { aid = Bytes(aid) };
            StoreAlliance((short)ENUM_PROTOCOL.AL_JOIN_ALLIANCE, Write(new JoinAllianceRequest { a_id = Bytes(aid) }));
            GetAllianceResponse joined = new GetAllianceResponse();
            FillAlliance((short)ENUM_PROTOCOL.AL_ALLIANCE_INFO, joined);
            return joined;
        }

        private static byte[] Write(object message)
        {
            MemoryStream stream = new MemoryStream();
            ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
            return stream.ToArray();
        }

        /// <summary>The invitations held, counted at login (the inbox asks for them where there are some).</summary>
        private void InvitesAtLogin(JsonObject login)
        {
            login["invite_num"] = StateList("alliance_invites").Count;
        }
    }
}
