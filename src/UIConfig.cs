/// <summary>
/// Names of dialog views.
/// </summary>
public static class UIConfig
{
    public const string ThaneEquipDetailView = "ThaneEquipDetailView";
}
