/*
 * Fills one mission card from a MissionConfig: its name, a name colour and background chosen by
 * the mission's quality, and its icon.
 */
using UnityEngine;

/// <summary>
/// One mission card of the reward (mission board) view, bound to a drag-panel cell with children
/// Spr_bg, Spr_Icon and Lab_Name.
/// </summary>
public class TaskItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    public MissionConfig config { get; private set; }

    private UISprite mSprBg;
    private UISprite mSprIcon;
    private UILabel mLabName;

    public TaskItem(GameObject go)
    {
        gameObject = go;
        transform = go.transform;
        // The card's object must have these three children; the lookups run only once, here.
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
    }

    public void SetItem(MissionConfig config)
    {
        // Kept readable through the config property after the card is filled.
        this.config = config;
        MissionDatabase database = DatabaseManager.MissionDatabase;
        eItemQuality quality = (eItemQuality)config.quality;
        mLabName.text = database.GetMissionName(config.id);
        mLabName.color = database.GetSmithNameColor(quality);
        mSprBg.spriteName = database.GetItemBgSpr(quality);
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
        // An icon id with no ArtsConfig leaves the icon sprite blank instead of failing.
        mSprIcon.spriteName = art != null ? art.pathWithName : string.Empty;
    }
}
