using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The object of the first scene that starts and runs the game. Start: the language is picked,
/// then the loading state shows LoadingView while LoadManager loads; when loading is done the
/// language text is read and the login begins (LoginView, or in a release build the web login).
/// The login answer and its follow-ups move fsm.State on to the home city.
/// fsm.State is the scene the game is in: 1 loading (and logging in), 2 the home city, 3 the world
/// map, 4 back from the map to the city (it ends in 2), 5 the mini map, 6 a new player confirmed
/// (enters the city like 2).
/// Every frame it runs the socket queue, the loaders, the guide, the sounds, the timers and the
/// request waits.
/// The server addresses are settings: PlayerPrefs "IP"/"PROT" for the game server, "InNetWebIP"
/// and "OutWebAddress" for the web login (both 127.0.0.1:8080 when not set), "isInNet" (1, the default,
/// uses InNetWebIP).
/// </summary>
public class GameMain : MonoBehaviour
{
    public static GameMain instance;

    public static Camera MainCamera;

    /// <summary>
    /// The parent of the scene effects.
    /// </summary>
    public static Transform GameEffect;

    public static int designWidth = 720;
    public static int designHeight = 1280;
    public static int deviceWidth;
    public static int deviceHeight;

    /// <summary>
    /// The frame rate chosen in the settings (30 or 45), kept in PlayerPrefs "FrameRate".
    /// </summary>
    public static int FrameRate
    {
        get { return PlayerPrefs.GetInt("FrameRate", 30); }
        set { PlayerPrefs.SetInt("FrameRate", value); }
    }

    public FSM fsm;
    public SceneController SceneCtl;
    public ConnectServerLogic connectLogic;
    public ConnectMapServerLogic connectMapLogic;
    public JumpLogic jumpLogic;

    public string ClientVersion = "1.0.0";
    public string resVersion = "1.0.0";
    public bool isRelease = false;
    public bool IsAuditVersion = false;
    public bool isInNet = true;
    public string InNetWebIP;
    public string OutWebAddress;

    private HomeSceneLogic homeSceneLogic;
    private MapSceneLogic mapSceneLogic;
    private MiniMapSceneLogic miniMapSceneLogic;
    private bool isLoaded = false;
    private bool isCityShown = false;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        fsm = new FSM(OnStateChange);

        MainCamera = Camera.main;
        if (MainCamera == null)
        {
            GameObject cameraObj = new GameObject("Main Camera");
            cameraObj.tag = "MainCamera";
            MainCamera = cameraObj.AddComponent<Camera>();
        }
        if (GameEffect == null)
        {
            GameObject effect = new GameObject("GameEffect");
            DontDestroyOnLoad(effect);
            GameEffect = effect.transform;
        }
        deviceWidth = Screen.width;
        deviceHeight = Screen.height;
        Application.targetFrameRate = FrameRate;

        ReadServerSettings();
        PlayerPrefs.SetString("resVersion", resVersion);

