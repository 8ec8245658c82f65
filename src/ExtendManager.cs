/*
 * Bridges to the Android activity of the Unity player through AndroidJavaObject, calling its Java
 * methods by name and keeping the strings that the string-argument methods receive. Awake stores
 * the singleton and the current activity, Call forwards requests to it, and Clear disposes both
 * Java handles. The fields hold device, network, locale, advertising and account values for other
 * code to read.
 */
using System;
using UnityEngine;

public class ExtendManager : MonoBehaviour
{
    public static ExtendManager instance;
    public const string ANDROID_DeviceId = "GetUUID";
    public const string ANDROID_SystemSoftware = "GetSystemSoftware";
    public const string ANDROID_SystemHardware = "GetSystemHardware";
    public const string ANDROID_TelecomOper = "GetTelecomOper";
    public const string ANDROID_Network = "GetNetwork";
    public const string ANDROID_Density = "GetDensity";
    public const string ANDROID_Mac = "GetMac";
    public string googleID;
    public int advertiser_tracking_enabled;
    public int application_tracking_enabled;
    public string systemSoftware = string.Empty; 
    public string systemHardware = string.Empty;
    public string telecomOper = string.Empty;
    public string network = string.Empty;
    public string density = string.Empty;
    public string mac = string.Empty;
    public string uuid = string.Empty;
    public string appsflyerid = string.Empty;
    public string advertiser_id = string.Empty;
    public string country = string.Empty;
    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    public static string ANDROID_FUNC_LIKE = "GotoLike";
    public static string ANDROID_FUNC_GOTOMARKET = "OpenUrl";
    public static string ANDROID_FUNC_GETLOCALE_COUNTY = "getLocale";
    public static string ANDROID_FUNC_SHOW_NOTIFICATION = "ShowNotification";
    public static string ANDROID_FUNC_CLEAR_NOTIFICATION = "ClearNotifiction";
    public static string ANDROID_FUNC_REGISTRAR_GCM = "RegistrarGCM";
    public static string ANDROID_FUNC_INIT_THIRDPART_SDK = "InitThirdPartSDK";
    public static string ANDROID_GOOGLE_LOGIN = "GoogleSignIn";
    public static string ANDROID_GOOGLE_LOGOUT = "GoogleSignOut";

    public static string ANDROID_FUNC_SELECTE_PHOTO = "TakePhoto";
    public static string SELECTE_PHOTO = "savePhoto";  
    public static string TAKE_PHOTO = "takePhoto";

