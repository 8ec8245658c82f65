// Part of the game server stand-in (not in the repository): the attacks on map monsters and the monster types' turns (8960). "npc_attacks"
// (MarchNpcStatusPush field names): current (the attacks left today), count (the attacks bought, which
// price the next one) and mons (per monster type, the highest monster open to the player).
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>3018: the attacks left, bought and the monsters open to the player.</summary>
        [Reply(3018)]
        private object NpcStatus(short id = 0, byte[] body = null)
        {
            MarchNpcStatusPush res = new MarchNpcStatusPush { result = new Result() };
            if (state["npc_attacks"] is JsonObject npc) Fill(res, npc);
            return res;
        }

        /// <summary>
        /// 8960: the monster types take turns (NpcRefreshOrder), NpcRefreshTime seconds each; the answer names this
        /// turn's type and when its turn ends (the client reckons the later types' turns from it).
        /// </summary>
        [Reply(8960)]
        private object MonsterRefresh(short id, byte[] body)
        {
            int period = Convert.ToInt32(LanguageManager.Instance.GetParameter("NpcRefreshTime"));
            List<object> order = (List<object>)MiniJSON.Json.Deserialize(LanguageManager.Instance.GetParameter("NpcRefreshOrder"));
            int turn = Now() / period;
            return new MapMonsterRefreshRes { result = new Result(), type = Convert.ToInt32(order[turn % order.Count]), nexttime = (turn + 1) * period };
        }

        /// <summary>A march on a monster uses one attack (the client is told, 3018).</summary>
        private void MonsterAttacked()
        {
            if (!(state["npc_attacks"] is JsonObject npc)) return;
            npc["current"] = Math.Max(0, (int)npc["current"] - 1);
            Push(3018, NpcStatus());
        }

        /// <summary>
        /// 3017: one more attack, for the diamonds BuyMonsterDailyNum asks for the attacks bought so far (its
        /// last price past its end, as MapMonsterView shows it; error 2130002 without them).
        /// </summary>
        [Reply(3017)]
        private object BuyNpcAttack(short id, byte[] body)
        {
            BuyNpcAttackRes res = new BuyNpcAttackRes { result = new Result() };
            if (!(state["npc_attacks"] is JsonObject npc)) state["npc_attacks"] = npc = new JsonObject { ["current"] = 0, ["count"] = 0 };
            List<object> prices = (List<object>)MiniJSON.Json.Deserialize(LanguageManager.Instance.GetParameter("BuyMonsterDailyNum"));
            long price = Convert.ToInt64(prices[Math.Min((int)npc["count"], prices.Count - 1)]);
            if (Have(5) < price)
            {
                res.result.no = LackDiamonds;
                return res;
            }
            res.cost = Pay(new Dictionary<int, long> { { 5, price } });
            npc["current"] = (int)npc["current"] + 1;
            npc["count"] = (int)npc["count"] + 1;
            Push(3018, NpcStatus());
            return res;
        }
    }
}
