// Part of the game server stand-in (not in the repository): the dragon cliff's egg (8200, 8201). State
// "dragon": "get_time" when the cliff's next egg is there to take (unix seconds), "egg_days" the days
// one egg takes to come, "egg" the egg's item id.
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // Error code (LanguageConfigEN has its text): no egg yet.
        private const int NoEggYet = 8201001;

        private JsonObject DragonCliff
        {
            get
            {
                if (!(state["dragon"] is JsonObject d)) state["dragon"] = d = new JsonObject();
                return d;
            }
        }

        /// <summary>8200: when the cliff's egg is there (the dragons and their buffs are none yet).</summary>
        [Reply(8200)]
        private object DragonInfo(short id, byte[] body)
        {
            UserDragonInfoAck res = new UserDragonInfoAck();
            SetResultOk(res);
            res.iGetTime = (int?)DragonCliff["get_time"] ?? 0;
            return res;
        }

        /// <summary>8201: the egg, once it is there, goes to the bag; the next one comes egg_days later.</summary>
        [Reply(8201)]
        private object GetEgg(short id, byte[] body)
        {
            UserGetEggAck res = new UserGetEggAck();
            int getTime = (int?)DragonCliff["get_time"] ?? 0;
            if (getTime <= 0 || getTime > Now())
            {
                res.result = new Result { no = NoEggYet };
                return res;
            }
            JsonObject add = Times(new JsonObject { ["items"] = new JsonArray(ItemEntry((int?)DragonCliff["egg"] ?? 1033621, 1)) }, 1);
            Change(add, true);
            DragonCliff["get_time"] = Now() + 86400 * ((int?)DragonCliff["egg_days"] ?? 3);
            SetResultOk(res);
            Fill(res, new JsonObject { ["add"] = add });
            return res;
        }
    }
}
