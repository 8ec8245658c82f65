// Stand-in for the game server (not in the repository): the HTTP gateway game/Login and the TCP game port,
// both on 127.0.0.1. Frames as the client's Packet (10-byte big-endian header: length including the header,
// serial, version, encryption, message id; protobuf-net body) and answers each request on the same id with
// the message type the client's handler for that id reads, filled from the request and from a player-state
// JSON file. No game rules beyond storing and echoing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using Dragon;

namespace GameServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int httpPort = 8080;
            int gamePort = ConnectServerLogic.PORT;
            string state = Path.Combine(AppContext.BaseDirectory, "player.json");
            string minVersion = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--http-port") httpPort = int.Parse(args[i + 1]);
                else if (args[i] == "--game-port") gamePort = int.Parse(args[i + 1]);
                else if (args[i] == "--state") state = args[i + 1];
                else if (args[i] == "--min-version") minVersion = args[i + 1];
                else { Console.Error.WriteLine("usage: GameServer [--http-port N] [--game-port N] [--state FILE] [--min-version X.Y.Z]"); return 2; }
            }
            StandInServer server = new StandInServer(state);
            server.MinVersion = minVersion;
            server.Start(httpPort, gamePort);
            Console.WriteLine("GameServer: http://127.0.0.1:" + server.HttpPort + "/game/Login, game port 127.0.0.1:" + server.GamePort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>
    /// The server itself; usable in-process (tests): Start(0, 0) picks free ports.
    /// </summary>
    /// <summary>
    /// Marks a method of StandInServer (any of its partial files) that answers the request ids named:
    /// object Method(short id, byte[] body) returns the reply message (null: an empty body). Such a method
    /// runs under the state lock, before the generic echo of Answer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ReplyAttribute : Attribute
    {
        public readonly int[] Ids;

        public ReplyAttribute(params int[] ids)
        {
            Ids = ids;
        }
    }

    public partial class StandInServer
    {
        private const int HeadLength = 10;

        // Request id -> the method marked [Reply(id)] that answers it.
        private static readonly Dictionary<int, MethodInfo> Routes = FindRoutes();

        private static Dictionary<int, MethodInfo> FindRoutes()
        {
            Dictionary<int, MethodInfo> routes = new Dictionary<int, MethodInfo>();
            foreach (MethodInfo m in typeof(StandInServer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                ReplyAttribute reply = m.GetCustomAttribute<ReplyAttribute>();
                if (reply != null) foreach (int id in reply.Ids) routes.Add(id, m);
            }
            return routes;
        }

        /// <summary>One game connection: its stream and the pushes made while its request is answered.</summary>
        private sealed class Connection
        {
            public NetworkStream Stream;
            public readonly List<byte[]> Pending = new List<byte[]>();
            // The account logged in on this connection (1001/1002); null before.
            public string Account;
            // Another server's map (a 1009 login on a connection of its own): the own castle is not on it.
            public bool OtherMap;
            // The client's language (1002's), in which the stand-in words a name it makes (LanguageConfigCN for CN, else EN).
            public string Language;
        }

        // The connection whose request this thread answers (one thread per connection).
        [ThreadStatic] private static Connection current;
        private readonly List<Connection> connections = new List<Connection>();

        /// <summary>A message the client did not ask for (serial 0), sent on this connection after the answer.</summary>
        private void Push(short id, object message)
        {
            current.Pending.Add(Frame(id, 0, message));
        }

        /// <summary>A message the client did not ask for, sent at once on every open game connection.</summary>
        private void PushAll(short id, object message)
        {
            lock (connections)
            {
                foreach (Connection c in connections) PushTo(c, id, message);
            }
        }

        /// <summary>A message the client did not ask for, sent at once on one connection (a timer's, another device's).</summary>
        private void PushTo(Connection c, short id, object message)
        {
            byte[] frame = Frame(id, 0, message);
            try { lock (c.Stream) { c.Stream.Write(frame, 0, frame.Length); } }
            catch (Exception e) { Log("push " + id + " failed: " + e.Message); }
        }

        // Request id -> the type the client's [Packet(id)] handler reads (ClientReceiver*.cs), or, where src
        // has no handler, the matching *Res/*Ack contract. Names are resolved at run time; an id with no
        // type found is answered with an empty body on the same id.
        private static readonly Dictionary<int, string> ReplyTypes = new Dictionary<int, string>
        {
            {1000, "DebugCmdRes"}, {1003, "NameResponse"}, {1004, "ModifyIconRes"}, {3002, "QueryTalentRes"}, {3003, "ActiveTalentRes"},
            {1011, "BindingInviteAck"}, {1101, "OpenPayListRes"}, {1102, "BuildingRes"},
            {1201, "DrawResourceRes"}, {1202, "AccResourceRes"},
            {1401, "TrainingRes"}, {1402, "AccTrainingRes"},
            {1403, "CancelTrainingRes"}, {1404, "RecvSoldierRes"}, {1407, "QueryFormationRes"}, {1408, "QueryArmyStatusRes"},
            {1410, "SoldireInfoRes"}, {1412, "UserDisbandSoldierRes"}, {1413, "SoldireNumRes"}, {1501, "TechnologyUpRes"},
            {1502, "AccTechnologyUpRes"}, {1503, "CancelUpdateRes"}, {1601, "SupplicationRes"}, {1701, "BuyGoodsRes"},
            {2001, "GetAllianceResponse"}, {2002, "GetAllianceResponse"}, {2003, "AllianceListResponse"}, {2004, "AllianceListResponse"}, {2005, "GetAllianceResponse"}, {2010, "GetAllianceResponse"}, {2015, "AllianceSettingResponse"}, {2061, "AllianceBoxInfoRes"}, {2062, "AllianceBoxGiveRewardRes"},
            {2063, "AllianceBoxDelRes"}, {2101, "TaskListRes"}, {2102, "TaskDrawRes"},
            {2309, "DeleteMessageRes"}, {2507, "BattleNumInfoRes"}, {2706, "SystenTimeRes"},
            {3001, "HeartBeatRes"}, {3005, "DrawTaxRes"}, {3006, "QueryNewbidRes"}, {4101, "ProtectInfoRes"},
            {7001, "SignListRes"}, {7002, "SignRewardRes"}, {7114, "SearchUserByBattleRes"},
            {7301, "UserVipInfoRes"}, {7421, "TransportInfoRes"}, {7501, "UserMonthCardRes"}, {7422, "TransportRes"}, {7601, "UserRechargeGiftInfoRes"},
            {7602, "UserShowGiftRes"}, {8100, "HospDeadMsgRes"}, {8102, "DelHospDeadMsgRes"},
            {8304, "ClearRedPointRes"}, {8311, "UserActivityRes"}, {8313, "ActivityInfoRes"},
            {8314, "ActivityReceiveRewardRes"}, {8315, "ActivityStartCommandRes"}, {8401, "UserInviteInfoAck"}, {8402, "UserInviteAllAck"}, {8403, "UserInviteGetAck"},
            {8501, "UserApparatusInfoRes"}, {8502, "UserMakeApparatusRes"},
            {8509, "UserAddWeaponRecoveRes"}, {8701, "UserWallSoldierInfoRes"},
            {8702, "UserWallSoldierChangeRes"},
            {8711, "UserBuildTechInfoRes"}, {8712, "UserBuildTechUpgradeRes"}, {8713, "UserBuildTechUpgradeSpeedRes"},
            {8714, "UserBuildTechCancelUpdateRes"},
            {8760, "UserFarmerNumRes"}, {8761, "UserFarmerWorkRes"}, {8762, "UserChangeFarmerTeamRes"},
            {8763, "UserGetAreaFarmerRes"}, {8870, "MadicalTentAttributeTypeRes"}, {8900, "ClientStatueRes"},
            {8930, "TrainLegionInfoRes"}, {8931, "SetTrainLegionSoldiersRes"}, {8932, "SetTrainLegionSateRes"},
            {8950, "CrossGoForBattleRes"},
            {8960, "MapMonsterRefreshRes"}, {3018, "MarchNpcStatusPush"},
        };

        private readonly string statePath;
        private readonly object stateLock = new object();
        // Each account's state (the template's fields), by account name; the first one the file names is the test account's.
        private readonly Dictionary<string, JsonObject> players = new Dictionary<string, JsonObject>();
        private readonly JsonObject template;
        private readonly string testAccount;
        private TcpListener httpListener;
        private TcpListener gameListener;
        private volatile bool running;

        public int HttpPort { get; private set; }
        public int GamePort { get; private set; }

        public StandInServer(string statePath)
        {
            this.statePath = statePath;
            template = JsonNode.Parse(File.ReadAllText(statePath)).AsObject();
            alliances = template["alliances"] as JsonArray ?? new JsonArray();
            template.Remove("alliances");
            LoadPlayers();
            LoadAlliances();
            testAccount = (string)(template["accounts"] as JsonArray)?[0];
        }

        /// <summary>The current connection's account state (the test account's where no account is logged in).</summary>
        private JsonObject state
        {
            get { return current?.Account != null ? players[current.Account] : players[testAccount]; }
        }

        /// <summary>The test account's state as it stands (a copy), e.g. for tests.</summary>
        public JsonObject State
        {
            get { return StateOf(testAccount); }
        }

        /// <summary>An account's state as it stands (a copy; null for an unknown account).</summary>
        public JsonObject StateOf(string account)
        {
            lock (stateLock) { return players.TryGetValue(account, out JsonObject s) ? JsonNode.Parse(s.ToJsonString()).AsObject() : null; }
        }

        public void Start(int httpPort, int gamePort)
        {
            running = true;
            gameListener = new TcpListener(IPAddress.Loopback, gamePort);
            gameListener.Start();
            GamePort = ((IPEndPoint)gameListener.LocalEndpoint).Port;
            httpListener = new TcpListener(IPAddress.Loopback, httpPort);
            httpListener.Start();
            HttpPort = ((IPEndPoint)httpListener.LocalEndpoint).Port;
            StartThread(() => AcceptLoop(gameListener, ServeGame));
            StartThread(() => AcceptLoop(httpListener, ServeHttp));
        }

        public void Stop()
        {
            running = false;
            try { gameListener.Stop(); } catch (Exception) { }
            try { httpListener.Stop(); } catch (Exception) { }
        }

        private static void StartThread(ThreadStart body)
        {
            Thread t = new Thread(body);
            t.IsBackground = true;
            t.Start();
        }

        private void AcceptLoop(TcpListener listener, Action<TcpClient> serve)
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                StartThread(() =>
                {
                    try { serve(client); }
                    catch (Exception e) { if (running) Log("connection closed: " + e.Message); }
                    finally { client.Close(); }
                });
            }
        }

        private static void Log(string msg)
        {
            Console.WriteLine("[GameServer] " + msg);
        }

        // ---------------------------------------------------------------- HTTP gateway

        /// <summary>
        /// POST game/Login (form: admin, openid, type, os, version, language) → the JSON ConnectServerLogic
        /// parses: Result 200, Data.Host/Port/Status, OutNotice and GameNotice (both read without a check).
        /// </summary>
        private void ServeHttp(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            byte[] buffer = new byte[65536];
            int length = 0;
            int headerEnd = -1;
            while (headerEnd < 0)
            {
                int n = stream.Read(buffer, length, buffer.Length - length);
                if (n <= 0) return;
                length += n;
                headerEnd = IndexOf(buffer, length, "\r\n\r\n");
            }
            string header = Encoding.ASCII.GetString(buffer, 0, headerEnd);
            int contentLength = 0;
            foreach (string line in header.Split("\r\n"))
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    contentLength = int.Parse(line.Substring(15).Trim());
            }
            if (headerEnd + 4 + contentLength > buffer.Length) Array.Resize(ref buffer, headerEnd + 4 + contentLength);
            while (length < headerEnd + 4 + contentLength)
            {
                int n = stream.Read(buffer, length, buffer.Length - length);
                if (n <= 0) break;
                length += n;
            }
            string requestLine = header.Split("\r\n")[0];
            string body = Encoding.UTF8.GetString(buffer, headerEnd + 4, Math.Max(0, length - headerEnd - 4));
            string path = requestLine.Split(' ').Length > 1 ? requestLine.Split(' ')[1] : "/";
            int status = 200;
            string text;
            string type = "application/json";
            byte[] bytes = null;
            if (path.TrimEnd('/').EndsWith("game/Login"))
            {
                Log("HTTP game/Login " + body);
                JsonObject data = new JsonObject
                {
                    ["Host"] = "127.0.0.1",
                    ["Port"] = GamePort,
                    ["Status"] = 1,
                    ["OutNotice"] = new JsonObject { ["MsTitle"] = "", ["MsCotent"] = "" },
                    ["GameNotice"] = new JsonObject { ["MsTitle"] = "", ["MsCotent"] = "" },
                };
                text = new JsonObject { ["Result"] = 200, ["Data"] = data }.ToJsonString();
            }
            else if (!Route(path, header, buffer, headerEnd + 4, length, out text, out bytes, out type))
            {
                status = 404;
                text = "{\"Result\":404}";
            }
            if (bytes == null) bytes = Encoding.UTF8.GetBytes(text);
            else if (bytes.Length == 0) status = 404;
            string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + type + "\r\nContent-Length: "
                + bytes.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(bytes);
        }

        private static int IndexOf(byte[] data, int length, string pattern)
        {
            byte[] p = Encoding.ASCII.GetBytes(pattern);
            for (int i = 0; i + p.Length <= length; i++)
            {
                int j = 0;
                while (j < p.Length && data[i + j] == p[j]) j++;
                if (j == p.Length) return i;
            }
            return -1;
        }

        // ---------------------------------------------------------------- game port

        private void ServeGame(TcpClient client)
        {
            Log("game connection from " + client.Client.RemoteEndPoint);
            NetworkStream stream = client.GetStream();
            current = new Connection { Stream = stream };
            lock (connections) connections.Add(current);
            try { Serve(stream); }
            finally { lock (connections) connections.Remove(current); }
        }

        private void Serve(NetworkStream stream)
        {
            byte[] head = new byte[HeadLength];
            while (running)
            {
                if (!ReadFully(stream, head, HeadLength)) return;
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                short serial = (short)((head[4] << 8) | head[5]);
                short id = (short)((head[8] << 8) | head[9]);
                byte[] body = new byte[Math.Max(0, length - HeadLength)];
                if (!ReadFully(stream, body, body.Length)) return;
                object reply;
                try
                {
                    lock (stateLock) { reply = Answer(id, body); KeepAlliance(); }
                }
                catch (Exception e)
                {
                    Log("request " + id + " failed: " + e);
                    reply = null;
                }
                byte[] frame = reply == NoAnswer ? new byte[0] : Frame(id, serial, reply);
                lock (stream)
                {
                    stream.Write(frame, 0, frame.Length);
                    foreach (byte[] push in current.Pending) stream.Write(push, 0, push.Length);
                }
                current.Pending.Clear();
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Same layout as Packet.GetBuffer: BE int32 length (with header), BE int16 serial, version 0, encryption 0, BE int16 id.</summary>
        private static byte[] Frame(short id, short serial, object message)
        {
            byte[] body = new byte[0];
            if (message != null)
            {
                MemoryStream ms = new MemoryStream();
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, message);
                body = ms.ToArray();
            }
            byte[] frame = new byte[HeadLength + body.Length];
            int length = frame.Length;
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            frame[4] = (byte)(serial >> 8);
            frame[5] = (byte)serial;
            frame[6] = 0;
            frame[7] = 0;
            frame[8] = (byte)(id >> 8);
            frame[9] = (byte)id;
            Array.Copy(body, 0, frame, HeadLength, body.Length);
            return frame;
        }

        private static T Read<T>(byte[] body)
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
        }

        private static object ReadAs(Type type, byte[] body)
        {
            return ProtoBuf.Serializer.NonGeneric.Deserialize(type, new MemoryStream(body));
        }

        /// <summary>
        /// Builds the reply for one request (NoAnswer: none is sent).
        /// </summary>
        private object Answer(short id, byte[] body)
        {
            lock (stateLock)
            {
                if (Routes.TryGetValue(id, out MethodInfo route)) return WithLord(route.Invoke(this, new object[] { id, body }));
                switch (id)
                {
                    case (short)ENUM_PROTOCOL.AL_ALLIANCE_LIST:
                    case (short)ENUM_PROTOCOL.AL_SEARCH_ALLIANCE:
                        return AllianceList(id, body);
                    case (short)ENUM_PROTOCOL.AL_ALLIANCE_BOX_INFO_REQ:
                    case (short)ENUM_PROTOCOL.AL_ALLIANCE_BOX_GIVEREWARD_REQ:
                    case (short)ENUM_PROTOCOL.AL_ALLIANCE_BOX_DEL_REQ:
                        return AllianceBoxes(id, body);
                    case (short)ENUM_PROTOCOL.AL_CREATE_ALLIANCE:
                    case (short)ENUM_PROTOCOL.AL_ALLIANCE_SETTING:
                    case (short)ENUM_PROTOCOL.AL_QUIT_ALLIANCE:
                        StoreAlliance(id, body);
                        break;
                    case (short)ENUM_PROTOCOL.CS_ACTIVE_TALENT:
                        // The active talents: {level, talent} per unlock level.
                        ActiveTalent active = Read<ActiveTalent>(body);
                        if (!(state["talents"] is JsonArray talents)) state["talents"] = talents = new JsonArray();
                        talents.Add(new JsonObject { ["level"] = active.level, ["talent"] = active.talent });
                        break;
                }
                if (!ReplyTypes.TryGetValue(id, out string typeName))
                {
                    Log("request " + id + ": no reply type known, empty answer");
                    return null;
                }
                Type type = FindType(typeName);
                if (type == null)
                {
                    Log("request " + id + ": type " + typeName + " not in src/Dragon, empty answer");
                    return null;
                }
                object reply = Activator.CreateInstance(type);
                SetResultOk(reply);
                Type requestType = RequestType(id);
                if (requestType != null && body.Length > 0)
                {
                    // Echo: every property the request and the reply share by name and type.
                    CopySameNamed(ReadAs(requestType, body), reply);
                }
                FillFromState(id, reply);
                return WithLord(reply);
            }
        }

        /// <summary>What the state file holds for the ids it answers (besides the echo).</summary>
        private void FillFromState(short id, object reply)
        {
            switch (id)
            {
                case (short)ENUM_PROTOCOL.CS_HEARTBEAT:
                case (short)ENUM_PROTOCOL.CS_Systen_Time:
                    Fill(reply, new JsonObject
                    {
                        ["timestr"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        ["serverTime"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(),
                    });
                    break;
                case (short)ENUM_PROTOCOL.CS_MIGRATE_LOGIN:
                    Fill(reply, new JsonObject { ["time"] = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), ["pvp_open"] = 0 });
                    break;
                case (short)ENUM_PROTOCOL.AL_ALLIANCE_INFO:
                case (short)ENUM_PROTOCOL.AL_CREATE_ALLIANCE:
                case (short)ENUM_PROTOCOL.AL_QUIT_ALLIANCE:
                case (short)ENUM_PROTOCOL.AL_ALLIANCE_SETTING:
                    FillAlliance(id, reply);
                    break;
                case (short)ENUM_PROTOCOL.CS_QUERY_TALENT:
                    // The active talents the state keeps (3003 adds them).
                    if (state["talents"] is JsonArray heldTalents) Fill(reply, new JsonObject { ["talents"] = Copy(heldTalents) });
                    break;
                case (short)ENUM_PROTOCOL.CS_QUERY_NEWBID:
                    // The guide step the player stands at (0 = the guide is done).
                    Fill(reply, new JsonObject { ["nid"] = Num("newbie", 0) });
                    break;
                case (short)ENUM_PROTOCOL.CS_CLIENT_STATUS:
                    // ClientStatueReq{info{type,value}}: type 1 = the user agreement; kept in the state.
                    PropertyInfo info = reply.GetType().GetProperty("info");
                    object value = info == null ? null : info.GetValue(reply);
                    if (value != null && Convert.ToInt32(Get(value, "type")) == 1)
                        state["agreement"] = Convert.ToInt32(Get(value, "value"));
                    break;
            }
        }

        /// <summary>
        /// The player's own alliance, kept under "alliance" in the state with AllianceInfo field names:
        /// 2002 stores the alliance the request names with the player as its leader (position 1) and only
        /// member, 2015 stores the one field its setting_type names, 2010 removes it (LeaveAlliance). The
        /// alliance is then every lord's (KeepAlliance).
        /// </summary>
        private void StoreAlliance(short id, byte[] body)
        {
            if (id == (short)ENUM_PROTOCOL.AL_CREATE_ALLIANCE)
            {
                CreateAllianceRequest create = Read<CreateAllianceRequest>(body);
                PayAllianceCreation();
                JsonObject me = new JsonObject
                {
                    ["uid"] = Num("uid", 10001), ["name"] = (string)state["name"] ?? "", ["header"] = Num("icon", 1), ["power"] = Num("power", 0), ["position"] = 1, ["is_online"] = true,
                };
                state["alliance"] = new JsonObject
                {
                    ["a_id"] = "A" + Num("uid", 10001), ["a_name"] = Text(create.a_name), ["short_name"] = Text(create.s_name),
                    ["declaration"] = Text(create.declaration), ["allianceLanguage"] = create.language, ["flag"] = 1,
                    ["leader"] = Copy(me), ["member_info"] = new JsonArray(me), ["alliance_member_num"] = 1,
                };
                Notice((string)state["name"] + " founded the alliance " + Text(create.a_name) + ".");
            }
            else if (id == (short)ENUM_PROTOCOL.AL_JOIN_ALLIANCE)
            {
                string aid = Text(Read<JoinAllianceRequest>(body).a_id);
                foreach (JsonNode other in alliances)
                {
                    if ((string)other["a_id"] != aid) continue;
                    JsonObject joined = Copy(other).AsObject();
                    JsonArray members = joined["member_info"] as JsonArray ?? new JsonArray();
                    members.Add(new JsonObject
                    {
                        ["uid"] = Num("uid", 10001), ["name"] = (string)state["name"] ?? "", ["header"] = Num("icon", 1), ["power"] = Num("power", 0), ["position"] = 3, ["is_online"] = true,
                        ["joined"] = Now(),
                    });
                    joined["member_info"] = members;
                    joined["alliance_member_num"] = members.Count;
                    News(joined, (int)NewType.Agree_Apply);
                    state["alliance"] = joined;
                    PayFirstJoin();
                }
            }
            else if (id == (short)ENUM_PROTOCOL.AL_QUIT_ALLIANCE)
            {
                LeaveAlliance();
            }
            else if (state["alliance"] is JsonObject a)
            {
                AllianceSettingRequest set = Read<AllianceSettingRequest>(body);
                switch ((AllainceSettingType)set.setting_type)
                {
                    case AllainceSettingType.SET_PUBLIC_APPLY: a["is_public_apply"] = set.is_public_apply; break;
                    case AllainceSettingType.SET_APPLY_POWER: a["apply_power"] = set.apply_power; break;
                    case AllainceSettingType.SET_NAME: a["a_name"] = Text(set.a_name); break;
                    case AllainceSettingType.SET_SHORTNAME: a["short_name"] = Text(set.a_name); break;
                    case AllainceSettingType.SET_DECLARATION: a["declaration"] = Text(set.declaration); break;
                    case AllainceSettingType.SET_FOREIGNMANIFESTO: a["foreignManifesto"] = Text(set.foreignManifesto); break;
                    case AllainceSettingType.SET_FLAG: a["flag"] = set.flag; PayFlag(set.flag); break;
                    case AllainceSettingType.SET_LANGUAGE: a["language"] = Text(set.language); break;
                    case AllainceSettingType.SET_REAL_LANGUAGE: a["allianceLanguage"] = set.languageType; break;
                }
            }
        }

        /// <summary>
        /// The alliances (their records, "alliances"): all of them for 2003, those whose id is
        /// asked for or whose name or tag holds the searched text for 2004.
        /// </summary>
        private object AllianceList(short id, byte[] body)
        {
            string input = null;
            string aid = null;
            if (id == (short)ENUM_PROTOCOL.AL_SEARCH_ALLIANCE)
            {
                SearchAllianceRequest search = Read<SearchAllianceRequest>(body);
                input = Text(search.input);
                aid = Text(search.allianceid);
            }
            JsonArray found = new JsonArray();
            foreach (JsonNode other in alliances)
            {
                bool match = input == null
                    || (aid.Length > 0 ? (string)other["a_id"] == aid
                        : input.Length > 0 && (((string)other["a_name"] ?? "").Contains(input, StringComparison.OrdinalIgnoreCase)
                            || ((string)other["short_name"] ?? "").Contains(input, StringComparison.OrdinalIgnoreCase)));
                if (match) found.Add(WithAbsence(other));
            }
            AllianceListResponse list = new AllianceListResponse();
            Fill(list, new JsonObject { ["alliance_info"] = found });
            return list;
        }

        /// <summary>
        /// The alliance gift boxes under "alliance_boxes" (MsgAllianceBoxInfo field names, each with the
        /// reward it holds): 2061 lists them, 2062 marks the claimed box opened (status 1) and hands
        /// over its reward, 2063 removes the boxes named.
        /// </summary>
        private object AllianceBoxes(short id, byte[] body)
        {
            JsonArray boxes = state["alliance_boxes"] as JsonArray;
            if (boxes == null)
            {
                boxes = new JsonArray();
                state["alliance_boxes"] = boxes;
            }
            if (id == (short)ENUM_PROTOCOL.AL_ALLIANCE_BOX_DEL_REQ)
            {
                AllianceBoxDelReq del = Read<AllianceBoxDelReq>(body);
                for (int i = boxes.Count - 1; i >= 0; i--)
                {
                    if (del.uuid.Contains(boxes[i]["uuid"].GetValue<long>())) boxes.RemoveAt(i);
                }
                AllianceBoxDelRes deleted = new AllianceBoxDelRes();
                SetResultOk(deleted);
                deleted.uuid.AddRange(del.uuid);
                return deleted;
            }
            JsonNode reward = null;
            if (id == (short)ENUM_PROTOCOL.AL_ALLIANCE_BOX_GIVEREWARD_REQ)
            {
                long uuid = Read<AllianceBoxGiveRewardReq>(body).uuid;
                foreach (JsonNode box in boxes)
                {
                    if (box["uuid"].GetValue<long>() == uuid && box["status"]?.GetValue<int>() != 1)
                    {
                        box["status"] = 1;
                        reward = Copy(box["reward"]);
                    }
                }
            }
            object reply = Activator.CreateInstance(FindType(ReplyTypes[id]));
            SetResultOk(reply);
            JsonObject fill = new JsonObject { ["list"] = Copy(boxes) };
            if (reward != null) fill["add"] = reward;
            Fill(reply, fill);
            return reply;
        }

        /// <summary>2001/2002/2010: GetAllianceResponse from the stored alliance (none after 2010); 2015: its settings.</summary>
        private void FillAlliance(short id, object reply)
        {
            JsonObject a = state["alliance"] as JsonObject;
            if (id != (short)ENUM_PROTOCOL.AL_ALLIANCE_SETTING)
            {
                Fill(reply, new JsonObject { ["have_or_not"] = a != null, ["info"] = WithAbsence(a), ["contribution"] = Copy(a?["daily_help_contribution"]) });
            }
            else if (a != null)
            {
                Fill(reply, new JsonObject
                {
                    ["a_name"] = Copy(a["a_name"]), ["a_short_name"] = Copy(a["short_name"]), ["declaration"] = Copy(a["declaration"]),
                    ["languageType"] = Copy(a["allianceLanguage"]), ["is_public_apply"] = Copy(a["is_public_apply"]),
                    ["flag"] = Copy(a["flag"]), ["apply_power"] = Copy(a["apply_power"]),
                });
            }
        }

        // ---------------------------------------------------------------- reflection helpers

        private static readonly Assembly GameAssembly = typeof(LoginResponse).Assembly;

        private static Type FindType(string name)
        {
            return GameAssembly.GetType("Dragon." + name) ?? GameAssembly.GetType(name);
        }

        private static readonly Dictionary<int, Type> RequestTypes = new Dictionary<int, Type>();

        /// <summary>
        /// The request contract for an id, read off ClientSender: the type of the body its methods pass
        /// with (int)ENUM_PROTOCOL.X is not visible by reflection, so the name is guessed from the enum and
        /// the reply name (XxxRes → XxxReq). Only used for the echo; null is fine.
        /// </summary>
        private static Type RequestType(int id)
        {
            if (RequestTypes.TryGetValue(id, out Type t)) return t;
            t = null;
            if (ReplyTypes.TryGetValue(id, out string reply))
            {
                string[] guesses =
                {
                    Replace(reply, "Res", "Req"), Replace(reply, "Ack", "Req"), Replace(reply, "Response", "Request"),
                    Replace(reply, "Res", ""),
                };
                foreach (string g in guesses)
                {
                    if (g != null && g != reply && (t = FindType(g)) != null) break;
                }
            }
            RequestTypes[id] = t;
            return t;
        }

        private static string Replace(string name, string suffix, string with)
        {
            return name.EndsWith(suffix) ? name.Substring(0, name.Length - suffix.Length) + with : null;
        }

        private static void SetResultOk(object reply)
        {
            PropertyInfo p = reply.GetType().GetProperty("result");
            if (p != null && p.CanWrite && p.PropertyType.IsClass && p.PropertyType != typeof(string) && p.PropertyType != typeof(byte[]))
            {
                object result = Activator.CreateInstance(p.PropertyType);
                PropertyInfo no = p.PropertyType.GetProperty("no");
                if (no != null) no.SetValue(result, Convert.ChangeType(0, no.PropertyType));
                p.SetValue(reply, result);
            }
        }

        private static void CopySameNamed(object from, object to)
        {
            foreach (PropertyInfo p in from.GetType().GetProperties())
            {
                PropertyInfo q = to.GetType().GetProperty(p.Name);
                if (q == null || q.Name == "result" || q.PropertyType != p.PropertyType || p.GetIndexParameters().Length > 0) continue;
                object value = p.GetValue(from);
                if (value == null) continue;
                if (q.CanWrite) q.SetValue(to, value);
                else if (value is IList src && q.GetValue(to) is IList dst)
                {
                    foreach (object o in src) dst.Add(o);
                }
            }
        }

        private static object Get(object o, string name)
        {
            PropertyInfo p = o.GetType().GetProperty(name);
            return p == null ? 0 : p.GetValue(o);
        }

        /// <summary>
        /// Sets the properties of a message from a JSON object with the same names: numbers, text (as UTF-8
        /// bytes where the field is bytes), nested messages and repeated fields. Unknown names are skipped.
        /// </summary>
        public static void Fill(object target, JsonObject json)
        {
            foreach (KeyValuePair<string, JsonNode> kv in json)
            {
                PropertyInfo p = target.GetType().GetProperty(kv.Key);
                if (p == null || kv.Value == null)
                {
                    if (p == null) Log(target.GetType().Name + " has no field " + kv.Key + " (skipped)");
                    continue;
                }
                Type t = p.PropertyType;
                Type element = ListElement(t);
                if (element != null && t != typeof(byte[]))
                {
                    IList list = (IList)p.GetValue(target);
                    if (list == null && p.CanWrite)
                    {
                        list = (IList)Activator.CreateInstance(t);
                        p.SetValue(target, list);
                    }
                    if (list == null) continue;
                    JsonArray array = kv.Value as JsonArray ?? new JsonArray(Copy(kv.Value));
                    foreach (JsonNode n in array) list.Add(ToValue(n, element));
                }
                else if (p.CanWrite)
                {
                    p.SetValue(target, ToValue(kv.Value, t));
                }
            }
        }

        private static Type ListElement(Type t)
        {
            if (t.IsGenericType && typeof(IList).IsAssignableFrom(t)) return t.GetGenericArguments()[0];
            return null;
        }

        private static object ToValue(JsonNode n, Type t)
        {
            if (t == typeof(byte[])) return Bytes(Scalar(n));
            if (t == typeof(string)) return Scalar(n);
            if (t == typeof(bool)) return Scalar(n) == "true" || Scalar(n) == "1";
            if (t.IsEnum) return Enum.ToObject(t, long.Parse(Scalar(n), CultureInfo.InvariantCulture));
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(Scalar(n), t, CultureInfo.InvariantCulture);
            object o = Activator.CreateInstance(t);
            if (n is JsonObject obj) Fill(o, obj);
            return o;
        }

        private static string Scalar(JsonNode n)
        {
            if (n is JsonValue v && v.GetValueKind() == JsonValueKind.String) return v.GetValue<string>();
            return n.ToJsonString();
        }

        private static JsonNode Copy(JsonNode n)
        {
            return n == null ? null : JsonNode.Parse(n.ToJsonString());
        }

        /// <summary>The server's clock, unix seconds.</summary>
        private static int Now()
        {
            return (int)DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        private int Num(string key, int fallback)
        {
            JsonNode n = state[key];
            return n == null ? fallback : n.GetValue<int>();
        }

        private static string Text(byte[] data)
        {
            return data == null ? string.Empty : Encoding.UTF8.GetString(data);
        }

        private static byte[] Bytes(string text)
        {
            return Encoding.UTF8.GetBytes(text ?? string.Empty);
        }
    }
}
