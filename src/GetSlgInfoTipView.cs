using System;
using UnityEngine;

/// <summary>
/// The tip shown when the login server's address could not be fetched (ConnectServerLogic.GetIp):
/// its button hides the tip and runs the retry action it was opened with.
/// </summary>
[UIAttribute(Layer = UILayer.TipAndWraning)]
public class GetSlgInfoTipView : View
{
    private Action retry;

    protected override void Start()
    {
        GetChild("Center/TitleBg/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Tip");
        GetChild("Center/MsgLab").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("GetSlgInfoFailed");
        GetChild("Center/Btn_Retry/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Reconnect");
        UIEventListener.Get(GetChild("Center/Btn_Retry")).onClick = OnClickRetry;
    }

    protected override void Enable(params object[] data)
    {
        retry = data.Length > 0 ? data[0] as Action : null;
    }

    private void OnClickRetry(GameObject go)
    {
        UIManager.Instance.HideView("GetSlgInfoTipView");
        if (retry != null)
        {
            retry();
        }
    }
}
