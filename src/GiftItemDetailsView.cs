/*
 * Shows a pop-up detail panel for one item: its name, description, icon, quality frame and, for
 * equipment, up to six bonus rows. Start resolves every widget once by hierarchy path, and Enable
 * then reads a view id and an item id from its arguments and sends them to one of four fillers:
 * property, bag item, equipment or material. The fillers share the same widgets, so each one sets
 * the skill container's visibility, the front sprite and the bg2 height for its own case. Start
 * must run before Enable, because the fillers use the widget fields it assigns. The back button
 * hides the view through UIManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attribute assigns this view to UILayer.Pupop; the enum name is used as written.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class GiftItemDetailsView : View
{
    /// <summary>
    /// Background sprite whose height the fillers set to 75, 85, 155 or 225 before calling
    /// ResizeCollider, so its collider follows the new size.
    /// </summary>
    UISprite mSprBg2;
    UILabel mPropName;
    UILabel mDes;
    UILabel labTitle;
    UISprite mSprBg1;
    UISprite mSprIcon;
    UISprite mSprQuality;
    UISprite mSprFront;
    ItemData itemData;

    /// <summary>
    /// These hold the last config looked up by SetMaterialData and SetEquipData; a later call
    /// overwrites them, including with null.
    /// </summary>
    MaterialConfig materialCfg;
    EquipmentNewConfig equipCfg;
    /// <summary>
    /// Parent of the six skill rows; it is shown only for equipment.
    /// </summary>
    private GameObject mContainer;
    /// <summary>
    /// Six skill slots, each with an icon sprite, a name label, a value label and a background
    /// sprite, all found under Container/skillN in Start.
    /// </summary>
    private UISprite _skill1;
    private UISprite _skill2;
    private UISprite _skill3;
    private UISprite _skill4;
    private UISprite _skill5;
    private UISprite _skill6;
    private UILabel _skilLabel1;
    private UILabel _skilLabel2;
    private UILabel _skilLabel3;
    private UILabel _skilLabel4;
    private UILabel _skilLabel5;
    private UILabel _skilLabel6;
    private UILabel _skilLabel1Value;
    private UILabel _skilLabel2Value;
    private UILabel _skilLabel3Value;
    private UILabel _skilLabel4Value;
    private UILabel _skilLabel5Value;
    private UILabel _skilLabel6Value;
    private UISprite _skillBg1;
    private UISprite _skillBg2;
    private UISprite _skillBg3;
    private UISprite _skillBg4;
    private UISprite _skillBg5;
    private UISprite _skillBg6;

    /// <summary>
    /// Text length above which a name that contains a space gets two lines. For example, a
    /// 19-character name with a space gets a 170x40 label, while an 18-character one gets 170x20.
    /// </summary>
    const int HUGE_LIMITED_SHOWED = 18;
    
    /// <summary>
    /// Every lookup assumes its path exists; if a path is missing, GetComponent on a null child
    /// throws here or at first use in a filler.
    /// </summary>
    protected override void Start()
    {
        mSprBg2 = GetChild("Center/bg2").GetComponent<UISprite>();
        mSprBg1 = GetChild("Center/bg1").GetComponent<UISprite>();

        mPropName = GetChild("Center/Spr_Title/Lab_ItemName").GetComponent<UILabel>();
        labTitle = GetChild("Center/Spr_Title1/Label").GetComponent<UILabel>();
        labTitle.text = LanguageManager.Instance.GetLanguage("PropDetails");

        mDes = GetChild("Center/Lab_Des").GetComponent<UILabel>();

        mSprQuality = GetChild("Center/PropItem/Spr_bg").GetComponent<UISprite>();

        mSprIcon = GetChild("Center/PropItem/Spr_Icon").GetComponent<UISprite>();
        mSprFront = GetChild("Center/PropItem/Spr_front").GetComponent<UISprite>();
        mContainer = GetChild("Center/Container");
        // Wires the back button to OnClickBack, which hides this view by name.
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        var PropItem = GetChild("Center/PropItem");



        _skill1 = GetChild("Center/Container/skill1").GetComponent<UISprite>();
        _skill2 = GetChild("Center/Container/skill2").GetComponent<UISprite>();
        _skill3 = GetChild("Center/Container/skill3").GetComponent<UISprite>();
        _skill4 = GetChild("Center/Container/skill4").GetComponent<UISprite>();
        _skill5 = GetChild("Center/Container/skill5").GetComponent<UISprite>();
        _skill6 = GetChild("Center/Container/skill6").GetComponent<UISprite>();
        _skilLabel1 = GetChild("Center/Container/skill1/name").GetComponent<UILabel>();
        _skilLabel2 = GetChild("Center/Container/skill2/name").GetComponent<UILabel>();
        _skilLabel3 = GetChild("Center/Container/skill3/name").GetComponent<UILabel>();
        _skilLabel4 = GetChild("Center/Container/skill4/name").GetComponent<UILabel>();
        _skilLabel5 = GetChild("Center/Container/skill5/name").GetComponent<UILabel>();
        _skilLabel6 = GetChild("Center/Container/skill6/name").GetComponent<UILabel>();
        _skilLabel1Value = GetChild("Center/Container/skill1/value").GetComponent<UILabel>();
        _skilLabel2Value = GetChild("Center/Container/skill2/value").GetComponent<UILabel>();
        _skilLabel3Value = GetChild("Center/Container/skill3/value").GetComponent<UILabel>();
        _skilLabel4Value = GetChild("Center/Container/skill4/value").GetComponent<UILabel>();
        _skilLabel5Value = GetChild("Center/Container/skill5/value").GetComponent<UILabel>();
        _skilLabel6Value = GetChild("Center/Container/skill6/value").GetComponent<UILabel>();
        _skillBg1 = GetChild("Center/Container/skill1/Sprite").GetComponent<UISprite>();
        _skillBg2 = GetChild("Center/Container/skill2/Sprite").GetComponent<UISprite>();
        _skillBg3 = GetChild("Center/Container/skill3/Sprite").GetComponent<UISprite>();
        _skillBg4 = GetChild("Center/Container/skill4/Sprite").GetComponent<UISprite>();
        _skillBg5 = GetChild("Center/Container/skill5/Sprite").GetComponent<UISprite>();
        _skillBg6 = GetChild("Center/Container/skill6/Sprite").GetComponent<UISprite>();
    }
    /// <summary>
    /// data[0] picks the filler, data[1] is the id, and an optional data[2] is the source. Each
    /// value is parsed from ToString, so boxed ints and numeric strings both work. Fewer than two
    /// elements throws, and non-numeric text throws FormatException.
    /// </summary>
    protected override void Enable(params object[] data)
    {
    
        int vid = int.Parse(data[0].ToString());//view id
        int id = int.Parse(data[1].ToString());//prop id
        int source = 0;

        // Source is read only when exactly three arguments are passed; with four or more it stays
        // 0.
        if (data.Length == 3)
        {
            source = int.Parse(data[2].ToString());
        }

        // View ids other than 1, 2, 4 and 5 (for example 3) match no case, so the panel keeps
        // whatever the previous call showed.
        switch (vid)
        {
            case 1:
                SetPropData(id);

                break;

            case 2:

                SetBackageItem(id, source);
                break;
            case 4:

                SetEquipData(id);
                break;

            case 5:

                SetMaterialData(id);
                break;
        }
    }

    /// <summary>
    /// The container is hidden before the null check. If the property config is missing, the other
    /// widgets keep their previous content.
    /// </summary>
    void SetPropData(int id)
    {
        PropertyConfig propertyConfig = DatabaseManager.EquipmentDatabase.GetPropertyConfig(id);
        mContainer.SetActive(false);
        if (propertyConfig != null)
        {
            mSprIcon.atlas = ResourceManager.instance.GetAtlas("Material", "Material");
            mPropName.text = LanguageManager.Instance.GetLanguage(propertyConfig.name.ToString());
            // Properties always get the fixed language key "ItemCompoundTitle3" as their
            // description, not a per-item text.
            mDes.text = LanguageManager.Instance.GetLanguage("ItemCompoundTitle3");
            mSprIcon.spriteName = DatabaseManager.EquipmentDatabase.GetPropertyIcon(propertyConfig);
            mSprQuality.spriteName = DatabaseManager.EquipmentDatabase.GetPropertyBgSpr(propertyConfig);
            mSprFront.gameObject.SetActive(false);

            mSprBg2.height = 75;
            mSprBg2.ResizeCollider();

        }
    }
    /// <summary>
    /// The skill container is shown before the null check, but the slot resets below only run when
    /// the config exists.
    /// </summary>
    void SetEquipData(int id)
    {
        equipCfg = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(id);
        mContainer.SetActive(true);
        if (equipCfg != null)
        {
            mPropName.text = LanguageManager.Instance.GetLanguage(equipCfg.name.ToString());
            mDes.text = LanguageManager.Instance.GetLanguage(equipCfg.desc.ToString());

            ArtsConfig config1 = ConfigManager.Instance.GetConfig<ArtsConfig>(equipCfg.icon);
            if (config1 != null)
            {
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
                mSprIcon.spriteName = config1.pathWithName;
            }
            // The color is cast through byte, so only its low 8 bits reach eItemQuality.
            mSprQuality.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr((eItemQuality)(byte)equipCfg.color);
            mSprFront.gameObject.SetActive(false);
            List<string> picList = new List<string>();
            List<string> desList = new List<string>();
            List<float> numList = new List<float>();

            #region 技能相关

            // Collects the parameters that are not zero into three parallel lists. Because zero
            // entries are skipped, the slots fill in order with no gaps, and parameterInfo must
            // have an entry at every index where parameter does.
            for (int i = 0; i < equipCfg.parameter.Count; i++)
            {

                if ( equipCfg.parameter[i].Equals(0))
                {
                    continue;
                }
                string spCode = equipCfg.parameterInfo[i];
                picList.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillIcon(spCode));
                desList.Add(LanguageManager.Instance.GetLanguage(spCode));

                // The value is stored scaled by 0.01 and multiplied back by 100 when shown. For
                // example, a parameter of 25 is stored as 0.25 and displayed as "+25%".
                numList.Add(equipCfg.parameter[i] * 0.01f);

            }

            // All six slots are disabled first, so rows left over from an earlier item with more
            // skills do not stay visible.
            _skilLabel1.enabled = false;
            _skilLabel1Value.enabled = false;
            _skill1.enabled = false;
            _skillBg1.enabled = false;
            _skilLabel2.enabled = false;
            _skilLabel2Value.enabled = false;
            _skill2.enabled = false;
            _skillBg2.enabled = false;
            _skilLabel3.enabled = false;
            _skilLabel3Value.enabled = false;
            _skill3.enabled = false;
            _skillBg3.enabled = false;
            _skilLabel4.enabled = false;
            _skilLabel4Value.enabled = false;
            _skill4.enabled = false;
            _skillBg4.enabled = false;
            _skilLabel5.enabled = false;
            _skilLabel5Value.enabled = false;
            _skill5.enabled = false;
            _skillBg5.enabled = false;
            _skilLabel6.enabled = false;
            _skilLabel6Value.enabled = false;
            _skill6.enabled = false;
            _skillBg6.enabled = false;
            // Cascading checks: each threshold turns on one more slot. The height becomes 85 for
            // one or two skills, 155 for three or four, and 225 for five or six. With no skills
            // the height is not set and keeps its last value.
            if (numList.Count > 0)
            {
                _skilLabel1.enabled = true;
                _skilLabel1Value.enabled = true;
                _skill1.enabled = true;
                _skillBg1.enabled = true;
                _skilLabel1.text = desList[0];
                // Only the first slot passes the count, so a single skill takes the ResizeFreely
                // branch. All other slots use the default count of 0 and take the shrink path.
                SetLabelShowedStyle(_skilLabel1, numList.Count);
                _skilLabel1Value.text = "+" + Mathf.RoundToInt(numList[0] * 100f) + "%";
                _skill1.spriteName = picList[0];
                mSprBg2.height = 85;
            }
            if (numList.Count > 1)
            {
                _skilLabel2.enabled = true;
                _skilLabel2Value.enabled = true;
                _skill2.enabled = true;
                _skillBg2.enabled = true;
                _skilLabel2.text = desList[1];
                SetLabelShowedStyle(_skilLabel2);
                _skilLabel2Value.text = "+" + Mathf.RoundToInt(numList[1] * 100f) + "%";
                _skill2.spriteName = picList[1];
                mSprBg2.height = 85;
            }
            if (numList.Count > 2)
            {
                _skilLabel3.enabled = true;
                _skilLabel3Value.enabled = true;
                _skill3.enabled = true;
                _skillBg3.enabled = true;
                _skilLabel3.text = desList[2];
                SetLabelShowedStyle(_skilLabel3);
                _skilLabel3Value.text = "+" + Mathf.RoundToInt(numList[2] * 100f) + "%";
                _skill3.spriteName = picList[2];
                mSprBg2.height = 155;
            }
            if (numList.Count > 3)
            {
                _skilLabel4.enabled = true;
                _skilLabel4Value.enabled = true;
                _skill4.enabled = true;
                _skillBg4.enabled = true;
                _skilLabel4.text = desList[3];
                SetLabelShowedStyle(_skilLabel4);
                _skilLabel4Value.text = "+" + Mathf.RoundToInt(numList[3] * 100f) + "%";
                _skill4.spriteName = picList[3];
                mSprBg2.height = 155;
            }
            if (numList.Count > 4)
            {
                _skilLabel5.enabled = true;
                _skilLabel5Value.enabled = true;
                _skill5.enabled = true;
                _skillBg5.enabled = true;
                _skilLabel5.text = desList[4];
                SetLabelShowedStyle(_skilLabel5);
                _skilLabel5Value.text = "+" + Mathf.RoundToInt(numList[4] * 100f) + "%";
                _skill5.spriteName = picList[4];

                // Slot six is checked inside the slot-five block, which gives the same result as a
                // separate check because a count above 5 is also above 4.
                if (numList.Count > 5)
                {
                    _skilLabel6.enabled = true;
                    _skilLabel6Value.enabled = true;
                    _skill6.enabled = true;
                    _skillBg6.enabled = true;
                    _skilLabel6.text = desList[5];
                    SetLabelShowedStyle(_skilLabel6);
                    _skilLabel6Value.text = "+" + Mathf.RoundToInt(numList[5] * 100f) + "%";
                    _skill6.spriteName = picList[5];
                }
                mSprBg2.height = 225;
            }


            // Slots sit in two columns at x = -200 and x = 32. The rows are at y 50, 0 and -50 for
            // five or six skills, 33 and -33 for three or four, and 0 for one or two. For example,
            // with three skills slot 3 lands at (-200, -33).
            if (numList.Count > 4)
            {
                _skill1.transform.localPosition = new Vector3(-200, 50);
                _skill2.transform.localPosition = new Vector3(32, 50);
                _skill3.transform.localPosition = new Vector3(-200, 0);
                _skill4.transform.localPosition = new Vector3(32, 0);
                _skill5.transform.localPosition = new Vector3(-200, -50);
                _skill6.transform.localPosition = new Vector3(32, -50);

            }
            else if (numList.Count > 2)
            {
                _skill1.transform.localPosition = new Vector3(-200, 33);
                _skill2.transform.localPosition = new Vector3(32, 33);
                _skill3.transform.localPosition = new Vector3(-200, -33);
                _skill4.transform.localPosition = new Vector3(32, -33);
            }
            else
            {
                _skill1.transform.localPosition = new Vector3(-200, 0);
                _skill2.transform.localPosition = new Vector3(32, 0);
            }

            #endregion
        }
        // This runs outside the null check, so the collider is resized to the current height even
        // when the equipment config is missing.
        mSprBg2.ResizeCollider();
    }
    /// <summary>
    /// Name, description, icon, quality and front sprite all come from ItemDatabase by id. Only the
    /// atlas choice depends on resource.
    /// </summary>
    void SetBackageItem(int id, int resource)
    {

        mPropName.text = DatabaseManager.ItemDatabase.GetItemName(id);
        mDes.text = DatabaseManager.ItemDatabase.GetItemDes(id);

        mContainer.SetActive(false);

        // With resource 0 the atlas is chosen by id range. For example, 1036000 uses
        // ItemIconAtlas2, while 1034500 and 1040000 use ItemIconAtlas1, and 1034000 or lower uses
        // ItemIconAtlas. Any non-zero resource uses the NAlliance atlas.
        if (resource == 0)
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
        else
        {

            mSprIcon.atlas = ResourceManager.instance.GetAtlas("NAlliance", "NAlliance");
        }


        mSprIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(id);
        mSprQuality.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(id);
        // Of the four fillers, only this one shows the front overlay sprite.
        mSprFront.gameObject.SetActive(true);
        mSprFront.spriteName = DatabaseManager.ItemDatabase.GetItemFrontSpr(id);

        mSprBg2.height = 75;
        mSprBg2.ResizeCollider();

    }

    /// <summary>
    /// All changes happen inside the null check. If the material config is missing, nothing is
    /// updated, and the widgets, including the skill container, keep what the previous call set.
    /// </summary>
    void SetMaterialData(int id)
    {
        materialCfg = DatabaseManager.EquipmentDatabase.GetMaterialConfig(id);
        if (materialCfg != null)
        {
            mContainer.SetActive(false);
            mPropName.text = LanguageManager.Instance.GetLanguage(materialCfg.name.ToString());
            mDes.text = LanguageManager.Instance.GetLanguage("ItemCompoundTitle3");
            ArtsConfig config = ConfigManager.Instance.GetConfig<ArtsConfig>(materialCfg.icon);
            if (config != null)
            {
                mSprIcon.atlas = ResourceManager.instance.GetAtlas("Material", "Material");
                mSprIcon.spriteName = config.pathWithName;
            }
            mSprQuality.spriteName = DatabaseManager.EquipmentDatabase.GetItemBgSpr((eItemQuality)(byte)materialCfg.color);
            mSprFront.gameObject.SetActive(false);

            mSprBg2.height = 75;
            mSprBg2.ResizeCollider();
        }
    }
    /// <summary>
    /// A count of 1 lets the label grow freely. Any other count switches to ShrinkContent, and only
    /// text containing a space is then resized and moved. Text without a space keeps whatever size
    /// and position the label already had, because nothing here resets them.
    /// </summary>
    private void SetLabelShowedStyle(UILabel label, int count = 0)
    {
        if (count == 1)
        {
            label.overflowMethod = UILabel.Overflow.ResizeFreely;
        }
        else
        {
            label.overflowMethod = UILabel.Overflow.ShrinkContent;

            if (label.text.IndexOf(" ") != -1)
            {
                // Long names with a space get two lines in a 170x40 box at y 20. Shorter ones get
                // maxLineCount 0 and a 170x20 box at y 13.
                if (label.text.Length > HUGE_LIMITED_SHOWED)
                {
                    label.maxLineCount = 2;
                    label.width = 170;
                    label.height = 40;
                    label.transform.localPosition = new Vector3(31, 20, 0);
                }
                else
                {
                    label.maxLineCount = 0;
                    label.width = 170;
                    label.height = 20;
                    label.transform.localPosition = new Vector3(31, 13, 0);
                }

            }
        }
    }
    /// <summary>
    /// Runs when the view goes dormant and drops the held item data reference.
    /// </summary>
    protected override void Dormancy()
    {
        itemData = null;
    }

    void OnClickBack(GameObject go)
    {
        // The string must match the name this view is registered under in UIManager, or the hide
        // call will not find it.
        UIManager.Instance.HideView("GiftItemDetailsView");
    }
}
