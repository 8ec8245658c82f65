/*
 * Shows one line of an opening dialogue: Enable takes a language key, a side flag (1 means left)
 * and a role id, then SetInfo loads the localized text and the role texture and mirrors both
 * horizontally. Clicking the mask hides the view and sends MSG_DIALOG_ADD_TARGET_GUIDE. For an
 * unknown role id, GetRole returns an empty resource name.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class StartAnimView : View
{
    private Transform msgBg;
    private UILabel msgLab;
    private UITexture uiTexture;

    protected override void Start()
    {
        msgBg = FindChild("Bottom/MsgBg");
        msgLab = FindChild("Bottom/MsgBg/MsgLab").GetComponent<UILabel>();
        uiTexture = FindChild("Bottom/Role").GetComponent<UITexture>();

        UIEventListener.Get(GetChild("Bottom/Mask")).onClick = ClickDialog;
    }

    protected override void Enable(params object[] data)
    {
        // Payload order is language key, side flag as a boxed int, then role id; a different boxed
        // type throws on unboxing.
        string msg = data[0].ToString();
        bool isLeft = (int)data[1] == 1;
        int role = (int)data[2];

        SetInfo(msg, isLeft, role);
    }

    private void SetInfo(string msg, bool isLeft, int role)
    {
        msgLab.text = LanguageManager.Instance.GetLanguage(msg);

        uiTexture.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexRole", GetRole(role));
        // Sizes the widget to the loaded texture before the x offsets are applied.
        uiTexture.MakePixelPerfect();

        Expand.SetLocalPositionX(uiTexture.transform, isLeft ? -343 : -134);
        Expand.SetLocalPositionX(msgBg, isLeft ? 70 : -66);
    }

    private void ClickDialog(GameObject obj)
    {
        UIManager.Instance.HideView("StartAnimView");
        Message.instance.Send((int)MessageID.MSG_DIALOG_ADD_TARGET_GUIDE);
    }

    private string GetRole(int id)
    {
        if (id == 1)
            return "yindaosoldier";
        if (id == 2)
            return "yindaoking";
        if (id == 3)
            return "yindaogirl";
        return string.Empty;
    }
}
