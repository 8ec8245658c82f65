// Stand-in for the game server (not in the repository), continued: the cross-server PVP event's rankings.
// State keys: "cross_rank" {ranks, self} (the current round: ActivityRank field names, self the player's
// own), "cross_history" (the player's ranks in past rounds, ActivityRank with ranktime).
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>8324: the current round's ranking and the player's place in it.</summary>
        [Reply(8324)]
        private object CrossRank(short id, byte[] body)
        {
            ActivityCrossRankRes res = EventResult(new ActivityCrossRankRes(), 0);
            if (state["cross_rank"] is JsonObject rank) Fill(res, rank);
            return res;
        }

        /// <summary>8325: the player's ranks in past rounds.</summary>
        [Reply(8325)]
        private object CrossHistoryRank(short id, byte[] body)
        {
            ActivityCrossHistoryRankRes res = EventResult(new ActivityCrossHistoryRankRes(), 0);
            Fill(res, new JsonObject { ["ranks"] = Copy(state["cross_history"]) ?? new JsonArray() });
            return res;
        }
    }
}
