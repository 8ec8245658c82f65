/*
 * Popup that shows what a selected item combines into and which materials that needs, with a
 * button that sends the combine request. Enable clears the previous contents, then SetData runs
 * three steps in order. The first reads the recipe into mMaterialDict, the second draws the result
 * and one CompoundSubItem per material, and the third places those cells. Each material cell
 * reports whether the player owns enough, and any shortfall clears IsCompound, which gates both
 * the button sprite and the request.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Secondary)]
public class CompoundView : View
{
    private GameObject mBtnBack;
    private UISprite mBtnCompound;
    private UISprite mSprIcon;
    private UISprite mSprItemBg;
    private UILabel mLabItemName;
    private UILabel mLabItemDes;
    private Transform mCellGo;
    private GameObject mSubItemGo;
    /// <summary>
    /// Starts true and is reset to true by Clear. A single insufficient material sets it to false
    /// for the rest of that opening.
    /// </summary>
    private bool IsCompound = true;

    private ItemData mSelectItemData;
    /// <summary>
    /// Maps a material item id to the count the recipe needs.
    /// </summary>
    private Dictionary<int, int> mMaterialDict = new Dictionary<int, int>();
    private ItemConfig mCompoundItem;
    private List<CompoundSubItem> subItemList = new List<CompoundSubItem>();
    private ItemDatabase database;

    protected override void Start()
    {
        database = DatabaseManager.ItemDatabase;
        mBtnBack = GetChild("Center/Mask");
        mBtnCompound = GetChild("Center/Btn_Compound").GetComponent<UISprite>();
        mSprIcon = GetChild("Center/Top_Prop/CompoundItem").GetComponent<UISprite>();
        mSprItemBg = GetChild("Center/Top_Prop/CompoundItem/Spr_bg").GetComponent<UISprite>();
        mLabItemName = GetChild("Center/Top_Prop/Lab_PropName").GetComponent<UILabel>();
        mLabItemDes = GetChild("Center/Top_Prop/Lab_PropDes").GetComponent<UILabel>();
        mCellGo = GetChild("Center/Bottom_SubItem/Spr_Cell").transform;
        mSubItemGo = GetChild("Center/Bottom_SubItem/SubItem");
        // The template is kept hidden, and visible cells are copies made from it through the pool.
        mSubItemGo.SetActive(false);
        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnCompound.gameObject).onClick = OnClickCompound;
        GetChild("Center/Spr_Title/Lab_Title1").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ItemCompoundTitle1");
        GetChild("Center/Bottom_SubItem/Title/Lab_Title2").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ItemCompoundTitle2");
        mBtnCompound.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("Compound");
        base.Start();
    }

    protected override void Enable(params object[] data)
    {
        // The dictionary and cell list persist between openings, so they must be emptied first.
        // Otherwise old cells would stay on screen and Add would throw on a repeated material id.
        Clear();
        SetData((ItemData)data[0]);
    }

    private void OnClickCompound(GameObject go)
    {
        // Requests one combine using the recipe id in parameter1. Otherwise it only shows the
        // not-enough alert.
        if (IsCompound)
            Client.Instance.ClientSender.ItemsCombine(mSelectItemData.config.parameter1, 1);
        else
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("CompoundEnoughTip"), 260);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("CompoundView");
    }

    private void SetData(ItemData selectItmeData)
    {
        mSelectItemData = selectItmeData;
        GetCompoundGoCfg();
        ShowInfo();
        SetSubItemPos();
    }

    private void GetCompoundGoCfg()
    {
        // The recipe is keyed by the selected item's parameter1. In each material entry, index 1
        // is the material item id and index 2 the needed count, and the result item id is element
        // 1 of entry "1".
        CompositeConfig c = ConfigManager.Instance.GetConfig<CompositeConfig>(mSelectItemData.config.parameter1);
        foreach (List<int> list in c.material.Values)
        {
            // A recipe that lists the same material id twice makes Add throw.
            mMaterialDict.Add(list[1], list[2]);
        }
        mCompoundItem = DatabaseManager.ItemDatabase.GetItemCfg(c.composite["1"][1]);
    }

    private void ShowInfo()
    {
        ItemDatabase itemDatabase = DatabaseManager.ItemDatabase;
        mSprIcon.spriteName = itemDatabase.GetItemIcon(mCompoundItem.id);
        mSprItemBg.spriteName = itemDatabase.GetItemBgSpr((eItemQuality)mCompoundItem.quality);
        mLabItemName.text = string.Format(LanguageManager.Instance.GetLanguage(mCompoundItem.name.ToString()));
        mLabItemDes.text = string.Format(LanguageManager.Instance.GetLanguage(mCompoundItem.description.ToString()));

        foreach (KeyValuePair<int, int> p in mMaterialDict)
        {
            // One pooled copy of the template is made per material, shrunk to 80% and parented
            // under the cell anchor.
            GameObject go = PoolManager.Instance.GetGo(mSubItemGo, mCellGo);
            go.transform.localScale = Vector3.one * 0.8f;
            CompoundSubItem subItem = new CompoundSubItem(go);
            var isCompound = subItem.SetItem(itemDatabase.GetItemCfg(p.Key), p.Value);
            subItemList.Add(subItem);
            if (!isCompound)
                IsCompound = false;
        }
        // Blue only when every material reported enough, otherwise gray.
        mBtnCompound.spriteName = IsCompound ? "Btn_blue":"Btn_gray";
    }

    private void SetSubItemPos()
    {
        // One cell is centered, two sit at x = ±90 and three at -130, 0 and 130. Any other count
        // leaves the positions untouched.
        int count = subItemList.Count;
        if (count == 1)
        {
            subItemList[0].transform.localPosition = Vector3.zero;
        }
        if (count == 2)
        {
            subItemList[0].transform.localPosition = new Vector3(-90, 0, 0);
            subItemList[1].transform.localPosition = new Vector3(90, 0, 0);
        }
        if (count == 3)
        {
            subItemList[0].transform.localPosition = new Vector3(-130, 0, 0);
            subItemList[1].transform.localPosition = Vector3.zero;
            subItemList[2].transform.localPosition = new Vector3(130, 0, 0);
        }
    }

    private void Clear()
    {
        for (int i = 0, max = subItemList.Count; i < max; i++)
        {
            // Returns every cell to the pool before the list is cleared.
            PoolManager.Instance.PoolGo(subItemList[i].gameObject);
        }
        subItemList.Clear();
        mMaterialDict.Clear();
        IsCompound = true;
    }
}

/// <summary>
/// One material cell showing owned against needed count. Its icon is the root sprite, not a child.
/// </summary>
public class CompoundSubItem
{
    public GameObject gameObject { get; private set; }

    public Transform transform { get; private set; }

    private UISprite icon;
    private UISprite bg;
    private UILabel labNeedNum;

    public CompoundSubItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        icon = transform.GetComponent<UISprite>();
        bg = transform.Find("Spr_bg").GetComponent<UISprite>();
        labNeedNum = transform.Find("Lab_Num").GetComponent<UILabel>();
    }

    /// <summary>
    /// Owned count is 0 when the player has no such item. For example, owning 3 of a needed 5 shows
    /// "3/5" in red and returns false, while 5 or more shows in black and returns true.
    /// </summary>
    public bool SetItem(ItemConfig subCfg, int needNum)
    {
        ItemData data = DatabaseManager.ItemDatabase.GetItem(subCfg.id);
        int haveNum = data == null ? 0 : data.Number;
        icon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(subCfg.id);
        bg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)subCfg.quality);
        bool isCompound = haveNum >= needNum;
        labNeedNum.text = string.Format("{0}/{1}", haveNum, needNum);
        labNeedNum.color = isCompound ? Color.black : Color.red;
        return isCompound;
    }
}
