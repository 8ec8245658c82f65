/*
 * Builds the resource section of a war report detail: a title chosen by side and siege outcome,
 * and a grid of pooled WarItem tiles, one for each resource with a positive amount. WarItem wraps
 * one pooled tile and sets its colour by side, its icon from config and its fill from the reward
 * rate. WarInfoDetailView_ResourceInfo returns all tiles to the pool before each fill and on
 * Clear.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wraps one pooled "WarItem" object. It looks up the child sprites and label once in the
/// constructor, and Clear hands the object back to the pool.
/// </summary>
public class WarItem {

    public GameObject gameObject;
    public Transform transform;
    public UISprite IconSprite;
    public UISprite BgSprite;
    public UISprite itemSprite;
    public UILabel NumLabel;
    private string Lose = "rep_ziyuan_red";
    private string Get = "rep_ziyuan_green";
    private string gray = "rep_ziyuan_gray";

    public WarItem(GameObject gameObject) {
        this.gameObject = gameObject;
        transform = gameObject.transform;
        IconSprite = transform.Find("Spr_icon").GetComponent<UISprite>();
        itemSprite = transform.GetComponent<UISprite>();
        BgSprite = transform.Find("Spr_bg").GetComponent<UISprite>();
        NumLabel = transform.Find("Lbl_Num").GetComponent<UILabel>();
    }

    public void SetItemData(eProperty proType, int value, bool isAttacker, int RewardRate) {
        IconSprite.spriteName = GetItemIcon(proType);
        // The attacker sees the green frame and the defender the red one, while the background is
        // always grey.
        itemSprite.spriteName = isAttacker ? Get : Lose;

        BgSprite.spriteName = gray;
        // A zero or negative value writes nothing to the label. Non-Exp resources get "+" for the
        // attacker and "-" for the defender, while Exp always gets "+".
        if (value > 0) {
            if (proType != eProperty.Exp) {
                if (isAttacker) {
                    NumLabel.text = string.Format("[126E28]{0}[-]", "+" + MathUtil.SetDiamondNum(value));
                } else {
                    NumLabel.text = string.Format("[126E28]{0}[-]", "-" + MathUtil.SetDiamondNum(value));
                }
            }
            else {
                NumLabel.text = string.Format("[126E28]{0}[-]", "+" + MathUtil.SetDiamondNum(value));
            }
        }
        // The rate is a percentage mapped to a 0..1 fill, so 40 gives 0.4, and zero or a negative
        // rate gives an empty fill.
        if (RewardRate > 0) {
            itemSprite.fillAmount = RewardRate/100f ;
        }
        else {
            itemSprite.fillAmount = 0; 
        }
    }

    public void Clear() {
        PoolManager.Instance.AddToPool("WarItem", gameObject);
    }

    string GetItemIcon(eProperty proType) {
        // Falls back to "ico_exp" when the property config has icon 0 or when no ArtsConfig exists
        // for that icon.
        PropertyConfig propertyConfig = DatabaseManager.EquipmentDatabase.GetPropertyConfig((int)proType);
        if (propertyConfig.icon != 0) {
        ArtsConfig _cfg = ConfigManager.Instance.GetConfig<ArtsConfig>(propertyConfig.icon);
        if (_cfg != null) {
            return _cfg.pathWithName;
        }
    }
    return "ico_exp";
    }

}

public class WarInfoDetailView_ResourceInfo : ScrollItem {

    private UILabel title;
    private UIGrid uiGrid;
    private List<WarItem> itemlist;

    /// <summary>
    /// Init only caches references. The tile list must exist before SetData or Clear call
    /// Clearitem.
    /// </summary>
    public override void Init(ScrollController scrollCtl) {
        title = transform.Find("ImgResource").Find("Lbl_ResourceTitle").GetComponent<UILabel>();
        uiGrid = transform.Find("WarGrid").GetComponent<UIGrid>();
        itemlist = new List<WarItem>();
    }

    public override void SetData(ScrollData data) {
        gameObject.SetActive(true);
        WarInfoData warData = data.data as WarInfoData;

        if (warData.IsAttacker) {
            title.text = LanguageManager.Instance.GetLanguage("HeistResource");
        } else {
            title.text = LanguageManager.Instance.GetLanguage("LoseResource");
        }
        // For PVPSiegePlayer reports these branches replace the side-based title. The attacker's
        // titles name the first defender and the losing defender's title names the first attacker,
        // so those lists must not be empty.
        if (warData.Type == WarInfoType.PVPSiegePlayer && warData.IsAttacker && !warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoSiegeTitle"), warData.defencerList[0].NikeName);
        } else if (warData.Type == WarInfoType.PVPSiegePlayer && warData.IsAttacker && warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoSucForSiege"), warData.defencerList[0].NikeName);
        } else if (warData.Type == WarInfoType.PVPSiegePlayer && !warData.IsAttacker && warData.IsWinner) {
            title.text = LanguageManager.Instance.GetLanguage("WarInfoSiegeTitle");
        } else if (warData.Type == WarInfoType.PVPSiegePlayer && !warData.IsAttacker && !warData.IsWinner) {
            title.text = string.Format(LanguageManager.Instance.GetLanguage("WarInfoFaildForSiege"), warData.AttackerList[0].NikeName);
        } 
        // Tiles from the previous fill go back to the pool first, so a reused row does not keep
        // stale tiles.
        Clearitem();

        List<eProperty> warInfoType = new List<eProperty>(warData.ResourceAdd.Keys);
        List<int> warInfoValue = new List<int>(warData.ResourceAdd.Values);

        // An entry with a value of zero or less is removed from both parallel lists without
        // advancing i. The index only moves on after a tile has been created.
        for (int i = 0; i < warInfoType.Count;) {
            if (warInfoValue[i] <= 0) {
                warInfoType.Remove(warInfoType[i]);
                warInfoValue.Remove(warInfoValue[i]);
                continue;
            }
            GameObject obj = PoolManager.Instance.GetAtPool("View", "WarItem", uiGrid.transform);
            WarItem warItem = new WarItem(obj);
            warItem.SetItemData(warInfoType[i], warInfoValue[i], warData.IsAttacker, warData.RewardRate);
            itemlist.Add(warItem);
            i++;
        }
        // Reposition lays out the new tiles, and sorting is then set to None for any later
        // reposition.
        uiGrid.Reposition();
        uiGrid.sorting = UIGrid.Sorting.None;
    }

    public override void Clear() {
        Clearitem();
        gameObject.SetActive(false);
        base.Clear();

    }

    /// <summary>
    /// Returns every tile to the pool, then empties the list.
    /// </summary>
    void Clearitem() {
        for (int i = 0; i < itemlist.Count; i++) {
            itemlist[i].Clear();
        }
        itemlist.Clear();
    }

}
