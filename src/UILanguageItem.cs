/*
 * One choice in the alliance language list. SetInfo turns a language enum into a key that is both
 * the localization key for the label and the value sent to the server. ToggleChange sends that
 * value when the toggle is checked. SetToggleCheck lets code check the toggle without sending by
 * clearing _SendModify first.
 */
using UnityEngine;
using Dragon;

public class UILanguageItem : MonoBehaviour
{
    #region god code

    [SerializeField]
    private UISprite _LanguageIcon;
    [SerializeField]
    private UILabel _LanguageLab;
    [SerializeField]
    private UIToggle _Selected;
    private GameConstans.eLanguageType _Language = GameConstans.eLanguageType.None;
    private string _LanguageStr = string.Empty;

    /// <summary>
    /// True means the next checked toggle change is sent. Example: SetToggleCheck(true) sets it to
    /// false, so the change that follows is swallowed. A later uncheck sets it back to true and
    /// returns, and the next user check sends AllianceModifyLanguage.
    /// </summary>
    private bool _SendModify = true;

    public bool isChecked
    {
        get { return _Selected.value; }
    }

    public string language { get { return _LanguageStr; } }

    void Start()
    {

    }

    void OnClick()
    { 
        
    }

    public void ToggleChange()
    {
        Debuger.Log(_Selected.value + language);
        if (_SendModify == false)
        {
            if (_Selected.value == false) _SendModify = true;
            return;
        }
        // An uncheck sends nothing while sending is on, so only the item that becomes checked
        // reports the new language.
        if (_Selected.value)
        {
            Client.Instance.ClientSender.AllianceModifyLanguage(language);
        }
            
    }

    public void SetInfo(GameConstans.eLanguageType language, int icon, int idx)
    {
        _LanguageStr = AllianceLanguage(language);
        _LanguageLab.text = LanguageManager.Instance.GetLanguage(_LanguageStr);
        // Every item is put in toggle group 1, so checking one item unchecks the others.
        _Selected.group = 1;
    }

    /// <summary>
    /// Checking from code turns sending off on this item until it is next unchecked.
    /// </summary>
    public void SetToggleCheck(bool isCheckedOrNot)
    {
        if (isCheckedOrNot)
        {
            _SendModify = false;
        }
           
           
        _Selected.Set(isCheckedOrNot);   

    }

    private string AllianceLanguage(GameConstans.eLanguageType type)
    {
        string lanStr = string.Empty;
        switch (type)
        {
            case GameConstans.eLanguageType.Chinese:
                lanStr = "Chinese";
                break;
            case GameConstans.eLanguageType.Traditional:
                lanStr = "Traditional";
                break;
            case GameConstans.eLanguageType.English:
                lanStr = "English";
                break;
            case GameConstans.eLanguageType.French:
                lanStr = "French";
                break;
            case GameConstans.eLanguageType.German:
                lanStr = "German";
                break;
            case GameConstans.eLanguageType.Spanish:
                lanStr = "Spanish";
                break;
            case GameConstans.eLanguageType.Portuguese:
                lanStr = "Portuguese";
                break;
            case GameConstans.eLanguageType.Korean:
                lanStr = "Korean";
                break;
            case GameConstans.eLanguageType.Japanese:
                lanStr = "Japanese";
                break;
            case GameConstans.eLanguageType.Birds:
                lanStr = "Birds";
                break;
            // None and any unlisted value fall back to English.
            default:
                lanStr = "English";
                break;
        }
        return lanStr;
    }
    #endregion
}
