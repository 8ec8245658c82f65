using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

/// <summary>
/// Result of a connect attempt, handed to the SocketCompleteHandler. None is the state before the
/// first attempt, so a client that never connected does not count as connected.
/// </summary>
public enum ConnectState
{
    None,
    Connected,
    ConnectTimeOut,
    ConnectError,
}

/// <summary>
/// Called once per Connect or ReConnect with the outcome.
/// </summary>
public delegate void SocketCompleteHandler(ConnectState state);

/// <summary>
/// A message handler: the message id and the protobuf body of one received frame.
/// </summary>
public delegate void SocketMessageHandler(short messageId, byte[] data);

/// <summary>
/// Hands one received frame to the socket's owner together with the handler registered for its id
/// (null when none is registered, so the owner still sees that something arrived).
/// </summary>
public delegate void SocketCallBackHandler(short messageId, byte[] body, SocketMessageHandler handler);

/// <summary>
/// One TCP connection to a game server. Frames in both directions have a 10-byte big-endian header
/// (4 length including the header, 2 serial, 1 version, 1 encryption, 2 message id) followed by a
/// protobuf body. Connect runs in the background; a reader thread splits the stream into frames.
/// Both report through OnConnectComplete and OnCallBack. When Connect is called on a thread that has
/// a SynchronizationContext (the main thread of the engine), the callbacks are posted to it, so they
/// run on that thread; otherwise they run on the socket's own threads.
/// </summary>
public class UnitySocket
{
    public const int HeadLength = 10;
    // A frame larger than this is taken as a broken stream rather than read into memory.
    public const int MaxFrameLength = 16 * 1024 * 1024;
    public const int ConnectTimeOutMilliseconds = 10000;
    // Seconds between two heartbeats, and how many may go unanswered before the link counts as lost.
    public const float HeartBeatInterval = 10f;
    public const int MaxHeartBeatNum = 3;

    public SocketCompleteHandler OnConnectComplete;
    public SocketCallBackHandler OnCallBack;

    private readonly Dictionary<short, SocketMessageHandler> handlers = new Dictionary<short, SocketMessageHandler>();
    private readonly object sendLock = new object();

    private string ip;
    private int port;
    private TcpClient tcpClient;
    private NetworkStream stream;
    private Thread readThread;
    private SynchronizationContext context;
    // Bumped by every Connect and Close, so callbacks of an older attempt are ignored.
    private int generation;
    private volatile bool connected;
    private volatile bool isRuning;
    private short serial;
    private DateTime lastHeartBeatTime = DateTime.MinValue;
    private int sendHeartBeatNum;

    /// <summary>
    /// True from Connect until Close, whether or not the link is up at the moment.
    /// </summary>
    public bool IsRuning
    {
        get { return isRuning; }
    }

    /// <summary>
    /// True while the TCP link is up and its reader is running.
    /// </summary>
    public bool IsConnected
    {
        get
        {
            TcpClient client = tcpClient;
            return connected && client != null && client.Connected;
        }
    }

    /// <summary>
    /// Heartbeats sent since the last received message; the owner sets it back to 0 whenever a
    /// message arrives.
    /// </summary>
    public int SendHeartBeatNum
    {
        get { return sendHeartBeatNum; }
        set { sendHeartBeatNum = value; }
    }

    public bool GetConnectState()
    {
        return IsConnected;
    }

    public void RegisterMessage(short messageId, SocketMessageHandler handler)
    {
        lock (handlers)
        {
            handlers[messageId] = handler;
        }
    }

    /// <summary>
    /// Starts connecting to ip:port in the background and returns at once. OnConnectComplete gets
    /// Connected, ConnectTimeOut or ConnectError.
    /// </summary>
    public void Connect(string ip, int port)
    {
        this.ip = ip;
        this.port = port;
        int current = Interlocked.Increment(ref generation);
        CloseConnection();
        context = SynchronizationContext.Current;
        isRuning = true;
        sendHeartBeatNum = 0;
        lastHeartBeatTime = DateTime.Now;
        TcpClient client = new TcpClient();
        client.NoDelay = true;
        tcpClient = client;

        Thread connectThread = new Thread(() => ConnectThread(client, ip, port, current));
        connectThread.IsBackground = true;
        connectThread.Name = "UnitySocket.Connect " + ip + ":" + port;
        connectThread.Start();
    }

    /// <summary>
    /// Connects again to the address of the last Connect.
    /// </summary>
    public void ReConnect()
    {
        if (string.IsNullOrEmpty(ip))
        {
            Post(OnConnectComplete, ConnectState.ConnectError, generation);
            return;
        }
        Connect(ip, port);
    }

    public void Close()
    {
        isRuning = false;
        Interlocked.Increment(ref generation);
        CloseConnection();
    }

    /// <summary>
    /// Writes the packet's frame. A packet marked isWait registers its id with WaitManager, which
    /// keeps the wait view up until a message with that id arrives.
    /// </summary>
    public void Send(Packet packet)
    {
        if (packet == null)
        {
            return;
        }
        NetworkStream current = stream;
        if (!connected || current == null)
        {
            Debuger.LogError("UnitySocket.Send: not connected, message " + packet.MessageId + " dropped");
            return;
        }
        lock (sendLock)
        {
            serial++;
            packet.Serial = serial;
            byte[] buffer = packet.GetBuffer();
            if (buffer == null)
            {
                Debuger.LogError("UnitySocket.Send: message " + packet.MessageId + " could not be serialized");
                return;
            }
            if (packet.isWait)
            {
                WaitManager.instance.Add(packet.MessageId);
            }
            try
            {
                current.Write(buffer, 0, buffer.Length);
                current.Flush();
            }
            catch (Exception e)
            {
                Debuger.LogError("UnitySocket.Send: " + e.Message);
                connected = false;
            }
        }
    }

