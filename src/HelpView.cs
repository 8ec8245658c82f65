/*
 * Shows help text in a dialog whose content arrives only through message 8042, with the message in
 * data[0] and the title in data[1]. The listener exists only between Enable and Dormancy, so a
 * message sent while the view is hidden is not shown. Clicking the mask hides the view.
 */
using System.Collections.Generic;
using UnityEngine;
[UIAttribute (Layer = UILayer.TipAndWraning)]
public class HelpView : View, IMessage {
    private UILabel Lbl_Title;
    private string titleIcon = "■";
    private UILabel Lbl_Msg;

    protected override void Start () {
        UIEventListener.Get (GetChild ("Center/Mask").gameObject).onClick = ClickBack;
        Lbl_Title = GetChild ("Center/TitleBg/Lbl_Title").GetComponent <UILabel> ();
        Lbl_Msg = GetChild ("Center/Scroll View/Lbl_Msg").GetComponent <UILabel> ();
    }

    protected override void Enable (params object[] data) {
        Message.instance.Add (8042, this);
    }

    protected override void Dormancy () {
        Message.instance.Remove (8042, this);
    }

    /// <summary>
    /// The title is the localized HELP text unless a different non-empty title is given. Each
    /// "&lt;br&gt;" starts a new paragraph after a blank line, and every paragraph begins with
    /// titleIcon. For example, "A&lt;br&gt;B" becomes titleIcon A, a blank line, then titleIcon B.
    /// </summary>
    private void SetView (string msg, string title) {
        Lbl_Title.text = LanguageManager.Instance.GetLanguage ("HELP");;
        if (title != string.Empty) {
            Lbl_Title.text = title;
        }
        if (msg.Contains ("<br>")) {
            string str = titleIcon + msg.Replace ("<br>", "\n\n" + titleIcon);
            Lbl_Msg.text = str;
        } else {
            Lbl_Msg.text = titleIcon + msg;
        }
    }

    public void RecvMsg (int cmd, params object[] data) {
        switch (cmd) {
            case 8042:
                SetView ((string) data[0], (string) data[1]);
                break;
        }
    }

    private void ClickBack (GameObject go) {
        UIManager.Instance.HideView ("HelpView");
    }
}
