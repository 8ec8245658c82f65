// Part of the game server stand-in (not in the repository): the dark door beside the home city,
// computed from the player's state: "darkdoor" {cur (the gate the player stands at), list [{id, status
// (1 beaten)}]} and "darkdoor_rewards" {gate id: diamonds its defeat pays}.
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // Error code (LanguageConfigEN has its text): no soldiers sent, or more than the account holds.
        private const int NoDarkDoorArmy = 2150001;

        /// <summary>8721: the gates and the one the player stands at.</summary>
        [Reply(8721)]
        private object DarkDoorInfo(short id, byte[] body)
        {
            UserDarkDoorInfoRes res = new UserDarkDoorInfoRes();
            if (state["darkdoor"] is JsonObject door) Fill(res, door);
            return res;
        }

        /// <summary>
        /// 8722: UserDarkDoorBattleReq{army}: soldiers the account holds beat the current gate (no battle
        /// rules): the gate is marked beaten, its diamonds are paid and the player moves on to the next one.
        /// </summary>
        [Reply(8722)]
        private object DarkDoorBattle(short id, byte[] body)
        {
            UserDarkDoorBattleReq req = Read<UserDarkDoorBattleReq>(body);
            UserDarkDoorBattleRes res = new UserDarkDoorBattleRes { add = new ResourceData() };
            JsonObject door = EventObject(state, "darkdoor");
            int cur = (int)EventLong(door["cur"]);
            JsonNode gate = null;
            foreach (JsonNode g in door["list"] as JsonArray ?? new JsonArray())
            {
                if ((int)g["id"] == cur && (int)g["status"] != 1) gate = g;
            }
            int sent = 0;
            foreach (BattleSoldier s in req.army)
            {
                int held = 0;
                foreach (JsonNode h in StateList("soldiers"))
                {
                    if ((int)h["soldier_id"] == s.armyType) held = (int)h["soldier_num"];
                }
                if (s.armyNum > held) sent = -1;
                if (sent >= 0) sent += s.armyNum;
            }
            if (gate == null || sent <= 0)
            {
                res.result = new Result { no = NoDarkDoorArmy };
                return res;
            }
            gate["status"] = 1;
            door["cur"] = cur + 1;
            SetResultOk(res);
            long diamonds = EventLong((state["darkdoor_rewards"] as JsonObject)?[cur.ToString()]);
            res.add = EventCredit(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = diamonds }) });
            return res;
        }
    }
}
