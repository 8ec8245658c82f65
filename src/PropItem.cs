using UnityEngine;

/// <summary>
/// Icon tile for one reward or bag entry, bound to a pooled "PropItem" object or to a child of a
/// view. type: 1 property (resource), 2 item, 3 equipment, 4 new equipment, 5 material. The object
/// needs children Spr_bg, Spr_Icon, Spr_front and Lab_Num; Spr_gemLv and grey are optional.
/// </summary>
public class PropItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    public int id { get; private set; }
    public int num { get; private set; }
    public int type { get; private set; }
    public ItemData mItemData { get; private set; }

    private UISprite mSprBg;
    private UISprite mSprIcon;
    private UISprite mSprFront;
    private UILabel mLabNum;
    private GameObject mGrey;

    private System.Action<PropItem> callBack;

    public PropItem(GameObject go)
    {
        gameObject = go;
        transform = go.transform;
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mSprFront = transform.Find("Spr_front").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        Transform grey = transform.Find("grey");
        if (grey != null)
        {
            mGrey = grey.gameObject;
            mGrey.SetActive(false);
        }
        // Assigned, not added, so a pooled tile never stacks handlers.
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    /// <summary>
    /// Shows a bag entry; its count is the owned number.
    /// </summary>
    public void SetItem(ItemData data, System.Action<PropItem> callBack)
    {
        mItemData = data;
        SetItem(data.config.id, data.Number, 2, callBack);
    }

    public void SetItem(int id, long num, int type, System.Action<PropItem> callBack = null)
    {
        this.id = id;
        this.num = (int)num;
        this.type = type;
        this.callBack = callBack;
        string front = string.Empty;
        switch (type)
        {
            case 1:
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Property", "Property");
                mSprIcon.spriteName = LanguageManager.Instance.GetPropertyIcon(id);
                mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetPropertyBgSpr(LanguageManager.Instance.GetProperty(id));
                break;
            case 2:
                SetItemAtlas(id);
                mSprIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(id);
                mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(id);
                front = DatabaseManager.ItemDatabase.GetItemFrontSpr(id);
                break;
            case 3:
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
                mSprIcon.spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(id);
                mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr(DatabaseManager.EquipmentDatabase.GetEquipmentConfig(id));
                break;
            case 4:
                EquipmentNewConfig newCfg = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(id);
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
                mSprIcon.spriteName = DatabaseManager.EquipmentDatabase.GetNewEquipIconById(id);
                mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetNewItemBgSpr(newCfg);
                break;
            case 5:
                MaterialConfig materialCfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(id);
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Material", "Material");
                mSprIcon.spriteName = DatabaseManager.EquipmentDatabase.GetMaterialIcon(materialCfg);
                mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetMaterialBgSpr(materialCfg);
                break;
        }
        // A frame only shows where the entry has one.
        mSprFront.gameObject.SetActive(!string.IsNullOrEmpty(front));
        mSprFront.spriteName = front;
        // New equipment carries no count, so the label is left empty for 0.
        mLabNum.text = num > 0 ? MathUtil.SetDiamondNum(num) : string.Empty;
    }

    /// <summary>
    /// Item icons are split over three atlases by id, as in the bag.
    /// </summary>
    private void SetItemAtlas(int id)
    {
        if (id >= 1035101 && id <= 1036609)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
        }
        else if (id > 1034000)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
        }
        else
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
        }
    }

    /// <summary>
    /// Greys a locked reward: the grey cover shows when the prefab has one.
    /// </summary>
    public void SetGrey(bool isGrey)
    {
        if (mGrey != null)
        {
            mGrey.SetActive(isGrey);
        }
        mSprIcon.color = isGrey ? Color.gray : Color.white;
    }

    private void OnClick(GameObject go)
    {
        if (callBack != null)
        {
            callBack(this);
        }
    }

    /// <summary>
    /// Returns the object to the "PropItem" pool; the tile must not be used afterwards.
    /// </summary>
    public void Dispose()
    {
        callBack = null;
        mItemData = null;
        SetGrey(false);
        PoolManager.Instance.AddToPool("PropItem", gameObject);
    }
}
