/*
 * The constructor caches the row's children and hides its button. Each Set call fills the icon,
 * label and button, and calls SetState last to record istrue, order and the tick or cross sprite.
 * The button is shared by every kind of row. Its click handler reads skipBuildType or
 * lackProperty, so those fields must come from the same Set call that wired the handler. Dispose
 * shows the object again and returns it to the pool.
 */
using System;
using UnityEngine;

/// <summary>
/// One requirement row of the building level-up screen, bound to a pooled "BuildConditionItem"
/// object with children icon, num, state and btn_go/btn_label. Each Set method fills the row and
/// returns an empty string when met, or a hint when not. istrue is 0 for unmet rows and 1 for met
/// ones, so unmet rows sort first; order keeps the kinds together.
/// </summary>
public class BuildConditionItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    public int istrue;
    public int order;

    private UISprite conditionIcon;
    private UILabel conditionLab;
    private UISprite state;
    private GameObject btn;
    private UILabel btnLab;

    /// <summary>
    /// These hold what the last Set call was about, since the click handlers run later and take no
    /// arguments.
    /// </summary>
    private int skipBuildType;
    private eProperty lackProperty;

    public BuildConditionItem(GameObject go)
    {
        gameObject = go;
        transform = go.transform;
        conditionIcon = transform.Find("icon").GetComponent<UISprite>();
        conditionLab = transform.Find("num").GetComponent<UILabel>();
        state = transform.Find("state").GetComponent<UISprite>();
        btn = transform.Find("btn_go").gameObject;
        btnLab = transform.Find("btn_go/btn_label").GetComponent<UILabel>();
        btn.SetActive(false);
    }

    private void SetState(bool reached, BuildConditionType type)
    {
        istrue = reached ? 1 : 0;
        // order is simply the enum value of the condition type, so rows of one kind get the same
        // sort key.
        order = (int)type;
        state.spriteName = reached ? "ico_right" : "ico_wrong";
    }

    /// <summary>
    /// The battle power the level adds; always met.
    /// </summary>
    public void SetPower(BuildConditionType type, int power)
    {
        conditionIcon.spriteName = "ico_zhanli";
        conditionLab.text = string.Format("{0} +{1}", LanguageManager.Instance.GetLanguage("FIGHT"), MathUtil.SetDiamondNum(power));
        btn.SetActive(false);
        SetState(true, type);
    }

    /// <summary>
    /// Needs a building of buildType at buildLevel or above.
    /// </summary>
    public string SetPreviaBuild(BuildConditionType type, int buildType, int buildLevel)
    {
        BuildingData building = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding((eBuildingType)buildType, false);
        BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig((eBuildingType)buildType);
        // Without a config, the raw type number stands in as the name and the icon keeps whatever
        // sprite it already had.
        string typeStr = config != null ? LanguageManager.Instance.GetLanguage(config.name.ToString()) : buildType.ToString();
        if (config != null)
        {
            ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);
            if (art != null)
                conditionIcon.spriteName = art.pathWithName;
        }
        conditionLab.text = String.Format("{0}  {1}{2}", typeStr, LanguageManager.Instance.GetLanguage("LEVEL"), buildLevel);
        // No building found counts as unmet. If the requirement is level 5 and the best building
        // is level 4, the row is unmet and Skip is shown.
        bool reached = building != null && building.Level >= buildLevel;
        skipBuildType = buildType;
        btnLab.text = LanguageManager.Instance.GetLanguage("SKIP");
        btn.SetActive(!reached);
        // The handler is reassigned on every call, so the button follows whichever Set method used
        // it last.
        UIEventListener.Get(btn).onClick = OnClickSkipBuild;
        SetState(reached, type);
        return reached ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("NeedBuildLevelTip"), buildLevel, typeStr);
    }

    /// <summary>
    /// Cost entry index (1-based key of buildingExpend): [type, id, num], type 1 a property, 2 an
    /// item. A property short of the cost is recorded for the quick-buy shop.
    /// </summary>
    public string SetPropetyAndItem(BuildConditionType type, BuildingConfig config, int index)
    {
        System.Collections.Generic.List<int> value;
        // A missing table, a missing key or fewer than three numbers hides the row and counts it
        // as met, so it never blocks. Asking for index 3 when buildingExpend has only keys "1" and
        // "2" is one such case.
        if (config.buildingExpend == null || !config.buildingExpend.TryGetValue(index.ToString(), out value) || value.Count < 3)
        {
            gameObject.SetActive(false);
            SetState(true, type);
            return string.Empty;
        }
        int costType = value[0];
        int id = value[1];
        int num = value[2];
        long have;
        string name;
        if (costType == 1)
        {
            have = DatabaseManager.PlayerDatabase.Player.GetPropertyValue((eProperty)id);
            name = LanguageManager.Instance.GetPropertyName(id);
            conditionIcon.spriteName = LanguageManager.Instance.GetPropertyIcon(id);
        }
        else
        {
            ItemData item = DatabaseManager.ItemDatabase.GetItem(id);
            // An item the player doesn't hold counts as zero.
            have = item != null ? item.Number : 0;
            name = DatabaseManager.ItemDatabase.GetItemName(id);
            conditionIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(id);
        }
        bool reached = have >= num;
        conditionLab.text = string.Format("{0}  {1}/{2}", name, MathUtil.ResourceCountConversion(have), MathUtil.ResourceCountConversion(num));
        // Recorded for every cost, but the button that reads it is shown only for property costs.
        lackProperty = (eProperty)id;
        btnLab.text = LanguageManager.Instance.GetLanguage("GET_MORE");
        btn.SetActive(!reached && costType == 1);
        UIEventListener.Get(btn).onClick = OnClickBuyRes;
        if (!reached && costType == 1)
        {
            // Stores the shortfall for the quick-buy shop. A cost of 5000 wood with 3200 held
            // records 1800 under Wood.
            ShopItemDataBase.NumList[lackProperty] = num - have;
        }
        SetState(reached, type);
        return reached ? string.Empty : string.Format(LanguageManager.Instance.GetLanguage("LackResTip"), name);
    }

    /// <summary>
    /// Needs buildFarmerMin free farmers.
    /// </summary>
    public string SetFermerItem(BuildConditionType type, BuildingConfig config)
    {
        int free = DatabaseManager.FarmerDatabase.freeFarmerNum;
        // Two free farmers against a buildFarmerMin of 3 show "2/3", and the row is unmet.
        bool reached = free >= config.buildFarmerMin;
        conditionIcon.spriteName = "ico_farmer";
        conditionLab.text = string.Format("{0}  {1}/{2}", LanguageManager.Instance.GetLanguage("Farmer"), free, config.buildFarmerMin);
        btn.SetActive(false);
        SetState(reached, type);
        return reached ? string.Empty : LanguageManager.Instance.GetLanguage("LackFarmerTip");
    }

    private void OnClickSkipBuild(GameObject go)
    {
        // This looks up the building with GetBuilding, not the highest-level lookup used when
        // drawing the row. If nothing is found, no message is sent, but the screens still switch.
        BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding((eBuildingType)skipBuildType);
        UIManager.Instance.HideView("BuildingLevelUpView");
        if (building != null)
        {
            // Sends the building's ID and false to MN_CMD_CITYMAIN_VIEW_2, after the level-up
            // screen is hidden.
            Message.instance.Send((int)MessageID.MN_CMD_CITYMAIN_VIEW_2, building.ID, false);
        }
        UIManager.Instance.ShowView("MainUIView");
    }

    private void OnClickBuyRes(GameObject go)
    {
        // Any property other than Wood, Stone or IronOre falls through to the gold shop.
        eShopType shopType = eShopType.FastShopGold;
        switch (lackProperty)
        {
            case eProperty.Wood:
                shopType = eShopType.FastShopWood;
                break;
            case eProperty.Stone:
                shopType = eShopType.FastShopStone;
                break;
            case eProperty.IronOre:
                shopType = eShopType.FastShopIronOre;
                break;
        }
        UIManager.Instance.ShowView("FastShopView", shopType, 0L, 0, true, true);
    }

    public void Dispose()
    {
        // The row is shown again before pooling because SetPropetyAndItem may have hidden it; the
        // next user of the pooled object gets it visible.
        gameObject.SetActive(true);
        PoolManager.Instance.AddToPool("BuildConditionItem", gameObject);
    }
}
