// Part of the game server stand-in (not in the repository): sending resources to an ally from the market.
// State: "transport" ({need_time, tax_rate, max_quantity}: the market's terms); the ally is a member of the
// player's alliance (member_info of "alliance"), his level and head from his row in "lords" where he has one.
// What an ally has been sent is kept on his member row as "received" (by eProperty type, net of the tax).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>The member of the player's alliance with the uid (not the player), or null.</summary>
        private JsonNode AllyMember(long uid)
        {
            foreach (JsonNode m in (state["alliance"] as JsonObject)?["member_info"] as JsonArray ?? new JsonArray())
            {
                if (Long(m["uid"]) == uid && uid != Num("uid", 10001)) return m;
            }
            return null;
        }

        /// <summary>
        /// 7421: the terms of a transport to the ally chosen (error 7421001: no ally of the player): his uid,
        /// head and level, the market's time, tax and load, and the player's resources.
        /// </summary>
        [Reply(7421)]
        private object TransportInfo(short id, byte[] body)
        {
            long uid = Read<TransportInfoReq>(body).target_uid;
            TransportInfoRes res = new TransportInfoRes { result = new Result() };
            JsonNode ally = AllyMember(uid);
            if (ally == null)
            {
                res.result.no = 7421001;
                return res;
            }
            JsonNode lord = null;
            foreach (JsonNode l in StateList("lords")) if (Long(l["uid"]) == uid) lord = l;
            Fill(res, Copy(state["transport"]) as JsonObject ?? new JsonObject());
            res.target_uid = uid;
            res.target_icon = (int?)ally["header"] ?? (int?)lord?["icon"] ?? 1;
            res.target_level = (int?)ally["level"] ?? (int?)lord?["level"] ?? 1;
            res.own_coin = (int)Have(1);
            res.own_wood = (int)Have(2);
            res.own_stone = (int)Have(3);
            res.own_steel = (int)Have(4);
            return res;
        }

        /// <summary>
        /// 7422: the amounts sent leave the player's city and reach the ally less the tax (error 7422001: no
        /// ally of the player; 7422002: more than the city holds); the answer holds what the city has left.
        /// </summary>
        [Reply(7422)]
        private object Transport(short id, byte[] body)
        {
            TransportReq req = Read<TransportReq>(body);
            TransportRes res = new TransportRes { result = new Result() };
            JsonNode ally = AllyMember(req.target_uid);
            Dictionary<int, long> sent = new Dictionary<int, long> { { 1, req.coin }, { 2, req.wood }, { 3, req.stone }, { 4, req.steel } };
            if (ally == null) res.result.no = 7422001;
            foreach (KeyValuePair<int, long> kv in sent) if (kv.Value > Have(kv.Key)) res.result.no = 7422002;
            if (res.result.no != 0) return res;
            Pay(sent);
            int tax = (int?)state["transport"]?["tax_rate"] ?? 0;
            if (!(ally["received"] is JsonObject received)) ally["received"] = received = new JsonObject();
            foreach (KeyValuePair<int, long> kv in sent)
            {
                if (kv.Value > 0) received[kv.Key.ToString()] = ((long?)received[kv.Key.ToString()] ?? 0) + kv.Value * 100 / (100 + tax);
            }
            res.own_coin = Have(1);
            res.own_wood = Have(2);
            res.own_stone = Have(3);
            res.own_steel = Have(4);
            return res;
        }
    }
}
