/*
 
    跨服连接逻辑
 
 */
using UnityEngine;

/// <summary>
/// Moves the client onto a map server chosen by id. It connects, retries a failed connection, then
/// sends migrate-login requests on a timer; when it gives up it closes the map connection and
/// restores map state.
/// </summary>
public class ConnectMapServerLogic {
    /// <summary>
    /// Target server. It is set from the start of ConnectMapServer until DisconnectCurrent, and
    /// while set it blocks any further ConnectMapServer call.
    /// </summary>
    private ServerData current = null;
    private ConnectServerLogic connectLogic;
    private WorldMapDatabase database;
    /// <summary>
    /// Retry counter shared by CheckConnect and CheckLogic; Clear on a successful connect sets it
    /// back to 0, so the login phase gets its own attempts.
    /// </summary>
    private int maxNum = 0;
    /// <summary>
    /// When true, giving up shows the main server's disconnect dialog instead of the map-server
    /// alert.
    /// </summary>
    public bool isReConnect = false;
    /// <summary>
    /// Id of the running TimerManager timer, or -1 when there is none.
    /// </summary>
    private int timeId = -1;

    public ConnectMapServerLogic(ConnectServerLogic connectLogic) {
        this.connectLogic = connectLogic;
        database = DatabaseManager.WorldMapDatabase;
    }

	/** 不是是连接主服,连接大地图服 */
    public void ConnectMapServer(int serverId) {
        isReConnect = false;
        // A migration is already under way: asking for another server shows a tip, and asking for
        // the same server is silently ignored.
        if (current != null) {
            if (current.id != serverId) {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ConnectMapServerTip1"));
            }
            return;
        }
        current = database.GetServerData(serverId);
        // Clearing current before returning keeps a stopped server from blocking later
        // ConnectMapServer calls.
        if (current.status == -1) {//已停服
            current = null;
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ConnectMapServerTip3"));
            return;
        }
        Client.Instance.CloseMap();
        // Announces that migration has begun; DisconnectCurrent sends the matching false.
        Message.instance.Send((int)MessageID.MapServerMigrateing, true);
        Connect();
    }

    private void Connect() {
        if (current != null) {
            // Runs before every attempt, including retries from CheckConnect and ReConnect; when
            // current is null nothing happens.
            database.currentCheckServerId = current.id;//迁服过来的id
            DatabaseManager.WorldMapDatabase.IsLoadSuccess = false;
            Client.Instance.ConnectMap(current.ip, current.port, ConnectComplete);
        }
    }

    private void ConnectComplete(ConnectState state) {
        if (state == ConnectState.Connected) {
            Debuger.Log("连接成功" + current.ip);
            Clear();
            // Clear drops the reconnect timer and resets maxNum, then a new timer drives
            // CheckLogic for the login phase.
            timeId = TimerManager.instance.Add(CheckLogic, 10, int.MaxValue, true);
        } else {
            // Only the first failure starts the retry timer; later failures come from Connect
            // calls made by that same timer.
            if (timeId == -1) {
                timeId = TimerManager.instance.Add(CheckConnect, 6, int.MaxValue);
            }
        }
    }

    private void CheckConnect(int value) {
        // maxNum 0 and 1 each retry Connect, so the third tick (maxNum 2) gives up.
        if (maxNum < 2) {
            Debuger.Log("check connect time ==" + maxNum);
            maxNum++;
            Connect();
        } else {
            DisconnectCurrent();
            if (isReConnect) {
                connectLogic.UnConnectTip();
            } else {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ConnectMapServerTip2"));
            }
        }
    }

    private void CheckLogic(int value) {
        // Sends the migrate login with the main connection's version on each tick; the third tick
        // gives up unless Clear has removed the timer first.
        if (maxNum < 2) {
            maxNum++;
            Client.Instance.ClientSender.MigrateLoginReq(connectLogic.version);
        } else {
            DisconnectCurrent();
            if (isReConnect) {
                connectLogic.UnConnectTip();
            } else {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ConnectMapServerTip2"));
            }
        }
    }

    public void Clear() {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        maxNum = 0;
    }

    /// <summary>
    /// Stops the timer, closes the map socket and frees current so that ConnectMapServer can run
    /// again.
    /// </summary>
    public void DisconnectCurrent() {
        Clear();
        Client.Instance.CloseMap();
        current = null;
        // A set isEnterMiniMapByOther is consumed here and leaves the client cross-server with
        // IsLoadSuccess true; otherwise both flags are cleared.
        if (database.isEnterMiniMapByOther) {
            database.isEnterMiniMapByOther = false;
            database.isCrossServer = true;
            DatabaseManager.WorldMapDatabase.IsLoadSuccess = true;
        } else {
            database.isCrossServer = false;
            DatabaseManager.WorldMapDatabase.IsLoadSuccess = false;
        }
        ConfigManager.Instance.RemoveConfig<MapConfig>();
        DatabaseManager.MapDatabase.InitMapFloor();
        Message.instance.Send((int)MessageID.MapServerMigrateing, false);
    }

    /// <summary>
    /// Retries the same server with isReConnect set, so a final failure goes to
    /// connectLogic.UnConnectTip.
    /// </summary>
    public void ReConnect() {
        isReConnect = true;
        DatabaseManager.WorldMapDatabase.IsLoadSuccess = false;
        Connect();
    }
}
