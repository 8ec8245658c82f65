/*
 * Shows one alliance technology as a clickable icon tile. Awake caches the child widgets and the
 * normal and grey atlases, and wires the tile's click. SetItemInfo fills the tile from a data
 * record and the alliance-wide current upgrade id. A click sends that record in the open-detail
 * message, and Clear only drops the stored record.
 */
using UnityEngine;

public class AllianceTechItem : MonoBehaviour {
    /// <summary>
    /// Record last passed to SetItemInfo; it is the payload sent when the tile is clicked.
    /// </summary>
    private AllianceTechnologyData currentData;
    private Transform trans;
    private UISprite ImgIcon;
    private GameObject priceInfo;
    private GameObject vote;
    private UILabel LblPrice;
    private UILabel Lbl_Vote;
    private UILabel Lbl_UpdateTip; 

    /// <summary>
    /// Both atlases come from the same bundle, so swapping between them greys the icon without
    /// changing its sprite name.
    /// </summary>
    private UIAtlas normalAtlas;
    private UIAtlas greyAtlas;
     
    void Awake () {
        trans = transform;                
        ImgIcon = trans.Find("ImgIcon").GetComponent<UISprite>();
        vote = trans.Find("Vote").gameObject;
        Lbl_Vote = trans.Find("Vote").Find("Lbl_Vote").GetComponent<UILabel>();
        priceInfo = trans.Find("PriceInfo").gameObject;        
        LblPrice = trans.Find("PriceInfo").Find("LblPrice").GetComponent<UILabel>();
        Lbl_UpdateTip = trans.Find("Lbl_UpdateTip").GetComponent<UILabel>();
        
        normalAtlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN3_ATLAS, R.AtlasName.NMAIN3_ATLAS);
        greyAtlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN3_ATLAS, R.AtlasName.NMAIN3_ATLAS_GREY);
        UIEventListener.Get(gameObject).onClick = ResearchShowOnclick;
    }

    public void SetItemInfo(AllianceTechnologyData data) {
        currentData = data;
        ArtsConfig iconArts = ConfigManager.Instance.GetConfig<ArtsConfig>(data.config.icon);
        if(iconArts != null) {
            ImgIcon.spriteName = iconArts.pathWithName;
        }
        // Every toggled widget and the atlas are reset first, so a tile reused for new data keeps
        // nothing from the previous record.
        vote.SetActive(false);
        if(data.voteCount > 0) {
            vote.SetActive(true);
            Lbl_Vote.text = data.voteCount.ToString();
        }        
        priceInfo.SetActive(false);
        
        Lbl_UpdateTip.gameObject.SetActive(false);
        ImgIcon.atlas = normalAtlas;

        // There are four outcomes. With no next level, the max-level tip shows with a grey icon.
        // For the tech being upgraded, the updating tip shows. While another tech upgrades, the
        // icon is grey and the price shows. With no upgrade running, the normal icon and the price
        // show.
        if (data.config.next == 0) {
            //finish
            Lbl_UpdateTip.gameObject.SetActive(true);
            Lbl_UpdateTip.text = LanguageManager.Instance.GetLanguage("Max Level");
            ImgIcon.atlas = greyAtlas;
        } else if(DatabaseManager.AllianceTechnologyDatabase.currentUpdateId != 0) {
            // not finish
            if(DatabaseManager.AllianceTechnologyDatabase.currentUpdateId == data.config.id) {
                Lbl_UpdateTip.gameObject.SetActive(true);
                Lbl_UpdateTip.text = LanguageManager.Instance.GetLanguage("AllianceTechUpdating");
            } else {
                ImgIcon.atlas = greyAtlas;
                priceInfo.SetActive(true);
                // The price colour depends on whether the player's alliance credits cover the
                // cost; for example, 500 credits against a cost of 600 picks the second colour.
                if(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits) >= data.config.point) {
                    LblPrice.text = string.Format("[FFFFFF]{0}[-]", MathUtil.SetDiamondNum(data.config.point));
                } else {
                    LblPrice.text = string.Format("[FF434A]{0}[-]", MathUtil.SetDiamondNum(data.config.point));
                }
            }
        } else {
            priceInfo.SetActive(true);
            if(DatabaseManager.PlayerDatabase.Player.GetPropertyValue(eProperty.AllianceCredits) >= data.config.point) {
                LblPrice.text = string.Format("[FFFFFF]{0}[-]", MathUtil.SetDiamondNum(data.config.point));
            } else {
                LblPrice.text = string.Format("[FF434A]{0}[-]", MathUtil.SetDiamondNum(data.config.point));
            }
            
        }
    }

    private void ResearchShowOnclick(GameObject go) {
        Message.instance.Send((int)MessageCode.MSG_UI_ALLIANCE_TECH_OPEN_DETAIL_WINDOW, currentData);
    }

    public void Clear() {
        currentData = null;
    }
}
