/*
 * Drives the main game-server login. An HTTP request to the login web URL returns host, port,
 * status and an optional notice, after which the client opens the socket and sends the game-info
 * request with hardware, event and device data on a timer. Failed connects and unanswered requests
 * are retried on one TimerManager timer whose id sits in timeId, and Clear resets both counters
 * and removes it. When retries run out, UnConnectTip closes the socket and offers a dialog whose
 * button calls ReLogin, which clears game state and sets the state machine to Loading. A separate
 * account path connects to a given address and sends Login, sharing the retry timer through
 * isAccountConnect.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class ConnectServerLogic {
    /// <summary>
    /// Set by ReLoginTip and cleared by ReLogin.
    /// </summary>
    public bool IsRelogin = false;
    //使用更新后，重连
    public bool IsReconnect = false;


    private string loginWebUrl = string.Empty;
    /// <summary>
    /// Static and overwritten by HttpCallback and ConnectAccountServer, so it holds the last
    /// address used by any instance.
    /// </summary>
    public static string IP = "192.168.1.238";
    public static int PORT = 2100;
    public string version;
    private HardwareInfo hardwareInfo;
    private EventInfo eventInfo;
    /// <summary>
    /// Account name sent by the account-server Login and by RegisterGame; ConnectAccountServer
    /// replaces it.
    /// </summary>
    private string account = "tester000001";
    private string uniqueDeviceId;
    /// <summary>
    /// Counts HTTP attempts in GetIp and also game-info sends in CheckSend; Clear and a successful
    /// HttpCallback reset it to 0.
    /// </summary>
    private int sendNum = 0;
    /// <summary>
    /// Reconnect attempts made by CheckConnect; Clear resets it.
    /// </summary>
    private int connectNum = 0;
    private int timeId = -1;
    /// <summary>
    /// Set by ConnectServer(ip, port) and makes IsAccount return true.
    /// </summary>
    private bool isDemo = false;
    /// <summary>
    /// Chooses which callback CheckConnect reconnects with: the account callback when true,
    /// OnConnectCallBack when false.
    /// </summary>
    private bool isAccountConnect = false;

    [LuaInterface.NoToLua]
    public ConnectServerLogic(string version) {
        this.version = version;
        SetLoginWebUrl();
        SetHardwareInfo();
        SetEventInfo();
        SetUniqueDeviceId();
    }

    private void SetLoginWebUrl() {
        loginWebUrl = GameUtils.GetWebUrl(GameMain.instance.isInNet, "game/Login");
        Debuger.Log("loginWebUrl: " + loginWebUrl);
    }


    private void SetHardwareInfo() {
        hardwareInfo = new HardwareInfo();
        hardwareInfo.ClientVersion = GameUtils.StringToBytes(version);
        hardwareInfo.SystemSoftware = GameUtils.StringToBytes(ExtendManager.instance.systemSoftware);
        hardwareInfo.SystemHardware = GameUtils.StringToBytes(ExtendManager.instance.systemHardware);
        hardwareInfo.TelecomOper = GameUtils.StringToBytes(ExtendManager.instance.telecomOper);
        hardwareInfo.Network = GameUtils.StringToBytes(ExtendManager.instance.network);
        hardwareInfo.ScreenWidth = Screen.width;
        hardwareInfo.ScreenHight = Screen.height;
        hardwareInfo.Density = GameUtils.StringToBytes(ExtendManager.instance.density);
        hardwareInfo.UUID = GameUtils.StringToBytes(ExtendManager.instance.mac);
        // CPU type, frequency and core count are joined with spaces into one string.
        hardwareInfo.CpuHardware = GameUtils.StringToBytes(SystemInfo.processorType + " " + SystemInfo.processorFrequency + " " + SystemInfo.processorCount);
        hardwareInfo.Memory = SystemInfo.systemMemorySize;
        hardwareInfo.GLRender = GameUtils.StringToBytes(SystemInfo.graphicsDeviceName);
        hardwareInfo.GLVersion = GameUtils.StringToBytes(SystemInfo.graphicsDeviceVersion);
        hardwareInfo.DeviceId = GameUtils.StringToBytes(string.Empty);
        hardwareInfo.RegChannel = 0;
        hardwareInfo.LoginChannel = GameUtils.StringToBytes("google");
    }

    private void SetEventInfo() {
        eventInfo = new EventInfo();
        eventInfo.appsflyerid = GameUtils.StringToBytes(ExtendManager.instance.appsflyerid);
        eventInfo.advertiser_tracking_enabled = ExtendManager.instance.advertiser_tracking_enabled;
        eventInfo.advertiser_id = GameUtils.StringToBytes(ExtendManager.instance.advertiser_id);
        eventInfo.application_tracking_enabled = ExtendManager.instance.application_tracking_enabled;
        eventInfo.country = GameUtils.StringToBytes(ExtendManager.instance.country);
    }

    private void SetUniqueDeviceId() {
        // The GUID is stored in PlayerPrefs, so the same id is sent on later launches; a new one
        // is made only when the key is missing or empty.
        string result = PlayerPrefs.GetString("uniqueDeviceId", string.Empty);
        if (string.IsNullOrEmpty(result)) {
            string temp = Guid.NewGuid().ToString();
            PlayerPrefs.SetString("uniqueDeviceId", temp);
            result = temp;
            Debuger.Log("Create a new UniqueDeviceId:" + result);
        }
        uniqueDeviceId = result;
    }

    /** 获取ip，并连接服务器 */
    public void ConnectServer() {
        GetIp();
    }

    /**
    * 获取服务器列表的ip
    */
    private void GetIp() {
        // A call while sendNum is already positive means the previous request failed. The counter
        // is reset and a tip view is shown whose action calls GetIp again. Example: the first call
        // sets sendNum 0→1 and sends; the failure path calls GetIp, finds 1, resets to 0 and shows
        // the tip; the tip's retry then sends.
        if (sendNum > 0) {
            sendNum = 0;
            UIManager.Instance.ShowView("GetSlgInfoTipView", new Action(GetIp));
            return;
        }
        sendNum++;
        WWWForm webForm = new WWWForm();
        webForm.AddField("admin", "ADMIN_SECRET_PLACEHOLDER");
        // openId, type 影响serverList和角色信息
        webForm.AddField("openid", LoginAccount.Instance.openId);
        webForm.AddField("type", LoginAccount.Instance.type);
        webForm.AddField("os", GameUtils.GetOS());
        webForm.AddField("version", GameMain.instance.ClientVersion);
        // An empty country is replaced with a default before being sent as the language field; a
        // null country leaves the field out.
        if(ExtendManager.instance.country != null) {
        	if (ExtendManager.instance.country == string.Empty) {
            	ExtendManager.instance.country = "GB";
        	}
        	webForm.AddField("language", ExtendManager.instance.country);
        }
        HttpManager.instance.Send(loginWebUrl, webForm, HttpCallback);
    }


    private void HttpCallback(object datas) {
        // A null response, and any Result other than 200, both go back to GetIp, which then shows
        // the retry tip.
        if (datas == null) {
            GetIp();
            return;
        }
        var deserialized = MiniJSON.Json.Deserialize( datas.ToString() ) as Dictionary<string, object>;
        // Result: 200正常, 201 更新， 301 维护中
        int result = int.Parse(deserialized["Result"].ToString());
        if (result == 200) {
            var serverInfo = deserialized["Data"] as Dictionary<string, object>;
            // Host and Port from Data replace the static IP and PORT used by later reconnects.
            IP = serverInfo["Host"].ToString();
            PORT = int.Parse(serverInfo["Port"].ToString());

            var OutNotice = serverInfo["OutNotice"] as Dictionary<string, object>;
            int status = int.Parse(serverInfo["Status"].ToString());  //0:维护 1：正常 2：停服
            string MsTitle = OutNotice["MsTitle"].ToString();
            string MsCotent = OutNotice["MsCotent"].ToString();

            // With a notice title, the connect waits for the dialog's callback, which captures
            // status; without one, it connects at once. Only the Maintaining and On statuses
            // connect.
            if (MsTitle != null && MsTitle != string.Empty) {
                UIManager.DialogCallBack callBack = () => {
                    if (status == (int)eSeverState.Maintaining || status == (int)eSeverState.On) {
                        Client.Instance.Connect(IP, PORT, OnConnectCallBack);
                        UIManager.Instance.HideView<DialogView>("DialogView");
                    }
                };
                UIManager.NoticeDialog(MsTitle, MsCotent, LanguageManager.Instance.GetLanguage("OK"), callBack, false);
            } else {
                if (status == (int)eSeverState.Maintaining || status == (int)eSeverState.On) {
                    Client.Instance.Connect(IP, PORT, OnConnectCallBack);
                }
            }
            // Resets the counter so that a later GetIp sends straight away instead of showing the
            // tip.
            sendNum = 0;
            DatabaseManager.ActivityDatabase.SetGameDiaLog(serverInfo, status);
        } else {
            GetIp();
        }
    }


    /** 连接服务器 */
    public void ConnectServer(string ip, int port) {
        isDemo = true;
        Client.Instance.Connect(ip, port, OnConnectCallBack);
    }

    private void OnConnectCallBack(ConnectState state) {
        if(state == ConnectState.Connected) {
            if (UIManager.Instance.IsShowView("WaitView")) {
                UIManager.Instance.HideView("WaitView");
            }
            // Clear removes any reconnect timer and zeroes the counters. CheckSend then sends on
            // each tick: sendNum 0, 1 and 2 send, and at 3 it gives up unless Clear has run first.
            Clear();
            timeId = TimerManager.instance.Add(CheckSend, 11, int.MaxValue, true);
        } else {
            // Only the first failure starts the timer; setting isAccountConnect to false makes
            // CheckConnect retry through this callback.
            if(timeId == -1) {
                isAccountConnect = false;
                timeId = TimerManager.instance.Add(CheckConnect, 3, int.MaxValue, true);
            }
        }
    }

    /**
     连接服务器
     */
    private void CheckConnect(int value) {
        // connectNum 0 and 1 reconnect, so two retries are made before the third tick shows
        // UnConnectTip.
        if (connectNum < 2) {
            WaitManager.instance.Clear();
            if (isAccountConnect) {
                Client.Instance.ReConnect(OnAccountConnectCallBack);
            } else {
                Client.Instance.ReConnect(OnConnectCallBack);
            }
            connectNum++;
            Debuger.Log("CheckReConnect,num == " + connectNum);
        } else {
            Clear();
            UnConnectTip();
        }
    }

    /** 发送第一条协议 */
    private void CheckSend(int value) {
        if (sendNum < 3) {
            Client.Instance.ClientSender.SendGameInfoRequest(version, LanguageManager.Instance.language, hardwareInfo, eventInfo, uniqueDeviceId);
            sendNum++;
            Debuger.Log("SendGameInfoRequest,num=" + sendNum);
        } else {
            Clear();
            UnConnectTip();
        }
    }

    public void Clear() {
        connectNum = 0;
        sendNum = 0;
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }



    /** 无法连接服务器提示 */
    public void UnConnectTip() {
        Debuger.LogError("打开断线重连的提示框。");

        // Stays true while the disconnect dialog is pending; ReLogin clears it.
        IsReconnect = true;
        Client.Instance.Close();
        TaskSkipLogic.Instance.CloseFinger(true);

        string title = LanguageManager.Instance.GetLanguage("Tip");
        string msg = LanguageManager.Instance.GetLanguage("Disconnect");
        string happyBtn = LanguageManager.Instance.GetLanguage("Reconnect");
        if (UIManager.Instance.IsShowView("WaitView")) {
            UIManager.Instance.HideView("WaitView");
        }
        // The Reconnect button runs ReLogin and then clears IsFristLogin.
        UIManager.Dialog(title, msg, happyBtn,()=> {
            ReLogin();
            DatabaseManager.PlayerDatabase.IsFristLogin = false;
        });
    }

    public void ReConnect() {
        // A silent reconnect with the wait view happens only when not cross-server, not in the
        // guide and not in battle. Each other case shows the disconnect dialog, and cross-server
        // also closes the map socket first.
        if (DatabaseManager.WorldMapDatabase.isCrossServer) {
            Client.Instance.CloseMap();
            UnConnectTip();
        } else if(!GuideManager.instance.IsGuide) {
            if (GameMain.instance.fsm.State == (int)GameState.Battle) {
                UnConnectTip();
            } else {
                UIManager.Instance.ShowView("WaitView");
                Client.Instance.ReConnect(OnConnectCallBack);
            }
        } else {//新手引导期间，不允许断线重连
            UnConnectTip();
        }
    }


    public void ReLoginTip(string msg) {
        UIManager.Instance.HideOtherView("MainUIView");
        IsRelogin = true;
        Client.Instance.Close();
        TaskSkipLogic.Instance.CloseFinger(true);

        // msg is used as a language key; the dialog's button runs ReLogin.
        string msgTxt = LanguageManager.Instance.GetLanguage(msg);
        string happyBtn = LanguageManager.Instance.GetLanguage("BtnOtherLogin");
        if (UIManager.Instance.IsShowView("WaitView")) {
            UIManager.Instance.HideView("WaitView");
        }
        UIManager.Dialog(null, msgTxt, happyBtn,()=> {
            ReLogin();
        });
    }


    /** 登录新游戏 重连*/
    public void ReLogin() {
        Client.Instance.Close();
        WaitManager.instance.Clear();
        IsRelogin = false;
        //主服未连接，直接重连
        IsReconnect = false;
        // While still in Loading, only the socket is reconnected, and no state is cleared.
        if (GameMain.instance.fsm.State == (int)GameState.Loading) {
            Client.Instance.ReConnect(OnConnectCallBack);
            return;
        }

        // Managers, databases, views, pools, sounds and unused assets are cleared, then a GC runs
        // before the state is set to Loading.
        TaskSkipLogic.Instance.Dispose();
        ResourceHarvestManager.Instance.ClearHarvestItem();
        ExpAndPowerManager.Instance.Clear();
        ResourceInfo_Subject.GetInstance().ClearObservers();
        DatabaseManager.Clear();
        TweenLogic.Instance.Clear();
        UIManager.Instance.DestroyAllView();
        SoundManager.instance.Clear();
        PoolManager.Instance.Clear();
        ParticleManager.instance.Clear();
        GuideManager.instance.Clear();
        Resources.UnloadUnusedAssets();
        DatabaseManager.PlayerDatabase.ClearFavoriteCache();
        System.GC.Collect();
        GameMain.instance.fsm.State = (int)GameState.Loading;
        MainUIView.scenePos = Vector3.zero;
    }


    /** 打开游戏发现 版本更新提示 */
    public void UpdateVersion() {
        // Stops any retry timer and closes the socket; the dialog button opens the store with the
        // AndroidDownload entry and quits.
        Clear();
        Client.Instance.Close();

        string title = LanguageManager.Instance.GetLanguage("TitleVersionLow");
        string msg = LanguageManager.Instance.GetLanguage("MsgVersionLow");
        string happyBtn = LanguageManager.Instance.GetLanguage("BtnVersionLow");
        UIManager.Dialog(title, msg, happyBtn, () => {
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_GOTOMARKET, GetDownLoadUrl());
            Application.Quit();
        });
    }

    public void ClearTestRes() {
        ReLogin();
    }

    public void ReplayGame() {
        // Removes the stored Facebook, Google and Apple bindings and drops the LoginAccount
        // instance, so the next access rebuilds it from PlayerPrefs.
        LoginAccount.SwitchToVisitorLogin();
        ReLogin();
    }

    /**
     * 连接账号服务器，目前没有走http账号服务器的逻辑，只是暂用账号服中的Login相关的方法
     */
    public void ConnectAccountServer(string account, string ip, int port) {
        Debuger.Log("ConnectAccountServer: " + account + ", " + ip + ":" + port);       
        this.account = account;
        // The game server's address is the one logged in on (the map servers are found on it).
        IP = ip;
        PORT = port;
        Client.Instance.Connect(ip, port, OnAccountConnectCallBack);
    }

    private void OnAccountConnectCallBack(ConnectState state) {
        if (state == ConnectState.Connected) {
            Clear();
            // After Clear, Login is sent with the stored account instead of the game-info request.
            Client.Instance.ClientSender.Login(account, "123456");
        } else {
            if (timeId == -1) {
                // Makes CheckConnect retry through OnAccountConnectCallBack.
                isAccountConnect = true;
                timeId = TimerManager.instance.Add(CheckConnect, 6, int.MaxValue);
            }
        }
    }

    //使用账号登录
    public bool IsAccount() {
        // True for the account login type or after a direct ConnectServer(ip, port) call.
        return LoginAccount.Instance.type == (int)eLoginType.Account || isDemo;
    }

    //注册
    public void RegisterGame() {
        Client.Instance.ClientSender.RegisterGame(account, "123456");
    }

    public void RegisterComplete(string openid) {
        // The open id goes to the live LoginAccount as type 0, and the CheckSend timer starts
        // unless a timer is already running.
        LoginAccount.SetTestAccount(openid);
        if (timeId == -1) {
            timeId = TimerManager.instance.Add(CheckSend, 11, int.MaxValue, true);
        }
    }

    private string GetDownLoadUrl() {
        string url = string.Empty;
        // The download address comes from the AndroidDownload entry of ResourceManager's info.
        url = ResourceManager.instance.GetSlgInfo("AndroidDownload");
        return url;
    }
}