        // The Android bridge lives on this object; its Awake runs as it is added.
        if (ExtendManager.instance == null)
        {
            gameObject.AddComponent<ExtendManager>();
        }
        // The level-up popup's Share takes its screenshot through this one.
        if (ScreenshotManager.Instance == null)
        {
            gameObject.AddComponent<ScreenshotManager>();
        }
    }

    void Start()
    {
        LanguageManager.Instance.Init();
        LoadManager.instance.Init(transform);
        SoundManager.instance.Init(transform);
        // 0 is on, as AccountSettingsView stores them.
        SoundManager.instance.IsMusic = PlayerPrefs.GetInt("music") == 0;
        SoundManager.instance.IsSound = PlayerPrefs.GetInt("sound") == 0;

        connectLogic = new ConnectServerLogic(ClientVersion);
        connectMapLogic = new ConnectMapServerLogic(connectLogic);
        // Message 2008 (the idle bubble, the task bar, the quests' jumps) lands here for the whole game.
        jumpLogic = new JumpLogic();

        fsm.State = GameState.Loading;
    }

    void Update()
    {
        Client.Instance.Update();
        LoadManager.instance.Update();
        if (isLoaded)
        {
            GuideManager.instance.Update();
        }
        SoundManager.instance.Update();
        TimerManager.instance.Update();
        WaitManager.instance.Update();
        MoveManager.instance.Update();
        AnimationManager.instance.Update();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Client.Instance.lastApplicationPauseTime = new TimeSpan(DateTime.Now.Ticks).TotalSeconds;
            if (isLoaded)
            {
                LocalNotifactionManager.instance.SendUserLocalNotifaction();
            }
        }
        else if (DatabaseManager.IsLoginSuccess)
        {
            Client.Instance.CheckConnect();
        }
    }

    /// <summary>
    /// Analytics account: there is no analytics service here.
    /// </summary>
    public void SetTalkingDataAccount()
    {
    }

    private void ReadServerSettings()
    {
        string ip = PlayerPrefs.GetString("IP");
        ConnectServerLogic.IP = string.IsNullOrEmpty(ip) ? "127.0.0.1" : ip;
        int port = PlayerPrefs.GetInt("PROT");
        if (port > 0)
        {
            ConnectServerLogic.PORT = port;
        }
        InNetWebIP = PlayerPrefs.GetString("InNetWebIP", "127.0.0.1:8080");
        OutWebAddress = PlayerPrefs.GetString("OutWebAddress", "http://127.0.0.1:8080/");
        isInNet = PlayerPrefs.GetInt("isInNet", 1) == 1;
    }

    private void OnStateChange(int oldState, int newState)
    {
        Debuger.Log("game state " + oldState + " -> " + newState);
        switch (newState)
        {
            case GameState.Loading:
                EnterLoading();
                break;
            case GameState.HOME_LAND:
                EnterCity();
                break;
            case GameState.GameState_CITY:
                // Leaving the map (UIManager.Back) still pops the view history after setting 4: the
                // city, whose MainUIView clears that history, comes once that frame is done.
                StartCoroutine(EnterCityLater());
                break;
            case GameState.stateConfirmFresh:
                // It ends in the home city, so every check for 2 holds there.
                fsm.State = GameState.HOME_LAND;
                break;
            case GameState.WORLD_MAP:
                // A tap on the mini map asks for the map from inside the mini map's own touch handling:
                // the mini map goes once that frame is done.
                if (oldState == GameState.GameState_MiniMap)
                    StartCoroutine(EnterWorldMapLater());
                else
                    EnterWorldMap();
                break;
            case GameState.GameState_MiniMap:
                EnterMiniMap();
                break;
        }
    }

    private void EnterLoading()
    {
        LeaveScene();
        isCityShown = false;
        UIManager.Instance.ShowView("LoadingView");
        // The start group of the resource groups; with no group list there is nothing to fetch
        // and loading ends on the next frames.
        if (ResourceManager.instance.GetResource<string>("ResGroup") != null)
        {
            LoadManager.instance.SetResGroup();
            LoadManager.instance.LoadGroup("Loading", OnLoadComplete, true);
        }
        else
        {
            LoadManager.instance.Load(new List<string>(), OnLoadComplete, true);
        }
    }

    private void OnLoadComplete()
    {
        LanguageManager.Instance.SetLanguage(LanguageManager.Instance.language, LanguageManager.Instance.languageID);
        if (!isLoaded)
        {
            isLoaded = true;
            GuideManager.instance.Init();
            LuaManager.instance.Init();
        }
        UIManager.Instance.HideView("LoadingView");
        if (isRelease)
        {
            connectLogic.ConnectServer();
        }
        else
        {
            UIManager.Instance.ShowView("LoginView");
        }
    }

    private void EnterCity()
    {
        HideLoginViews();
        if (homeSceneLogic == null)
        {
            LeaveScene();
            GameObject scene = ChangeSceneManager.instance.ChangeScene(ChangeSceneManager.HomeScene);
            if (scene != null)
            {
                // 45 degrees down at the city, 60 away: the distance its 45-80 zoom settles on after
                // HomeSceneLogic starts 20 further out.
                PlaceCamera(45f, 60f);
                homeSceneLogic = scene.GetComponent<HomeSceneLogic>();
                if (homeSceneLogic == null)
                {
                    homeSceneLogic = scene.AddComponent<HomeSceneLogic>();
                }
                homeSceneLogic.Init();
            }
        }
        UIManager.Instance.ShowView("MainUIView");
        DatabaseManager.PlayerDatabase.CheckMusic();
        if (!isCityShown)
        {
            // Once a login: the user agreement is asked for on the first arrival in the city.
            isCityShown = true;
            DatabaseManager.PlayerDatabase.CheckOpenAgreementView();
        }
    }

    private void EnterWorldMap()
    {
        HideLoginViews();
        if (mapSceneLogic == null)
        {
            LeaveScene();
            GameObject scene = ChangeSceneManager.instance.ChangeScene(ChangeSceneManager.WorldMapScene);
            if (scene != null)
            {
                // 45 degrees down at the map, within its 7.5-11 zoom.
                PlaceCamera(45f, 9f);
                mapSceneLogic = scene.GetComponent<MapSceneLogic>();
                if (mapSceneLogic == null)
                {
                    mapSceneLogic = scene.AddComponent<MapSceneLogic>();
                }
                mapSceneLogic.Init();
            }
        }
        // Another server's map has its own heads-up view.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
        DatabaseManager.PlayerDatabase.CheckMusic();
    }

    private System.Collections.IEnumerator EnterWorldMapLater()
    {
        yield return null;
        EnterWorldMap();
    }

    private System.Collections.IEnumerator EnterCityLater()
    {
        yield return null;
        fsm.State = GameState.HOME_LAND;
    }

    private void EnterMiniMap()
    {
        if (miniMapSceneLogic == null)
        {
            LeaveScene();
            GameObject scene = ChangeSceneManager.instance.ChangeScene(ChangeSceneManager.MiniMapScene);
            if (scene != null)
            {
                miniMapSceneLogic = scene.GetComponent<MiniMapSceneLogic>();
                if (miniMapSceneLogic == null)
                {
                    miniMapSceneLogic = scene.AddComponent<MiniMapSceneLogic>();
                }
                miniMapSceneLogic.Init();
            }
        }
    }

    /// <summary>
    /// The start pose a scene gives the Main Camera: pitched down by angle, distance away from the
    /// origin it looks at (SceneController takes its distance from the camera's position).
    /// </summary>
    private static void PlaceCamera(float angle, float distance)
    {
        Transform camera = MainCamera.transform;
        camera.rotation = Quaternion.Euler(angle, 0f, 0f);
        camera.position = camera.rotation * Vector3.back * distance;
    }

    /// <summary>
    /// Disposes the logic of the scene now up and takes the scene away.
    /// </summary>
    private void LeaveScene()
    {
        if (homeSceneLogic != null)
        {
            homeSceneLogic.Dispose();
            homeSceneLogic = null;
        }
        if (mapSceneLogic != null)
        {
            mapSceneLogic.Dispose();
            mapSceneLogic = null;
        }
        if (miniMapSceneLogic != null)
        {
            miniMapSceneLogic.Dispose();
            miniMapSceneLogic = null;
        }
        ChangeSceneManager.instance.UnloadScene();
    }

    private void HideLoginViews()
    {
        if (UIManager.Instance.IsShowView("LoginView"))
        {
            UIManager.Instance.HideView("LoginView");
        }
        if (UIManager.Instance.IsShowView("LoadingView"))
        {
            UIManager.Instance.HideView("LoadingView");
        }
    }
}
