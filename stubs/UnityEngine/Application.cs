// Stand-in for UnityEngine.Application, RuntimePlatform and SystemLanguage (Unity engine, not in the
// repository): a Linux player. Quit only sets QuitRequested, which the host reads.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
        Hungarian = 18
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        static string s_PersistentDataPath;

        /// <summary>
        /// In Unity platform, systemLanguage, productName, companyName, version and identifier are
        /// read-only; here they can be set, starting as a Linux player in English.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "";
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.game.client";
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Set by Quit(); the host stops its frame loop when it sees it.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>URLs passed to OpenURL, in order (the host or tests may read them).</summary>
        public static readonly System.Collections.Generic.List<string> OpenedUrls = new System.Collections.Generic.List<string>();

        public static void Quit()
        {
            QuitRequested = true;
        }

        public static void Quit(int exitCode)
        {
            QuitRequested = true;
        }

        /// <summary>
        /// Nothing is opened; the URL is only recorded and logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>env GAME_DATA_PATH, else a folder under the system temp folder; settable.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    s_PersistentDataPath = !string.IsNullOrEmpty(env) ? env : Path.Combine(Path.GetTempPath(), "game-data");
                }
                try
                {
                    Directory.CreateDirectory(s_PersistentDataPath);
                }
                catch (Exception)
                {
                }
                return s_PersistentDataPath;
            }
            set { s_PersistentDataPath = value; }
        }

        /// <summary>
        /// Unity keeps this apart from persistentDataPath; here it is a cache subfolder of it, and
        /// this getter does not create it.
        /// </summary>
        public static string temporaryCachePath
        {
            get { return Path.Combine(persistentDataPath, "cache"); }
        }

        /// <summary>The folder holding the Resources folder (src/).</summary>
        public static string dataPath
        {
            get
            {
                string root = Resources.RootPath;
                DirectoryInfo parent = root == null ? null : Directory.GetParent(Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar));
                return parent == null ? AppContext.BaseDirectory : parent.FullName;
            }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        internal static void ResetState()
        {
            QuitRequested = false;
            OpenedUrls.Clear();
        }
    }
}
