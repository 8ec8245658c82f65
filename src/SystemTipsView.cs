/*
 * Shows a popup with system prompts about resource updates, app updates, low disk space and lost
 * connection, in one of ten languages held in the view. Start builds a table of eleven message
 * keys for each language code, sets the button labels for the current language and hooks each
 * button to a handler. Enable and Dormancy add and remove the view as a listener for five
 * commands. RecvMsg then chooses, per command, which buttons are visible and which message fills
 * the body. The handlers hide the view and start an update, recheck for updates, open settings,
 * open the app market, or quit.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop)]
public class SystemTipsView : View, IMessage
{
    /// <summary>
    /// Keys shared by every language table below; each table must define all of them because every
    /// lookup indexes directly with no fallback.
    /// </summary>
    private const string SysTitle = "SysTitle";
    private const string Setting = "Setting";
    private const string StartUpdate = "StartUpdate";
    private const string NotEnough = "NotEnough";
    private const string LoadMsg = "LoadMsg";
    private const string Sure = "Sure";
    private const string VersionMsg = "VersionMsg";
    private const string SuggestUpdateMsg = "SuggestUpdateMsg";
    private const string NextUpdateBtn = "NextUpdateBtn";
    private const string Disconnect = "Disconnect";
    private const string ConfirmBtn = "ConfirmBtn";
    private UILabel msgLab;
    private GameObject settingObj;
    private GameObject startUpdateObj;
    private GameObject sureObj;
    private GameObject updateAppObj;
    private GameObject nextUpdateObj;
    private GameObject confirmObj;

    /// <summary>
    /// Maps a language code such as CN or EN to its key-to-text table; built in Start and read with
    /// LanguageManager.Instance.language as the outer key.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> langDic;

    public SystemTipsView()
    {
    }

    protected override void Start()
    {
        //翻译文本
        langDic = new Dictionary<string, Dictionary<string, string>>();
        //*~CN~*
        Dictionary<string, string> dicLocalizationCN = new Dictionary<string, string>();
        // Each table is registered first and filled afterwards; Dictionary.Add throws on a
        // repeated key, so each code and each message key is added once per table.
        langDic.Add("CN", dicLocalizationCN);
        dicLocalizationCN.Add(SysTitle, "提示");
        dicLocalizationCN.Add(Setting, "设置");
        dicLocalizationCN.Add(StartUpdate, "开始更新");
        dicLocalizationCN.Add(NotEnough, "本地磁盘空间不足");
        // LoadMsg holds a {0} placeholder that RecvMsg fills with the download size in megabytes;
        // every language's version must keep it.
        dicLocalizationCN.Add(LoadMsg, "发现有{0}M新资源需要更新，现在开始下载吗？");
        dicLocalizationCN.Add(Sure, "开始更新");
        dicLocalizationCN.Add(VersionMsg, "为了给您带来更佳的游戏体验，请及时更新版本。");
        dicLocalizationCN.Add(SuggestUpdateMsg, "检测到最新版本，为了提升游戏体验，建议您先更新游戏。");
        dicLocalizationCN.Add(NextUpdateBtn, "稍后更新");
        dicLocalizationCN.Add(Disconnect, "无法连接服务器，请检查您的网络连接并重试。");
        dicLocalizationCN.Add(ConfirmBtn, "确定");

        //*~EN~*
        Dictionary<string, string> dicLocalizationEN = new Dictionary<string, string>();
        langDic.Add("EN", dicLocalizationEN);
        dicLocalizationEN.Add(SysTitle, "Tips");
        // The key string itself serves as the English text for this label.
        dicLocalizationEN.Add(Setting, Setting);
        dicLocalizationEN.Add(StartUpdate, "Update Now");
        dicLocalizationEN.Add(NotEnough, "Not Enough System Memery");
        dicLocalizationEN.Add(LoadMsg, "Find new resources ({0}M) needs to be updated, Update now?");
        dicLocalizationEN.Add(Sure, "Update Now");
        dicLocalizationEN.Add(VersionMsg, "For a better game experience, please update in time to the latest version.");
        dicLocalizationEN.Add(SuggestUpdateMsg, "Detection of the latest version，for better game experience，suggested updating first.");
        dicLocalizationEN.Add(NextUpdateBtn, "Later on");
        dicLocalizationEN.Add(Disconnect, "Unable to connect with the server.Check your internet connection and try again.");
        dicLocalizationEN.Add(ConfirmBtn, "Confirm");

        //*~TW~*
        Dictionary<string, string> dicLocalizationTW = new Dictionary<string, string>();
        langDic.Add("TW", dicLocalizationTW);
        dicLocalizationTW.Add(SysTitle, "提示");
        dicLocalizationTW.Add(Setting, "設定");
        dicLocalizationTW.Add(StartUpdate, "開始更新");
        dicLocalizationTW.Add(NotEnough, "本地磁碟空間不足");
        dicLocalizationTW.Add(LoadMsg, "發現有{0}M新資源需要更新現在開始下載嗎？");
        dicLocalizationTW.Add(Sure, "開始更新");
        dicLocalizationTW.Add(VersionMsg, "為了給您帶來更佳的遊戲體驗請及時更新版本。");
        dicLocalizationTW.Add(SuggestUpdateMsg, "檢測到最新版本為了提升遊戲體驗建議您先更新遊戲。");
        dicLocalizationTW.Add(NextUpdateBtn, "稍後更新");
        dicLocalizationTW.Add(Disconnect, "無法連接服務器，請檢查您的網絡連接並重試。");
        dicLocalizationTW.Add(ConfirmBtn, "確定");

        Dictionary<string, string> dicLocalizationDL = new Dictionary<string, string>();
        langDic.Add("DE", dicLocalizationDL);
        dicLocalizationDL.Add(SysTitle, "Hinweise");
        dicLocalizationDL.Add(Setting, "Einstellungen");
        dicLocalizationDL.Add(StartUpdate, "Jetzt Updaten");
        dicLocalizationDL.Add(NotEnough, "Festplattenspeicher nicht ausreichend");
        dicLocalizationDL.Add(LoadMsg, "Es gibt {0}M neuen Inhalt, möchtest du ihn jetzt laden?");
        dicLocalizationDL.Add(Sure, "Update starten");
        dicLocalizationDL.Add(VersionMsg, "Bitte lade die neuste Version des Spiels schnellstmöglich, um das beste Spielerlebnis zu genießen.");
        dicLocalizationDL.Add(SuggestUpdateMsg, "Bitte lade die neuste Version des Spiels schnellstmöglich, um das beste Spielerlebnis zu genießen.");
        dicLocalizationDL.Add(NextUpdateBtn, "Später updaten");
        dicLocalizationDL.Add(Disconnect, "Kann nicht mit dem Server verbunden werden. Überprüfe deine Internetverbindung und versuch es erneut.");
        dicLocalizationDL.Add(ConfirmBtn, "Bestätigen");

        Dictionary<string, string> dicLocalizationRU = new Dictionary<string, string>();
        langDic.Add("RU", dicLocalizationRU);
        dicLocalizationRU.Add(SysTitle, "Напоминание");
        dicLocalizationRU.Add(Setting, "Свойства");
        dicLocalizationRU.Add(StartUpdate, "Начните обновлять");
        dicLocalizationRU.Add(NotEnough, "На диске недостаточно места");
        dicLocalizationRU.Add(LoadMsg, "Есть {0}Мб новых ресурсов, хотите начать обновление сейчас?");
        dicLocalizationRU.Add(Sure, "Начните обновлять");
        dicLocalizationRU.Add(VersionMsg, "Обновите игру вовремя, чтобы получить наибольшее удовольствие от игры в нее");
        dicLocalizationRU.Add(SuggestUpdateMsg, "Найдена новая версия, обновите игру сейчас, чтобы играть стало еще более интересно.");
        dicLocalizationRU.Add(NextUpdateBtn, "Обновить позже");
        dicLocalizationRU.Add(Disconnect, "Невозможно соединиться с сервером. Проверьте ваше интернет-соединение и попробуйте еще раз.");
        dicLocalizationRU.Add(ConfirmBtn, "Подтвердить");

        Dictionary<string, string> dicLocalizationES = new Dictionary<string, string>();
        langDic.Add("ES", dicLocalizationES);
        dicLocalizationES.Add(SysTitle, "Alerta");
        dicLocalizationES.Add(Setting, "Configuración");
        dicLocalizationES.Add(StartUpdate, "Iniciar mejora");
        dicLocalizationES.Add(NotEnough, "Espacio en disco insuficiente");
        dicLocalizationES.Add(LoadMsg, "Hay {0}M nuevos recursos, desea cargarlos ahora?");
        dicLocalizationES.Add(Sure, "Iniciar mejora");
        dicLocalizationES.Add(VersionMsg, "Por favor actualice la versión del juego a tiempo para obtener la mejor experiencia.");
        dicLocalizationES.Add(SuggestUpdateMsg, "Una nueva versión fue detectada, por favor actualícela para mejorar su experiencia.");
        dicLocalizationES.Add(NextUpdateBtn, "Actualizar después");
        dicLocalizationES.Add(Disconnect, "No se puede conectar con el servidor. Revise su conexión de internet e intente de nuevo.");
        dicLocalizationES.Add(ConfirmBtn, "Confrimar");

        Dictionary<string, string> dicLocalizationKO = new Dictionary<string, string>();
        langDic.Add("KO", dicLocalizationKO);
        dicLocalizationKO.Add(SysTitle, "힌트");
        dicLocalizationKO.Add(Setting, "설치");
        dicLocalizationKO.Add(StartUpdate, "업그레이드 시작합니다");
        dicLocalizationKO.Add(NotEnough, "본지 디스크 공간이 부족합니다");
        dicLocalizationKO.Add(LoadMsg, "{0}M 새로운 자원을 발견합니다. 다운로드해서 업그레이드 하겠습니까?");
        dicLocalizationKO.Add(Sure, "업그레이드 시작합니다");
        dicLocalizationKO.Add(VersionMsg, "게임을 더 잘  체험하기 위해 최신판을 즉시 업데이드하십시오 ");
        dicLocalizationKO.Add(SuggestUpdateMsg, "최신파을 검측하였습니다. 게임을 더 잘 체험하기 위해 먼저 게임을 업그레이드하십시오");
        dicLocalizationKO.Add(NextUpdateBtn, "잠시 후에 업그레이드하겠습니다");
        dicLocalizationKO.Add(Disconnect, "서버 연결 끊어졌습니다. 당신의 인터넷 연결 상태를 확인하고 다시 해 보십시오 ");
        dicLocalizationKO.Add(ConfirmBtn, "확인");

        Dictionary<string, string> dicLocalizationIT = new Dictionary<string, string>();
        langDic.Add("IT", dicLocalizationIT);
        dicLocalizationIT.Add(SysTitle, "Allerta");
        dicLocalizationIT.Add(Setting, "Impostazioni");
        dicLocalizationIT.Add(StartUpdate, "Comincia miglioramento");
        dicLocalizationIT.Add(NotEnough, "Spazio su disco insufficiente");
        dicLocalizationIT.Add(LoadMsg, "Ci sono {0}M nuove risorse, vuoi caricare ora?");
        dicLocalizationIT.Add(Sure, "Comincia miglioramento");
        dicLocalizationIT.Add(VersionMsg, "Prego aggiorna la versione in tempo per ottenere la migliore esperienza");
        dicLocalizationIT.Add(SuggestUpdateMsg, "Nuova versione rilevata, prego aggiorna ora per migliorare la tua esperienza di gioco.");
        dicLocalizationIT.Add(NextUpdateBtn, "Aggiorna più tardi");
        dicLocalizationIT.Add(Disconnect, "Impossibile connettersi al server. Controlla la tua connessione Internet e riprova.");
        dicLocalizationIT.Add(ConfirmBtn, "Conferma");

        Dictionary<string, string> dicLocalizationFR = new Dictionary<string, string>();
        langDic.Add("FR", dicLocalizationFR);
        dicLocalizationFR.Add(SysTitle, "Alerte");
        dicLocalizationFR.Add(Setting, "Paramètres");
        dicLocalizationFR.Add(StartUpdate, "Commencer à Améliorer");
        dicLocalizationFR.Add(NotEnough, "Espace disque insuffisant");
        dicLocalizationFR.Add(LoadMsg, "Il y a {0}M nouvelles ressources, voulez vous télécharger maintenant ?");
        dicLocalizationFR.Add(Sure, "Commencer à Ameliorer");
        dicLocalizationFR.Add(VersionMsg, "Mettez à jour la version pour vivre la meilleure expérience du jeu ");
        dicLocalizationFR.Add(SuggestUpdateMsg, "Nouvelle version disponible, Mettez à jour le jeu pour améliorer votre expérience");
        dicLocalizationFR.Add(NextUpdateBtn, "Améliorer plus tard");
        dicLocalizationFR.Add(Disconnect, "Impossible de se connecter au serveur. Vérifiez votre connection internet et réessayez.");
        dicLocalizationFR.Add(ConfirmBtn, "Confirmer");

        Dictionary<string, string> dicLocalizationTR = new Dictionary<string, string>();
        langDic.Add("TR", dicLocalizationTR);
        dicLocalizationTR.Add(SysTitle, "Alarm");
        dicLocalizationTR.Add(Setting, "Ayarlar");
        dicLocalizationTR.Add(StartUpdate, "Yükseltmeyi başlat");
        dicLocalizationTR.Add(NotEnough, "Yetersi disk alanı");
        dicLocalizationTR.Add(LoadMsg, "{0}M yeni kaynaklar var, şimdi yükseltmek ister misiniz?");
        dicLocalizationTR.Add(Sure, "Yükseltmeyi başlat");
        dicLocalizationTR.Add(VersionMsg, "En iyi deneyimi elde etmek için lütfen oyun sürümünü zamanında yükseltin.");
        dicLocalizationTR.Add(SuggestUpdateMsg, "Yeni sürüm tespit edildi, deneyimizinizi geliştirmek için lütfen şimdi yükseltin.");
        dicLocalizationTR.Add(NextUpdateBtn, "Daha sonra yükselt");
        dicLocalizationTR.Add(Disconnect, "Sürücüyle bağlantı kurulamıyor. İnternet bağlantınızı kontrol edip tekrar deneyiniz.");
        dicLocalizationTR.Add(ConfirmBtn, "Doğrulama");

        //初始化
        msgLab = GetChild("Center/MsgLab").GetComponent<UILabel>();
        // Every lookup below throws KeyNotFoundException if the current language is not one of the
        // ten codes added above.
        UILabel titleLab = GetChild("Center/Title/Label").GetComponent<UILabel>();
        titleLab.text = langDic[LanguageManager.Instance.language][SysTitle];
        UILabel setLab = GetChild("Center/Setting/Label").GetComponent<UILabel>();
        setLab.text = langDic[LanguageManager.Instance.language][Setting];
        UILabel updateLab = GetChild("Center/StartUpdate/Label").GetComponent<UILabel>();
        updateLab.text = langDic[LanguageManager.Instance.language][StartUpdate];
        UILabel sureLab = GetChild("Center/Sure/Label").GetComponent<UILabel>();
        sureLab.text = langDic[LanguageManager.Instance.language][Sure];
        UILabel startLab = GetChild("Center/UpdateApp/Label").GetComponent<UILabel>();
        // The UpdateApp label also takes the StartUpdate text, so both buttons read the same in
        // every language.
        startLab.text = langDic[LanguageManager.Instance.language][StartUpdate];
        UILabel nextLab = GetChild("Center/NextUpdate/Label").GetComponent<UILabel>();
        nextLab.text = langDic[LanguageManager.Instance.language][NextUpdateBtn];
        UILabel conLab = GetChild("Center/Confirm/Label").GetComponent<UILabel>();
        conLab.text = langDic[LanguageManager.Instance.language][ConfirmBtn];

        // Button objects are cached so that RecvMsg can toggle each one's visibility per command.
        settingObj = GetChild("Center/Setting");
        UIEventListener.Get(settingObj).onClick = OnSetting;
        startUpdateObj = GetChild("Center/StartUpdate");
        UIEventListener.Get(startUpdateObj).onClick = OnStartUpdate;
        sureObj = GetChild("Center/Sure");
        UIEventListener.Get(sureObj).onClick = OnSure;
        updateAppObj = GetChild("Center/UpdateApp");
        UIEventListener.Get(updateAppObj).onClick = OnUpdateApp;
        nextUpdateObj = GetChild("Center/NextUpdate");
        UIEventListener.Get(nextUpdateObj).onClick = NextUpdate;
        confirmObj = GetChild("Center/Confirm");
        UIEventListener.Get(confirmObj).onClick = OnConfirm;
    }

    protected override void Enable(params object[] param)
    {
        // Registers for the five commands RecvMsg handles; Dormancy removes the same five, so each
        // Add has a matching Remove.
        Message.instance.Add((int)global::Command.System_HotUpdateInfo, this);
        Message.instance.Add((int)global::Command.System_HotUpdateDiskSpace, this);
        Message.instance.Add((int)global::Command.System_HotUpdateConnect, this);
        Message.instance.Add((int)global::Command.System_SuggestUpdate, this);
        Message.instance.Add((int)global::Command.System_Disconnect, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)global::Command.System_HotUpdateInfo, this);
        Message.instance.Remove((int)global::Command.System_HotUpdateDiskSpace, this);
        Message.instance.Remove((int)global::Command.System_HotUpdateConnect, this);
        Message.instance.Remove((int)global::Command.System_SuggestUpdate, this);
        Message.instance.Remove((int)global::Command.System_Disconnect, this);
    }

    /// <summary>
    /// Each branch sets the visibility of all six buttons, not only the ones it shows, so buttons
    /// from an earlier prompt are hidden. The method uses fields and langDic set in Start. A
    /// command outside the five leaves the view unchanged.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)global::Command.System_HotUpdateInfo)
        {
            // Resource update offer: only the Sure button is visible, and it starts the download.
            confirmObj.SetActive(false);
            settingObj.SetActive(false);
            startUpdateObj.SetActive(false);
            sureObj.SetActive(true);
            updateAppObj.SetActive(false);
            nextUpdateObj.SetActive(false);
            // totalSize is divided by 1024 twice to turn bytes into megabytes, then printed with
            // two decimals; for example, 5,242,880 gives 5.00.
            float size = ResourceManager.instance.totalSize / 1024f / 1024f;
            msgLab.text = string.Format(langDic[LanguageManager.Instance.language][LoadMsg], size.ToString("f2"));
        }
        else if (cmd == (int)global::Command.System_HotUpdateDiskSpace)
        {
            // Low disk space: Setting opens the app settings through ExtendManager, and
            // StartUpdate retries the update.
            confirmObj.SetActive(false);
            settingObj.SetActive(true);
            startUpdateObj.SetActive(true);
            sureObj.SetActive(false);
            updateAppObj.SetActive(false);
            nextUpdateObj.SetActive(false);
            msgLab.text = langDic[LanguageManager.Instance.language][NotEnough];
        }
        else if (cmd == (int)global::Command.System_HotUpdateConnect)
        {
            confirmObj.SetActive(false);
            settingObj.SetActive(false);
            startUpdateObj.SetActive(false);
            sureObj.SetActive(false);
            // Required app update: UpdateApp is the only button, with no way to go on, and it is
            // placed at local x 0.
            updateAppObj.SetActive(true);
            nextUpdateObj.SetActive(false);
            Expand.SetLocalPositionX(updateAppObj.transform, 0);
            msgLab.text = langDic[LanguageManager.Instance.language][VersionMsg];
        }
        else if (cmd == (int)global::Command.System_SuggestUpdate)
        {
            confirmObj.SetActive(false);
            settingObj.SetActive(false);
            startUpdateObj.SetActive(false);
            sureObj.SetActive(false);
            // Suggested update: UpdateApp shares the row with NextUpdate and is moved to x 135
            // instead of 0.
            updateAppObj.SetActive(true);
            nextUpdateObj.SetActive(true);
            Expand.SetLocalPositionX(updateAppObj.transform, 135);
            msgLab.text = langDic[LanguageManager.Instance.language][SuggestUpdateMsg];
        }
        else if (cmd == (int)global::Command.System_Disconnect)
        {
            // Lost connection: only Confirm is visible, and it quits the application.
            settingObj.SetActive(false);
            startUpdateObj.SetActive(false);
            sureObj.SetActive(false);
            updateAppObj.SetActive(false);
            nextUpdateObj.SetActive(false);
            confirmObj.SetActive(true);
            msgLab.text = langDic[LanguageManager.Instance.language][Disconnect];
        }
    }

    // 前往设置
    void OnSetting(GameObject obj)
    {
        // Hands the two strings to ExtendManager.Call; this popup is not hidden, so it is still
        // showing on return.
        ExtendManager.instance.Call("OpenSetting", "ManageApplications");
    }

    // 马上更新
    void OnStartUpdate(GameObject obj)
    {
        // Does the same as OnSure: hides this popup, then asks ResourceManager to start the update
        // with true.
        UIManager.Instance.HideView("SystemTipsView");
        ResourceManager.instance.StartUpdate(true);
    }

    //开始更新
    void OnSure(GameObject obj)
    {
        UIManager.Instance.HideView("SystemTipsView");
        ResourceManager.instance.StartUpdate(true);
    }

    // 点击确认，退出游戏
    void OnConfirm(GameObject obj)
    {
        // Application.Quit only ends a built player; in the Unity editor it has no effect.
        Application.Quit();
    }

    // 前往下載SLG APP
    void OnUpdateApp(GameObject obj)
    {
        UIManager.Instance.HideView("SystemTipsView");
        // Hides the popup, hands the download address to the market call
        // ExtendManager.ANDROID_FUNC_GOTOMARKET, then quits the application right away.
        string url = GetDownLoadUrl();
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_GOTOMARKET, url);
        Application.Quit();
    }

    // 稍后更新
    void NextUpdate(GameObject obj)
    {
        UIManager.Instance.HideView("SystemTipsView");
        // Dismisses the suggestion and goes back to ResourceManager's hot-update check without
        // updating the app.
        ResourceManager.instance.CheckHotUpdate();
    }

    // 获取下载地址
    private string GetDownLoadUrl()
    {
        // The initial value is replaced at once; the result is whatever GetSlgInfo returns for the
        // AndroidDownload key.
        string page = string.Empty;
        page = ResourceManager.instance.GetSlgInfo("AndroidDownload");
        return page;
    }
}
