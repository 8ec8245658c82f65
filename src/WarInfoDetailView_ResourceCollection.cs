/*
 * Shows a resource-collection entry in a war report detail: the localized army-dispatched count
 * and the collected amount, with an icon for the resource kind. SetData reads both numbers from
 * the WarInfoData and formats them with MathUtil.SetDiamondNum. It then picks the sprite from the
 * property type.
 */
using UnityEngine;


public class WarInfoDetailView_ResourceCollection : ScrollItem {

    [HideInInspector]
    public UILabel Lbl_Title;
    [HideInInspector]
    public UILabel Lbl_Count;
    [HideInInspector]
    public UISprite Img_Resource;
    [HideInInspector]
    public UILabel Lbl_Dispatched;

    void Awake() {
        Lbl_Title = transform.Find("ImgTitle").Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Count = transform.Find("ResourceColletion").Find("Lbl_Count").GetComponent<UILabel>();
        Img_Resource = transform.Find("ResourceColletion").Find("Img_Resource").GetComponent<UISprite>();
        Lbl_Dispatched = transform.Find("Lbl_Dispatched").GetComponent<UILabel>();

        // The title is static text, so it is set once on wake and not on every SetData.
        Lbl_Title.text = LanguageManager.Instance.GetLanguage("COLLECTION");
    }

    public override void SetData(ScrollData data) {
        gameObject.SetActive(true);
        WarInfoData _warinfoDate = data.data as WarInfoData;

        string dispatchedStr = MathUtil.SetDiamondNum(_warinfoDate.ArmyDispatchNum);
        string collecionNumStr = MathUtil.SetDiamondNum(_warinfoDate.ResourceCollectionNum);
        Lbl_Dispatched.text = LanguageManager.Instance.GetLanguage("ARMY_DISPATCHED") + ":" + dispatchedStr;

        // Only these five property types get a sprite and a "+" amount. For any other type, the
        // icon and the count label keep whatever an earlier SetData left in them.
        switch (_warinfoDate.PropertyType) {
            case eProperty.Gold:
                Img_Resource.spriteName = "collection_Gold";
                Lbl_Count.text = "+" + collecionNumStr;
                break;

            case eProperty.Wood:
                Img_Resource.spriteName = "collection_Wood";
                Lbl_Count.text = "+" + collecionNumStr;
                break;

            case eProperty.Stone:
                Img_Resource.spriteName = "collection_Stone";
                Lbl_Count.text = "+" + collecionNumStr;
                break;

            case eProperty.IronOre:
                Img_Resource.spriteName = "collection_Iron";
                Lbl_Count.text = "+" + collecionNumStr;
                break;

            case eProperty.Currency:
                Img_Resource.spriteName = "collection_Demand";
                Lbl_Count.text = "+" + collecionNumStr;
                break;
        }

    }

    public override void Clear() {
        gameObject.SetActive(false);
        base.Clear();
    }
}
