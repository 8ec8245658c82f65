using System.Collections.Generic;

/// <summary>
/// Which server's map is shown: the player's own server (myServerId, from the login), the server
/// looked at (currentCheckServerId), whether that is another server (isCrossServer) and whether
/// its map login has finished (IsLoadSuccess). Every server of the list is reached on the game
/// server's address unless the list names another.
/// </summary>
public class WorldMapDatabase
{
    public int myServerId;
    public int currentCheckServerId;
    public int choiceEnterServerId;
    public int lastServerId;
    public bool isCrossServer;
    public bool isEnterMiniMapByOther;
    public bool IsLoadSuccess;
    public bool wellJoinServerOpenPVP;

    /// <summary>
    /// The server time when the stay on another server ends.
    /// </summary>
    public int endTime;

    private Dictionary<int, ServerData> serverDic;

    public WorldMapDatabase()
    {
        serverDic = new Dictionary<int, ServerData>();
    }

    public void SetServerData(ServerData data)
    {
        serverDic[data.id] = data;
    }

    /// <summary>
    /// The address of server id; a server not in the list is on the game server's address.
    /// </summary>
    public ServerData GetServerData(int id)
    {
        ServerData data;
        if (!serverDic.TryGetValue(id, out data))
        {
            data = new ServerData(id, ConnectServerLogic.IP, ConnectServerLogic.PORT, 1);
            serverDic.Add(id, data);
        }
        return data;
    }

    /// <summary>
    /// A server's name as shown: "S" and its short number (the id % 10000, as the other displays show it).
    /// </summary>
    public string GetShowServer(int id)
    {
        return "S" + id % 10000;
    }

    /// <summary>
    /// Remembers the server looked at last.
    /// </summary>
    public void SetLastId()
    {
        lastServerId = currentCheckServerId;
    }

    /// <summary>
    /// The map server took the login: the map of the server looked at is open until endTime. A login
    /// again after the map connection dropped keeps the map where it is.
    /// </summary>
    public void MigrateLoginRes(int time)
    {
        endTime = time;
        // The login is answered: its retries stop.
        GameMain.instance.connectMapLogic.Clear();
        isCrossServer = currentCheckServerId != myServerId;
        IsLoadSuccess = true;
        if (GameMain.instance.fsm.State != GameState.WORLD_MAP)
        {
            GameMain.instance.fsm.State = GameState.WORLD_MAP;
        }
        else if (GameMain.instance.connectMapLogic.isReConnect)
        {
            DatabaseManager.MapDatabase.ReqsMapData();
        }
        else
        {
            // A trip begun on a map: it goes to the place chosen (JumpOtherServerMap's PosX/PosY), asks
            // for that server's tiles there, and shows that server's heads-up view, as entering the map does.
            Message.instance.Send((int)MessageID.JumpTo, JumpType.MapPos, DatabaseManager.MapDatabase.PosX, DatabaseManager.MapDatabase.PosY);
            UIManager.Instance.ShowView(isCrossServer ? "CrossServerView" : "MainUIView");
        }
    }

    /// <summary>
    /// The map server answered that it is the player's own server: the extra connection goes and
    /// the own map shows again, without the other server's tiles, at the place jumped to (MapDatabase.PosX/PosY).
    /// </summary>
    public void MigrateLoginSelfServer()
    {
        GameMain.instance.connectMapLogic.DisconnectCurrent();
        currentCheckServerId = myServerId;
        DatabaseManager.MapDatabase.CrossClear();
        Message.instance.Send((int)MessageID.JumpTo, JumpType.MapPos, DatabaseManager.MapDatabase.PosX, DatabaseManager.MapDatabase.PosY);
    }

    /// <summary>
    /// The answer to moving the city to another server: an error is shown; on success the player
    /// lives on the new server, so the game logs in again to load it.
    /// </summary>
    public void MigrateMoveCityRes(Dragon.MigrateMoveCityRes ack)
    {
        if (ack.result != null && ack.result.no != 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage(ack.result.no.ToString()), 260);
            return;
        }
        // The other server's map connection goes with the old server.
        GameMain.instance.connectMapLogic.DisconnectCurrent();
        GameMain.instance.connectLogic.ReLogin();
    }

    public void Clear()
    {
        currentCheckServerId = myServerId;
        choiceEnterServerId = 0;
        isCrossServer = false;
        isEnterMiniMapByOther = false;
        IsLoadSuccess = false;
        endTime = 0;
    }
}
