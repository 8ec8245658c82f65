/*
 * Collects one line of text and sends it to the server as the alliance's new name, short name or
 * external declaration. ShowView picks the kind, and both the title and the send in OnClickOk read
 * it from the shared modifyType field. Enable reuses the last kind, so opening the view with no
 * ShowView call afterwards keeps whatever kind was shown before, starting with the declaration. A
 * successful send or the close button hides the view.
 */
using UnityEngine;

/// <summary>
/// Text entry for the alliance's name, short name or declaration. The opener shows it and then
/// sends "Modify_Name" with the kind of text to change.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(ModifyDeclarationViewCommand))]
public class ModifyDeclarationView : View
{
    private UILabel mLabTitle;
    private UIInput mInput;
    /// <summary>
    /// Starts at ModifyDeclaration, so a first opening with no ShowView call is titled and sent as
    /// a declaration.
    /// </summary>
    private GameConstans.eModifySettingViewType modifyType = GameConstans.eModifySettingViewType.ModifyDeclaration;

    protected override void Start()
    {
        mLabTitle = GetChild("Center/Lbl_Title").GetComponent<UILabel>();
        mInput = GetChild("Center/Input").GetComponent<UIInput>();
        UIEventListener.Get(GetChild("Center/Btn_Ok")).onClick = OnClickOk;
        GetChild("Center/Btn_Ok/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        mInput.value = string.Empty;
        ShowView(modifyType);
    }

    public void ShowView(GameConstans.eModifySettingViewType type)
    {
        modifyType = type;
        // Cleared again so that text typed for one kind is never sent as another.
        mInput.value = string.Empty;
        switch (type)
        {
            case GameConstans.eModifySettingViewType.ModifyTitle:
                mLabTitle.text = LanguageManager.Instance.GetLanguage("MODIFY_TITLE");
                break;
            case GameConstans.eModifySettingViewType.ModifyShortName:
                mLabTitle.text = LanguageManager.Instance.GetLanguage("MODIFY_SHORT_NAME");
                break;
            default:
                mLabTitle.text = LanguageManager.Instance.GetLanguage("ModifyExternalDeclar");
                break;
        }
    }

    /// <summary>
    /// Blank text is not sent.
    /// </summary>
    private void OnClickOk(GameObject go)
    {
        string text = mInput.value;
        // Text of only spaces, such as "   ", fails the Trim().Length test and is dropped.
        // Otherwise the untrimmed text is sent, so leading and trailing spaces reach the server.
        if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
        {
            return;
        }
        switch (modifyType)
        {
            case GameConstans.eModifySettingViewType.ModifyTitle:
                Client.Instance.ClientSender.AllianceModifyName(text);
                break;
            case GameConstans.eModifySettingViewType.ModifyShortName:
                Client.Instance.ClientSender.AllianceModifyShortName(text);
                break;
            default:
                Client.Instance.ClientSender.AllianceModifyExternalDeclaration(text);
                break;
        }
        UIManager.Instance.HideView("ModifyDeclarationView");
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("ModifyDeclarationView");
    }
}
