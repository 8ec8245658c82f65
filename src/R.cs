/// <summary>
/// Names of resources: atlases (each also its package), icon sprites and view packages.
/// </summary>
public static class R
{
    /// <summary>
    /// Atlas names, with the grey NMain3 atlas kept under its own name beside the colour one.
    /// </summary>
    public static class AtlasName
    {
        public const string NMAIN3_ATLAS = "NMain3";
        public const string NMAIN3_ATLAS_GREY = "NMain3Grey";
        public const string NMAIN4_ATLAS = "NMain4";
        public const string NMAIN6_ATLAS = "NMain6";
        public const string NARMY_ATLAS = "NArmy";
        public const string NICON_ATLAS = "NIcon";
    }

    /// <summary>
    /// Icon sprite names exactly as they appear in their atlas; the spelling must match the sprite
    /// names for lookups to find them.
    /// </summary>
    public static class IconName
    {
        public const string DIA_SUCC = "icon_dia_succ";
        public const string GOLD_SUCC = "icon_gold_succ";
        public const string WOOD_SUCC = "icon_wood_succ";
        public const string STONE_SUCC = "icon_stone_succ";
        public const string IORN_SUCC = "icon_iorn_succ";
        public const string ICO_LONGCHAO = "ico_longchao";
        public const string ICO_ZIYUANBAO = "ico_ziyuanbao";
        public const string ICO_CHUANSONGMEN = "ico_chuansongmen";
    }

    /// <summary>
    /// Package of the view prefabs; ShopView passes it to GetABResource to load ShopPropItem.
    /// </summary>
    public static class ViewName
    {
        public const string VIEW = "View";
    }
}
