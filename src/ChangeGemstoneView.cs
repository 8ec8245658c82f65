/*
 * Shows equipment gem screens. ChangeGemstoneView shows one socket of a piece of equipment: the
 * gem already in it, if any, and a scrolling list of gems that can go there; each server reply to
 * a socket change sends the user back to EquipmentDetailView. ComposeView lists the items of one
 * type, and each ComposeItem row offers to combine four of an item into the next id. ComposeItem
 * writes EquipmentDatabase.GemStoneName before it sends the combine request, and ComposeView reads
 * that name in its success alert. DecomposeEquipItem and EquipBarItem wrap pooled tiles that show
 * equipment icons and pass clicks on to a callback or to EquipmentDetailView.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using Dragon;

/// <summary>
/// Full-screen socket editor. Enable must receive the equipment (PBEquipment or PBNewEquipment),
/// the socket index and a flag, in that order; Refresh then rebuilds the top item and the list from
/// the databases.
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class ChangeGemstoneView : View, IMessage
{
    UILabel _mTitle;
    GameObject _mBackBtn;
    UIPanel mPanel;
    ScrollController mScroll;
    GameObject obj;

    UILabel _mName;
    UILabel _mDes;
    UILabel _mCount;
    UILabel _mText;
    GameObject _mButton;
    UISprite _btnSprite;
    UISprite Icon;
    UISprite IconBg;
    UISprite Spr_Bottom;
    UILabel smialtitleLabel;

    Dictionary<int, ItemData> dict = new Dictionary<int, ItemData>();
    /// <summary>
    /// Gem found in the current socket by SetTranform, or null when the socket is empty; OnClickBtn
    /// sends its id.
    /// </summary>
    PBGemstone gemStone;
    GameObject GemstoneItem;
    GameObject scroll;
    List<ScrollData> mScrollDataList;
    PBEquipment equipment;
    PBNewEquipment newEquipment;
    /// <summary>
    /// Enable resets equipId and equipNewId to 0 and then sets only the one that matches the passed
    /// equipment, so the other stays 0; SetData and OnClickBtn depend on that.
    /// </summary>
    int equipId;
    long equipNewId;
    /// <summary>
    /// Socket position from data[1]; it is matched against PBGemstone.index and stamped on every
    /// listed ItemData.
    /// </summary>
    int index;
    GameObject Sprite;
    /// <summary>
    /// Id of the gem in the socket, set by SetInfo; DeleteNullList drops that item from the
    /// candidate list, and Dormancy resets it to 0.
    /// </summary>
    int hasId;
    /// <summary>
    /// True only when SetTranform found a typed gem at this socket; Refresh uses it to decide
    /// whether to filter the gem list.
    /// </summary>
    bool isHasGem;
    /// <summary>
    /// Carried from data[2]; it picks view mode 3 (true) or 4 (false) when this screen hands back
    /// to EquipmentDetailView.
    /// </summary>
    bool isBlack;
    /// <summary>
    /// Socket entries of the current equipment as returned by SetHasGem; Refresh and DeleteNullList
    /// also read it after SetTranform has replaced it.
    /// </summary>
    List<PBGemstone> list;

    protected override void Start()
    {
        _mTitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        _mBackBtn = GetChild("Top/Btn_Back");
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        scroll = GetChild("Top/UIScrollView").gameObject;
        mScroll = GetChild("Top/UIScrollView").GetComponent<ScrollController>();
        _mName = GetChild("Top/GemstoneItem/Lab_Name").GetComponent<UILabel>();
        _mDes = GetChild("Top/GemstoneItem/Lab_Des").GetComponent<UILabel>();
        _mCount = GetChild("Top/GemstoneItem/Lab_Count").GetComponent<UILabel>();
        _mText = GetChild("Top/GemstoneItem/Spr_Btn/Label").GetComponent<UILabel>();
        _mButton = GetChild("Top/GemstoneItem/Spr_Btn").gameObject;
        Icon = GetChild("Top/GemstoneItem/Icon/Spr_Icon").GetComponent<UISprite>();
        IconBg = GetChild("Top/GemstoneItem/Icon/Spr_bg").GetComponent<UISprite>();
        Spr_Bottom = GetChild("Top/GemstoneItem/Spr_Bottom").GetComponent<UISprite>();
        smialtitleLabel = GetChild("Top/GemstoneItem/Spr_Bottom/Label").GetComponent<UILabel>();
        smialtitleLabel.text=LanguageManager.Instance.GetLanguage("ChangeGemstone");
        Sprite = GetChild("Top/GemstoneItem/Sprite (1)").gameObject;
        GemstoneItem = GetChild("Top/GemstoneItem");
        // Stays hidden until SetTranform or SetInfo finds a gem in the socket.
        Spr_Bottom.gameObject.SetActive(false);
        _btnSprite = _mButton.GetComponent<UISprite>();
        UIEventListener.Get(_mButton).onClick = OnClickBtn;
        // Registers the row prefab under the key "GemstoneItem", which SetData passes to every
        // ScrollData.
        mScroll.AddPrefab("GemstoneItem", ResourceManager.instance.GetABResource("View", "GemstoneItem"));
        _mTitle.text = LanguageManager.Instance.GetLanguage("ChangeGemstone");
        UIEventListener.Get(_mBackBtn).onClick = Backview;
        mScrollDataList = new List<ScrollData>();
        // Starts non-null, so Refresh and DeleteNullList can read it even before SetTranform
        // assigns it.
        list = new List<PBGemstone>();
    }

    protected override void Enable(params object[] data)
    {
        equipId = 0;
        equipNewId = 0;
        equipment = null;
        newEquipment = null;
        // Added on every Enable and removed in Dormancy, so the view receives socket replies only
        // while it is shown.
        Message.instance.Add((int)MessageID.PKGEMSTONE_DROPAUC_RES, this);
        Message.instance.Add((int)MessageID.PKGEMSTONE_DROP_RES, this);
        // The cast to PBEquipment throws InvalidCastException when data[0] is a PBNewEquipment;
        // the catch then takes the other type. Any other kind of object makes the second cast
        // throw too.
        try
        {
            equipment = (PBEquipment)data[0];
            equipId = equipment.id;
        }
        catch (Exception)
        {
            newEquipment = (PBNewEquipment)data[0];
            equipNewId = newEquipment.id;
        }
        // data[1] must be a boxed int and data[2] a boxed bool, or these unboxing casts throw.
        index = (int)data[1];
        isBlack = (bool)data[2];
        Refresh();
    }
    /// <summary>
    /// Finds the gem in socket `index` and lays out the screen to match: the top item is shown and
    /// the scroll view moved down to y -320 with the shorter panel (Adaptive), or the item is
    /// hidden and the list moved to y -130 with the taller panel (NewAdaptive).
    /// </summary>
    void SetTranform()
    {
        gemStone = null;
        if (equipment != null)
        {
            list = DatabaseManager.EquipmentDatabase.SetHasGem(equipment.id);

        }
        else
        {
            list = DatabaseManager.EquipmentDatabase.SetHasGem(newEquipment.id);
        }

        if (list != null && list.Count != 0)
        {
            // Each entry that does not match hides the item and resets isHasGem, and the first
            // match overrides this and breaks. So with entries [other, match] the end state is
            // shown, and with no match it is hidden.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].type != 0 && list[i].index == index)
                {
                    gemStone = list[i];
                    SetInfo(list[i]);
                    GemstoneItem.SetActive(true);
                    Spr_Bottom.gameObject.SetActive(true);
                    scroll.transform.localPosition = new Vector3(0, -320, 0);
                    Adaptive();
                    isHasGem = true;
                    break;
                }
                else
                {
                    isHasGem = false;
                    GemstoneItem.SetActive(false);
                    scroll.transform.localPosition = new Vector3(0, -130, 0);
                    NewAdaptive();
                }
            }
        }
        else if(list == null)
        {
            List<PBGemstone> l = DatabaseManager.EquipmentDatabase.SetHasGem((int)DatabaseManager.EquipmentDatabase.equipId);
            if (l != null && l.Count != 0)
            {
                for (int i = 0; i < l.Count; i++)
                {
                    if (l[i].type != 0 && l[i].index == index)
                    {
                        gemStone = l[i];
                        SetInfo(l[i]);
                        isHasGem = true;
                        GemstoneItem.SetActive(true);
                        Spr_Bottom.gameObject.SetActive(true);
                        scroll.transform.localPosition = new Vector3(0, -320, 0);
                        Adaptive();
                        break;
                    }
                    else
                    {
                        isHasGem = false;
                        GemstoneItem.SetActive(false);
                        scroll.transform.localPosition = new Vector3(0, -130, 0);
                        NewAdaptive();
                    }
                }
            }
            else
            {
                GemstoneItem.SetActive(false);
                scroll.transform.localPosition = new Vector3(0, -130, 0);
                NewAdaptive();
            }
        }
        else
        {
            GemstoneItem.SetActive(false);
            scroll.transform.localPosition = new Vector3(0, -130, 0);
            NewAdaptive();
        }
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.PKGEMSTONE_DROPAUC_RES, this);
        Message.instance.Remove((int)MessageID.PKGEMSTONE_DROP_RES, this);
        base.Dormancy();
        hasId = 0;
    }
    /// <summary>
    /// Runs SetTranform first, because the type test, isHasGem and hasId that the filter below
    /// reads are all set there.
    /// </summary>
    void Refresh()
    {
        SetTranform();
        // Reads the entry at list position `index` (not the entry whose .index equals it); an
        // out-of-range position or a null list counts as type 0.
        int type = (list != null && index >= 0 && index < list.Count) ? list[index].type : 0;
        List<ItemData> itemList = null;
        // With a typed slot the full gem list is filtered only if a gem was actually found; a
        // type-0 slot always gets the filtered list.
        if (type != 0)
        {
            itemList = DatabaseManager.ItemDatabase.GetAllGemStone();
            if (isHasGem)
            {
                DeleteNullList(itemList);
            }
        }
        else
        {
            itemList = DatabaseManager.ItemDatabase.GetAllGemStone();
            DeleteNullList(itemList);
        }
        if (itemList != null && itemList.Count > 0)
        {
            // Sorts with ItemData's default ordering.
            itemList.Sort();
        }
        SetData(itemList);
    }

    /// <summary>
    /// Shorter panel, used when the socketed gem item is visible. Example: a device height 120
    /// above the design height gives a rect of height 750 centred at y -375.
    /// </summary>
    protected void Adaptive()
    {
        int aheight = GameMain.deviceHeight - GameMain.designHeight;
        mPanel.SetRect(0, -(aheight + 630) * 0.5f, mPanel.width, aheight + 630);
        mScroll.SetParent(mScroll.gameObject);
        base.Adaptive();
    }

    /// <summary>
    /// Taller panel, used when no gem item is shown. With the same 120-pixel difference the rect
    /// height is 920, centred at y -460.
    /// </summary>
    protected void NewAdaptive()
    {
        int aheight = GameMain.deviceHeight - GameMain.designHeight;
        mPanel.SetRect(0, -(aheight + 800) * 0.5f, mPanel.width, aheight + 800);
        mScroll.SetParent(mScroll.gameObject);
        base.Adaptive();
    }

    /// <summary>
    /// Rebuilds every ScrollData from scratch and passes true to the controller, unlike
    /// ComposeView, which reuses its entries.
    /// </summary>
    void SetData(List<ItemData> list)
    {
        mScroll.SetParent(mScroll.gameObject);
        mScrollDataList.Clear();
        int len = list.Count;
        for (int i = 0; i < len; i++)
        {
            // The last argument is equipId, or equipNewId when equipId is 0; the ternary widens to
            // long, so a new-equipment id above int range is kept as it is.
            ScrollData scrolldata = new ScrollData("GemstoneItem", 603, 145, list[i], -300, (equipId.Equals(0) ? equipNewId : equipId));
            mScrollDataList.Add(scrolldata);
        }
        mScroll.SetData(mScrollDataList, true);
    }

    /// <summary>
    /// Both registered replies end the same way: the view goes back and EquipmentDetailView reopens
    /// with the equipment id in data[0].
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.PKGEMSTONE_DROPAUC_RES)
        {
            Refresh();
        }
        // Only old-style equipment is refreshed from data[2], so the reply must carry at least
        // three values whenever it carries more than one.
        if (data.Length > 1 && equipment != null)
        {
            equipment = DatabaseManager.EquipmentDatabase.GetEquipDataByEquipmentid((int)data[2]);
        }
        long sote = (long)data[0];
        UIManager.Instance.Back();
        // The id kind is chosen by its digit count. For example 12345678901 (11 characters) is
        // looked up as new equipment, while 123456 is cast to int and looked up as old equipment.
        if (sote.ToString().Length > 10)
        {
            UIManager.Instance.ShowView("EquipmentDetailView", DatabaseManager.EquipmentDatabase.GetNewEquipmentInfoByID(sote), isBlack ? 3 : 4);
        }
        else
        {
            UIManager.Instance.ShowView("EquipmentDetailView", DatabaseManager.EquipmentDatabase.GetEquipDataById((int)sote), isBlack ? 3 : 4);
        }
    }

    /// <summary>
    /// Fills the top item for the socketed gem and turns its button into the red unload button; a
    /// gem id of 0 only records hasId.
    /// </summary>
    void SetInfo(PBGemstone gemStone)
    {
        hasId = gemStone.id;
        if (gemStone.id != 0)
        {
            var itemDatabase = DatabaseManager.ItemDatabase;
            ItemConfig cfg = itemDatabase.GetItemCfg(gemStone.id);
            ArtsConfig artcfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
            // The range test must come first: ids 1035101 to 1036609 are also above 1034000 and
            // would otherwise get ItemIconAtlas1.
            if (cfg.id >= 1035101 && cfg.id <= 1036609)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
            }
            else if (cfg.id > 1034000)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
            }
            else
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
            }
            if (artcfg != null)
            {
                Icon.spriteName = artcfg.pathWithName;
            }
            else
            {
                Debuger.Log("icon is null  " + cfg.icon);
            }
            IconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)cfg.quality);
            string des = string.Empty;
            // For ids in the same range the description value is the first attValue of the
            // Buff_config named by parameter1; for other ids parameter1 itself fills the format
            // slot.
            if (cfg.id >= 1035101 && cfg.id <= 1036609)
            {
                Buff_config bufcfg = DatabaseManager.ItemDatabase.GetBuff_config(cfg.parameter1);
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), bufcfg.attValue[0]);
            }
            else
            {
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), cfg.parameter1);
            }
            _mDes.text = des;
            _mName.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
            _mName.color = DatabaseManager.MissionDatabase.GetNameColor((eItemQuality)(byte)cfg.quality);
            int count = 0;
            // The bag count is read only when the item exists, so count stays 0 and the count
            // label and "Sprite (1)" are hidden when the player has none.
            if (itemDatabase.HasItem(cfg.id))
            {
                count = itemDatabase.GetItem(cfg.id).Number;
            }
            if (count <= 0)
            {
                _mCount.text = string.Empty;
                Sprite.SetActive(false);
            }
            else if (count > 0)
            {
                Sprite.SetActive(true);
                _mCount.text = string.Format(LanguageManager.Instance.GetLanguage("HasCount"), count);
            }
            _mName.text = string.Format(LanguageManager.Instance.GetLanguage(cfg.name.ToString()));
            _btnSprite.spriteName = "Btn_Shortred";
            _mText.text = LanguageManager.Instance.GetLanguage("UNLOAD_EQUIP");
            Spr_Bottom.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sends the socket request for the gem found by SetTranform. The button sits under
    /// GemstoneItem, which is shown only after gemStone has been assigned. Exactly one of equipId
    /// and equipNewId is nonzero, per Enable.
    /// </summary>
    void OnClickBtn(GameObject go)
    {
        EquipmentDatabase equpdata=DatabaseManager.EquipmentDatabase;
        int type = equpdata.type;
        Client.Instance.ClientSender.SendDealGemstoneReq(gemStone.id,equipId, 0, type, equipNewId,index);
    }

    /// <summary>
    /// Goes back and reopens the detail view with whichever equipment object Enable stored, in mode
    /// 3 or 4 per isBlack.
    /// </summary>
    void Backview(GameObject go)
    {
        UIManager.Instance.Back();
        if (equipment != null)
        {
            UIManager.Instance.ShowView("EquipmentDetailView", equipment, isBlack ? 3 : 4);
        }
        else
        {
            UIManager.Instance.ShowView("EquipmentDetailView", newEquipment, isBlack ? 3 : 4);
        }
    }

    /// <summary>
    /// Filters the gem candidates in place and stamps `index` on every item it visits. Pass one
    /// drops items with zero count and the item already in the socket. Pass two drops every item
    /// whose config type matches a typed gem in another socket.
    /// </summary>
    void DeleteNullList(List<ItemData> templist)
    {
        
        for (int i = 0; i < templist.Count; i++)
        {
            templist[i].index = index;
            if (templist[i].Number == 0 || templist[i].config.id == hasId)
            {
                templist.Remove(templist[i]);
                // Stepping i back re-checks the element that shifted into slot i. For example
                // [A(count 0), B(count 3)]: A is removed at i=0, i becomes -1, then 0 again, and B
                // is kept.
                i--;
            }
        }
        for (int i = 0; list != null && i < list.Count; i++)
        {
            PBGemstone temp = list[i];
            // Skips this socket's own entry, so its gem type can still be listed as a replacement.
            if (temp.index != index && temp != null && temp.type != 0)
            {
                // j advances only when nothing was removed. For example types [2, 2, 5] with a
                // socketed type 2 leaves [5].
                for (int j = 0; j < templist.Count; )
                {
                    if (templist[j].config.type == temp.type)
                    {
                        templist.RemoveAt(j);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
    }
}

/// <summary>
/// One row in ComposeView. It shows the result of combining the row's item (the config at id + 1)
/// and sends the combine request for four of them.
/// </summary>
public class ComposeItem : ScrollItem
{
    UILabel _mName;
    UILabel _mDes;
    UILabel _mCount;
    UILabel _mText;
    GameObject _mButton;
    UISprite _btnSprite;
    UISprite Icon;
    UISprite IconBg;
    UISprite Spr_lv;
    ItemData itemData;
    /// <summary>
    /// Display name of the item the combine would produce; OnClickBtn copies it to
    /// EquipmentDatabase.GemStoneName for the success alert.
    /// </summary>
    string NextName = string.Empty;

    public override void Init(ScrollController scrollCtl)
    {
        _mName = transform.Find("Lab_Name").GetComponent<UILabel>();
        _mDes = transform.Find("Lab_Des").GetComponent<UILabel>();
        _mCount =transform.Find("Lab_Count").GetComponent<UILabel>();
        _mText = transform.Find("Spr_Btn/Label").GetComponent<UILabel>();
        _mButton = transform.Find("Spr_Btn").gameObject;
        Icon = transform.Find("Icon/Spr_Icon").GetComponent<UISprite>();
        IconBg = transform.Find("Icon/Spr_bg").GetComponent<UISprite>();
        Spr_lv = transform.Find("Icon/Spr_lv").GetComponent<UISprite>();
        _btnSprite = _mButton.GetComponent<UISprite>();
        UIEventListener.Get(_mButton).onClick = OnClickBtn;
        base.Init(scrollCtl);
    }
    /// <summary>
    /// A null payload leaves the previous row content in place, but the row is still activated.
    /// </summary>
    public override void SetData(ScrollData data)
    {
        itemData = (ItemData)data.data;
        if (itemData != null)
        {
            SetInfo();
        }
        this.gameObject.SetActive(true);
        base.SetData(data);
    }

    /// <summary>
    /// When config id + 1 exists the row shows that next item, and nexName holds the current item's
    /// name. Otherwise it shows the current item, and nexName is the name of config id - 1.
    /// </summary>
    void SetInfo()
    {
        var itemDatabase = DatabaseManager.ItemDatabase;
        ItemConfig cfg = itemDatabase.GetItemCfg(itemData.config.id);
        int id = itemData.config.id + 1;
        ItemConfig nextcfg = itemDatabase.GetItemCfg(id);
        string nexName = string.Empty;
        if (nextcfg != null)
        {
            NextName = LanguageManager.Instance.GetLanguage(nextcfg.name.ToString());
            if (nextcfg.id >= 1035101 && nextcfg.id <= 1036609)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
            }
            else if (nextcfg.id > 1034000)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
            }
            else
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
            }
            ArtsConfig artcfg = ConfigManager.Instance.GetConfig<ArtsConfig>(nextcfg.icon);
            if (artcfg != null)
            {
                Icon.spriteName = artcfg.pathWithName;
            }
            else
            {
                Debuger.Log("icon is null  " + nextcfg.icon);
            }
            IconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)nextcfg.quality);
            string des = string.Empty;
            Spr_lv.spriteName = "dia_" + DatabaseManager.ItemDatabase.GetItemStoneLv(nextcfg.id, Spr_lv.gameObject);
            if (nextcfg.id >= 1035101 && nextcfg.id <= 1036609)
            {
                Buff_config bufcfg = DatabaseManager.ItemDatabase.GetBuff_config(nextcfg.parameter1);
                // The format string comes from the current item's config, while the values come
                // from the next item's buff or parameter1.
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), bufcfg.attValue[0]);
            }
            else
            {
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), nextcfg.parameter1);
            }
            _mDes.text = des;
            _mName.color = DatabaseManager.MissionDatabase.GetNameColor((eItemQuality)(byte)nextcfg.quality);
            _mName.text = LanguageManager.Instance.GetLanguage(nextcfg.name.ToString());
            nexName = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        }
        else if (nextcfg == null)
        {
            NextName = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
            if (cfg.id >= 1035101 && cfg.id <= 1036609)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas2");
            }
            else if (cfg.id > 1034000)
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas1");
            }
            else
            {
                Icon.atlas = ResourceManager.instance.GetAtlas("Item", "ItemIconAtlas");
            }
            ArtsConfig artcfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
            if (artcfg != null)
            {
                Icon.spriteName = artcfg.pathWithName;
            }
            else
            {
                Debuger.Log("icon is null  " + cfg.icon);
            }
            IconBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)cfg.quality);
            string des = string.Empty;
            Spr_lv.spriteName = "dia_" + DatabaseManager.ItemDatabase.GetItemStoneLv(cfg.id, Spr_lv.gameObject);
            if (cfg.id >= 1035101 && cfg.id <= 1036609)
            {
                Buff_config bufcfg = DatabaseManager.ItemDatabase.GetBuff_config(cfg.parameter1);
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), bufcfg.attValue[0]);
            }
            else
            {
                des = string.Format(LanguageManager.Instance.GetLanguage(cfg.otherdescription.ToString()), cfg.parameter1);
            }
            _mDes.text = des;
            _mName.color = DatabaseManager.MissionDatabase.GetNameColor((eItemQuality)(byte)cfg.quality);
            _mName.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
            int cid = itemData.config.id - 1;
            ItemConfig ncfg = itemDatabase.GetItemCfg(cid);
            nexName = LanguageManager.Instance.GetLanguage(ncfg.name.ToString());
        }
        // Fewer than 4 in the bag colours the count red and greys the button; OnClickBtn uses the
        // same threshold of 4.
        if (itemData.Number < 4)
        {
            _mCount.color = new Color(184f / 255f, 20f / 255f, 20f / 255f);
            _btnSprite.spriteName = "Btn_Shortgray";
        }
        else
        {
            _mCount.color = new Color(38f / 255f, 26f / 255f, 16f / 255f);
            _btnSprite.spriteName = "Btn_Shortblue";
        }
        int transterID = 0;
        int currentID = itemData.config.id;
        // An id whose decimal text contains the digit 9 is not advanced. For example 1034201 gives
        // 1034202, while 1034209 stays 1034209.
        if (!currentID.ToString().Contains("9"))
        {
            transterID = itemData.config.id + 1;
        }
        else
        {
            transterID = currentID;
        }

        // Only a row that can advance shows the "need" text (source name, count owned, 4 required)
        // and a visible button; the other rows show the plain count and hide the button.
        if (transterID != currentID)
        {
            _mCount.text = string.Format(LanguageManager.Instance.GetLanguage("NeedGemStone"), nexName, itemData.Number, 4);
            _mButton.SetActive(true);
        }
        else
        {
            _mCount.text = string.Format(LanguageManager.Instance.GetLanguage("HasCount"), itemData.Number);
            _btnSprite.spriteName = "Btn_Shortgray";
            _mButton.SetActive(false);
        }
        _mText.text = LanguageManager.Instance.GetLanguage("Compound");

    }



    /// <summary>
    /// Applies the same count and digit-9 rules as SetInfo before it sends anything, so a blocked
    /// row only shows an alert.
    /// </summary>
    void OnClickBtn(GameObject go)
    {
        int gemId = itemData.config.id; //原来的宝石id
        int nextGemId = 0;
		if (itemData.Number < 4) 
		{
			UIManager.AlertView (LanguageManager.Instance.GetLanguage ("CompoundEnoughTip"), 260);
		}
		else
		{
			if (!gemId.ToString ().Contains ("9"))
			{
				nextGemId = itemData.config.id + 1;
			}
			else
			{
				nextGemId = gemId;
			}
			if (nextGemId != gemId)
			{
				// Stored before the request so that ComposeView.RecvMsg can name the new item when
				// the combine reply arrives.
				DatabaseManager.EquipmentDatabase.GemStoneName = NextName;
				Client.Instance.ClientSender.SendCombineGemstoneReq (itemData.config.id, nextGemId);
			}
			else
			{
				UIManager.AlertView (LanguageManager.Instance.GetLanguage ("ComposeFail"), 260);
			}
		}
    }

    /// <summary>
    /// Hides the row when the scroll controller recycles it; SetData reactivates it.
    /// </summary>
    public override void Clear()
    {
        this.gameObject.SetActive(false);
        base.Clear();
    }
}

/// <summary>
/// Full-screen list of every bag item of one type, with ComposeItem rows, refreshed after each
/// combine reply.
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class ComposeView : View,IMessage
{
    UILabel _mTitle;
    GameObject _mBackBtn;
    UIPanel mPanel;
    ScrollController mScroll;
    List<ScrollData> mScrollDataList;
    /// <summary>
    /// Kept across Enable calls, so opening the view without an ItemData lists the type that was
    /// shown last.
    /// </summary>
    eItemType type;
    ItemConfig newConfig;
    ShopConfig shopcfg;
    int hasCount;
    long mJewelCount;
    long max;

    protected override void Start()
    {
        _mTitle = GetChild("Top/Lbl_Title").GetComponent<UILabel>();
        _mBackBtn = GetChild("Top/Btn_Back");
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mScroll = GetChild("Top/UIScrollView").GetComponent<ScrollController>();
        mScroll.AddPrefab("ComposeItem", ResourceManager.instance.GetABResource("View", "ComposeItem"));
        _mTitle.text = LanguageManager.Instance.GetLanguage("GemStoneCompose");
        mScrollDataList = new List<ScrollData>();
        UIEventListener.Get(_mBackBtn).onClick = Backview;
    }

    /// <summary>
    /// Grows the panel by the gap between device and design height, keeping it centred. Example:
    /// with a gap of 100 and a height of 800 it becomes 900, centred at y -450.
    /// </summary>
    protected override void Adaptive()
    {
        int aheight = GameMain.deviceHeight - GameMain.designHeight;
        mPanel.SetRect(0, -(aheight + mPanel.height) * 0.5f, mPanel.width, aheight + mPanel.height);
        mScroll.SetParent(mScroll.gameObject);
        base.Adaptive();
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.PKGEMSTONE_COMBINE_RES, this);
        base.Enable(data);
        // data[0], when present, must be an ItemData; only its Type is used.
        if (data.Length > 0)
        {
            ItemData itemData = (ItemData)data[0];
            type = itemData.Type;
        }
        List<ItemData> list = DatabaseManager.ItemDatabase.GetItemsByType(type);
        // Sorted by ascending config id through SortList; an empty list skips SetData, so the
        // scroll view is not rebuilt.
        list.Sort(SortList);
        if(list.Count > 0)
            SetData(list);
    }

    /// <summary>
    /// Reuses the existing ScrollData entries, appends entries when the list grows and trims the
    /// extra ones when it shrinks. It then scrolls back to the entry that was first visible, so a
    /// refresh after a combine keeps the scroll position.
    /// </summary>
    void SetData(List<ItemData> list)
    {
        ScrollData scrolldata;
        int firstIndex = mScroll.FirstIndex;
        int len = list.Count;
        int i = 0;
        for (; i < len; ++i)
        {
            if (i >= mScrollDataList.Count)
            {
                scrolldata = new ScrollData("ComposeItem", 602, 145, null, -300);
                mScrollDataList.Add(scrolldata);
            }
            else
            {
                scrolldata = mScrollDataList[i];
            }
            scrolldata.data = list[i];
        }
        if (i < mScrollDataList.Count)
        {
            mScrollDataList.RemoveRange(i, mScrollDataList.Count - i);
        }
        mScroll.SetData(mScrollDataList, false);
        // firstIndex is read before SetData replaces the data, so the view returns to the same row
        // index after the refresh.
        mScroll.MoveTo(mScroll.GetData(firstIndex), false, false, true);
    }

    /// <summary>
    /// Clears both the cached entries and the controller, so the next Enable builds fresh rows.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.PKGEMSTONE_COMBINE_RES, this);
        mScrollDataList.Clear();
        mScroll.Clear(true);
        base.Dormancy();
    }

    public override void Destroy()
    {
        mScroll.Dispose();
        base.Destroy();
    }
    /// <summary>
    /// Shows the success alert with the name ComposeItem stored before it sent the request, then
    /// reloads the counts.
    /// </summary>
    public void RecvMsg(int cmd,params object[] data)
    {
        if (cmd == (int)MessageID.PKGEMSTONE_COMBINE_RES)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("ConposeSuccess"), DatabaseManager.EquipmentDatabase.GemStoneName), 260);
            Refersh();
        }
    }
    void Refersh()
    {
        List<ItemData> list = DatabaseManager.ItemDatabase.GetItemsByType(type);
        list.Sort(SortList);
        if (list.Count > 0)
            SetData(list);
    }
    /// <summary>
    /// Orders items by ascending config id; equal ids compare as 0.
    /// </summary>
    int SortList(ItemData data1, ItemData data2)
    {
        if (data1.config.id > data2.config.id)
        {
            return 1;
        }
        else if (data1.config.id == data2.config.id)
        {
            return 0;
        }
        else
        { 
            return -1;
        }
    }

    /// <summary>
    /// Hides this view and opens BackageView instead of going back in the view stack.
    /// </summary>
    void Backview(GameObject go)
    {
        UIManager.Instance.HideView("ComposeView");
        UIManager.Instance.ShowView("BackageView");
    }
}

/// <summary>
/// Plain wrapper around a pooled equipment tile; the caller creates it for a GameObject and must
/// call Dispose to return the object to the pool.
/// </summary>
public class DecomposeEquipItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    UISprite mSprIcon;
    UISprite mSprBg;
    UISprite mSprSign;
    UILabel mLabNew;
    int _EquipID;
    public int equipID { get { return _EquipID; } }
    PBEquipment pbequipment;
    System.Action<DecomposeEquipItem, PBEquipment> action;

    public DecomposeEquipItem(GameObject go)
    {
        this.gameObject = go;
        this.transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mSprSign = transform.Find("Spr_New").GetComponent<UISprite>();
        mLabNew = transform.Find("Spr_New/Lab_new").GetComponent<UILabel>();
    }

    /// <summary>
    /// A null config leaves the tile unchanged, including its click callback and stored equipment.
    /// data must be non-null whenever cfg is non-null, because iswear is read from it.
    /// </summary>
    public void SetData(EquipmentConfig cfg, PBEquipment data, System.Action<DecomposeEquipItem, PBEquipment> action = null)
    {
        if (cfg != null)
        {
            pbequipment = data;
            this.action = action;
            _EquipID = cfg.id;
            UIEventListener.Get(gameObject).onClick = OnClick;
            ArtsConfig artcfg = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
            if (artcfg != null)
            {
                mSprIcon.spriteName = artcfg.pathWithName;
            }
            mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr((eItemQuality)(byte)cfg.color);
            // iswear == 1 shows the sign with the "Equipped" text; any other value hides it.
            if (data.iswear == 1)
            { 
                mSprSign.gameObject.SetActive(true);
                mLabNew.text = LanguageManager.Instance.GetLanguage("Equipped");
            }
            else
            {
                mSprSign.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Passes this tile and the equipment from the last SetData to the callback, if one was given.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (action != null)
        {
            action(this, pbequipment);
        }
    }

    /// <summary>
    /// Returns the GameObject to the "DecomposeEquipItem" pool and removes the click handler, so a
    /// reused object does not call back into an old tile.
    /// </summary>
    public void Dispose()
    {
        PoolManager.Instance.AddToPool("DecomposeEquipItem", gameObject);
        UIEventListener.Get(gameObject).onClick = null;
    }
}
/// <summary>
/// Scroll row that lays out one List&lt;EquipData&gt; as a grid of pooled EquipItem tiles; clicking
/// a tile opens EquipmentDetailView.
/// </summary>
public class EquipBarItem : ScrollItem
{
    UIGrid mGrid;
    List<EquipData> PBEquipmentList;
    List<EquipItem> ItemList;
    PBEquipment equip;
    PBNewEquipment newEquip;
    /// <summary>
    /// Awake creates the tile list, which ClearItem needs before the first SetData.
    /// </summary>
    private void Awake()
    {
        ItemList = new List<EquipItem>();
        mGrid = transform.Find("Grid").GetComponent<UIGrid>();
    }

    public override void SetData(ScrollData data)
    {
        PBEquipmentList = (List<EquipData>)data.data;
        // Active before the tiles are built: a row from the pool is inactive, and EquipItem finds
        // its label under Spr_New only on an active object.
        this.gameObject.SetActive(true);
        ShowItems();
    }

    public override void Clear()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Disposes the previous tiles first, so a recycled row does not pile up tiles, then builds one
    /// tile per entry and repositions the grid.
    /// </summary>
    private void ShowItems()
    {
        ClearItem();
        for (int i = 0; i < PBEquipmentList.Count; ++i)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "EquipItem", mGrid.transform);
            EquipItem item = new EquipItem(go);
            ItemList.Add(item);
            EquipData data = PBEquipmentList[i];
            item.SetItem(data, OnClickItem);
        }
        mGrid.Reposition();
    }

    /// <summary>
    /// Reorders PBEquipmentList into three groups, keeping input order within each: worn or
    /// equipped items first, then new equipment that is not equipped, then old equipment that is
    /// not worn.
    /// </summary>
    private void SortEquipmentList()
    {
        List<EquipData> wearEquipmentList = new List<EquipData>();
        List<EquipData> blackEquipmentList = new List<EquipData>();
        List<EquipData> sortEquipmentList = new List<EquipData>();
        PBEquipment pbequip;
        PBNewEquipment pbnewequip;
        for (int i = 0; i < PBEquipmentList.Count; ++i)
        {
            EquipData data = PBEquipmentList[i];
            if (data.PBEquipment != null)
            {
                pbequip = data.PBEquipment;
                if (pbequip.iswear.Equals(1))
                {
                    wearEquipmentList.Add(data);
                }
                else
                {
                    blackEquipmentList.Add(data);
                }
            }
            else
            {
                pbnewequip = data.PBNewEquipment;
                if (pbnewequip.status.Equals((int)Dragon.NewEquipmentStatus.STATUS_EQUIP))
                {
                    wearEquipmentList.Add(data);
                }
                else
                {
                    sortEquipmentList.Add(data);
                }
            }
        }
        // The list object itself is refilled, so the caller that owns it through ScrollData sees
        // the new order.
        PBEquipmentList.Clear();

        for (int i = 0; i < wearEquipmentList.Count; i++)
        {
            PBEquipmentList.Add(wearEquipmentList[i]);
        }
        for (int i = 0; i < sortEquipmentList.Count; i++)
        {
            PBEquipmentList.Add(sortEquipmentList[i]);
        }
        for (int i = 0; i < blackEquipmentList.Count; i++)
        {
            PBEquipmentList.Add(blackEquipmentList[i]);
        }
    }

    /// <summary>
    /// Entries without a PBEquipment are treated as new equipment; the EquipData itself is passed
    /// along as a further argument.
    /// </summary>
    private void OnClickItem(EquipItem item)
    {
        EquipData data = item.mItemData;
        if (data.PBEquipment == null)
        {
            UIManager.Instance.ShowView("EquipmentDetailView", data.PBNewEquipment, -1, data, -1);
        }
        else
        {
            UIManager.Instance.ShowView("EquipmentDetailView", data.PBEquipment, -1, data, -1);
        }
    }

    /// <summary>
    /// Calls Dispose on each tile and then empties the list.
    /// </summary>
    private void ClearItem()
    {
        for (int i = 0, CNT = ItemList.Count; i < CNT; ++i)
        {
            ItemList[i].Dispose();
        }
        ItemList.Clear();
    }

    /// <summary>
    /// Disposes the tiles and drops the reference to the row's data list.
    /// </summary>
    private void Dispose()
    {
        ClearItem();
        PBEquipmentList = null;
    }
}
