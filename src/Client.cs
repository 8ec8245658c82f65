/*
 * Keeps one shared network client with two sockets, a main one and a map one, and turns their
 * socket callbacks into work done in the game's Update. Both sockets hand received messages to
 * ReceiveCallBack, which only queues them; Update moves that queue into a second list, runs each
 * handler, then checks connection state and sends a heartbeat every 30 frames. Connect, ConnectMap
 * and ReConnect store a one-shot completion handler and clear a flag; the socket's completion
 * callback sets the flag and the state, and CheckState later calls the handler once. After a
 * successful connect, CheckState asks the connect logic to reconnect if the socket drops. Send and
 * SendMap drop packets until login or map load is done, except for a few message ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Client
{
    public static readonly Client Instance = new Client();

    public ClientSender ClientSender;
    public ClientReceiver ClientReceiver;

    UnitySocket mainSocket;
    UnitySocket mapSocket;
    /// <summary>
    /// receive is the list Update dispatches from, while addReceive collects messages from
    /// ReceiveCallBack between updates, so dispatch runs over a list that ReceiveCallBack does not
    /// append to.
    /// </summary>
    List<QueueItem> receive;
    List<QueueItem> addReceive;

    private SocketCompleteHandler mainComplete;
    /// <summary>
    /// Written by both the main and the map completion callbacks, so it holds the state of
    /// whichever connection reported last.
    /// </summary>
    private ConnectState connectState;
    private bool isComplete;
    private SocketCompleteHandler mapComplete;
    private bool isMapComplete;

    /// <summary>
    /// CheckConnect compares this against the current time in seconds counted from DateTime ticks,
    /// so it must be set in that same unit.
    /// </summary>
    public double lastApplicationPauseTime = 0;

    public Client()
    {
        mainSocket = new UnitySocket();
        mapSocket = new UnitySocket();
        receive = new List<QueueItem>();
        addReceive = new List<QueueItem>();
        ClientSender = new ClientSender(this);
        ClientReceiver = new ClientReceiver(this);
    }

    public ConnectState GetConnectState()
    {
        return this.connectState;
    }

    //更新
    public void Update()
    {
        if (addReceive.Count > 0)
        {
            // Any received message resets the main socket's heartbeat counter.
            mainSocket.SendHeartBeatNum = 0;
            // Only the items counted here are copied and then removed, so anything appended after
            // the count stays in addReceive for the next Update.
            int addReceiveCount = addReceive.Count;
            for (int i = 0; i < addReceiveCount; i++)
            {
                receive.Add(addReceive[i]);
            }
            addReceive.RemoveRange(0, addReceiveCount);
        }
        if (receive.Count > 0)
        {
            QueueItem item;
            for (int i = 0; i < receive.Count; i++)
            {
                item = receive[i];
                if (item != null && item.Handler != null)
                {
                    try
                    {
                        // The pending wait for this message id is removed before the handler runs,
                        // even when the body is null.
                        WaitManager.instance.Remove(item.MessageId);
                        
                        if (item.Body != null)
                        {
                            item.Handler(item.MessageId, item.Body);
                        }
                        else
                        {
                            Debuger.Log(string.Format("messageId:{0} data length=0", item.MessageId));
                        }
                    }
                    catch (Exception e)
                    {
                        Debuger.LogError(string.Format("messageId:{0}, errer:{1}", item.MessageId, e.ToString()));
                    }
                }
            }
            receive.Clear();
        }
        CheckState();
        // The heartbeat check runs once every 30 frames, for example on frames 30, 60 and 90.
        if (Time.frameCount % 30 == 0)
        {
            if (mainSocket.IsSendHeartBeat())
            {
                ClientSender.SendHeartBeat();
            }
        }
    }

    /// <summary>
    /// 连接
    /// </summary>
    public void Connect(string ip, int port,SocketCompleteHandler socketCompleteAction)
    {
        // The handler and flag are set before connecting, so a fast completion still finds them;
        // the handler itself is called later from CheckState, not from the socket callback.
        mainComplete = socketCompleteAction;
        isComplete = false;
        mainSocket.OnConnectComplete = MainConnectCompleteState;
        mainSocket.OnCallBack = ReceiveCallBack;
        mainSocket.Connect(ip, port);
    }

    private void MainConnectCompleteState(ConnectState state)
    {
        connectState = state;
        isComplete = true;
    }

    public void ConnectMap(string ip, int port, SocketCompleteHandler socketCompleteAction)
    {
        isMapComplete = false;
        mapComplete = socketCompleteAction;
        mapSocket.OnConnectComplete = MapConnectCompleteState;
        mapSocket.OnCallBack = ReceiveCallBack;
        mapSocket.Connect(ip, port);
    }

    private void MapConnectCompleteState(ConnectState state)
    {
        connectState = state;
        isMapComplete = true;
    }

    /// <summary>
    /// Completion handlers are taken and cleared before they run, so each fires once. After a
    /// timeout or error the flag is reset and no drop check follows; after success the flag stays
    /// set, and later frames, with no handler left, watch IsConnected and ask the connect logic to
    /// reconnect. The return after the main handler puts map handling off to the next frame.
    /// </summary>
    private void CheckState()
    {
        if (isComplete)
        {
            if (mainComplete != null)
            {
                SocketCompleteHandler handler = mainComplete;
                mainComplete = null;
                if (connectState == ConnectState.ConnectTimeOut || connectState == ConnectState.ConnectError)
                {
                    isComplete = false;
                }
                handler(connectState);
                return;
            }
            else
            {
                if (!mainSocket.IsConnected)
                {
                    isComplete = false;
                    GameMain.instance.connectLogic.ReConnect();
                }
            }
        }

        if (isMapComplete)
        {
            if (mapComplete != null)
            {
                SocketCompleteHandler handler = mapComplete;
                mapComplete = null;
                if (connectState == ConnectState.ConnectTimeOut || connectState == ConnectState.ConnectError)
                {
                    isMapComplete = false;
                }
                handler(connectState);
            }
            // Unlike the main branch, this check also runs in the frame the map handler fired, if
            // the flag was not reset.
            if (!mapSocket.IsConnected && isMapComplete)
            {
                isMapComplete = false;
                GameMain.instance.connectMapLogic.ReConnect();
            }
        }
    }

    public void CheckConnect()
    {
        //长时间不响应重新登录
        System.TimeSpan ts = new System.TimeSpan(System.DateTime.Now.Ticks);
        // Seconds since year one from the current tick count; with the pause time in the same
        // unit, a gap over 120 seconds triggers a relogin instead of a reconnect.
        double timeNow = ts.TotalSeconds;
        if (timeNow > (Instance.lastApplicationPauseTime + 120))
        {
            GameMain.instance.connectLogic.ReLogin();
            Debuger.Log("重新登录了.......");
            return;
        }

        // Otherwise a heartbeat is sent only once logged in, and a lost connection asks for a
        // reconnect; nothing happens while the socket is not running.
        if (mainSocket.IsRuning)
        {
            if (mainSocket.GetConnectState())
            {
                if (DatabaseManager.IsLoginSuccess)
                {
                    ClientSender.SendHeartBeat();
                }
            }
            else
            {
                GameMain.instance.connectLogic.ReConnect();
            }
        }
    }

    public bool GetConnect()
    {
        if (!mainSocket.IsRuning)
        {
            return false;
        }
        else
        {
            return mainSocket.GetConnectState();
        }
    }

    /// <summary>
    /// Completion is reported through CheckState just as for Connect, using the new handler.
    /// </summary>
    public void ReConnect(SocketCompleteHandler socketComplete)
    {
        mainComplete = socketComplete;
        isComplete = false;
        mainSocket.ReConnect();
    }

    private void ReceiveCallBack(short messageId, byte[] body, SocketMessageHandler handler)
    {
        addReceive.Add(new QueueItem(messageId, body, handler));
    }

    /// <summary>
    /// 断开
    /// </summary>
    public void Close()
    {
        isComplete = false;
        // Queued messages are dropped so none are dispatched after closing, and resetting
        // isComplete keeps CheckState's drop check from reconnecting.
        addReceive.Clear();
        receive.Clear();
        mainSocket.Close();
    }

    public void CloseMap()
    {
        isMapComplete = false;
        // isMapComplete is reset either way, but the socket stays open while the world map
        // database's isEnterMiniMapByOther is set.
        if (!DatabaseManager.WorldMapDatabase.isEnterMiniMapByOther)
            mapSocket.Close();
    }

    public void Send(Packet body, bool isWait = true)
    {
        // Before login only message ids 1001 and 1002 are sent; any other packet is dropped
        // without notice.
        if (!DatabaseManager.IsLoginSuccess && body.MessageId != 1001 && body.MessageId != 1002)
        {
            return;
        }
        body.isWait = isWait;
        mainSocket.Send(body);
    }

    public void SendMap(Packet body, bool isWait = true)
    {
        // Before the map database has loaded, only message id 1009 passes.
        if (!DatabaseManager.WorldMapDatabase.IsLoadSuccess && body.MessageId != 1009)
        {
            return;
        }
        body.isWait = isWait;
        mapSocket.Send(body);
    }

    public void RegisterMain(short messageId, SocketMessageHandler handler)
    {
        mainSocket.RegisterMessage(messageId, handler);
    }

    public void RegisterMap(short messageId, SocketMessageHandler handler)
    {
        mapSocket.RegisterMessage(messageId, handler);
    }

    /// <summary>
    /// Holds one received message with the handler it was registered with; the setters are private,
    /// so an item is fixed once queued.
    /// </summary>
    public class QueueItem
    {
        public QueueItem(short messageId,byte[] body,SocketMessageHandler handler)
        {
            MessageId = messageId;
            Body = body;
            Handler = handler;
        }

        public short MessageId { get; private set; }
        public byte[] Body { get; private set; }
        public SocketMessageHandler Handler { get; private set; }
    }
}
