/*
 * Holds the identity used to log in, built lazily from PlayerPrefs as a singleton. The constructor
 * loads the stored open ids and makes sure a device id exists, reusing PlayerDatabase's or making
 * a new GUID, and saves it. It then picks openId and type by priority: account, Facebook, Google,
 * Apple, then device id. SetBindAccount and CancelBindAccount change only PlayerPrefs, so the live
 * instance sees them only after Reset lets the next Instance access rebuild it.
 */
using System;
using UnityEngine;

/** 登陆的账号类型 */
public class LoginAccount {
    /** 0 = 账号， 1 = 设备号，游客*/
    public int type;
    /// <summary>
    /// Set by the constructor: 2 for Facebook, 3 for Google and 4 for Apple besides the two listed;
    /// SetTestAccount forces 0.
    /// </summary>
    public string openId;
    public string deviceId;
    public string facebookOpenId;
    public string accountOpenId;
    public string googleOpenId;
    public string appleOpenId;

    #region PlayerPrefsKey
    public static string PrefAccountType = "AccountType";
    public static string PrefDeviceId = "DeviceId";
    public static string PrefFacebookOpenId = "FacebookOpenId";
    public static string PrefAccountOpenId = "AccountOpenId";
    public static string PrefGoogleOpenId = "GoogleOpenId";
    public static string PrefAppleOpenId = "AppleOpenId";
    #endregion

    private LoginAccount() {
        // The stored type is only logged; type is worked out below from which open ids are
        // present.
        int accountType = PlayerPrefs.GetInt(PrefAccountType, -1);
        Debuger.Log("accountType get:" + accountType);
        facebookOpenId = PlayerPrefs.GetString(PrefFacebookOpenId, string.Empty);
        accountOpenId = PlayerPrefs.GetString(PrefAccountOpenId, string.Empty);
        googleOpenId = PlayerPrefs.GetString(PrefGoogleOpenId, string.Empty);
        appleOpenId = PlayerPrefs.GetString(PrefAppleOpenId, string.Empty);
        deviceId = PlayerPrefs.GetString(PrefDeviceId, string.Empty);

        // A missing device id is filled and then saved under PrefDeviceId, so later launches read
        // the same one.
        if (string.IsNullOrEmpty(deviceId)) {
            if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.deviceId)) {
                deviceId = DatabaseManager.PlayerDatabase.deviceId;
                Debuger.Log("New persist deviceId:" + deviceId);
            } else {
                deviceId = Guid.NewGuid().ToString();
                Debuger.Log("New cache deviceId:" + deviceId);
            }
            SetBindAccount(eLoginType.Visitors, deviceId);
        }

        // The first non-empty id wins, e.g. stored Google and Apple ids give the Google id with
        // type 3.
        if (!string.IsNullOrEmpty(accountOpenId)) {
            openId = accountOpenId;
            type = 0;
        } else if (!string.IsNullOrEmpty(facebookOpenId)) {
            openId = facebookOpenId;
            type = 2;
        } else if (!string.IsNullOrEmpty(googleOpenId)) {
            openId = googleOpenId;
            type = 3;
        } else if (!string.IsNullOrEmpty(appleOpenId)) {
            openId = appleOpenId;
            type = 4;
        } else {
            openId = deviceId;
            type = 1;
        }
        Debuger.Log("LoginAccount:" + type + "," + openId);
    }

    private static LoginAccount _Instance = null;

    public static LoginAccount Instance {
        get {
            if (_Instance == null) {
                _Instance = new LoginAccount();
            }
            return _Instance;
        }
    }


    public static void Reset() {
        // Only drops the cached instance; stored PlayerPrefs values are kept.
        _Instance = null;
    }

    public static void SwitchToVisitorLogin() {
        Debuger.Log("SwitchToVisitorLogin");
        ClearAllAccount();
        Reset();
    }

    public static void SetTestAccount(string opendID) {
        // Changes only the live instance and is not saved, so Reset discards it.
        Instance.openId = opendID;
        Instance.type = 0;
    }

    public static void SetBindAccount(eLoginType accountType, string bindOpenId) {
        Debuger.Log("SetBindAccount==="+ accountType.ToString() + "  "+ bindOpenId);
        if (accountType == eLoginType.Facebook) {
            PlayerPrefs.SetString(PrefFacebookOpenId, bindOpenId);
        } else if (accountType == eLoginType.Google) {
            PlayerPrefs.SetString(PrefGoogleOpenId, bindOpenId);
        } else if (accountType == eLoginType.Apple) {
            PlayerPrefs.SetString(PrefAppleOpenId, bindOpenId);
        } else if (accountType == eLoginType.Visitors) {
            PlayerPrefs.SetString(PrefDeviceId, bindOpenId);
        }
    }

    /** 取消绑定，只是本地数据 */
    public static void CancelBindAccount(eLoginType accountType) {
        Debuger.Log("CancelBindAccount==="+ accountType.ToString());
            
        if (accountType == eLoginType.Facebook) {
            PlayerPrefs.HasKey(PrefFacebookOpenId);PlayerPrefs.DeleteKey(PrefFacebookOpenId);
        } else if (accountType == eLoginType.Google) {
            PlayerPrefs.HasKey(PrefGoogleOpenId);PlayerPrefs.DeleteKey(PrefGoogleOpenId);
        } else if (accountType == eLoginType.Apple) {
            PlayerPrefs.HasKey(PrefAppleOpenId);PlayerPrefs.DeleteKey(PrefAppleOpenId);
        } 
    }

    /** 退出登录时清空全部存储数据 */
    public static void ClearAllAccount() {
        // The device id and account open id are not removed, so after Reset the login falls back
        // to them.
        CancelBindAccount(eLoginType.Facebook);
        CancelBindAccount(eLoginType.Google);
        CancelBindAccount(eLoginType.Apple);
    }
}
