/*
 * Shows one gemstone from the inventory as a row in a scrolling list and lets the player insert it
 * into a piece of equipment. Init caches the child widgets once and hooks the button. SetData then
 * takes an ItemData, plus an equipment id passed in extraInfo, and calls SetInfo, which fills the
 * icon, atlas, background, level badge, description, name and count from the item's config.
 * OnClickBtn later reads the stored itemData and equipid to build the request sent through the
 * client sender.
 */
using UnityEngine;
using MiniJSON;
public class GemstoneItem : ScrollItem 
{
    private UILabel _mName;
    private UILabel _mDes;
    private UILabel _mCount;
    private UILabel _mText;
    private GameObject _mButton;
    
    private UISprite _btnSprite; 
    private string gemIconName=string.Empty;
    private UISprite Icon; 
    private UISprite IconBg;
    private UISprite Spr_lv; 
    
    private ItemData itemData;
    private long equipid;


	/// <summary>
	/// Must run before SetData, because SetInfo writes to the widgets cached here.
	/// </summary>
	public override void Init (ScrollController scrollCtl)
	{ 
        _mName = transform.Find("Lab_Name").GetComponent<UILabel>();
        _mDes = transform.Find("Lab_Des").GetComponent<UILabel>();
        _mCount = transform.Find("Lab_Count").GetComponent<UILabel>();
        _mText = transform.Find("Spr_Btn/Label").GetComponent<UILabel>();
        _mButton = transform.Find("Spr_Btn").gameObject;
        Icon = transform.Find("Icon/Spr_Icon").GetComponent<UISprite>();
        IconBg = transform.Find("Icon/Spr_bg").GetComponent<UISprite>();
        Spr_lv = transform.Find("Icon/Spr_lv").GetComponent<UISprite>();
        _btnSprite = _mButton.GetComponent<UISprite>();
        
        UIEventListener.Get(_mButton).onClick = OnClickBtn;
		base.Init (scrollCtl);
	}
    /// <summary>
    /// When data.data is null, the row is still shown, but its labels and equipid keep whatever the
    /// previous item set.
    /// </summary>
    public override void SetData(ScrollData data)
    {
        itemData = (ItemData)data.data;
        if(itemData!=null)
        {
            // extraInfo must hold a boxed long; unboxing any other type, even a boxed int, throws
            // InvalidCastException.
            equipid=(long)data.extraInfo;
            SetInfo();
        }
        gameObject.SetActive(true);
        base.SetData(data);
    }
    private void SetInfo()
    {
        ItemDatabase _itemDatabase=DatabaseManager.ItemDatabase;
        ItemConfig itemCfg = _itemDatabase.GetItemCfg(itemData.config.id);
        ArtsConfig icongCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(itemCfg.icon); 
        if (icongCfg!=null)
        {
            gemIconName=icongCfg.pathWithName;
        }
        else
        {
            Debuger.Log("icon is null  "+itemCfg.icon);
        }
        
        // gemIconName is a field, so if the arts config is missing the sprite keeps the name from
        // the last icon this row showed.
        Icon.spriteName = gemIconName;  
        // Ids from 1035101 to 1036609 inclusive use ItemIconAtlas2, other ids above 1034000 use
        // ItemIconAtlas1, and the rest use ItemIconAtlas; for example, 1035000 falls to
        // ItemIconAtlas1.
        if(itemCfg.id>=1035101  && itemCfg.id<=1036609)
        {
            Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
        }
        else if(itemCfg.id>1034000)
        {
            Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
        } 
        else
        { 
            Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
        }
        IconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)itemCfg.quality);
        
        Spr_lv.spriteName = "dia_" + DatabaseManager.ItemDatabase.GetItemStoneLv(itemCfg.id, Spr_lv.gameObject);
                    
        string desStr = "";
        // The same id range fills the description with the first attValue of the buff config named
        // by parameter1; all other items insert parameter1 itself.
        if(itemCfg.id>=1035101 && itemCfg.id<=1036609)
        {
            Buff_config attcfg=DatabaseManager.ItemDatabase.GetBuff_config(itemCfg.parameter1);
            desStr = string.Format(LanguageManager.Instance.GetLanguage(itemCfg.otherdescription.ToString()),attcfg.attValue[0]);
        }
        else
        {
            desStr = string.Format(LanguageManager.Instance.GetLanguage(itemCfg.otherdescription.ToString()),itemCfg.parameter1);
        }
        
        _mDes.text = desStr;
        _mName.text = LanguageManager.Instance.GetLanguage(itemCfg.name.ToString());
        _mName.color = DatabaseManager.MissionDatabase.GetNameColor((eItemQuality)(byte)itemCfg.quality);
        _mCount.text = string.Format(LanguageManager.Instance.GetLanguage("HasCount"), itemData.Number);
        
        _btnSprite.spriteName = "Btn_Shortblue";
        _mText.text = LanguageManager.Instance.GetLanguage("LoadGemStone");
    }

    //镶嵌宝石
    private void OnClickBtn(GameObject go)
    {
        EquipmentDatabase _equipmentDatabase=DatabaseManager.EquipmentDatabase;
        // index is read from the shared EquipmentDatabase when the button is clicked, not when the
        // row is filled.
        int index = _equipmentDatabase.type;
        // Non-negative ids with fewer than 10 decimal digits, below 1,000,000,000, are sent as 0
        // in this argument; for example, 123456 becomes 0, while 1234567890 passes unchanged.
        long equipId=equipid.ToString().Length<10?0:equipid;  
        Client.Instance.ClientSender.SendDealGemstoneReq(itemData.config.id, (int)equipid, 1, index, equipId, itemData.index); 
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
