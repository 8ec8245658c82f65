/*
 * Fills one item cell in a list or grid with either a bag item, an item or material looked up by
 * id, or a property resource, showing icon, name, count and a quality background. The constructor
 * binds the child widgets by fixed child names and finds the UICenterOnChild above the cell. The
 * ItemData overload of SetItem stores the data, index and click callback that SetFarmeShow and
 * OnClick later rely on. The id-based overload only redraws the widgets and leaves that stored
 * state as it was.
 */
using UnityEngine;

public class AccPropItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    public int index { get; private set; }
    public ItemData itemData { get; private set; }
    private UISprite mSprItem;
    private UISprite mSprItemBg;
    //  颜色品质
    private UILabel mLabNum;
    private UILabel mLabName;

    /// <summary>
    /// Taken from the nearest ancestor at construction, so CenterOn only works when the cell sits
    /// under a UICenterOnChild.
    /// </summary>
    private UICenterOnChild center;
    /// <summary>
    /// Optional: stays null when the prefab has no Spr_SelectFarme child, so SetFarmeShow needs
    /// that child to be present.
    /// </summary>
    private GameObject mSelectFarme;
    //  光效遮罩

    private UISprite mSprFront;

    public AccPropItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        this.center = NGUITools.FindInParents<UICenterOnChild>(this.gameObject);
        // Every child except the select frame is required, because Find returning null would make
        // GetComponent throw here.
        mSprItem = transform.Find("Spr_icon").GetComponent<UISprite>();

        mSprItemBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mSprFront = transform.Find("Spr_front").GetComponent<UISprite>();

        Transform farme = transform.Find("Spr_SelectFarme");
        if (farme != null)
            mSelectFarme = farme.gameObject;
    }

    private System.Action<AccPropItem> action;

    /// <summary>
    /// Must run before SetFarmeShow or a click, since both read the stored itemData and action.
    /// Calling it again replaces all three stored values.
    /// </summary>
    public void SetItem(ItemData data, int index, System.Action<AccPropItem> action)
    {
        this.itemData = data;
        this.index = index;
        this.action = action;

        // 设置图片 //
        if (this.itemData.config.id >= 1035101 && this.itemData.config.id <= 1036609)
        {
            mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
        }
        else if (this.itemData.config.id > 1034000)
        {
            mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
        }
        else
            mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
        mSprItem.spriteName = data.Icon;

        this.mLabName.text = this.SetName(data.Name);
        this.mLabNum.text = data.Number.ToString();

        this.mSprItemBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(data.Quality);

        string mframespr = DatabaseManager.ItemDatabase.GetItemFrontSpr(itemData.config.id);

        // The front overlay is hidden whenever the database returns null or an empty sprite name
        // for this id.
        this.mSprFront.gameObject.SetActive(!string.IsNullOrEmpty(mframespr));
        this.mSprFront.spriteName = mframespr;

        // onClick is assigned rather than added, so rebinding a reused cell replaces the old
        // handler instead of stacking handlers.
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    public void SetFarmeShow(int selectItem)
    {
        // Compares the config id, not the list index, so every cell showing the selected id lights
        // its frame.
        mSelectFarme.SetActive(this.itemData.config.id == selectItem);
    }

    // ------ 设置Name -------------- //

    private string SetName(string name)
    {
        int index = name.IndexOf('(');
        if (index == -1)
            index = name.IndexOf('（');
        if (index >= 0)
            name = name.Insert(index, "\n");
        return name;
    }

    // ------ 响应事件 ----------------------------- //

    private void OnClick(GameObject go)
    {
        if (this.action != null)
        {
            action(this);
        }
    }

    public void CenterOn()
    {
        // The centering component is enabled before the call so CenterOn can move the view even
        // after it was switched off.
        if (!this.center.enabled)
            this.center.enabled = true;
        this.center.CenterOn(this.transform);
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <param name="type">0道具1属性</param>
    public void SetItem(int id, int num, int type = 0)
    {
        if (type == 1)
        {
            SetResource(id, num);
        }
        else
        {
            ItemDatabase itemDatabase = DatabaseManager.ItemDatabase;
            ItemConfig itemConfig = itemDatabase.GetItemCfg(id);

            // 1、道具
            if (itemConfig != null && itemConfig.type != 60)
            {
                // 设置图片 //
                if (id >= 1035101 && id <= 1036609)
                {
                    mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
                }
                else if (id > 1034000)
                {
                    mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
                }
                else
                {
                    mSprItem.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
                }
                mSprItem.spriteName = itemDatabase.GetItemIcon(id);
                mLabName.text = itemDatabase.GetItemName(id);
                mLabNum.text = num.ToString();
                mSprItemBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)itemConfig.quality);

            }
            else
            {
                // 2、材料
                EquipmentDatabase equipmentDatabase = DatabaseManager.EquipmentDatabase;
                // Reached when the item config is null, so the id is expected to be a material id.
                MaterialConfig materialConfig = equipmentDatabase.GetMaterialConfig(id);
                mSprItem.atlas = ResourceManager.instance.GetAtlas("Material", "Material");
                mSprItem.spriteName = equipmentDatabase.GetMaterialIcon(materialConfig);
                mLabName.text = LanguageManager.Instance.GetLanguage(materialConfig.name.ToString());
                mLabNum.text = num.ToString();
                mSprItemBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)materialConfig.color);
            }
        }

    }

    private void SetResource(int id, int num)
    {
        mSprItem.atlas = ResourceManager.instance.GetAtlas("Property", "Property");
        // Only id 100 forces a 120x120 icon; every other id keeps the sprite's current size.
        if (id == 100)
        {
            mSprItem.width = 120;
            mSprItem.height = 120;
        }
        mSprItem.spriteName = LanguageManager.Instance.GetPropertyIcon(id);
        mLabNum.text = num.ToString();
        mLabName.text = LanguageManager.Instance.GetPropertyName(id);

        int color = GetColor(id, num);
        mSprItemBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)color);
    }

    /// <summary>
    /// 通过区间获取品质   区间
    /// </summary>
    private int GetColor(int id, int num)
    {
        PropertyConfig propertyConfig = LanguageManager.Instance.GetProperty(id);
        var qualityIntervals = propertyConfig.qualityInterval;
        var qualitys = propertyConfig.quality;
        for (int i = 0; i < qualityIntervals.Count; i++)
        {
            if (num <= qualityIntervals[i])
                return qualitys[i];
        }
        return 0;
    }
}
