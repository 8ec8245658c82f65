/*
 * Shows a loading screen whose progress slider and label are refreshed by a repeating timer while
 * the view is enabled. Start builds a language table, keyed by language code, that holds the two
 * message templates for each language, and it caches the widgets. Enable subscribes to the
 * version-update message, starts the login music and starts the timer. Each tick reads load
 * progress and writes the slider and either the plain loading text or a megabyte download count.
 * Dormancy removes the timer and resets timeId to -1 so the next Enable can start a new one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 加载界面
/// </summary>

[UIAttribute(Layer = UILayer.Default)]
public class LoadingView : View, IMessage
{
    private const string LoadingMsg = "LoadingMsg";
    private const string LoadingUpdateMsg = "LoadingUpdateMsg";

    private UISlider progress;
    private UILabel progressLab;
    private Dictionary<string, Dictionary<string, string>> langDic;
    /// <summary>
    /// -1 means no timer is running; LoadCallback only adds a timer in that state, so repeated
    /// enables do not stack timers.
    /// </summary>
    private int timeId = -1;
    private int clickNum = 0;
    private Transform Eft;
    private ParticleEntity Effect_UI_Longing_new_001;
    private int animCode = 0;
    private UILabel versionLabel;
    private GameObject Btn_OpenLog;
    private UITexture logo;
    protected override void Start()
    {
        // The codes used as keys here must match LanguageManager.Instance.language, because SetMsg
        // indexes this table directly with it.
        langDic = new Dictionary<string, Dictionary<string, string>>();
        Dictionary<string, string> langdic1 = new Dictionary<string, string>();
        langDic.Add("CN", langdic1);
        langdic1.Add(LoadingMsg, "别闹～加载是个正经事！");
        langdic1.Add(LoadingUpdateMsg, "资源更新中({0}M / {1}M),请稍后...");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("TW", langdic1);
        langdic1.Add(LoadingMsg, "別鬧～加載是個正經事!");
        langdic1.Add(LoadingUpdateMsg, "資源更新中({0}M / {1}M),請稍後...");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("EN", langdic1);
        langdic1.Add(LoadingMsg, "Now Loading...");
        langdic1.Add(LoadingUpdateMsg, "Resource update ({0} M / {1} M), please wait ...");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("DE", langdic1);
        langdic1.Add(LoadingMsg, "Lädt...");
        langdic1.Add(LoadingUpdateMsg, "Die Ressourcen befinden sich im Update ({0}M/{1}M), bitte warten.");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("RU", langdic1);
        langdic1.Add(LoadingMsg, "Не шуми! Загружается важное дело!");
        langdic1.Add(LoadingUpdateMsg, "Подождите, идет обновление ресурсов ({0}M/{1}M).");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("ES", langdic1);
        langdic1.Add(LoadingMsg, "Cargando...");
        langdic1.Add(LoadingUpdateMsg, "Los Recursos se están actualizando ({0}M/{1}M), por favor espere.");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("KO", langdic1);
        langdic1.Add(LoadingMsg, "로딩 중...");
        langdic1.Add(LoadingUpdateMsg, "자원 업데이트중 ({0}M/{1}M), 잠시만 기다려 주세요.");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("IT", langdic1);
        langdic1.Add(LoadingMsg, "Caricamento...");
        langdic1.Add(LoadingUpdateMsg, "Aggiornamento risorse in corso ({0}M/{1}M), prego attendere.");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("FR", langdic1);
        langdic1.Add(LoadingMsg, "En chargement...");
        langdic1.Add(LoadingUpdateMsg, "Ressources en train d'être améliorées ({0}M/{1}M), veuillez patienter.");
        langdic1 = new Dictionary<string, string>();
        langDic.Add("TR", langdic1);
        langdic1.Add(LoadingMsg, "Şimdi yükleniyor…");
        langdic1.Add(LoadingUpdateMsg, "Kaynak güncellemesi ({0} M / {1} M), lütfen bekleyiniz ..");

        logo = this.GetChild("Logo").GetComponent<UITexture>();
        // animCode is kept so Dormancy can remove the tween callback registered for the logo.
        animCode = TweenLogic.Instance.AddAnim(logo.gameObject);
        progress = this.GetChild("Bottom/ProgressPanel/Progress").GetComponent<UISlider>();
        progressLab = this.GetChild("Bottom/ProgressPanel/Progress/ProgressLab").GetComponent<UILabel>();
        Eft = this.GetChild("Bottom/TopAni/FlamePanel/Eft").transform;
        versionLabel = this.GetChild("Bottom/ProgressPanel/Label").GetComponent<UILabel>();
    }
    		
    protected override void Enable(params object[] data)
    {
        // Registers for MSG_VER_UPDATE so that RecvMsg can refresh the version label if the
        // resource version changes while this screen is showing.
        Message.instance.Add((int)MessageID.MSG_VER_UPDATE, this);
        SoundManager.instance.PlayMusic("M_Login");
        versionLabel.text = "version: " + GameMain.instance.resVersion;
        LoadCallback(0f);
	}
	public void RecvMsg(int cmd, params object[] data)
	{
		if (cmd == (int)MessageID.MSG_VER_UPDATE) {
			versionLabel.text = "version: " + GameMain.instance.resVersion;
		}
	}

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        progress.value = 0;
        TweenLogic.Instance.RemoveAnimCallback(this.animCode);
    }

    private void LoadCallback(float value = 0.0f)
    {
        if (timeId == -1)
        {
            // Fires every 0.1 seconds with int.MaxValue repeats, so it keeps running until
            // Dormancy removes it.
            timeId = TimerManager.instance.Add(TimerCallBack, 0.1f, int.MaxValue, true);
        }
    }

    void TimerCallBack(int value)
    {
        // GetProgress is scaled by 0.01 to fit the slider's 0–1 range; for example, 45 becomes
        // 0.45.
        float num = LoadManager.instance.GetProgress() * 0.01f;
        // A zero reading leaves the slider where it is, but the label below is still updated.
        if (num > 0)
        {
            progress.value = num;
        }
        SetMsg(num);
    }

    private void SetMsg(float num)
    {
        if (ResourceManager.instance.isUpdate)
        {
            // totalSize is divided by 1024 twice to get megabytes, and the loaded amount is
            // estimated from overall progress. For example, 52428800 gives 50, and at num 0.45 the
            // label reads 22.50M / 50.00M.
            float size = ResourceManager.instance.totalSize / 1024f / 1024f;
            float load_size = size * num;
            progressLab.text = string.Format(langDic[LanguageManager.Instance.language][LoadingUpdateMsg], load_size.ToString("f2"), size.ToString("f2"));
        }
        else
        {
            progressLab.text = langDic[LanguageManager.Instance.language][LoadingMsg];
        }
    }

    private void OnClickLogo(GameObject obj)
    {
    }
}
