// Part of the game server stand-in (not in the repository): the world map's look-ups, computed from the
// request and the player's state: another lord's profile (2512) from "lords" (uid, nickname, level, exp,
// icon, gid/gname of the lord's alliance, pos) and the mini map's markers of the alliance (2505).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>
        /// 2512: the lord asked for, by uid (a head, a castle on the map) or, with uid 0, by nickname (the
        /// friend search); a lord the state does not hold is answered with the uid only.
        /// </summary>
        [Reply(2512)]
        private object LordInfo(short id, byte[] body)
        {
            QueryLordInfo req = Read<QueryLordInfo>(body);
            QueryLordInfoRes res = new QueryLordInfoRes { uid = req.uid, equipmentlist = new UserWearEquipment() };
            foreach (JsonNode lord in state["lords"] as JsonArray ?? new JsonArray())
            {
                if (req.uid != 0 ? Long(lord["uid"]) != req.uid : (string)lord["nickname"] != Text(req.nickName)) continue;
                Fill(res, new JsonObject
                {
                    ["uid"] = Long(lord["uid"]), ["nickname"] = Copy(lord["nickname"]), ["level"] = Copy(lord["level"]) ?? 1,
                    ["exp"] = Copy(lord["exp"]) ?? 0, ["figure"] = Copy(lord["icon"]) ?? 1,
                    ["shortname"] = Copy(lord["gname"]) ?? "", ["allianceid"] = Copy(lord["gid"]) ?? "",
                });
            }
            return res;
        }

        /// <summary>
        /// 2505: the mini map's alliance markers: the tile of each member of the player's alliance
        /// ("alliance" member_info) whose castle the state places (the own castle, "lords" pos).
        /// </summary>
        [Reply(2505)]
        private object BigMapInfo(short id, byte[] body)
        {
            BigMapInfoAck res = new BigMapInfoAck();
            List<JsonNode> castles = new List<JsonNode> { new JsonObject { ["uid"] = Num("uid", 10001), ["pos"] = Copy(state["position"]) } };
            castles.AddRange(state["lords"] as JsonArray ?? new JsonArray());
            foreach (JsonNode member in state["alliance"]?["member_info"] as JsonArray ?? new JsonArray())
            {
                foreach (JsonNode castle in castles)
                {
                    if (Long(castle["uid"]) != Long(member["uid"]) || castle["pos"] == null) continue;
                    res.memberPoint.Add(new MemberPoint { iX = (int)castle["pos"]["x"], iY = (int)castle["pos"]["y"] });
                }
            }
            return res;
        }
    }
}
