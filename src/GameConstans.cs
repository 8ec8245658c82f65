/// <summary>
/// Holder of the enums the settings and alliance-management views share.
/// </summary>
public static class GameConstans
{
    /// <summary>
    /// The rows of the alliance management list (UIManageItem).
    /// </summary>
    public enum eManageType
    {
        None = 0,
        AllianceApply,
        OpenCall,
        PowerRequired,
        Quit,
        AllianceHelp,
        AllianceDynamics,
        Invite,
        ModifyTitle,
        ModifyDeclaration,
        ModifyFlag,
        ModifyLanguage,
        DonateRank,
        ModifyShortName
    }

    /// <summary>
    /// The alliance languages; the numbers are the language indices of LanguageDatabase
    /// (0 means every language).
    /// </summary>
    public enum eLanguageType
    {
        None = 0,
        Chinese,
        Traditional,
        English,
        French,
        German,
        Spanish,
        Portuguese,
        Korean,
        Japanese,
        Birds
    }

    /// <summary>
    /// The account operation waiting for the sign-in answer.
    /// </summary>
    public enum eCurrentBindOps
    {
        None = 0,
        bindAccountFB,
        bindAccountGoogle,
        bindAccountApple,
        swichAccountFB,
        swichAccountGoogle,
        swichAccountApple
    }

    /// <summary>
    /// What ModifyDeclarationView edits.
    /// </summary>
    public enum eModifySettingViewType
    {
        ModifyDeclaration = 0,
        ModifyTitle,
        ModifyShortName
    }
}
