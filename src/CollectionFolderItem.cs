/*
 * Scroll row for one saved map favourite. Init registers the row type with the shared ItemDrag
 * tween table. It then hands the drag component the slide width, the controller, the position
 * button and the jump callback. SetData fills the icon and title according to the favourite's type
 * and stores type, x and y. Those stored values drive the delete request and the map jump. Helper
 * methods set the icon and title for resource, monster, alliance building and siege weapon
 * favourites.
 */
using Dragon;
using System;
using UnityEngine;

public class CollectionFolderItem : ScrollItem {
    Transform trans;
    ItemDrag itemDrag;
    /// <summary>
    /// Slide distance for the drag: the delete button width plus 4, so a 120-wide button gives 124.
    /// </summary>
    float offsetX;

    UISprite ItemSprite;
    UISprite DarkItemSprite;

    UISprite Img_Title;
    UILabel Lbl_Title;
    GameObject btn_Pos;
    UILabel Btn_Pos;
    UILabel Lbl_Delete;

    GameObject Img_Head;
    GameObject ImgTitle;
    /// <summary>
    /// Copied from the last SetData so the delete and jump handlers know which favourite this row
    /// holds.
    /// </summary>
    int type;
    int x;
    int y;
    

    void Awake () {
        trans = transform;
        itemDrag = GetComponent<ItemDrag>();
        offsetX = trans.Find("Btn_Delete").GetComponent<UISprite>().width + 4;

        ItemSprite = trans.Find("Item").GetComponent<UISprite>();
        DarkItemSprite = trans.Find("Item/DarkItem").GetComponent<UISprite>();
        Img_Title = trans.Find("Item/ImgTitle/Img_Title").GetComponent<UISprite>();
        ImgTitle = trans.Find("Item/ImgTitle").gameObject;
        Lbl_Title = trans.Find("Item/ImgName/Lbl_Title").GetComponent<UILabel>();
        btn_Pos = trans.Find("Item/Btn_Pos").gameObject;
        Btn_Pos = trans.Find("Item/Btn_Pos").GetComponent<UILabel>();
        Lbl_Delete = trans.Find("Btn_Delete/Lbl_Delete").GetComponent<UILabel>();
        Img_Head = trans.Find("Item/Img_Head").gameObject;

        Lbl_Delete.text = LanguageManager.Instance.GetLanguage("DELETE");

        UIEventListener.Get(trans.Find("Btn_Delete").gameObject).onClick = OnclickDelete;
    }

