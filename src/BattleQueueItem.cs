/*
 * Renders one row of a scrollable list of troop marches and stationed armies, and sends the row's
 * buttons to recall, speed-up, detail and map-jump actions. SetData stores the BattleData and
 * calls ShowInfo, which sets default button visibility and then lets SetIcon and SetName choose
 * the icon, label text and remaining buttons by event type. Update then recomputes the remaining
 * time and progress bar each frame from DatabaseManager.SysTimeMS. Every click handler reads the
 * same stored info, so Init must have bound the widgets and SetData must have run first.
 * GoCallBack defers its map jump to Finish when the game is still loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class BattleQueueItem : ScrollItem
{
    /// <summary>
    /// The child widgets below are looked up by path in Init; every other method assumes Init has
    /// run, or these are null.
    /// </summary>
    UISprite iconSp;
    UILabel nameLabel;
    UILabel armyNumLabel;
    UILabel timeLab;
    UISlider _slider;
    GameObject Spr_go;
    GameObject Spr_CallBack;
    GameObject Spr_Addspeed;
    GameObject Btn_detil;

    /// <summary>
    /// Set by SetData and read by Update and every click handler; Update skips all work while it is
    /// null.
    /// </summary>
    BattleData info;
    /// <summary>
    /// Remaining time computed by Update each frame; above zero the countdown label is shown, at
    /// zero it is hidden.
    /// </summary>
    double time;

    static Action<int, int, bool> mx;
    static Action<bool> my;

    public BattleQueueItem() { }

    /// <summary>
    /// Paths are relative to this item's transform, so renaming a child in the prefab makes Find
    /// return null and the following GetComponent or gameObject access throw. The Go and Call
    /// button captions are localized once here, not on each SetData.
    /// </summary>
    public override void Init(ScrollController scrollCtl)
    {
        iconSp = transform.Find("Spr_icon").GetComponent<UISprite>();
        nameLabel = transform.Find("Lab_Name").GetComponent<UILabel>();
        armyNumLabel = transform.Find("Lab_Armynum").GetComponent<UILabel>();
        timeLab = transform.Find("Lab_time").GetComponent<UILabel>();
        // The slider and the speed-up button are children of Lab_time, so when Update deactivates
        // timeLab's object at zero time, both of them disappear with it.
        _slider = transform.Find("Lab_time/Slider_Bar").GetComponent<UISlider>();
        Spr_go = transform.Find("Spr_Go").gameObject;
        UILabel go_label = transform.Find("Spr_Go/Label").GetComponent<UILabel>();
        go_label.text = LanguageManager.Instance.GetLanguage("AssistanceView_GoInto");
        Spr_CallBack = transform.Find("Spr_Call").gameObject;
        UILabel call_label = transform.Find("Spr_Call/Label").GetComponent<UILabel>();
        call_label.text = LanguageManager.Instance.GetLanguage("MapOperateRecall");
        Btn_detil = transform.Find("Btn_detil").gameObject;
        Spr_Addspeed = transform.Find("Lab_time/Spr_AddSpeed").gameObject;

        // Each button gets one handler; the name label itself is clickable too and jumps the map
        // to the march.
        UIEventListener.Get(Spr_Addspeed).onClick = AddSpeedCallBack;
        UIEventListener.Get(Spr_go).onClick = GoCallBack;
        UIEventListener.Get(Spr_CallBack).onClick = CallCallBack;
        UIEventListener.Get(Btn_detil).onClick = ArmyCallBack;
        UIEventListener.Get(nameLabel.gameObject).onClick = GotoMapCallBack;

        base.Init(scrollCtl);
    }

    public override void SetData(ScrollData data)
    {
        base.SetData(data);
        // Clearing the label means a reused row shows no stale countdown before the next Update
        // writes one.
        timeLab.text = string.Empty;
        // The cast assumes data.data holds a BattleData; any other type throws
        // InvalidCastException here.
        info = (BattleData)data.data;
        ShowInfo();
    }

    /// <summary>
    /// Runs each frame while the row is active. There are three timing rules: market trips use the
    /// trade window when both trade times are positive, collecting counts from startTime to last,
    /// and every other type counts down to Begin_endTime and then to last. Negative remaining time
    /// is clamped to 0 in all three.
    /// </summary>
    public void Update()
    {
        if (info == null) return;
        if (info != null)
        {
            // Read once so the remaining time and the progress fraction use the same instant.
            double SystemTime = DatabaseManager.SysTimeMS;
            if (info.eventType == BattleEvent.Market_Go)
            {
                // Both trade times must be positive to use the trade window; otherwise the row
                // falls back to startTime and last, as collecting does.
                if (info.amountTradeTime > 0 && info.startTradeTime > 0)
                {
                    time = Mathf.CeilToInt((float)(info.amountTradeTime - SystemTime));
                    time = time < 0 ? 0 : time;
                    SetProgress((float)(SystemTime - info.startTradeTime) / (info.amountTradeTime - info.startTradeTime));
                }
                else
                {
                    time = Mathf.CeilToInt((float)(info.last - SystemTime));
                    time = time < 0 ? 0 : time;
                    SetProgress((float)((SystemTime - info.startTime) / (info.last - info.startTime)));
                }
            }
            else if (info.eventType == BattleEvent.Resource_Collect || info.eventType == BattleEvent.Alliance_Collecting)
            {
                // Example: startTime 900, last 1000, SysTimeMS 940.3 gives time = CeilToInt(59.7)
                // = 60 and progress (940.3 - 900) / 100 = 0.403.
                time = Mathf.CeilToInt((float)(info.last - SystemTime));
                time = time < 0 ? 0 : time;
                SetProgress((float)((SystemTime - info.startTime) / (info.last - info.startTime)));
            }
            else
            {
                // While Begin_endTime is still ahead, the raw difference is kept without rounding.
                // After it passes, time counts down to last, rounded down. The bar keeps using the
                // Begin window, so the value passed to SetProgress goes above 1 once Begin_endTime
                // has passed.
                if (info.Begin_endTime - SystemTime > 0)
                {
                    time = info.Begin_endTime - SystemTime;
                }
                else
                {
                    time = Mathf.FloorToInt((float)(info.last - SystemTime));
                }
                time = time < 0 ? 0 : time;
                SetProgress((SystemTime - info.Begin_startTime) / (info.Begin_endTime - info.Begin_startTime));
            }
        }
        if (time > 0)
        {
            // In the Begin branch time can carry a fraction, and the int cast drops it: 59.9 is
            // passed as 59.
            timeLab.text = TimerUtil.SecondsToFormatTime((int)time);
            timeLab.gameObject.SetActive(true);
        }
        else
        {
            timeLab.gameObject.SetActive(false);

            // When a stationed siege weapon's timer runs out, the name switches to the stationed
            // position and the recall button reappears. This undoes the hiding SetName did for
            // packing or unpacking, and it repeats on every frame that time stays at zero.
            if (info.eventType == BattleEvent.SiegeBattle_Stay)
            {
                if (info.target_zoneid == 0)
                {
                    nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Stationed_in"), info.endX, info.endY);
                }
                else
                {
                    nameLabel.text = string.Format("{0}({1} X:{2} Y:{3})", LanguageManager.Instance.GetLanguage("Stationed_in"), DatabaseManager.WorldMapDatabase.GetShowServer(info.target_zoneid), info.endX, info.endY);
                }
                Spr_CallBack.gameObject.SetActive(true);
            }
        }
    }



    private void ShowInfo()
    {
        // Both buttons start visible, and SetIcon and SetName then hide them per event type. These
        // defaults must come first, or they would undo the per-type hiding.
        Spr_Addspeed.gameObject.SetActive(true);
        Spr_CallBack.gameObject.SetActive(true);
        SetIcon(info.eventType);
        SetName(info.eventType);
        armyNumLabel.text = String.Format("{0}:{1}", LanguageManager.Instance.GetLanguage("SOLDIER_COUNT"), info.armyCount);

        // The numerator is startTime minus itself, so the bar starts at its empty end until
        // Update's first SetProgress call.
        _slider.value = (float)((info.startTime - info.startTime) / (info.last - info.startTime));
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Zero, negative and NaN values all become 0, since every comparison with NaN is false. Values
    /// above 1 are passed through unchanged.
    /// </summary>
    private void SetProgress(double value)
    {
        if (value > 0)
        {
            _slider.value = (float)value;
        }
        else
        {
            _slider.value = 0;
        }
    }

    /// <summary>
    /// Chooses the localized label text, and for some types hides buttons. Return trips show the
    /// start coordinates, outbound and stationed types the end coordinates, and an army-mass recall
    /// the player's own position. Any type with no case here leaves nameLabel as it was.
    /// </summary>
    private void SetName(BattleEvent type)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        switch (type)
        {
            case BattleEvent.Player_Back:
            case BattleEvent.Resource_Back:
            case BattleEvent.Spy_Player_Back:
            case BattleEvent.Spy_Resource_Back:
            case BattleEvent.ArmyHelp_Back:
            case BattleEvent.SiegeBattle_Back:
            case BattleEvent.SiegeHelp_Back:
            case BattleEvent.GuardsAttackSeige_Back:
            case BattleEvent.SoldierAttackSeige_Back:
            case BattleEvent.PickResource_Back:
            case BattleEvent.ArmyMass_Battle_Back:
            case BattleEvent.ArmyMass_Join_Back:
            case BattleEvent.Monster_Back:
            case BattleEvent.AllianceBase_Back:
            case BattleEvent.Spy_Alliance_Back:
            case BattleEvent.Alliance_Collect_Back:
            case BattleEvent.RESOURCE_TRANSPORT_BACK:
            case BattleEvent.AllianceWarehouse_Back:
                if (info.target_zoneid == 0)
                {
                    nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBack"), info.startX, info.startY);
                }
                else
                {
                    nameLabel.text = string.Format("{0}({1} X:{2} Y:{3})", LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBack"), DatabaseManager.WorldMapDatabase.GetShowServer(info.target_zoneid), info.startX, info.startY);
                }
                // The recall button is hidden for every return type in this group.
                Spr_CallBack.gameObject.SetActive(false);
                break;
            case BattleEvent.ArmyMass_Recall://撤回集结
                // Visibility depends on whether the player's uid equals the gather's uid;
                // SetAddSpeedOrCallBackBtn then hides recall for this type in either case.
                SetAddSpeedOrCallBackBtn(BattleEvent.ArmyMass_Recall);
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBack"), player.posX, player.posY);
                break;
            case BattleEvent.Player_Go:
            case BattleEvent.SiegeHelp_Go:
            case BattleEvent.GuardsAttackSeige_Go:
            case BattleEvent.SoldierAttackSeige_Go:
            case BattleEvent.Alliance_Collect_Start:
                SetNameLab(LanguageManager.Instance.GetLanguage("MapOperateAttack"));
                break;
            case BattleEvent.Resource_Go:
                SetNameLab(LanguageManager.Instance.GetLanguage("MapOperateCollect"));
                break;
            case BattleEvent.Resource_Collect:
            case BattleEvent.Alliance_Collecting:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("MapBattleQueueCollecting"), info.endX, info.endY);
                // Collecting rows lose the speed-up button but keep the recall button that
                // ShowInfo turned on.
                Spr_Addspeed.gameObject.SetActive(false);

                break;
            case BattleEvent.Spy_Player_Go:
            case BattleEvent.Spy_Resource_Go:
            case BattleEvent.Spy_Alliance_Go:
                SetNameLab(LanguageManager.Instance.GetLanguage("Spy"));
                break;
            case BattleEvent.Monster_Go:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Monster_Go"), info.endX, info.endY);
                break;
            case BattleEvent.Market_Go:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("MarketDetails"), info.endX, info.endY);
                // Market trips keep the speed-up button but hide recall.
                Spr_CallBack.gameObject.SetActive(false);
                break;
            case BattleEvent.RESOURCE_TRANSPORT_GO:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("ResourceTransport"), info.endX, info.endY);
                break;
            case BattleEvent.ArmyHelp_Go:
            case BattleEvent.ArmyHelp:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Reinforce"), info.endX, info.endY);
                break;
            case BattleEvent.ArmyMass:
                Spr_Addspeed.gameObject.SetActive(false);
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Mass"), info.endX, info.endY);
                break;
            case BattleEvent.ArmyMass_Go:
                SetAddSpeedOrCallBackBtn(BattleEvent.ArmyMass_Go);
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Mass"), info.endX, info.endY);
                break;
            case BattleEvent.ArmyMass_Join_Go:
                Spr_Addspeed.gameObject.SetActive(true);
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("Mass"), info.endX, info.endY);
                break;
            case BattleEvent.AllianceBase_Go:
            case BattleEvent.AllianceWarehouse_Go:
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("AllianceWarehouse"), info.endX, info.endY);
                break;
            case BattleEvent.AllianceBase:
            case BattleEvent.DragonAtkPlayer_Go:
                // These two types reuse the AllianceWarehouse text but, unlike the warehouse trips
                // above, hide the speed-up button.
                nameLabel.text = string.Format("{0}(X:{1} Y:{2})", LanguageManager.Instance.GetLanguage("AllianceWarehouse"), info.endX, info.endY);
                Spr_Addspeed.gameObject.SetActive(false);
                break;
            case BattleEvent.SiegeBattle_Stay:
                // Only the packing and unpacking states set a name here and hide both buttons. Any
                // other state leaves the label untouched until Update writes it when the timer
                // reaches zero.
                if (info.SiegeWeaponStateType == eSiegeWeaponStateType.SiegeWeapon_Package)
                {
                    SetNameLab(LanguageManager.Instance.GetLanguage("Packageing"));
                    Spr_Addspeed.gameObject.SetActive(false);
                    Spr_CallBack.gameObject.SetActive(false);
                }
                else if (info.SiegeWeaponStateType == eSiegeWeaponStateType.SiegeWeapon_UnPackage)
                {
                    SetNameLab(LanguageManager.Instance.GetLanguage("RemoveSiegeing"));
                    Spr_Addspeed.gameObject.SetActive(false);
                    Spr_CallBack.gameObject.SetActive(false);
                }
                break;
            case BattleEvent.SiegeBattle_Go:
                SetNameLab(LanguageManager.Instance.GetLanguage("Btn_DeploySiege"));
                break;
            case BattleEvent.PickResource_Go:
                SetNameLab(LanguageManager.Instance.GetLanguage("Pickup"));
                break;
        }

    }
    /// <summary>
    /// A zone of 0 gets no server prefix, any other GetShowServer's text, as in Update and SetName.
    /// </summary>
    private void SetNameLab(string str)
    {
        if (info.target_zoneid == 0)
        {
            // Example: str "A", endX 12, endY 34 gives "A(X:12 Y:34)".
            nameLabel.text = string.Format("{0}(X:{1} Y:{2})", str, info.endX, info.endY);
        }
        else
        {
            nameLabel.text = string.Format("{0}({1} X:{2} Y:{3})", str, DatabaseManager.WorldMapDatabase.GetShowServer(info.target_zoneid), info.endX, info.endY);
        }
    }

    /// <summary>
    /// Shows speed-up and recall only when the stored gather's uid matches the player's, and hides
    /// both otherwise. For ArmyMass_Recall, recall is hidden in either case. It reads info.gather
    /// and is called here only for army-mass types.
    /// </summary>
    void SetAddSpeedOrCallBackBtn(BattleEvent type)
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        if (info.gather.uid == player.uid)
        {
            Spr_Addspeed.gameObject.SetActive(true);
            Spr_CallBack.gameObject.SetActive(true);
        }
        else
        {
            Spr_Addspeed.gameObject.SetActive(false);
            Spr_CallBack.gameObject.SetActive(false);
        }
        if (type == BattleEvent.ArmyMass_Recall)
        {
            Spr_CallBack.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Resets the atlas to NMain0 and the size to 100 by 100 on every call, so a reused row drops a
    /// previous row's atlas. Cases that use another atlas override it afterwards. A type with no
    /// case keeps the previous spriteName on the NMain0 atlas.
    /// </summary>
    private void SetIcon(BattleEvent type)
    {
        iconSp.atlas = ResourceManager.instance.GetAtlas("NMain0", "NMain0");
        iconSp.height = 100;
        iconSp.width = 100;

        switch (type)
        {
            case BattleEvent.Player_Back:
            case BattleEvent.Resource_Back:
            case BattleEvent.Spy_Player_Back:
            case BattleEvent.Spy_Resource_Back:
            case BattleEvent.ArmyHelp_Back:
            case BattleEvent.SiegeBattle_Back:
            case BattleEvent.SiegeHelp_Back:
            case BattleEvent.GuardsAttackSeige_Back:
            case BattleEvent.SoldierAttackSeige_Back:
            case BattleEvent.PickResource_Back:
            case BattleEvent.ArmyMass_Recall:
            case BattleEvent.ArmyMass_Battle_Back:
            case BattleEvent.ArmyMass_Join_Back:
            case BattleEvent.Monster_Back:
            case BattleEvent.AllianceBase_Back:
            case BattleEvent.Spy_Alliance_Back:
            case BattleEvent.Alliance_Collect_Back:
            case BattleEvent.RESOURCE_TRANSPORT_BACK:
            case BattleEvent.AllianceWarehouse_Back:
                iconSp.spriteName = "ico_back";
                break;
            case BattleEvent.Player_Go:
            case BattleEvent.GuardsAttackSeige_Go:
            case BattleEvent.SoldierAttackSeige_Go:
                iconSp.spriteName = "ico_daren";
                break;
            case BattleEvent.Resource_Go:
            case BattleEvent.Resource_Collect:
            case BattleEvent.PickResource_Go:
            case BattleEvent.Alliance_Collect_Start:
            case BattleEvent.Alliance_Collecting:
                iconSp.spriteName = "Icon_caizhai";
                break;
            case BattleEvent.Spy_Player_Go:
            case BattleEvent.Spy_Resource_Go:
            case BattleEvent.Spy_Alliance_Go:
                iconSp.spriteName = "Icon_zhencha";
                break;
            case BattleEvent.Monster_Go:
                iconSp.spriteName = "ico_daye";
                break;
            case BattleEvent.Market_Go:
                iconSp.spriteName = "ico_trading";
                break;
            case BattleEvent.RESOURCE_TRANSPORT_GO:
                iconSp.spriteName = "ico_yunshu";
                break;
            case BattleEvent.ArmyHelp_Go:
            case BattleEvent.ArmyHelp:
            case BattleEvent.SiegeBattle_Go:
            case BattleEvent.ArmyMass:
            case BattleEvent.ArmyMass_Go:
            case BattleEvent.ArmyMass_Join_Go:
            case BattleEvent.AllianceBase_Go:
            case BattleEvent.AllianceBase:
            case BattleEvent.AllianceWarehouse_Go:
            case BattleEvent.DragonAtkPlayer_Go:
                // Every type in this group switches to the NCommon atlas and shares the same flag
                // sprite.
                iconSp.atlas = ResourceManager.instance.GetAtlas("NCommon", "NCommon");
                iconSp.spriteName = "daditu_xingjunjiasu qizi";
                break;
            case BattleEvent.SiegeBattle_Stay:
                iconSp.atlas = ResourceManager.instance.GetAtlas("NMain6", "NMain6");
                iconSp.spriteName = "ico_gcqx1";
                break;
            case BattleEvent.SiegeHelp_Go:
                iconSp.atlas = ResourceManager.instance.GetAtlas("NMain5", "NMain5");
                iconSp.spriteName = "ico_huweibuchong";
                break;
        }
    }

    public override void Clear()
    {
        this.gameObject.SetActive(false);
        base.Clear();
    }

    /// <summary>
    /// Recall button handler. Collecting, alliance-base and stationed-siege rows confirm with a
    /// dialog and then call SureBackCallBack, while reinforcement rows use ArmyHelpBackCallBack.
    /// For an army mass, the player whose uid equals gather.uid sends GatherStatusReq at once with
    /// no dialog; anyone else confirms and recalls only their own partner entry. Any other type
    /// opens BattleRecallView and posts message 2202 with the row data.
    /// </summary>
    private void CallCallBack(GameObject go)
    {
        if (info != null)
        {
            Player player = DatabaseManager.PlayerDatabase.Player;

            if (info.eventType == BattleEvent.Resource_Collect || info.eventType == BattleEvent.Alliance_Collecting)
            {
                UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"), LanguageManager.Instance.GetLanguage("OK"), SureBackCallBack, true);
            }
            else if (info.eventType == BattleEvent.ArmyHelp)
            {
                UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"), LanguageManager.Instance.GetLanguage("OK"), ArmyHelpBackCallBack, true);
            }
            else if (info.eventType == BattleEvent.ArmyMass)
            {
                if (player.uid == info.gather.uid)
                {
                    Client.Instance.ClientSender.GatherStatusReq(info.gather.uid, info.idBytes);
                }
                else
                {
                    UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"), LanguageManager.Instance.GetLanguage("OK"), ArmyMassBackCallBack, true);
                }
            }
            else if (info.eventType == BattleEvent.AllianceBase)
            {
                string str = LanguageManager.Instance.GetLanguage("MapBattleQueueAllianceBaseBackMsg");
                UIManager.Dialog(string.Empty, str, LanguageManager.Instance.GetLanguage("OK"), SureBackCallBack, true);
            }
            else if (info.eventType == BattleEvent.SiegeBattle_Stay)
            {
                string str = LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg");
                UIManager.Dialog(string.Empty, str, LanguageManager.Instance.GetLanguage("OK"), SureBackCallBack, true);
            }
            else
            {
                UIManager.Instance.ShowView("BattleRecallView");
                Message.instance.Send(2202, info);
            }
        }
    }

    /// <summary>
    /// Market trips use the item-based flow below; every other type opens BattleAccView and posts
    /// 2201 with the row.
    /// </summary>
    private void AddSpeedCallBack(GameObject go)
    {
        if (info.eventType == BattleEvent.Market_Go)
        {
            MarketDatabase marketDatabase = DatabaseManager.MarketDatabase;
            UserMarketInfoRes uMarketData = marketDatabase.MarketData;
            // The window defaults to startTime to last, truncated to int, and switches to the
            // trade window when both trade times are positive. Example: startTradeTime 100 and
            // amountTradeTime 400 send a duration of 300 and an end of 400.
            int starTime = (int)info.startTime;
            int endTime = (int)info.last;
            if (info.amountTradeTime > 0 && info.startTradeTime > 0)
            {
                starTime = info.startTradeTime;
                endTime = info.amountTradeTime;
            }
            List<ItemData> allRunMarketList = DatabaseManager.ItemDatabase.GetItemsByType(eItemType.RunMarketAcc);
            // With at least one item of type RunMarketAcc, the item picker opens and receives the
            // acceleration type, duration, end and two callbacks; with none, FastShopView opens on
            // RunAddSpeed.
            if (allRunMarketList.Count > 0)
            {
                UIManager.Instance.ShowView("ItemAccView");
                // The first callback forwards the chosen item id and count to UserMarketAddSpeed.
                // The second only logs an error, so choosing that path sends no request.
                Message.instance.Send(9019, eAccType.RunMarketAcc, endTime - starTime, endTime, new Action<int, int, bool>((int id, int num, bool isfree) =>
                 {
                     Client.Instance.ClientSender.UserMarketAddSpeed(id, num);
                 }), new Action<bool>((bool id) =>
                 {
                     Debug.LogError("跑商不能直接秒。。。。");
                 }));
            }
            else
            {
                UIManager.Instance.ShowView("FastShopView", eShopType.RunAddSpeed, 0L, 0, false, false);
            }
        }
        else
        {
            if (info != null)
            {
                UIManager.Instance.ShowView("BattleAccView");
                Message.instance.Send(2201, info);
            }
        }
    }

    /// <summary>
    /// Detail button: a market trip requests more market info for gather.uid, and any other type
    /// opens BattleDetailsView with the row.
    /// </summary>
    private void ArmyCallBack(GameObject go)
    {
        if (info.eventType == BattleEvent.Market_Go)
        {
            Client.Instance.ClientSender.UserLookMarketMoreReq(info.gather.uid);
        }
        else
        {
            UIManager.Instance.ShowView("BattleDetailsView", info);
        }
    }

    /// <summary>
    /// Acts only in MapScene or Loading; in any other state a click does nothing. In MapScene, the
    /// listed stationary and collecting types hide the queue and jump, and an army mass posts a
    /// map-position jump. Rows on another server, or any row while isCrossServer is set, store the
    /// row with isGoTo true and jump across. Local rows post 2104 only if MainUIView is not already
    /// showing.
    /// </summary>
    private void GoCallBack(GameObject go)
    {
        if (GameMain.instance.fsm.State == (int)GameState.MapScene)
        {
            if (info.eventType == BattleEvent.Resource_Collect || info.eventType == BattleEvent.Alliance_Collecting || info.eventType == BattleEvent.ArmyHelp || info.eventType == BattleEvent.PickResource_Go || info.eventType == BattleEvent.GuardsAttackSeige_Go || info.eventType == BattleEvent.SoldierAttackSeige_Go || info.eventType == BattleEvent.AllianceBase)
            {
                UIManager.Instance.HideView("BattleQueueView");

                // A zone id of 0, or one equal to myServerId, counts as local and gets MainUIView;
                // any other id gets CrossServerView. Example: myServerId 5 and target 7 shows
                // CrossServerView.
                if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId)
                {
                    UIManager.Instance.ShowView("CrossServerView");
                }
                else
                {
                    UIManager.Instance.ShowView("MainUIView");
                }

                Message.instance.Send(2105);
                DatabaseManager.MapDatabase.JumpOtherServerMap(info.target_zoneid, info.endX, info.endY);
            }
            else if (info.eventType == BattleEvent.ArmyMass)//跳转到集结部队地点
            {
                UIManager.Instance.HideView("BattleQueueView");
                if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId)
                {
                    UIManager.Instance.ShowView("CrossServerView");
                }
                else
                {
                    UIManager.Instance.ShowView("MainUIView");
                }
                // Unlike the branch above, this posts 2008 with the end position instead of
                // calling JumpOtherServerMap.
                Message.instance.Send(2008, JumpType.MapPos, info.endX, info.endY);
            }
            else if ((info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId) || DatabaseManager.WorldMapDatabase.isCrossServer)
            {
                if (!UIManager.Instance.IsShowView("CrossServerView")) UIManager.Instance.ShowView("CrossServerView");

                // isGoTo is true only on this cross-server path; the local branch and
                // GotoMapCallBack set it to false.
                DatabaseManager.BattleDatabase.battleData = info;
                DatabaseManager.BattleDatabase.isGoTo = true;
                DatabaseManager.MapDatabase.JumpOtherServerMap(info.target_zoneid, info.endX, info.endY);
            }
            else
            {
                // When MainUIView is already shown, this branch does nothing at all.
                if (!UIManager.Instance.IsShowView("MainUIView"))
                {
                    DatabaseManager.BattleDatabase.isGoTo = false;
                    UIManager.Instance.ShowView("MainUIView");
                    Message.instance.Send(2104, info);
                }
            }
        }
        else if (GameMain.instance.fsm.State == (int)GameState.Loading)
        {
            // Finish is attached before the state change, so it is in place whenever the scene
            // change reports completion. Finish later clears the whole event.
            MapSceneState.ChangeSenceFinish += Finish;
            GameMain.instance.fsm.State = (int)GameState.MapScene;
        }
    }

    /// <summary>
    /// Runs after a scene change started by GoCallBack from Loading, and mirrors GoCallBack with
    /// three differences. The first group posts 2008 instead of calling JumpOtherServerMap. The
    /// cross-server test compares against currentCheckServerId and ignores isCrossServer. The local
    /// branch shows MainUIView without checking whether it is already visible.
    /// </summary>
    void Finish()
    {
        if (GameMain.instance.fsm.State == (int)GameState.MapScene)
        {
            if (info.eventType == BattleEvent.Resource_Collect || info.eventType == BattleEvent.Alliance_Collecting || info.eventType == BattleEvent.ArmyHelp || info.eventType == BattleEvent.PickResource_Go || info.eventType == BattleEvent.GuardsAttackSeige_Go || info.eventType == BattleEvent.SoldierAttackSeige_Go || info.eventType == BattleEvent.AllianceBase)
            {
                UIManager.Instance.HideView("BattleQueueView");

                if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId)
                {
                    UIManager.Instance.ShowView("CrossServerView");
                }
                else
                {
                    UIManager.Instance.ShowView("MainUIView");
                }

                Message.instance.Send(2105);
                Message.instance.Send(2008, JumpType.MapPos, info.endX, info.endY);
            }
            else if (info.eventType == BattleEvent.ArmyMass)//跳转到集结部队地点
            {
                UIManager.Instance.HideView("BattleQueueView");
                if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId)
                {
                    UIManager.Instance.ShowView("CrossServerView");
                }
                else
                {
                    UIManager.Instance.ShowView("MainUIView");
                }
                Message.instance.Send(2008, JumpType.MapPos, info.endX, info.endY);
            }
            else if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.currentCheckServerId)
            {
                if (!UIManager.Instance.IsShowView("CrossServerView")) UIManager.Instance.ShowView("CrossServerView");
                DatabaseManager.BattleDatabase.battleData = info;
                DatabaseManager.BattleDatabase.isGoTo = true;
                DatabaseManager.MapDatabase.JumpOtherServerMap(info.target_zoneid, info.endX, info.endY);
            }
            else
            {
                DatabaseManager.BattleDatabase.isGoTo = false;
                UIManager.Instance.ShowView("MainUIView");
                Message.instance.Send(2104, info);
            }

            // Assigning null detaches every handler on the event, including this one, so Finish
            // does not run again on a later scene change. This happens only when the state is
            // MapScene at the time Finish runs.
            MapSceneState.ChangeSenceFinish = null;
        }
    }

    private void SureBackCallBack()
    {
        // Recall request keyed by the row's idBytes; it is reached from the collecting,
        // alliance-base and stationed-siege confirm dialogs.
        Client.Instance.ClientSender.SendCallBackMarch(info.idBytes);
    }
    /// <summary>
    /// 援兵撤回
    /// </summary>
    private void ArmyHelpBackCallBack()
    {
        // Sent after the reinforcement confirm dialog, keyed by the row's idBytes.
        Client.Instance.ClientSender.AssistCallBackReq(info.idBytes);
    }
    /// <summary>
    /// 集结撤回指定部队
    /// </summary>
    private void ArmyMassBackCallBack()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Finds the first partner whose uid is the player's and recalls that entry by its key;
        // with no match, nothing is sent.
        for (int i = 0, zlen = info.partner.Count; i < zlen; i++)
        {
            if (info.partner[i].uid == player.uid)
            {
                Client.Instance.ClientSender.SendCallBackMarch(info.partner[i].key);
                break;
            }
        }
    }

    //跳转到部队位置
    private void GotoMapCallBack(GameObject go)
    {
        // The queue is hidden and a main or cross-server view is shown before any state check. In
        // states other than MapScene or Loading, the views change but no jump follows.
        UIManager.Instance.HideView("BattleQueueView");

        if (info.target_zoneid != 0 && info.target_zoneid != DatabaseManager.WorldMapDatabase.myServerId)
        {
            UIManager.Instance.ShowView("CrossServerView");
        }
        else
        {
            UIManager.Instance.ShowView("MainUIView");
        }

        // isGoTo is set to false here, as in GoCallBack's local branch.
        DatabaseManager.BattleDatabase.battleData = info;
        DatabaseManager.BattleDatabase.isGoTo = false;
        if (GameMain.instance.fsm.State == (int)GameState.MapScene)
        {
            SetBattleEvent();
        }
        else if (GameMain.instance.fsm.State == (int)GameState.Loading)
        {
            // From Loading, the state is switched and SetBattleEvent runs at once, without waiting
            // for the scene change as GoCallBack does.
            GameMain.instance.fsm.State = (int)GameState.MapScene;
            SetBattleEvent();
        }
    }

    /// <summary>
    /// Return types jump to the start coordinates, while outbound, collecting and stationed types
    /// jump to the end coordinates. A type in neither list jumps nowhere. ArmyMass_Recall jumps to
    /// startX and startY even though SetName labels it with the player's position.
    /// </summary>
    void SetBattleEvent()
    {
        switch (info.eventType)
        {
            case BattleEvent.Player_Back:
            case BattleEvent.Resource_Back:
            case BattleEvent.Spy_Player_Back:
            case BattleEvent.Spy_Resource_Back:
            case BattleEvent.ArmyHelp_Back:
            case BattleEvent.SiegeBattle_Back:
            case BattleEvent.SiegeHelp_Back:
            case BattleEvent.GuardsAttackSeige_Back:
            case BattleEvent.SoldierAttackSeige_Back:
            case BattleEvent.PickResource_Back:
            case BattleEvent.ArmyMass_Recall:
            case BattleEvent.ArmyMass_Battle_Back:
            case BattleEvent.ArmyMass_Join_Back:
            case BattleEvent.Monster_Back:
            case BattleEvent.AllianceBase_Back:
            case BattleEvent.Spy_Alliance_Back:
            case BattleEvent.Alliance_Collect_Back:
            case BattleEvent.RESOURCE_TRANSPORT_BACK:
            case BattleEvent.AllianceWarehouse_Back:
                DatabaseManager.MapDatabase.JumpOtherServerMap(info.target_zoneid, info.startX, info.startY);
                break;
            case BattleEvent.Player_Go:
            case BattleEvent.Resource_Go:
            case BattleEvent.Resource_Collect:
            case BattleEvent.Spy_Player_Go:
            case BattleEvent.Spy_Resource_Go:
            case BattleEvent.ArmyHelp_Go:
            case BattleEvent.ArmyHelp:
            case BattleEvent.SiegeBattle_Go:
            case BattleEvent.SiegeBattle_Stay:
            case BattleEvent.SiegeHelp_Go:
            case BattleEvent.GuardsAttackSeige_Go:
            case BattleEvent.SoldierAttackSeige_Go:
            case BattleEvent.PickResource_Go:
            case BattleEvent.ArmyMass:
            case BattleEvent.ArmyMass_Go:
            case BattleEvent.ArmyMass_Join_Go:
            case BattleEvent.Monster_Go:
            case BattleEvent.AllianceBase_Go:
            case BattleEvent.AllianceBase:
            case BattleEvent.Spy_Alliance_Go:
            case BattleEvent.Alliance_Collect_Start:
            case BattleEvent.Alliance_Collecting:
            case BattleEvent.Market_Go:
            case BattleEvent.RESOURCE_TRANSPORT_GO:
            case BattleEvent.AllianceWarehouse_Go:
            case BattleEvent.DragonAtkPlayer_Go:
                DatabaseManager.MapDatabase.JumpOtherServerMap(info.target_zoneid, info.endX, info.endY);
                break;
        }
    }
}
