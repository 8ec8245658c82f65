// Stand-in for the Unity player (the host program, not in the repository): builds what the game's
// first scene holds (a camera tagged UICamera, a UIRoot tagged UIRoot, the object carrying GameMain),
// then runs frames. Typed commands on standard input stand in for a screen and a finger:
//   click PATH | tap X Y | drag X1 Y1 X2 Y2 [PATH] | input PATH TEXT | submit PATH | pause | resume
//   | wait SECONDS | screen | quit   (see Scene.Help and the README)
// Options: --server HOST (default 127.0.0.1), --prefs FILE (PlayerPrefs file), --data DIR (the data folder),
// --photo FILE (the picture the phone's gallery gives when the game asks for a photo).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string server = "127.0.0.1";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--server": server = args[i + 1]; break;
                case "--prefs": PlayerPrefs.FilePath = args[i + 1]; break;
                case "--data": Resources.RootPath = args[i + 1]; break;
                case "--photo": Gallery.Photo = args[i + 1]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // The game port (PlayerPrefs "PROT", 2100 when unset) and the web login (game/Login on port
        // 8080) are the server stand-in's defaults.
        PlayerPrefs.SetString("IP", server);
        PlayerPrefs.SetString("InNetWebIP", server + ":8080");
        Scene.Open();

        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        bool paced = !Console.IsInputRedirected;
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!Application.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            EngineLoop.Tick((float)Math.Max(now - last, 0.001));
            last = now;
            if (now >= waitUntil)
            {
                if (lines.TryTake(out string command))
                {
                    if (!Scene.Run(command, ref waitUntil, now)) break;
                }
                else if (lines.IsCompleted) break;
            }
            Thread.Sleep(paced ? 16 : 1);
        }
        return 0;
    }
}
