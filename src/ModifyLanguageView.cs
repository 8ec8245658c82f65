using UnityEngine;

/// <summary>
/// Shows the alliance's language and lets an officer pick another from the language list. The
/// opener sends "SET_ALLIANCE_LANGUAGE" with the current language's name.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(ModifyLanguageViewCommand))]
public class ModifyLanguageView : View
{
    private UILabel mLabLanguage;

    protected override void Start()
    {
        GetChild("Center/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ChoiceLanguage");
        mLabLanguage = GetChild("Center/Lbl_Language").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Change")).onClick = OnClickChange;
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        if (string.IsNullOrEmpty(mLabLanguage.text))
        {
            mLabLanguage.text = LanguageManager.Instance.GetLanguage("AllLanguage");
        }
    }

    public void setLanguage(string language)
    {
        mLabLanguage.text = string.IsNullOrEmpty(language) ? LanguageManager.Instance.GetLanguage("AllLanguage") : language;
    }

    /// <summary>
    /// The language list sends the change itself while the alliance view is open: the manage screen
    /// gives way to it.
    /// </summary>
    private void OnClickChange(GameObject go)
    {
        UIManager.Instance.HideView("ModifyLanguageView");
        UIManager.Instance.HideView("AllianceManageView");
        UIManager.Instance.ShowView("AllianceView");
        UIManager.Instance.ShowView("AllianceLanguageView");
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("ModifyLanguageView");
    }
}