    public override void Init (ScrollController scrollCtl) {
        base.Init(scrollCtl);

        // The shared table gets one entry per row type; the ContainsKey check stops Dictionary.Add
        // throwing on a duplicate key when later rows initialise.
        if (!ItemDrag.dictCommonTween.ContainsKey(DragItemType.CollectionFolderItem)) {
            ItemDrag.dictCommonTween.Add(DragItemType.CollectionFolderItem, null);
        }
        itemDrag.Init(DragItemType.CollectionFolderItem, offsetX, scrollCtl, btn_Pos, OnclickJump);
    }
    
   
    public override void SetData (ScrollData data) {
        CollectionItemConfig dataConfig = data.data as CollectionItemConfig;
        PBFarorite favorite = dataConfig.favorite;
        type = dataConfig.type; 
        x = favorite.x;
        y = favorite.y;
        // Head and title images start hidden, and each case turns on the one it uses.
        Img_Head.SetActive(false);
        ImgTitle.SetActive(false);
        // Underline markup wraps the coordinates; for example, x 10 and y 20 give [u](X:10
        // Y:20)[/u].
        string xy = string.Format("[u]({0})[/u]", "X:" + x + " Y:" + y);
        Btn_Pos.text = xy;
        // Reset to the default atlas because several cases switch atlases and the row is reused.
        Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN3_ATLAS, R.AtlasName.NMAIN3_ATLAS);
        // Types without a case keep both images hidden and leave the label and sprite as they were
        // last set.
        switch (favorite.type) {
            case 0:
                ImgTitle.SetActive(true);
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("EmptyGround");
                Img_Title.spriteName = "ico_kongdi";
                break;
            case 1:
                Img_Head.SetActive(true);
                // Player favourites show the head image, with the level and the name decoded from
                // bytes.
                GameUtils.SetHead(favorite.icon, favorite.uid, Img_Head, 78, true, 0, 0, false);
                Lbl_Title.text = string.Format("(Lv.{0}){1}", favorite.level, GameUtils.BytesToString(favorite.playernme));
                break;
            case 2:
                ImgTitle.SetActive(true);
                SetResourceMine(favorite.level, favorite.num, favorite.subtype);
                break;
            case 3:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NICON_ATLAS, R.AtlasName.NICON_ATLAS);
                SetMonster(favorite.level, favorite.subtype);
                ImgTitle.SetActive(true);
                break;
            case 4:
                ImgTitle.SetActive(true);
                SetAllianceBuilding(GameUtils.BytesToString(favorite.alliancename), favorite.subtype);
                break;
            // Cases 3 and 7 use the same monster lookup but different atlases.
            case 7:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN4_ATLAS, R.AtlasName.NMAIN4_ATLAS);
                SetMonster(favorite.level, favorite.subtype);
                ImgTitle.SetActive(true);
                break;
            case 8:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN4_ATLAS, R.AtlasName.NMAIN4_ATLAS);
                Img_Title.spriteName = R.IconName.ICO_LONGCHAO;
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("DragonNest");
                ImgTitle.SetActive(true);
                break;
            case 11:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN6_ATLAS, R.AtlasName.NMAIN6_ATLAS);
                SetSiegeWeaponIcon(favorite.subtype);
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("BattleSiegeScTitle");
                ImgTitle.SetActive(true);
                break;
            case 12:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN6_ATLAS, R.AtlasName.NMAIN6_ATLAS);
                Img_Title.spriteName = R.IconName.ICO_ZIYUANBAO;
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("ResourcePage");
                ImgTitle.SetActive(true);
                break;
            case 13:
                Img_Title.atlas = ResourceManager.instance.GetAtlas(R.AtlasName.NMAIN4_ATLAS, R.AtlasName.NMAIN4_ATLAS);
                Img_Title.spriteName = R.IconName.ICO_CHUANSONGMEN;
                Lbl_Title.text = LanguageManager.Instance.GetLanguage("TransferDoor");
                ImgTitle.SetActive(true);
                break;
        }

        // Exactly one background shows: the normal one when isLight is set, otherwise the dark
        // one.
        ItemSprite.enabled = false;
        DarkItemSprite.enabled = false;
        if (dataConfig.isLight) {
            ItemSprite.enabled = true;
        }
        else {
            DarkItemSprite.enabled = true;
        }  

        gameObject.SetActive(true);
    }

    public override void Clear () {
        gameObject.SetActive(false);
        base.Clear();
    }

    /// <summary>
    /// Title format is (Lv.level)name:num. For example, level 5, wood and 3000 give (Lv.5), then
    /// the wood text, then :3000. Subtypes not listed change nothing.
    /// </summary>
    void SetResourceMine(int level, int num, int subtype) {
        switch (subtype) {
            case (int)eResourceType.Diamond:
                Lbl_Title.text = string.Format("(Lv.{0}){1}:{2}", level, LanguageManager.Instance.GetLanguage("2040501"), num);
                Img_Title.spriteName = R.IconName.DIA_SUCC;
                break;
            case (int)eResourceType.Gold:
                Lbl_Title.text = string.Format("(Lv.{0}){1}:{2}", level, LanguageManager.Instance.GetLanguage("2040101"), num);
                Img_Title.spriteName = R.IconName.GOLD_SUCC;
                break;
            case (int)eResourceType.Wood:
                Lbl_Title.text = string.Format("(Lv.{0}){1}:{2}", level, LanguageManager.Instance.GetLanguage("WOOD"), num);
                Img_Title.spriteName = R.IconName.WOOD_SUCC;
                break;
            case (int)eResourceType.Stone:
                Lbl_Title.text = string.Format("(Lv.{0}){1}:{2}", level, LanguageManager.Instance.GetLanguage("STONE"), num);
                Img_Title.spriteName = R.IconName.STONE_SUCC;
                break;
            case (int)eResourceType.Iron:
                Lbl_Title.text = string.Format("(Lv.{0}){1}:{2}", level, LanguageManager.Instance.GetLanguage("IRON"), num);
                Img_Title.spriteName = R.IconName.IORN_SUCC;
                break;
        }
    }

    /// <summary>
    /// Resolves the monster config to its army config. The label uses the army name unless that
    /// name equals 0, in which case it uses the monster name, and the icon comes from the army.
    /// With no monster config, nothing changes.
    /// </summary>
    void SetMonster(int level, int subtype) {
        MonsterConfig monsterCfg = ConfigManager.Instance.GetConfig<MonsterConfig>(subtype);
        if (monsterCfg != null) {
            ArmyConfig armyCfg = ConfigManager.Instance.GetConfig<ArmyConfig>(monsterCfg.armyID);
            if (!(armyCfg.name.Equals(0))) {
                Lbl_Title.text = string.Format("(Lv.{0}){1}", level, LanguageManager.Instance.GetLanguage(armyCfg.name.ToString()));
            }
            else {
                Lbl_Title.text = string.Format("(Lv.{0}){1}", level, LanguageManager.Instance.GetLanguage(monsterCfg.name.ToString())); ;
            }
            
            ArtsConfig iconArt = ConfigManager.Instance.GetConfig<ArtsConfig>(armyCfg.icon);
            if (iconArt != null) {
                Img_Title.spriteName = iconArt.pathWithName;
            }
        }
    }

    void SetAllianceBuilding(string allianceName, int subtype) {
        // The subtype is narrowed to short before the enum cast, and the title reads
        // (alliance)building.
        AllianceBuildingConfig config = DatabaseManager.AllianceBuildDatabase.GetBuildConfig((eAlliBuildType)(short)subtype);
        Lbl_Title.text = string.Format("({0}){1}",allianceName,LanguageManager.Instance.GetLanguage(config.name.ToString()));
        ArtsConfig arts = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon);

        if (arts != null) {
            Img_Title.spriteName = arts.pathWithName;
        }
    }

    /// <summary>
    /// For siege weapon favourites, the subtype is an army id.
    /// </summary>
    void SetSiegeWeaponIcon(int armyId) {
        ArmyConfig army = DatabaseManager.ArmyDatabase.GetArmyCfg(armyId);
        ArtsConfig iconArt = ConfigManager.Instance.GetConfig<ArtsConfig>(army.icon);
        if (iconArt != null) {
            Img_Title.spriteName = iconArt.pathWithName;
        }
    }

    void OnclickDelete(GameObject go) {
        // Only sends the request with the stored type and coordinates; the row is not removed
        // here.
        Client.Instance.ClientSender.FaroriteRemoveRequest(type,x,y);
    }

    /// <summary>
    /// Opens the map at the stored position. Across servers it jumps on the player's own server
    /// map; otherwise a map-jump message is sent. Then the favourites view closes and the main UI
    /// opens.
    /// </summary>
    void OnclickJump() {
        DatabaseManager.MapDatabase.SetJumpOpenPos(x, y);
        if (DatabaseManager.WorldMapDatabase.isCrossServer)
            DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, x, y);
        else
            Message.instance.Send((int)MessageCode.MSG_MAPJUMP, JumpType.MapPos, x, y);
        UIManager.Instance.HideView("CollectionFolderView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
