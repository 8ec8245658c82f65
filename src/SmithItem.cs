using Dragon;
using UnityEngine;

/// <summary>
/// One weapon cell of the blacksmith, bound to a pooled "SmithItem" object with children Spr_bg,
/// Spr_Icon, Lab_Name and Lab_Level. A tap opens the weapon's purchase view.
/// </summary>
public class SmithItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    public int index { get; private set; }

    private UISprite mSprBg;
    private UISprite mSprIcon;
    private UILabel mLabName;
    private UILabel mLabLevel;

    private PBSmithyEquipment smithyEquipment;
    private EquipmentConfig config;
    private PBEquipment owned;

    public SmithItem(GameObject go, int index)
    {
        gameObject = go;
        transform = go.transform;
        this.index = index;
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabLevel = transform.Find("Lab_Level").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    /// <summary>
    /// A weapon offered by the smithy list from the server.
    /// </summary>
    public void SetItem(PBSmithyEquipment data)
    {
        smithyEquipment = data;
        ShowConfig(DatabaseManager.EquipmentDatabase.GetEquipmentConfig(data.eqconfigid), null);
    }

    /// <summary>
    /// A weapon from the config list; equipment is the player's copy, or null when not owned.
    /// </summary>
    public void SetItem(PBEquipment equipment, EquipmentConfig config)
    {
        smithyEquipment = null;
        ShowConfig(config, equipment);
    }

    private void ShowConfig(EquipmentConfig cfg, PBEquipment equipment)
    {
        config = cfg;
        owned = equipment;
        if (cfg == null)
        {
            return;
        }
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
        mSprIcon.spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(cfg.id);
        mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr(cfg);
        mLabName.text = DatabaseManager.EquipmentDatabase.GetEquipNameById(cfg.id);
        mLabLevel.text = "Lv." + (equipment != null ? equipment.level : cfg.level);
    }

    /// <summary>
    /// UIBuyWeaponView reads a PBSmithyEquipment and an equipment id, and with a third argument the
    /// config to show; the id is 0 for a weapon the player does not hold (UIBuyWeaponView reads the
    /// piece held of any other).
    /// </summary>
    private void OnClick(GameObject go)
    {
        if (smithyEquipment != null)
        {
            UIManager.Instance.ShowView("UIBuyWeaponView", smithyEquipment, 0);
        }
        else if (config != null)
        {
            UIManager.Instance.ShowView("UIBuyWeaponView", null, owned != null ? config.id : 0, config);
        }
    }

    public void Dispose()
    {
        smithyEquipment = null;
        config = null;
        PoolManager.Instance.AddToPool("SmithItem", gameObject);
    }
}