    /// <summary>
    /// True when the link is up and HeartBeatInterval has passed since the last heartbeat; counts the
    /// heartbeat as sent. After MaxHeartBeatNum heartbeats without any message back the link is
    /// closed, so IsConnected turns false and the owner reconnects.
    /// </summary>
    public bool IsSendHeartBeat()
    {
        if (!IsConnected)
        {
            return false;
        }
        DateTime now = DateTime.Now;
        if ((now - lastHeartBeatTime).TotalSeconds < HeartBeatInterval)
        {
            return false;
        }
        if (sendHeartBeatNum >= MaxHeartBeatNum)
        {
            Debuger.LogError("UnitySocket: no answer to " + sendHeartBeatNum + " heartbeats, closing " + ip + ":" + port);
            CloseConnection();
            return false;
        }
        lastHeartBeatTime = now;
        sendHeartBeatNum++;
        return true;
    }

    /// <summary>
    /// The protobuf bytes of a message; null gives an empty body.
    /// </summary>
    public static byte[] Serialize(IExtensible message)
    {
        if (message == null)
        {
            return new byte[0];
        }
        try
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(ms, message);
                return ms.ToArray();
            }
        }
        catch (Exception e)
        {
            Debuger.LogError("UnitySocket.Serialize " + message.GetType().Name + ": " + e.Message);
            return null;
        }
    }

    /// <summary>
    /// Reads a message from protobuf bytes; default (null) when the bytes are missing or invalid.
    /// </summary>
    public static T Deserialize<T>(byte[] data)
    {
        if (data == null)
        {
            return default(T);
        }
        try
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return Serializer.Deserialize<T>(ms);
            }
        }
        catch (Exception e)
        {
            Debuger.LogError("UnitySocket.Deserialize " + typeof(T).Name + ": " + e.Message);
            return default(T);
        }
    }

    private void ConnectThread(TcpClient client, string ip, int port, int current)
    {
        ConnectState state;
        try
        {
            System.Threading.Tasks.Task task = client.ConnectAsync(ip, port);
            if (task.Wait(ConnectTimeOutMilliseconds))
            {
                state = ConnectState.Connected;
            }
            else
            {
                state = ConnectState.ConnectTimeOut;
            }
        }
        catch (Exception e)
        {
            Debuger.LogError("UnitySocket.Connect " + ip + ":" + port + ": " + e.GetBaseException().Message);
            state = ConnectState.ConnectError;
        }

        if (current != generation)
        {
            // Closed or connected again meanwhile.
            client.Close();
            return;
        }
        if (state == ConnectState.Connected)
        {
            stream = client.GetStream();
            connected = true;
            Thread thread = new Thread(() => ReadThread(client, current));
            thread.IsBackground = true;
            thread.Name = "UnitySocket.Read " + ip + ":" + port;
            readThread = thread;
            thread.Start();
        }
        else
        {
            client.Close();
        }
        Post(OnConnectComplete, state, current);
    }

    private void ReadThread(TcpClient client, int current)
    {
        NetworkStream input = client.GetStream();
        byte[] head = new byte[HeadLength];
        try
        {
            while (current == generation)
            {
                if (!ReadFully(input, head, HeadLength))
                {
                    break;
                }
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                if (length < HeadLength || length > MaxFrameLength)
                {
                    Debuger.LogError("UnitySocket: bad frame length " + length);
                    break;
                }
                short messageId = (short)((head[8] << 8) | head[9]);
                byte[] body = new byte[length - HeadLength];
                if (!ReadFully(input, body, body.Length))
                {
                    break;
                }
                SocketMessageHandler handler;
                lock (handlers)
                {
                    handlers.TryGetValue(messageId, out handler);
                }
                PostMessage(messageId, body, handler, current);
            }
        }
        catch (Exception e)
        {
            if (current == generation)
            {
                Debuger.LogError("UnitySocket.Read: " + e.Message);
            }
        }
        if (current == generation)
        {
            connected = false;
        }
    }

    private static bool ReadFully(Stream input, byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int read = input.Read(buffer, offset, count - offset);
            if (read <= 0)
            {
                return false;
            }
            offset += read;
        }
        return true;
    }

    private void Post(SocketCompleteHandler handler, ConnectState state, int current)
    {
        if (handler == null)
        {
            return;
        }
        SynchronizationContext target = context;
        if (target != null)
        {
            target.Post(_ =>
            {
                if (current == generation)
                {
                    handler(state);
                }
            }, null);
        }
        else
        {
            handler(state);
        }
    }

    private void PostMessage(short messageId, byte[] body, SocketMessageHandler handler, int current)
    {
        SocketCallBackHandler callBack = OnCallBack;
        if (callBack == null)
        {
            return;
        }
        SynchronizationContext target = context;
        if (target != null)
        {
            target.Post(_ =>
            {
                if (current == generation)
                {
                    callBack(messageId, body, handler);
                }
            }, null);
        }
        else
        {
            callBack(messageId, body, handler);
        }
    }

    private void CloseConnection()
    {
        connected = false;
        TcpClient client = tcpClient;
        tcpClient = null;
        stream = null;
        readThread = null;
        if (client != null)
        {
            try
            {
                client.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
