/// <summary>
/// Names of the equipment views.
/// </summary>
public static class ViewsConfig
{
    /// <summary>
    /// Each value equals its constant's name, the same form as the view names UnlockGridView and
    /// ThaneSkillView pass to UIManager.
    /// </summary>
    public const string EquipmentForgeView = "EquipmentForgeView";
    public const string EquipSelectEquipView = "EquipSelectEquipView";
    public const string EquipShopView = "EquipShopView";
    public const string EquipSuitView = "EquipSuitView";
    public const string StorageBoxView = "StorageBoxView";
}