    void Awake()
    {
        instance = this;
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    /// <summary>
    /// Must run after Awake and before Clear, since jo is used without a check; arguments reach the
    /// Java method in order.
    /// </summary>
    public void Call(string methodName, params object[] args)
    {
        Debuger.Log("call android " + methodName);
        jo.Call(methodName, args);
    }

    /// <summary>
    /// Returns the Java method's result converted to T, such as a string for the locale.
    /// </summary>
    public T Call<T>(string methodName, params object[] args)
    {
        Debuger.Log("Call<T> android " + methodName);
        T value = jo.Call<T>(methodName, args);
        return value;
    }


    public void Clear()
    {
        // Both handles are disposed and nulled, so a second Clear does nothing.
        if (jo != null)
        {
            jo.Dispose();
            jo = null;
        }

        if (jc != null)
        {
            jc.Dispose();
            jc = null;
        }
    }

    // ios获取设备号
    public string GetGuidFromKeyChain()
    {
        // Each call makes a fresh GUID as 32 hex digits without hyphens; nothing is stored.
        string str = System.Guid.NewGuid().ToString("N");

        Debuger.Log("New cache deviceId:" + str);
        return str;
    }

    //获得键盘高度
    private void GetKeyboardHeight(string data)
    {
        int height;
        if (int.TryParse(data, out height))
        {
            // The native pixel height is scaled to the game's design height and rounded up: 540 on
            // a 1080-pixel screen with deviceHeight 640 gives 320. Non-numeric data is ignored.
            height = Mathf.CeilToInt(height / (float)Screen.height * GameMain.deviceHeight);
            DatabaseManager.ChatDatabase.keyboardHeight = height;
            Debuger.Log("keyboardHeight=" + height);
        }
    }

    private void GetDeviceId(string data)
    {
        // The id is kept both in the player database and in uuid.
        DatabaseManager.PlayerDatabase.deviceId = data;
        uuid = data;
        Debuger.Log("deviceId=" + data);
    }

    public void GetSystemSoftware(string data)
    {
        systemSoftware = data;
        Debuger.Log("systemSoftware=" + data);
    }

    public void OpenURLIos(string url)
    {
    }

    public void GetSystemHardware(string data)
    {
        systemHardware = data;
        Debuger.Log("systemHardware=" + data);
    }


    public void GetTelecomOper(string data)
    {
        telecomOper = data;
        Debuger.Log("telecomOper=" + data);
    }

    public void GetNetwork(string data)
    {
        network = data;
        Debuger.Log("network=" + data);
    }

    public void GetDensity(string data)
    {
        density = data;
        Debuger.Log("density=" + data);
    }

    public void GetMac(string data)
    {
        mac = data;
        Debuger.Log("mac=" + data);
    }
    
    public void GetEventInfo()
    {
        // The first two calls only start the Java side; the country comes back directly from
        // getLocale.
        Call("GetAdvertisingIdAndTracking");
        Call("GetAppFlyerUID");
        country = Call<string>(ANDROID_FUNC_GETLOCALE_COUNTY);
    }

    public void GetAdTrackingEnabled(string data)
    {
        int tracking = -1;
        // int.TryParse writes 0 on failure, so unparsable data stores 0, not the starting -1.
        int.TryParse(data, out tracking);
        application_tracking_enabled = tracking;
        Debuger.Log("application_tracking_enabled == " + application_tracking_enabled);
    }

    public void GetAdvertisingId(string data)
    {
        advertiser_id = data;
        Debuger.Log("advertiser_id== " + advertiser_id);
    }

    public void GetAppFlyerUID(string data)
    {
        appsflyerid = data;
        Debuger.Log("appsflyerid== " + appsflyerid);
    }

    public void GoogleLogout()
    {
        // Without a successful Google Play setup, an alert shows the localized failure text
        // instead of calling Java.
        if (PlatformSDKManager.isGooglePlaySetupSuccess)
            Call(ANDROID_GOOGLE_LOGOUT);
        else
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED"), 260);
    }
    
    public void GoogleLogin()
    {
        if (PlatformSDKManager.isGooglePlaySetupSuccess)
            Call(ANDROID_GOOGLE_LOGIN);
        else
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GOOGLE_PLAY_INIT_FAILED"), 260);
    }

    public void SetGoogleID(string id)
    {
        googleID = id;
    }

    public static void IosOpenUrl(string url)
    {
        Debuger.Log("IosOpenUrl:" + url);
    }

    public static void IosSelectPhoto()
    {
        Debuger.Log("openPhoto");

    }

    /// <summary>
    /// 获取ios设备的语言包类型
    /// </summary>
    /// <returns></returns>
    public static string GetIOSLang()
    {
        string str = string.Empty;
        // zh-Hans-CN maps to CN, traditional Chinese codes for CN, TW, HK and MO map to TW, an
        // empty code returns EN, and any other code keeps its last two characters.
        if (str == "zh-Hans-CN")
            str = "CN";
        else if (str == "zh-Hant-CN" || str == "zh-Hant-TW" || str == "zh-Hant-HK" || str == "zh-Hant-MO")
            str = "TW";
        else if (string.IsNullOrEmpty(str))
            return "EN";
        else
            str = str.Substring(str.Length - 2, 2);

        return str;
    }

}
