// Part of the game server stand-in (not in the repository): the dragon cliff's egg (8200, 8201). State
// "dragon": "get_time" when the cliff's next egg is there to take (unix seconds), "egg_days" the days
// one egg takes to come, "egg" the egg's item id; "hatch" the dragon an egg gives {id, type (the
// buff: 1 gold .. 9 march speed, as DragonConfig), value (tenths of a percent)}, "hatch_seconds" how
// long it hatches; "cliff" the dragon hatching or hatched on the cliff, "use_time" when it is hatched
// (unix seconds); "places" the five places' dragons (id 0 an empty place).
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        // Error codes (LanguageConfigEN has their text): no egg yet, no egg to hatch, no hatched dragon, no dragon at the place.
        private const int NoEggYet = 8201001;
        private const int NoEggToHatch = 8202001;
        private const int NoDragon = 8203001;
        private const int NoDragonThere = 8206001;

        // The answer's buff field of each buff type (1..9).
        private static readonly string[] BuffFields = { "iGoldAdd", "iWoodAdd", "iStoneAdd", "iIronAdd", "iAllAdd", "iAtkAdd", "iDefAdd", "iTroopAdd", "iSpeedAdd" };

        private readonly List<System.Threading.Timer> hatchTimers = new List<System.Threading.Timer>();

        private JsonObject DragonCliff
        {
            get
            {
                if (!(state["dragon"] is JsonObject d)) state["dragon"] = d = new JsonObject();
                return d;
            }
        }

        /// <summary>The five places' dragons.</summary>
        private JsonArray Places
        {
            get
            {
                if (!(DragonCliff["places"] is JsonArray places))
                {
                    DragonCliff["places"] = places = new JsonArray();
                    for (int i = 0; i < 5; i++) places.Add(new JsonObject { ["id"] = 0 });
                }
                return places;
            }
        }

        /// <summary>The dragon hatched on the cliff, or null (none, or still hatching).</summary>
        private JsonObject Hatched
        {
            get { return ((int?)DragonCliff["use_time"] ?? 0) <= Now() ? DragonCliff["cliff"] as JsonObject : null; }
        }

        /// <summary>8200: when the cliff's egg is there, the hatching, the hatched dragon, the places and their dragons' buffs summed.</summary>
        [Reply(8200)]
        private object DragonInfo(short id, byte[] body)
        {
            UserDragonInfoAck res = new UserDragonInfoAck();
            SetResultOk(res);
            res.iGetTime = (int?)DragonCliff["get_time"] ?? 0;
            res.iUseTime = DragonCliff["cliff"] == null ? 0 : (int?)DragonCliff["use_time"] ?? 0;
            res.iDragonID = (int?)Hatched?["id"] ?? 0;
            res.iDragonValue = (float?)Hatched?["value"] ?? 0;
            float[] buffs = new float[BuffFields.Length];
            for (int i = 0; i < Places.Count; i++)
            {
                res.allDragonInfo.Add(new AllDragonInfo { iIndex = i + 1, iID = (int)Places[i]["id"] });
                if ((int)Places[i]["id"] != 0) buffs[(int)Places[i]["type"] - 1] += (float)Places[i]["value"];
            }
            for (int i = 0; i < buffs.Length; i++) Fill(res, new JsonObject { [BuffFields[i]] = buffs[i] });
            return res;
        }

        /// <summary>8202: an egg of the bag starts hatching on an empty cliff.</summary>
        [Reply(8202)]
        private object UseEgg(short id, byte[] body)
        {
            UserUseEggAck res = new UserUseEggAck();
            int egg = (int?)DragonCliff["egg"] ?? 1033621;
            if (HeldItem(egg) < 1 || DragonCliff["cliff"] != null)
            {
                res.result = new Result { no = NoEggToHatch };
                return res;
            }
            Change(new JsonObject { ["items"] = new JsonArray(ItemEntry(egg, 1)) }, false);
            DragonCliff["cliff"] = Copy(DragonCliff["hatch"]);
            DragonCliff["use_time"] = Now() + ((int?)DragonCliff["hatch_seconds"] ?? 86400);
            WhenHatched((int)DragonCliff["use_time"]);
            SetResultOk(res);
            return res;
        }

        /// <summary>At the hatch's end the egg (unless hastened, 8207) is a dragon, and 8210 goes to the connection that set it hatching.</summary>
        private void WhenHatched(int end)
        {
            Connection owner = current;
            hatchTimers.Add(new System.Threading.Timer(_ =>
            {
                lock (stateLock)
                {
                    current = owner;
                    if (Hatched != null && (int)DragonCliff["use_time"] == end) PushTo(owner, 8210, new UserUseEggPush { iDragonID = (int)Hatched["id"], iDragonValue = (float)Hatched["value"] });
                    current = null;
                }
            }, null, System.Math.Max(0, end - Now()) * 1000L + 200, System.Threading.Timeout.Infinite));
        }

        /// <summary>8207: the hatching egg hatches now, for a diamond an hour left.</summary>
        [Reply(8207)]
        private object UseEggNow(short id, byte[] body)
        {
            UserUseEggNowAck res = new UserUseEggNowAck();
            int left = ((int?)DragonCliff["use_time"] ?? 0) - Now();
            if (DragonCliff["cliff"] == null || left <= 0)
            {
                res.result = new Result { no = NoEggToHatch };
                return res;
            }
            JsonObject cost = Times(new JsonObject { ["finance"] = new JsonArray(new JsonObject { ["type"] = 5, ["value"] = (left + 3599) / 3600 }) }, 1);
            if (!Holds(cost))
            {
                res.result = new Result { no = LackDiamonds };
                return res;
            }
            Change(cost, false);
            DragonCliff["use_time"] = Now();
            SetResultOk(res);
            Fill(res, new JsonObject { ["cost"] = cost, ["iDragonID"] = Copy(Hatched["id"]), ["iDragonValue"] = Copy(Hatched["value"]) });
            return res;
        }

        /// <summary>8203: the hatched dragon goes to the first empty place.</summary>
        [Reply(8203)]
        private object GetDragon(short id, byte[] body)
        {
            UserGetDragonAck res = new UserGetDragonAck();
            JsonNode place = null;
            foreach (JsonNode p in Places) if (place == null && (int)p["id"] == 0) place = p;
            if (Hatched == null || place == null)
            {
                res.result = new Result { no = NoDragon };
                return res;
            }
            Places[Places.IndexOf(place)] = Copy(Hatched);
            DragonCliff.Remove("cliff");
            SetResultOk(res);
            res.battle = (int?)state["power"] ?? 0;
            return res;
        }

        /// <summary>8204: the lords the hatched dragon can go to: the friends.</summary>
        [Reply(8204)]
        private object SendDragonInfo(short id, byte[] body)
        {
            UserSendDragonInfoAck res = new UserSendDragonInfoAck();
            SetResultOk(res);
            foreach (JsonNode f in state["friends"]?["list"] as JsonArray ?? new JsonArray())
            {
                int level = 1;
                foreach (JsonNode l in state["lords"] as JsonArray ?? new JsonArray()) if ((long)l["uid"] == (long)f["iUID"]) level = (int?)l["level"] ?? 1;
                res.friendInfo.Add(new CanSendDragon { llUID = (long)f["iUID"], sName = Bytes((string)f["sName"]), iLevel = level });
            }
            return res;
        }

        /// <summary>8205: the hatched dragon leaves for the lord asked for; a lord of this server with an empty cliff gets it there (8211 when on line).</summary>
        [Reply(8205)]
        private object SendDragon(short id, byte[] body)
        {
            UserSendDragonReq req = Read<UserSendDragonReq>(body);
            UserSendDragonAck res = new UserSendDragonAck();
            JsonObject dragon = Hatched;
            if (dragon == null)
            {
                res.result = new Result { no = NoDragon };
                return res;
            }
            DragonCliff.Remove("cliff");
            SetResultOk(res);
            foreach (KeyValuePair<string, JsonObject> p in players)
            {
                if (p.Value["uid"].ToString() != req.llUID.ToString()) continue;
                if (!(p.Value["dragon"] is JsonObject d)) p.Value["dragon"] = d = new JsonObject();
                if (d["cliff"] != null) continue;
                d["cliff"] = Copy(dragon);
                d["use_time"] = Now();
                byte[] frame = Frame(8211, 0, new UserSendEggPush { battle = (int?)p.Value["power"] ?? 0, iDragonID = (int)dragon["id"], iDragonValue = (float)dragon["value"] });
                lock (connections)
                {
                    foreach (Connection c in connections) if (c.Account == p.Key) lock (c.Stream) { c.Stream.Write(frame, 0, frame.Length); }
                }
            }
            return res;
        }

        /// <summary>8206: the dragon of the place named (sKey, the place as text) is dismissed.</summary>
        [Reply(8206)]
        private object DelDragon(short id, byte[] body)
        {
            int.TryParse(Text(Read<UserDelDragonReq>(body).sKey), out int index);
            UserDelDragonAck res = new UserDelDragonAck();
            if (index < 1 || index > Places.Count || (int)Places[index - 1]["id"] == 0)
            {
                res.result = new Result { no = NoDragonThere };
                return res;
            }
            Places[index - 1] = new JsonObject { ["id"] = 0 };
            SetResultOk(res);
            res.battle = (int?)state["power"] ?? 0;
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
