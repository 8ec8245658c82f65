using UnityEngine;

/// <summary>
/// Shown when the signed-in platform account is already bound to another game: it names that game
/// and offers to switch to it. FindBindAccountViewCommand passes the found account's id, name,
/// level and server, and the platform's bind type.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(FindBindAccountViewCommand))]
public class FindBindAccountView : View
{
    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabServer;
    private string userId = string.Empty;
    private int bindType;

    protected override void Start()
    {
        GetChild("Center/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("FindBindAccount");
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Center/Lbl_Level").GetComponent<UILabel>();
        mLabServer = GetChild("Center/Lbl_Server").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Switch")).onClick = OnClickSwitch;
        UIEventListener.Get(GetChild("Center/Btn_Cancel")).onClick = OnClickCancel;
    }

    public void SetInfo(string userId, string name, string level, string server, int bindType)
    {
        this.userId = userId;
        this.bindType = bindType;
        mLabName.text = name;
        mLabLevel.text = LanguageManager.Instance.GetLanguage("LEVEL") + level;
        mLabServer.text = server;
    }

    private void OnClickSwitch(GameObject go)
    {
        if (!string.IsNullOrEmpty(userId))
        {
            Client.Instance.ClientSender.RequsetAccountSwitch(userId, bindType);
        }
        UIManager.Instance.HideView("FindBindAccountView");
    }

    private void OnClickCancel(GameObject go)
    {
        UIManager.Instance.HideView("FindBindAccountView");
    }
}
