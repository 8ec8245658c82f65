/*
 * Captures the full screen as a JPG, saves it under the persistent data path, uploads it and opens
 * a share dialog with the returned picture address. Awake exposes the component through the static
 * Instance, and ScreenShot starts the CaptureByRect coroutine. The coroutine waits for the frame
 * to finish, reads the pixels and posts them in a form with the player's uid; on success it builds
 * the feed dialog URL passed to ExtendManager.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Facebook.Unity;
using MiniJSON;

public class ScreenshotManager : MonoBehaviour
{
    public static ScreenshotManager Instance;

    private string mPath;

    void Awake()
    {
        Instance = this;
    }
    //截图

    public void ScreenShot()
    {
        mPath = Application.persistentDataPath + "\\screenShot.jpg";
        // The rect covers the whole screen, so the texture matches the screen size.
        StartCoroutine(CaptureByRect(new Rect(0, 0, Screen.width, Screen.height), mPath));
    }
    
    IEnumerator CaptureByRect(Rect mRect, string mFileName)
    {
        //We should only read the screen buffer after rendering is complete
        yield return new WaitForEndOfFrame();

        //Create a texture the size of the screen, RGB24 format
        Texture2D mTexture = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGB24, false);
        //Read screen contents into the texture
        mTexture.ReadPixels(mRect, 0, 0);
        mTexture.Apply();
        //Encode texture into JPGs
        byte[] bytes = mTexture.EncodeToJPG();

        //Write JPG to file  
        File.WriteAllBytes(mFileName, bytes);

        WWWForm form = new WWWForm();
        form.AddBinaryData("file", bytes, "screenShot.jpg", "image/jpg");
        form.AddField("openid", DatabaseManager.PlayerDatabase.Player.uid.ToString());
        form.AddField("unique", 0);
        form.AddField("share", 0);
        // The upload address is a parameter read from LanguageManager, chosen by the release flag.
        string uploadUrl = "";
        if (GameMain.instance.isRelease)
        {
            uploadUrl = LanguageManager.Instance.GetParameter("UploadURL_Release");
        }
        else
        {
            uploadUrl = LanguageManager.Instance.GetParameter("UploadURL_Debug");
        }
        WWW w = new WWW(uploadUrl, form);
        yield return w;
        // On error the message is shown in an alert and logged, and no share dialog is opened.
        if (w.error != null)
        {
            UIManager.AlertView(w.error, 260);
            Debuger.LogError(w.error);
        }
        else
        {
            Dictionary<string, object> dict = Json.Deserialize(w.text) as Dictionary<string, object>;
            string pictureUrl = null;

            // An empty or unparsable reply leaves pictureUrl null; the dialog is still opened,
            // with empty link and picture values.
            if (dict == null || dict.Count <= 0)
            {
                Debuger.LogError("error");
            }
            else
            {
                pictureUrl = dict["data"].ToString();
            }

            if (pictureUrl == null)
            {
                Debuger.LogError("pictureUrl is null! please check the pictureUrl.....");
            }

            var url1 = "https://m.facebook.com/dialog/feed?";
            var url2 = "https://m.facebook.com";
            var appId = Facebook.Unity.FacebookSettings.AppId;
            var title = string.Format(LanguageManager.Instance.GetLanguage("share01"), DatabaseManager.PlayerDatabase.Player.nickName);
            var capiton = LanguageManager.Instance.GetLanguage("share02");
            var description = LanguageManager.Instance.GetLanguage("share03");
            // Each value is URL-escaped, and null values become empty strings first, because
            // EscapeDataString throws on null.
            var url = url1 + "app_id=" + appId + "&link=" + System.Uri.EscapeDataString(pictureUrl ?? "") + "&picture=" + System.Uri.EscapeDataString(pictureUrl ?? "") + "&name=" + System.Uri.EscapeDataString(title ?? "") + "&caption=" + System.Uri.EscapeDataString(capiton ?? "") + "&description=" + System.Uri.EscapeDataString(description ?? "") + "&redirect_uri=" + System.Uri.EscapeDataString(url2) + "&display=popup";
            Debuger.Log(url);
            ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_LIKE, url);
        }
    }
}
