/*
 * Runs the client's network layer against a local TcpListener: the fake server reads one request,
 * answers with a login response carrying the request's id, and returns that id. The client only
 * dispatches the answer during Update, so the local Frames helper ticks the engine and the client
 * until the handler logs the status to Console.Error.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

using UnityEngine;
using Xunit;

public class WireTests
{
    [Fact]
    public void AnswerOnTheRequestIdRunsItsHandlerOnUpdate()
    {
        GameSession.Start();
        var client = new Client();
        // Port 0 lets the system pick a free port, which is read back for the client.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Task<short> server = Task.Run(() =>
        {
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                NetworkStream stream = peer.GetStream();
                byte[] head = new byte[10];
                stream.ReadExactly(head, 0, 10);
                // A big-endian length in the first four bytes counts the header too: for 0,0,0,42
                // the server reads and drops the remaining 32 bytes.
                int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
                stream.ReadExactly(new byte[length - 10], 0, length - 10);
                // The request id is the big-endian short in bytes 8 and 9; the answer reuses it so
                // the client matches it to its handler.
                short id = (short)((head[8] << 8) | head[9]);
                byte[] answer = new Packet(0, 0, id, new Dragon.AccountLoginResponse { status = 4242 }).GetBuffer();
                stream.Write(answer, 0, answer.Length);
                // Keeps the connection open for a moment, so the client reads the answer before
                // the socket is disposed.
                Thread.Sleep(500);
                return id;
            }
        });

        var log = new StringWriter();
        TextWriter error = Console.Error;
        // The handler writes the status to Console.Error, so it is captured here and restored in
        // the finally block.
        Console.SetError(log);
        try
        {
            ConnectState state = ConnectState.None;
            client.Connect("127.0.0.1", port, s => state = s);
            // The connect callback sets the state only while frames run; None means that there is
            // still no result.
            Frames(client, () => state != ConnectState.None);
            Assert.Equal(ConnectState.Connected, state);

            client.ClientSender.Login("player", "123456");
            Frames(client, () => log.ToString().Contains("4242"));
        }
        finally
        {
            Console.SetError(error);
            client.Close();
            listener.Stop();
        }
        // Result waits for the server task; the login request must have carried id 1001.
        Assert.Equal(1001, server.Result);
        Assert.Contains("Recive server login state :4242", log.ToString());
    }

    /// <summary>Runs frames, each with Client.Update as GameMain runs it, until the condition holds.</summary>
    private static void Frames(Client client, Func<bool> done, double seconds = 10)
    {
        // Wall-clock deadline; on timeout the loop simply ends, and the caller's asserts report
        // the failure.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < end)
        {
            // Ticks the engine by 0.02 s and then runs client.Update, in the same order as a game
            // frame.
            EngineLoop.Tick(0.02f);
            client.Update();
            Thread.Sleep(5);
        }
    }
}
