/*
 * Wraps a UI item-slot GameObject. The constructor finds its icon, background, front and count
 * widgets by child name and hooks its click. SetInfo stores the item id and required count, fills
 * the sprites from item and art configs, and shows the owned/required counts. A click opens the
 * item details view with whatever id and count SetInfo last stored, or zeros before the first
 * call.
 */
using UnityEngine;
public class SmallPropItem
{
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UISprite mSprFront;
    private UILabel mLabNum;
    int itemid;
    int num;
    public SmallPropItem(GameObject go)
    {
        this.gameObject = go;
        this.transform = go.transform;
        this.mSprIcon = this.transform.Find("Spr_Icon").GetComponent<UISprite>();
        this.mSprBg = this.transform.Find("Spr_bg").GetComponent<UISprite>();
        this.mSprFront = this.transform.Find("Spr_front").GetComponent<UISprite>();
        this.mLabNum = this.transform.Find("Lab_Num").GetComponent<UILabel>();
        UIEventListener.Get(this.gameObject).onClick = OnClickCallBack;        
    }
    public GameObject gameObject { get; private set; }

    public Transform transform { get; private set; }
    public Transform mArrowPos { get; private set; }



    public void SetInfo(int itemId, int num)
    {
        this.itemid = itemId;
        this.num = num;
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
        ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(itemId);
        int itemCount = 0;
        if (DatabaseManager.ItemDatabase.HasItem(itemId))
        {
            itemCount = DatabaseManager.ItemDatabase.GetItem(itemId).Number;
        }

        // The owned count turns red when it is below the required num. For example, owning 3 of 5
        // gives "[ff0000]3[-]/[ffffff]5[-]". Items not held count as 0 owned.
        if (num > itemCount)
        {
            mLabNum.text = string.Format("[ff0000]{0}[-]/[ffffff]{1}[-]", itemCount, num);
        }
        else
        {
            mLabNum.text = string.Format("[ffffff]{0}[-]/[ffffff]{1}[-]", itemCount, num);
        }
        ArtsConfig artscfg = ConfigManager.Instance.GetConfig<ArtsConfig>(itemCfg.icon);
        // Without an art config, the icon keeps its previous sprite name.
        if (artscfg != null)
        {
            this.mSprIcon.spriteName = artscfg.pathWithName;
        }
        mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(itemId);
        string itemfront = DatabaseManager.ItemDatabase.GetItemFrontSpr(itemId);
        // The front overlay is hidden when the item has no front sprite name.
        mSprFront.gameObject.SetActive(!string.IsNullOrEmpty(itemfront));
        mSprFront.spriteName = itemfront;
    }
    private void OnClickCallBack(GameObject go)
    {
        UIManager.Instance.ShowView("ItemDetailsView", itemid, num, (int)ItemDetailsView.E_Item_Type.NoIcon, -10, true);
    }
}
