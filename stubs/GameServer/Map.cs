// Stand-in for the game server's world map: the war situation (2503), the tiles around a point (2501) with
// the own castle, the other lords ("lords"), resources, monsters and dragon nests the state holds, marches
// and the reports made from them.
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>2503: the attacks on the player kept under "war_situation" (WarSituationPush field names).</summary>
        [Reply(2503)]
        private object WarSituation(short id, byte[] body)
        {
            WarSituationPush res = new WarSituationPush();
            SetResultOk(res);
            if (state["war_situation"] is JsonObject sit) Fill(res, sit);
            return res;
        }
    }
}
