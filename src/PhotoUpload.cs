/*
 * Encodes a texture as PNG and posts it, with an openid built from the player uid and the current
 * SysTime, to the release or debug upload URL held in LanguageManager; on success it shows a
 * message and passes that time value to SendUploadIcon.
 */
using UnityEngine;
using System.Collections;

public class PhotoUpload : MonoBehaviour
{
	public void uploadPNG (Texture2D tex)
	{
		StartCoroutine (upload(tex));
	}
	
	public IEnumerator upload (Texture2D tex)
	{
		byte[] bytes = tex.EncodeToPNG ();
		
		WWWForm form = new WWWForm ();
		form.AddBinaryData ("file", bytes, "icon.png", "image/png");
		//此处为用户id和新用户id 最多15个字符
        int iconId = DatabaseManager.SysTime;
		form.AddField ("openid", DatabaseManager.PlayerDatabase.Player.uid + "_"+iconId);
		
		form.AddField ("unique", 1);
		form.AddField ("module", "slg");

	    string uploadUrl;
	    if (GameMain.instance.isRelease)
	    {
            uploadUrl =  LanguageManager.Instance.GetParameter("UploadURL_Release");
	    }
	    else
	    {
            uploadUrl = LanguageManager.Instance.GetParameter("UploadURL_Debug");
	    }

		WWW w = new WWW (uploadUrl, form);
		yield return w;
		// On error only the error text is shown and no icon id is sent.
		if (w.error != null) 
		{			
			UIManager.AlertView (w.error, 260);
		}			
		else 
		{
			UIManager.AlertView (LanguageManager.Instance.GetLanguage ("UPLOAD_PHOTO_SUC"), 260);
            Debuger.Log(w.text);
            //发送修改头像协议
            Client.Instance.ClientSender.SendUploadIcon(iconId);
        }
	}
}
