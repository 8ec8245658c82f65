/*
 * Draws one alliance gift box (MsgAllianceBoxInfo) as a reusable scroll row and handles its single
 * button. Init caches the child widgets and hooks the button. SetData stores the box and draws it
 * through ShowInfo. A status-0 box shows its own item icon with a blue receive button. A status-1
 * box shows a red delete button and its first reward, either an item or a finance entry. Clicking
 * sends a claim or delete request for the box's uuid and redraws from the same stored info.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;
using LuaInterface;
public class AllianceGiftItem : ScrollItem
{
    private GameObject obj;
    Transform transform;
    private UISprite icon;
    private UISprite iconBg;
    private UILabel Name;
    private UILabel Lab_OtherName;
    private UILabel state;
    private GameObject Btn_other;
    private GameObject Obj_reward;
    private MsgAllianceBoxInfo info;
    private UISprite Btn_detele;
    public override void Init(ScrollController scrollCtl)
    {
        obj = gameObject;
        transform = obj.transform;
        icon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        iconBg = transform.Find("Spr_Bg").GetComponent<UISprite>();
        Name = transform.Find("Lab_Name").GetComponent<UILabel>();
        Lab_OtherName = transform.Find("Lab_OtherName").GetComponent<UILabel>();
        state = transform.Find("Btn_delete/Label").GetComponent<UILabel>();
        Btn_other = transform.Find("Btn_delete").gameObject;
        Btn_detele = Btn_other.GetComponent<UISprite>();
        Obj_reward = transform.Find("Obj_reward").gameObject;
        UIEventListener.Get(Btn_other).onClick = ClickCallBack;

        // The widgets are cached before the base Init runs.
        base.Init(scrollCtl);
    }
    public override void SetData(ScrollData data)
    {
        base.SetData(data);
        // The payload must be a MsgAllianceBoxInfo, otherwise this cast throws.
        info = (MsgAllianceBoxInfo)data.data;
        ShowInfo();
    }
    void ShowInfo()
    {
        ItemConfig data = DatabaseManager.ItemDatabase.GetItemCfg(info.cfgid);
        // A missing item config is only logged, and the Name label keeps whatever text it already
        // had.
        if (data == null)
        {
            Debuger.LogError("This config is null ,Please check this id,id---->"+info.cfgid);
        }
        else
        {
            Name.text = LanguageManager.Instance.GetLanguage(data.name.ToString());
        }
       
        // Only statuses 0 and 1 change any widget, but the row is made active at the end for every
        // status.
        if (info.status == 0)
        {
            icon.atlas = ResourceManager.instance.GetAtlas("NAlliance", "NAlliance");
            iconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(info.cfgid);
            iconBg.atlas = ResourceManager.instance.GetAtlas("Item", "ItemAtlas");
            state.text = LanguageManager.Instance.GetLanguage("ReceiveEquip");
            Lab_OtherName.text = string.Empty;
            icon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(info.cfgid);
            Obj_reward.SetActive(false);
            Btn_detele.spriteName="Btn_Shortblue";
        }
        else if (info.status == 1)
        {
            Btn_detele.spriteName = "Btn_Shortred";
            state.text = LanguageManager.Instance.GetLanguage("DELETE");
            // Item rewards take precedence over finance rewards, and only the first entry of
            // either list is shown, formatted as "name xN".
            if (info.reward.items.Count > 0 && info.reward.items!=null)
            {
                Lab_OtherName.text = DatabaseManager.ItemDatabase.GetItemName(info.reward.items[0].item_id) +" "+ "x"+ info.reward.items[0].item_num;
                icon.spriteName = DatabaseManager.ItemDatabase.GetItemIcon(info.reward.items[0].item_id);
                iconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(info.reward.items[0].item_id);
                iconBg.atlas = ResourceManager.instance.GetAtlas("Item", "ItemAtlas");
                // The icon atlas is chosen by item_id range. For example, 1035500 falls inside
                // 1035101–1036609 and uses ItemIconAtlas2. 1036700 is outside that range but above
                // 1034000, so it uses ItemIconAtlas1. 1020000 uses ItemIconAtlas.
                if (info.reward.items[0].item_id >= 1035101 && info.reward.items[0].item_id <= 1036609)
                {
                    icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
                }
                else if (info.reward.items[0].item_id > 1034000)
                {
                    icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
                }
                else
                {
                    icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
                }
                
            }
            else if (info.reward.finance.Count > 0 && info.reward.finance != null)
            {
                // The finance reward's type is looked up as a property config, which supplies its
                // name, icon and background sprite.
                PropertyConfig config = DatabaseManager.EquipmentDatabase.GetPropertyConfig(info.reward.finance[0].type);
                Lab_OtherName.text = LanguageManager.Instance.GetLanguage(config.name.ToString()) + " " + "x" + info.reward.finance[0].value;
                icon.spriteName = DatabaseManager.EquipmentDatabase.GetPropertyIcon(config);
                iconBg.spriteName = DatabaseManager.EquipmentDatabase.GetPropertyBgSpr(config);
                icon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                iconBg.atlas = ResourceManager.instance.GetAtlas("Item", "ItemAtlas");
            }
            // The reward panel is shown for any status-1 box. If both reward lists are empty, the
            // icon widgets keep their previous sprites.
            Obj_reward.SetActive(true);
        }
        obj.SetActive(true);
    }
    void ClickCallBack(GameObject go)
    {
        if (info.status == 0)
        {
            // The claim request is sent by uuid, and the AllianceGift track point is updated with
            // the values 1 and -1.
            Client.Instance.ClientSender.AllianceBoxGiveRewardReq(info.uuid);
            DatabaseManager.TrackPointDatabase.SetPoint(ePointType.AllianceGift, 1, -1);
        }
        else if (info.status == 1)
        {
            List<long> del = new List<long>();
            del.Add(info.uuid);
            // The delete request takes a list, so a one-element list is built for this single box.
            Client.Instance.ClientSender.AllianceBoxDelReq(del);
        }
        // The stored info's status is not changed here, so this redraw looks the same until new
        // data arrives through SetData.
        ShowInfo();
    }
    public override void Clear()
    {
        // The row is hidden before the base class clears it.
        obj.SetActive(false);
        base.Clear();
    }

}
