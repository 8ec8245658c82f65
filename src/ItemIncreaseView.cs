/*
 * Popup offering a speed-up item for a resource building. Enable takes a callback and the
 * BuildingData, picks the item id for that building's type and shows its icon and message. The
 * increase button passes that id to the callback and hides the popup, while the back button only
 * hides it.
 */
using UnityEngine;
using System;

/// <summary>
/// 资源增长速度提升物品界面
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class ItemIncreaseView : View
{
    /// <summary>
    /// 信息
    /// </summary>
    private UILabel mLabMsg;
    /// <summary>
    /// 资源图标
    /// </summary>
    private UISprite mSprResIcon = null;

    /// <summary>
    /// Set by Enable from data[0] and cleared in Dormancy; it receives the chosen item id.
    /// </summary>
    private Action<int> action = null;
    private BuildingData buildingData = null;
    private int itemId;

    protected override void Start()
    {
        mLabMsg = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        mSprResIcon = GetChild("Center/Btn_Increase/Spr").GetComponent<UISprite>();

        GameObject obj = GetChild("Center/Btn_Increase");
        UIEventListener.Get(obj).onClick = OnClickIncrease;

        obj = GetChild("Center/Btn_Back");
        UIEventListener.Get(obj).onClick = OnClickBack;
        UILabel mLab = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
        mLab.text = LanguageManager.Instance.GetLanguage("SpeedUpResTitle");
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be an Action<int> and data[1] a BuildingData; the casts throw on other
        // types.
        action = (Action<int>)data[0];
        buildingData = (BuildingData)data[1];

        mLabMsg.text = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpResInfo"), 1, buildingData.Name);

        //小金矿的物品Id
        if (buildingData.Type == eBuildingType.GoldOre)
        {
            itemId = 1031501;
        }
        else if (buildingData.Type == eBuildingType.Sawmill)
        {
            itemId = 1031601;
        }
        else if (buildingData.Type == eBuildingType.Quarry)
        {
            itemId = 1031701;
        }
        else if (buildingData.Type == eBuildingType.IronOre)
        {
            itemId = 1031801;
        }

        // A type outside the four listed leaves itemId at its value from the previous Enable,
        // which is 0 on first use.
        mSprResIcon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(itemId);
    }

    protected override void Dormancy()
    {
        action = null;
        buildingData = null;
    }

    private void OnClickIncrease(GameObject go)
    {
        // Without a callback, the click only hides the popup.
        if (action != null)
        {
            action(itemId);
        }

        UIManager.Instance.HideView("ItemIncreaseView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ItemIncreaseView");
    }
}
