// Part of the game server stand-in (not in the repository): the world map's look-ups, computed from the
// request and the player's state: another lord's profile (2512) from "lords" (uid, nickname, level, exp,
// icon, gid/gname of the lord's alliance).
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
    }
}
