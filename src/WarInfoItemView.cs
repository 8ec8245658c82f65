/*
 * Draws one row of the war report list and handles taps on it. SetData reads a WarInfoItemConfig,
 * syncs its selected flag with the database's selectedIdList, places the row for drag or for
 * select mode, and picks the title icon through an Init helper chosen by report type. ItemDrag,
 * set up in Init, calls ShowWarInfoDetail on tap. That method toggles selection while the delete
 * view is open, jumps to the map for collection reports, or otherwise opens the detail view. The
 * delete button sends a delete request unless the report has a resist reward.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarInfoItemView : ScrollItem {

    UISprite Img_Title;
    GameObject Img_Uncompelet;
    UILabel Lbl_Title;
    UILabel Lbl_Time;
    GameObject Img_Tip;
    UILabel Lbl_Delete;
    GameObject Tip_Damond;
    [HideInInspector]
    public GameObject newTip;

    WarInfoData warData;
    WarInfoItemConfig itemConfig;
    string warInfoId;
    int index;
    byte[] byteId;
    /// <summary>
    /// Width of the delete button plus 4 pixels, passed to ItemDrag.Init as its offset.
    /// </summary>
    float offsetX;
    Transform trans;
    Transform itemTrans;
    UILabel Lab_position;
    ItemDrag itemDrag;
    GameObject Img_SelectIcon;
    /// <summary>
    /// Width of the select sprite plus 5 pixels; in select mode the item content is shifted right
    /// by this much. For example, a 40-pixel sprite gives 45.
    /// </summary>
    int selectPixelX;
    void Awake() {
        trans = transform;
        itemTrans = trans.Find("Item");
        itemDrag = GetComponent<ItemDrag>();
        Transform tmpTrans = itemTrans.Find("ImgTitle");
        Img_Title = tmpTrans.Find("Img_Title").GetComponent<UISprite>();
        Lab_position = itemTrans.Find("Lbl_position").GetComponent<UILabel>();
        Img_Uncompelet = tmpTrans.Find("Img_Uncompelet").gameObject;
        Lbl_Title = itemTrans.Find("ImgName").Find("Lbl_Title").GetComponent<UILabel>();
        Lbl_Time = itemTrans.Find("Lbl_Time").GetComponent<UILabel>();
        Img_Tip = itemTrans.Find("Img_Tip").gameObject;
        Lbl_Delete = trans.Find("Btn_Delete").Find("Lbl_Delete").GetComponent<UILabel>();
        Tip_Damond = itemTrans.Find("Tip_Damond").gameObject;
        newTip = itemTrans.Find("NewTip").gameObject;

        Lbl_Delete.text = LanguageManager.Instance.GetLanguage("DELETE");

        offsetX = trans.Find("Btn_Delete").GetComponent<UISprite>().width + 4;
        UIEventListener.Get(trans.Find("Btn_Delete").gameObject).onClick = OnclickDelete;
        GameObject img_Select = transform.Find("Select").gameObject;
        Img_SelectIcon = transform.Find("Select/Img_SelectIcon").gameObject;
        selectPixelX = img_Select.GetComponent<UISprite>().width + 5;
        UIEventListener.Get(img_Select).onClick = OnClickSelected;
    }
    /// <summary>
    /// Flips both the config flag and the check icon, and keeps selectedIdList in step by adding or
    /// removing the report's long id. The Contains checks keep duplicates out of the list.
    /// </summary>
    private void OnClickSelected(GameObject go) {
        if(itemConfig.isSelected == true) {
            itemConfig.isSelected = false;
            Img_SelectIcon.SetActive(false);
            if(DatabaseManager.WarInfoDatabase.selectedIdList.Contains(warData.LongId))
            {
                DatabaseManager.WarInfoDatabase.selectedIdList.Remove(warData.LongId);
            }
        } else {
            itemConfig.isSelected = true;
            Img_SelectIcon.SetActive(true);
            if (!DatabaseManager.WarInfoDatabase.selectedIdList.Contains(warData.LongId)) {
                DatabaseManager.WarInfoDatabase.selectedIdList.Add(warData.LongId);
            }
        }
    }
    public override void Init(ScrollController scrollCtl) {
        base.Init(scrollCtl);
		// The shared tween table gets a Warinfo key with a null value once, before the first drag
		// item of this type is initialised.
		if (!ItemDrag.dictCommonTween.ContainsKey (DragItemType.Warinfo))
			ItemDrag.dictCommonTween.Add (DragItemType.Warinfo, null);
        // ItemDrag receives the delete-button offset and ShowWarInfoDetail as its callback.
        itemDrag.Init(DragItemType.Warinfo, offsetX, scrollCtl, this.gameObject, ShowWarInfoDetail);
    }

    public override void SetData(ScrollData data) {
        // The row's index in the scroll controller is kept so that ShowWarInfoDetail can store it
        // in the database when it opens the detail view.
        index = scrollCtl.GetIndex(data);
        itemConfig = data.data as WarInfoItemConfig;
        warData = itemConfig.data;
        warInfoId = warData.Id;
        byteId = warData.ByteId;

        Lab_position.text = string.Empty;
        Img_Tip.SetActive(true);

        // The config's flag decides the selection state, and on every rebind the shared
        // selectedIdList is corrected to match it.
        if (itemConfig.isSelected == true) {
            Img_SelectIcon.SetActive(true);
            if (!DatabaseManager.WarInfoDatabase.selectedIdList.Contains(warData.LongId)) {
                DatabaseManager.WarInfoDatabase.selectedIdList.Add(warData.LongId);
            }
        } else {
            Img_SelectIcon.SetActive(false);
            if (DatabaseManager.WarInfoDatabase.selectedIdList.Contains(warData.LongId)) {
                DatabaseManager.WarInfoDatabase.selectedIdList.Remove(warData.LongId);
            }
        }

        // With drag on, a row still shifted by selectPixelX from select mode is moved back to zero
        // and SetCollider gets 0. With drag off, the drag is reset, the content is shifted by
        // selectPixelX, SetCollider gets selectPixelX, and dragging is disabled.
        if(itemConfig.isCanDrag == true) {
            itemDrag.isDrag = true;
            if (itemTrans.localPosition.x == selectPixelX) {
                itemTrans.localPosition = Vector3.zero;
                itemDrag.SetCollider(0);
            }
        } else {
            itemDrag.ResetPosition();
            itemTrans.localPosition = new Vector3(selectPixelX, 0, 0);
            itemDrag.SetCollider(selectPixelX);
            itemDrag.isDrag = false;
        }

        Img_Uncompelet.SetActive(false);
        Tip_Damond.SetActive(false);
        string time = TimerUtil.GetDurationTimeOnDHM(warData.DurationTimer);
        Lbl_Time.text = time;

        // NMain3 is the default atlas; MonsterCombat, FightDragon and MonsterRevenge switch atlas
        // before they set their sprite. Report types missing from this switch keep the sprite name
        // and title from the previous data.
        Img_Title.atlas = ResourceManager.instance.GetAtlas("NMain3", "NMain3");
        switch (warData.Type) {
            case WarInfoType.PVPPlayerCombat:
            case WarInfoType.PVPResourceCombat:
            case WarInfoType.PVPSiegePlayer:
            case WarInfoType.PVPArmyAtkSiege:
                InitPvPPlayer(warData);
                break;
            case WarInfoType.AllianceBaseCombat:
                InitAllianceBase(warData);
                break;
            case WarInfoType.ResourceCollection:
                InitResourceCollection(warData);
                break;
            case WarInfoType.MonsterCombat:
                Img_Title.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
                InitMonster(warData);
                break;
            case WarInfoType.Trade:
                InitTrade(warData);
                break;
            case WarInfoType.FightDragon:
                InitFightDragon(warData);
                break;
            case WarInfoType.MonsterRevenge:
                InitMonsterRevenge(warData);
                break;
        }
        gameObject.SetActive(true);
    }

    private void ShowWarInfoDetail() {
        // While the delete view is open, a tap only toggles selection. OnClickSelected does not
        // read its argument, so passing null is enough.
        if(DatabaseManager.WarInfoDatabase.isOpenDeleteView) {
            OnClickSelected(null);
            return;
        }
        if (warData.Type == WarInfoType.ResourceCollection) {
            // A position of (-1, -1) gets no label in InitResourceCollection, and a tap on it does
            // nothing here.
            if (warData.PosX == -1 && warData.PosY == -1) {
                return;
            }
            UIManager.Instance.HideView("WarInfoListView");
            UIManager.Instance.ShowView("MainUIView");
            // A cross-server player jumps through MapDatabase with their own server id; otherwise
            // a main-map jump message carries the coordinates.
            if (DatabaseManager.WorldMapDatabase.isCrossServer) {
				DatabaseManager.MapDatabase.JumpOtherServerMap(DatabaseManager.WorldMapDatabase.myServerId, warData.PosX, warData.PosY);
			}else{
                Message.instance.Send(MessageID.ID_MainMap_JumpPos, JumpType.MapPos, warData.PosX, warData.PosY);
			}
            
        } else {
            // The index is stored before the detail view opens, and the report itself travels with
            // the detail message.
            DatabaseManager.WarInfoDatabase.wainfoItemIndex = index;
            UIManager.Instance.ShowView("WarInfoDetailView", false);
            UIManager.Instance.HideView("WarInfoListView");
            Message.instance.Send(MessageID.ID_Warinfo_Detail, warData);
        }
    }

    void OnclickDelete(GameObject go) {
        List<long> list = new List<long>();
        list.Add(warData.LongId);
        // A report flagged IsResistReward is not deleted and an alert is shown instead. Otherwise
        // a one-element id list is sent.
        if (warData.IsResistReward) {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("CANNOT_DELETE_WARINFO_WITH_REWARD"), 260);
        } else {
            Client.Instance.ClientSender.SendWarReportDel(list);
        }
    }

    /// <summary>
    /// Picks the PvP title icon. Only PVPResourceCombat adds a resource part to the sprite name, so
    /// a won gold fight gives "icon_gold_succ", while other PvP types use "icon_succ" or
    /// "icon_fail". A lost PVPSiegePlayer report shows "icon_succ" and leaves the incomplete mark
    /// hidden; any other loss shows the mark.
    /// </summary>
    void InitPvPPlayer(WarInfoData warData) {
        #region 资源种类
        string propertyName = string.Empty;
        if (warData.Type == WarInfoType.PVPResourceCombat) {
            propertyName = ReturnPVPResourceIcon(warData.PropertyType);
        }
        #endregion
        if (warData.IsWinner) {
            if (propertyName == string.Empty) {
                Img_Title.spriteName = "icon_succ";
             } else {
                Img_Title.spriteName = "icon_" + propertyName + "_succ";
             }
            Img_Uncompelet.SetActive(false);
        }
        else {
            if (warData.Type == WarInfoType.PVPSiegePlayer) {
                Img_Title.spriteName = "icon_succ";
            } else {
                if (propertyName == string.Empty) {
                    Img_Title.spriteName = "icon_fail";
                } else {
                    Img_Title.spriteName = "icon_" + propertyName + "_fail";
                }
                Img_Uncompelet.SetActive(true);
            }
        }
        Lbl_Title.text = warData.WarInfoListName;
        Tip_Damond.SetActive(false);
        // The diamond tip shows only for reports with a resist reward.
        if (warData.IsResistReward) {
            Tip_Damond.SetActive(true);
        }
    }

    void InitAllianceBase(WarInfoData warData) {
        // Alliance base reports start from the PvP layout, then replace the icon for building
        // types 1001 and 1007. Other building types keep the PvP icon.
        InitPvPPlayer(warData);
        AllianceBuildingConfig buildConfig = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(warData.buildId);
        if (buildConfig.buildingType == 1001) {
            if (warData.IsWinner) {
                Img_Title.spriteName = "icon_ail_succ";
            } else {
                Img_Title.spriteName = "icon_ail_fail";
            }
        } else if (buildConfig.buildingType == 1007) {
            if (warData.IsWinner) {
                Img_Title.spriteName = "icon_flag_succ";
            } else {
                Img_Title.spriteName = "icon_flag_fail";
            }
        }
    }

    void InitResourceCollection(WarInfoData warData) {
        switch (warData.PropertyType) {
            case eProperty.Gold:
                Img_Title.spriteName = "collection_Gold";
                break;
            case eProperty.Wood:
                Img_Title.spriteName = "collection_Wood";
                break;
            case eProperty.Stone:
                Img_Title.spriteName = "collection_Stone";
                break;
            case eProperty.IronOre:
                Img_Title.spriteName = "collection_Iron";
                break;
            case eProperty.Currency:
                Img_Title.spriteName = "collection_Demand";
                break;
        }
        Lbl_Title.text = warData.WarInfoListName;
        // Coordinates are shown underlined unless both are -1, and the tip mark is hidden for
        // collection reports.
        if (warData.PosX == -1 && warData.PosY == -1) {
            Lab_position.text = string.Empty;
        } else {
            Lab_position.text = "[u]" + string.Format("X:{0}  Y:{1}", warData.PosX, warData.PosY) + "[-]";
        }
        Img_Tip.SetActive(false);
    }

    void InitTrade(WarInfoData warData) {

        Img_Title.spriteName = "icon_business";
        Lbl_Title.text = warData.WarInfoListName;
    }

    void InitMonster(WarInfoData warData) {
        // The icon comes from the ArtsConfig named by the monster config's icon, on the NIcon
        // atlas that SetData selected.
        Img_Title.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(warData.monsterConfig.icon).pathWithName;
        Lbl_Title.text = warData.WarInfoListName;
        if (warData.IsWinner) {
            Img_Uncompelet.SetActive(false);
        } else {
            Img_Uncompelet.SetActive(true);
        }
    }

    void InitFightDragon(WarInfoData warData) {
        Img_Title.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
        // If no ArtsConfig is found, the sprite name is left unchanged.
        ArtsConfig atData = ConfigManager.Instance.GetConfig<ArtsConfig>(warData.monsterConfig.icon);
        if (atData != null) {
            Img_Title.spriteName = atData.pathWithName;
        }
        Lbl_Title.text = warData.WarInfoListName;
        if (warData.IsWinner) {
            Img_Uncompelet.SetActive(false);
        } else {
            Img_Uncompelet.SetActive(true);
        }
    }

    void InitMonsterRevenge(WarInfoData warData) {
        Img_Title.atlas = ResourceManager.instance.GetAtlas("NMain4", "NMain4");
        // The icon is taken from the first attacker's icon code, so AttackerList must not be
        // empty.
        ArtsConfig atData = ConfigManager.Instance.GetConfig<ArtsConfig>(warData.AttackerList[0].IconCode);
        if (atData != null) {
            Img_Title.spriteName = atData.pathWithName;
        }
        Lbl_Title.text = warData.WarInfoListName;
        if (warData.IsWinner) {
            Img_Uncompelet.SetActive(false);
        } else {
            Img_Uncompelet.SetActive(true);
        }
    }

    public override void Clear() {

        // Dropping the data and config references means a cleared row holds nothing from its last
        // report.
        warData = null;
        itemConfig = null;

        gameObject.SetActive(false);
        base.Clear();

    }

    public string WarInfoId {
        get { return warInfoId; }
    }

    /// <summary>
    /// Maps the five collectable property types to the fragment used in PvP sprite names. Any other
    /// type returns an empty string, which InitPvPPlayer treats as having no resource part.
    /// </summary>
    string ReturnPVPResourceIcon(eProperty type) {
        string propertyName = string.Empty;
        switch (type) {
            case eProperty.Gold:
                propertyName = "gold";
                break;
            case eProperty.Wood:
                propertyName = "wood";
                break;
            case eProperty.Stone:
                propertyName = "stone";
                break;
            case eProperty.IronOre:
                propertyName = "iorn";
                break;
            case eProperty.Currency:
                propertyName = "dia";
                break;
        }
        return propertyName;
    }
}
