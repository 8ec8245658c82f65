/*
 * Keeps the local player's client-side state: profile, resources, level, equipment and gem stones,
 * protection timers, account binding, favorites and the agreement flag. Server data enters through
 * setters such as SetPlayer, SetPropertys, SetResourceData and SetLevelExp. These write into one
 * private Player object, or directly into the shared EquipmentDatabase, ItemDatabase and
 * ArmyDatabase, and then broadcast through Message.instance.Send or observer notifications.
 * PbGemStone holds gem lists of worn equipment and PbAllGemStone holds those of all equipment. The
 * equip and unequip methods end in SetEquipGemStone, which reaches GemStoneAddition; that rebuilds
 * the worn map and re-totals every gem bonus on the player.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;
using System;

/// <summary>
/// 玩家自己的数据库(等级与经验，资源)
/// </summary>
public class PlayerDatabase
{
    /// <summary>
    /// Created once in the constructor and changed in place by the setters; the Player property
    /// hands out this same instance.
    /// </summary>
    private Player player;

    /// <summary>
    /// Level-keyed experience configs, loaded from ConfigManager on the first GetPlayExpCfg call
    /// and kept after that.
    /// </summary>
    private Dictionary<int, PlayerExpConfig> playerExpCfgs;

    /// <summary>
    /// The list last given to SetAccountStatus, kept by reference; it stays null until then, and
    /// both IsAccountBind overloads treat null as unbound.
    /// </summary>
    public List<AccountType> accountStatus;

    /// <summary>
    /// ReLoading sets this to true on its first call, so every later call takes the map-reload
    /// branch instead.
    /// </summary>
    public bool IsFristLogin;

    /// <summary>
    /// Set to true by ReLoading after the first login while the state machine is in WORLD_MAP;
    /// nothing here resets it.
    /// </summary>
    public bool ReLoadMap;

    public string deviceId = string.Empty;

    /// <summary>
    /// Only stored and returned by SetCurrentBindOp and GetCurrentBindOp.
    /// </summary>
    private GameConstans.eCurrentBindOps curBindOp;

    public bool isRankChangeName;

    /// <summary>
    /// 升级时是否要弹升级窗口
    /// </summary>
	public bool isShowLevelupReward = false;
    /// <summary>
    /// Set together with isShowLevelupReward when SetLevelExp defers the reward view; it is true
    /// when the deferred level is a multiple of 10.
    /// </summary>
    public bool isShowBtn = false;

    public DateTime uploadCoolDown; // 主角资料上传时间
    public int playerCreateTime;

    /// <summary>
    /// Returns the larger of 300 and the rounded VIP building bonus times 60. Example: a bonus of 8
    /// gives 480, which beats 300; a bonus of 3 gives 180, so 300 is returned.
    /// </summary>
    public int freeTime { get { int temp = 300; int temp2 = Mathf.RoundToInt(DatabaseManager.VIPDatabase.GetCurrentVipAdd(VipSkillType.Building)) * 60; return temp2 > temp ? temp2 : temp; } }

    public bool isProtectNew = false;
    /// <summary>
    /// attTime, spyTime and vipTIme hold absolute end times in DatabaseManager.SysTime units, set
    /// by SetTime; 0 means no timer.
    /// </summary>
    public int attTime = 0;
    public int spyTime = 0;
    public int vipTIme = 0;

    public int curSelectThraneIconIdx = -1;
    public int CUSTOM_HEAD_ICON = 1999999999;

    //玩家宝石装配的宝石
    public Dictionary<long, List<PBGemstone>> PbGemStone;
    //玩家已装备以及未装备的装备宝石
    public Dictionary<long, List<PBGemstone>> PbAllGemStone;

    /// <summary>
    /// Plain equipment received through SetResourceData: adds append here, and removals drop every
    /// entry with the same equipmentid.
    /// </summary>
    public List<PBEquipment> pblist;
    /// <summary>
    /// New-style equipment received through SetResourceData; removals use List.Remove, which drops
    /// only the first equal element.
    /// </summary>
    public List<PBNewEquipment> pbNewList;

    /// <summary>
    /// Favorite positions; SetCollectionFolderPos can refill these in place, and
    /// CheckCollectionFolder searches only collectionFolderPos.
    /// </summary>
    public List<PBFarorite> collectionFolderPos;
    public List<PBFarorite> collectionFolderEnemy;

    /// <summary>
    /// Allocates every collection up front, so SetPlayer's Clear calls and the later Add calls
    /// never meet a null list; accountStatus is the one left null.
    /// </summary>
    public PlayerDatabase()
    {
        player = new Player();
        PbGemStone = new Dictionary<long, List<PBGemstone>>();
        PbAllGemStone = new Dictionary<long, List<PBGemstone>>();
        
        pblist = new List<PBEquipment>();
        pbNewList = new List<PBNewEquipment>();

        collectionFolderPos = new List<PBFarorite>();
        collectionFolderEnemy = new List<PBFarorite>();
    }

    /// <summary>
    /// A null data is ignored. The base fields are copied, and a missing equipment list becomes an
    /// empty UserWearEquipment. Both gem maps are then rebuilt from the equipment lists.
    /// </summary>
    public void SetPlayer(BaseInfo data)
    {
        if (data != null)
        {
            player.uid = data.uid;
            player.nickName = GameUtils.BytesToString(data.nickname);
            player.level = data.level;
            player.exp = data.exp;
            player.icon = data.icon;
            player.mflag = data.mflag;
            player.figure = data.figure;
            player.equips = data.equipmentlist == null ? new UserWearEquipment() : data.equipmentlist;
            player.SetAdNewEquipParam();

            // Both fill methods add only ids that are missing, so without these clears the entries
            // from an earlier SetPlayer would remain.
            PbGemStone.Clear();
            PbAllGemStone.Clear();
            SetEquipGemStone(); //装在身上的装备
            SetAllEquipGemStone(); //所有装备
        }
    }

    public void SetMapPosition(Position pos)
    {
        player.posX = pos.x;
        player.posY = pos.y;
    }

    public Player Player { get { return player; } }

    /// <summary>
    /// Applies each finance entry with state 0, where the isAdd overload passes 1 or -1. After the
    /// loop it sends message 2014 and notifies resource observers. A null list does nothing and
    /// sends nothing.
    /// </summary>
    public void SetPropertys(List<FinanceInfo> data)
    {
        if (data != null)
        {
            for (int i = 0, maxi = data.Count; i < maxi; i++)
            {
                // The numeric type from the server is cast straight to eProperty, so both sides
                // must share the enum values.
                player.SetPropertyValue((eProperty)data[i].type, data[i].value, 0);
            }
            Message.instance.Send(2014);
            ResourceInfo_Subject.GetInstance().NotifyObservers();
        }
    }

    public void SetPropertys(List<FinanceInfo> data, bool isAdd)
    {
        if (data != null)
        {
            int _count = data.Count;

            // The state passed to Player.SetPropertyValue: isAdd true gives 1 and false gives -1.
            int _a = isAdd ? 1 : -1;

            for (int i = 0; i < _count; i++)
            {
                player.SetPropertyValue((eProperty)data[i].type, data[i].value, _a);
            }
            Message.instance.Send(2014);

            ResourceInfo_Subject.GetInstance().NotifyObservers();
        }
    }

    public void SetResourceData(ResourceData data)
    {
        if (data != null && data.finance != null)
        {
            SetPropertys(data.finance);
        }
    }

    public void SetResourceField(ResourceData data, bool isAdd)
    {
        if (data != null && data.finance != null)
        {
            SetPropertys(data.finance, isAdd);
        }
    }

    /// <summary>
    /// Shows a single fly item only when state is 1 and the property is neither Exp nor Battle. The
    /// value is still applied in every case. No 2014 message is sent here.
    /// </summary>
    public void SetProperty_Ext(eProperty property, long num, int state = 0)
    {
        if (property != eProperty.Exp && property != eProperty.Battle)
        {
            if (state == 1)
            {
                List<SFlyItem> itemLst = new List<SFlyItem>();
                itemLst.Add(new SFlyItem(1, (int)property, num));

                UIManager.Instance.ShowView("FlyItemView", itemLst);
            }
        }
        // The long is cast to int, so num must fit in an int to arrive unchanged.
        player.SetPropertyValue(property, (int)num, state);
    }

    /// <summary>
    /// Builds the fly-effect list with kind codes 1 for finance, 2 for items, 5 for materials, 3
    /// for plain equipment and 4 for new equipment. Entries are added only when isAdd is true, so a
    /// removal shows nothing. FlyItemView opens only if at least one entry was collected.
    /// </summary>
    private void ShowSetResourceFlyEffect(ResourceData data, bool isAdd)
    {
        if (data != null)
        {

            List<SFlyItem> itemLst = new List<SFlyItem>();
            bool itemFlag = false;
            if (data.finance != null)
            {
                for (int i = 0; i < data.finance.Count; i++)
                {
                    if (data.finance[i].type != (int)eProperty.Battle && data.finance[i].type != (int)eProperty.Exp)
                    {
                        if (isAdd)
                        {
                            // Of the finance types, only these seven resources fly; any other type
                            // is skipped, even on an add.
                            if (data.finance[i].type == (int)eProperty.Coin ||
                                data.finance[i].type == (int)eProperty.Food ||
                                data.finance[i].type == (int)eProperty.Stone ||
                                data.finance[i].type == (int)eProperty.Iron ||
                                data.finance[i].type == (int)eProperty.Mithril ||
                                data.finance[i].type == (int)eProperty.Gold ||
                                data.finance[i].type == (int)eProperty.AllianceCoin)
                            {
                                itemLst.Add(new SFlyItem(1, data.finance[i].type, data.finance[i].value));
                                itemFlag = true;
                            }
                        }
                    }
                }
            }

            if (data.items != null)
            {
                if (isAdd)
                {
                    for (int i = 0; i < data.items.Count; i++)
                    {
                        itemLst.Add(new SFlyItem(2, data.items[i].item_id, data.items[i].item_num));
                        itemFlag = true;
                    }
                }
            }

            if (data.materials != null)
            {

                for (int i = 0; i < data.materials.Count; i++)
                {
                    // A material flies only if it already has an entry in mMaterial; the break
                    // stops the search at the first match.
                    for (int j = 0; j < DatabaseManager.EquipmentDatabase.mMaterial.Count; j++)
                    {
                        if (DatabaseManager.EquipmentDatabase.mMaterial[j].id == data.materials[i].id)
                        {
                            if (isAdd)
                            {
                                itemLst.Add(new SFlyItem(5, data.materials[i].id, data.materials[i].num));
                                itemFlag = true;
                            }

                            break;
                        }
                    }
                }
            }

            //装备
            if (data.equipmentlist != null)
            {

                for (int i = 0, maxiEq = data.equipmentlist.Count; i < maxiEq; i++)
                {
                    if (isAdd == true)
                    {
                        //平民装备
                        itemLst.Add(new SFlyItem(3, data.equipmentlist[i].id, 1L));
                        itemFlag = true;
                    }
                }

            }
            if (data.newequiplist != null)
            {

                for (int i = 0, maxiEqnew = data.newequiplist.Count; i < maxiEqnew; i++)
                {
                    if (isAdd == true)
                    {
                        //英雄装备
                        itemLst.Add(new SFlyItem(4, data.newequiplist[i].cigid, 1L));
                        itemFlag = true;
                    }
                }

            }

            if (itemFlag)
            {
                UIManager.Instance.ShowView("FlyItemView", itemLst);
            }
        }
    }

    //将获取的道具添加或者加入背包
    public void SetResourceData(ResourceData data, bool isAdd, bool isShowFly = true)
    {
        // The fly effect runs before any data is applied, so it sees mMaterial as it was, and a
        // material that is new in this call gets no fly entry.
        if (isShowFly)
        {
            ShowSetResourceFlyEffect(data, isAdd);
        }
        if (data != null)
        {
            if (data.finance != null)
            {
                SetPropertys(data.finance, isAdd);
            }

            if (data.items != null)
            {
                DatabaseManager.ItemDatabase.SetItems(data.items, isAdd);
            }

            if (data.materials != null)
            {
                // Each incoming material changes the num of every matching mMaterial entry and is
                // reported to ItemDatabase.GainPropItem, negated on removal. Message 9026 is sent
                // once for each incoming material.
                for (int i = 0; i < data.materials.Count; i++)
                {
                    bool isFlag = false;
                    for (int j = 0; j < DatabaseManager.EquipmentDatabase.mMaterial.Count; j++)
                    {
                        if (DatabaseManager.EquipmentDatabase.mMaterial[j].id == data.materials[i].id)
                        {
                            isFlag = true;
                            if (isAdd)
                            {
                                DatabaseManager.EquipmentDatabase.mMaterial[j].num += data.materials[i].num;
                                DatabaseManager.ItemDatabase.GainPropItem(data.materials[i].id, data.materials[i].num, true, 0);   
                            }
                            else
                            {
                                DatabaseManager.EquipmentDatabase.mMaterial[j].num -= data.materials[i].num;
                                DatabaseManager.ItemDatabase.GainPropItem(data.materials[i].id, -data.materials[i].num, false, 0);   
                            }
                        }
                    }
                    // When no entry matched, the incoming record is appended and reported with its
                    // positive num and true, whatever isAdd is.
                    if (!isFlag)
                    {
                        DatabaseManager.EquipmentDatabase.mMaterial.Add(data.materials[i]);
                        DatabaseManager.ItemDatabase.GainPropItem(data.materials[i].id, data.materials[i].num, true, 0);
                    }
                    Message.instance.Send(9026);
                }
            }

            if (data.equipmentlist != null)
            {
                // Plain equipment is appended when isAdd is true and dropped by equipmentid otherwise.
                for (int i = 0, maxi = data.equipmentlist.Count; i < maxi; i++)
                {
                    if (isAdd)
                    {
                        this.pblist.Add(data.equipmentlist[i]);
                        DatabaseManager.EquipmentDatabase.AddEquipment(data.equipmentlist[i]);
                    }
                    else
                    {
                        PBEquipment removed = data.equipmentlist[i];
                        this.pblist.RemoveAll(e => e.equipmentid == removed.equipmentid);
                        // Removal also clears every entry with this equipmentid from the list that
                        // GetEquipListByType(0) returns.
                        DatabaseManager.EquipmentDatabase.GetEquipListByType(0).RemoveAll(e => e.equipmentid == removed.equipmentid);
                    }
                }
            }

            if (data.newequiplist != null)
            {
                for (int i = 0, maxi = data.newequiplist.Count; i < maxi; i++)
                {
                    if(isAdd)
                    {
                        this.pbNewList.Add(data.newequiplist[i]);
                        DatabaseManager.EquipmentDatabase.AddNewEquipment(data.newequiplist[i], isAdd);
                    }
                    else
                    {
                        // Both branches also forward the record to
                        // EquipmentDatabase.AddNewEquipment, passing isAdd so it can tell an add
                        // from a removal.
                        this.pbNewList.Remove(data.newequiplist[i]);
                        DatabaseManager.EquipmentDatabase.AddNewEquipment(data.newequiplist[i], isAdd);
                    }
                }
            }

            // add sodiers
            if (data.armylist != null && data.armylist.Count > 0)
            {
                // The army step runs only when the list has at least one entry; an empty list
                // skips the call.
                DatabaseManager.ArmyDatabase.UseItemAddSolders(data.armylist, isAdd);
            }
        }
    }

    /// <summary>
    /// Writes the battle value with state 0 and sends message 2014, with no resource-observer
    /// notification.
    /// </summary>
    public void SetBattle(int battle)
    {
        player.SetPropertyValue(eProperty.Battle, battle, 0);
        Message.instance.Send(2014);
    }

    /// <summary>
    /// Experience is always written, but the level is only raised and never lowered. On a rise, a
    /// new level that is a multiple of 10 opens the reward view with the extra true argument. If
    /// MainUIView is not showing, the view is deferred through isShowLevelupReward and isShowBtn
    /// instead. Example: 19 to 20 takes the multiple-of-10 branch, and 8 to 12 takes the other,
    /// since only the final level is checked.
    /// </summary>
    public void SetLevelExp(int level, int exp)
    {
        player.SetPropertyValue(eProperty.Exp, exp, 0);
        if(player.level < level)
        {
            player.level = level;

            if((player.level%10 == 0))
            {
                if(UIManager.Instance.IsShowView("MainUIView"))
                {
                   UIManager.Instance.ShowView("ThaneLevelUpRewardView", true);  
                }
                else
                {
                    isShowLevelupReward = true;
                    isShowBtn = true;
                }
            }
            else
            {
                if (UIManager.Instance.IsShowView("MainUIView"))
                {
                    UIManager.Instance.ShowView("ThaneLevelUpRewardView");
                }
                else
                {
                    isShowLevelupReward = true;
                    isShowBtn = false;
                }
            }
        }

        Message.instance.Send(2014);
    }

    /// <summary>
    /// 获取等级经验配置信息
    /// </summary>
    public PlayerExpConfig GetPlayExpCfg(int level)
    {
        if (playerExpCfgs == null)
        {
            playerExpCfgs = ConfigManager.Instance.GetConfigs<PlayerExpConfig>();
        }
        PlayerExpConfig cfg;
        playerExpCfgs.TryGetValue(level, out cfg);
        return cfg;
    }

    /// <summary>
    /// 获取当前等级的配置信息
    /// </summary>
    public PlayerExpConfig GetCurrentPlayExpCfg()
    {
        return GetPlayExpCfg(player.level);
    }


    #region  联盟相关数据

    public void SetPlayerAllianceId(string id)
    {
        player.allianceId = id;
    }

    public void SetPlayerAllianceName(string name)
    {
        player.allianceName = name;
    }

    public void SetPlayerAllianceFlag(int flag)
    {
        player.allianceFlag = flag;
    }

    #endregion

    #region 账户绑定数据

    /// <summary>
    /// Stores the list by reference and mirrors it into LoginAccount. A bound entry (bind 1)
    /// registers its decoded openid, and any other bind value cancels that login type. infos must
    /// not be null, or the foreach throws.
    /// </summary>
    public void SetAccountStatus(List<AccountType> infos)
    {
        accountStatus = infos;
        foreach (AccountType accountType in accountStatus)
        {
            if (accountType.bind == 1)
            {
                LoginAccount.SetBindAccount((eLoginType)accountType.type, GameUtils.BytesToString(accountType.openid));
            }
            else
            {
                LoginAccount.CancelBindAccount((eLoginType)accountType.type);
            }
        }
    }

    public List<AccountType> GetAccountStatus()
    {
        return accountStatus;
    }

    /// <summary>
    /// True when any bound entry is of a type other than TYPE_DEVICE, so an account bound only to a
    /// device counts as unbound.
    /// </summary>
    public bool IsAccountBind()
    {
        if (accountStatus == null)
        {
            return false;
        }

        bool flag = false;
        foreach (AccountType accountType in accountStatus)
        {
            if (accountType.bind == 1 && accountType.type != (int)eLoginType.TYPE_DEVICE)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// True when an entry of exactly this type has bind 1; a null status list gives false.
    /// </summary>
    public bool IsAccountBind(eLoginType type)
    {
        if (accountStatus == null)
        {
            return false;
        }

        bool flag = false;
        foreach (AccountType accountType in accountStatus)
        {
            if (accountType.bind == 1 && accountType.type == (int)type)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    public void SetCurrentBindOp(GameConstans.eCurrentBindOps bindAccount)
    {
        curBindOp = bindAccount;
    }

    public GameConstans.eCurrentBindOps GetCurrentBindOp()
    {
        return curBindOp;
    }

    #endregion

    /// <summary>
    /// Picks the music from the current state machine state; any state other than HOME_LAND and
    /// WORLD_MAP leaves the music unchanged.
    /// </summary>
    public void CheckMusic()
    {
        FSM _fsm = GameMain.instance.fsm;

        if (_fsm.State == GameState.HOME_LAND)
        {
            SoundManager.instance.PlayMusic("M_Home");
        }
        else if (_fsm.State == GameState.WORLD_MAP)
        {
            SoundManager.instance.PlayMusic("M_Map");
        }
    }

    public bool HasAlliance()
    {
        return !string.IsNullOrEmpty(player.allianceId);
    }

    /// <summary>
    /// Gives false whenever the player has no alliance, even if allianceId is also null or empty.
    /// </summary>
    public bool IsSameAlliance(string allianceId)
    {
        return !string.IsNullOrEmpty(player.allianceId) && player.allianceId == allianceId;
    }

    /// <summary>
    /// Turns relative durations into absolute end times by adding SysTime, and a value of zero or
    /// less becomes 0. Example: _attTime 3600 with SysTime 1000000 gives attTime 1003600.
    /// _createTime is not stored here.
    /// </summary>
    public void SetTime(int _attTime, int _spyTime, int _viptime, int _createTime = 0, bool _isprotectNew = false)
    {
        attTime = _attTime > 0 ? _attTime + DatabaseManager.SysTime : 0;
        spyTime = _spyTime > 0 ? _spyTime + DatabaseManager.SysTime : 0;
        vipTIme = _viptime > 0 ? _viptime + DatabaseManager.SysTime : 0;
        isProtectNew = _isprotectNew;
    }

    //是否是新手保护
    public bool IsNewPlayer()
    {
        // && binds tighter than ?:, so both the new-player flag and an unexpired attTime are
        // needed.
        return isProtectNew && attTime - DatabaseManager.SysTime > 0 ? true : false;
    }

    public bool IsPortect()
    {
        // With attTime 0 this gives false as long as SysTime is not negative.
        return attTime - DatabaseManager.SysTime > 0 ? true : false;
    }

    public void RemovePortect()
    {
        // Clearing both fields makes IsNewPlayer and IsPortect return false.
        isProtectNew = false;
        attTime = 0;

    }

    public List<PBEquipment> GetPlayerEquipments()
    {
        // The player's equipment is whatever EquipmentDatabase holds under type 0, and the unload
        // and gem methods read the same lists.
        return DatabaseManager.EquipmentDatabase.GetEquipListByType(0);
    }

    public List<PBNewEquipment> GetPlayerEquipNews()
    {
        return DatabaseManager.EquipmentDatabase.GetNewEquipListByType(0);
    }

    public void EquipPlayerEquipments(int equipId)
    {
        // Each equipment type can have one worn item across both lists. The first worn new-style
        // item of this type is taken off first, then the plain list of this type is updated, and
        // the gem totals are refreshed.
        int type = (int)DatabaseManager.EquipmentDatabase.GetEquipTypeById(equipId);

        List<PBNewEquipment> NewEquipLists = DatabaseManager.EquipmentDatabase.GetNewEquipListByType(type);
        for (int i = 0; i < NewEquipLists.Count; i++)
        {
            if (NewEquipLists[i].status.Equals(1))
            {
                NewEquipLists[i].status = 0;
                break;
            }
        }
        List<PBEquipment> EquipLists = DatabaseManager.EquipmentDatabase.GetEquipListByType(type);
        for (int j = 0, maxj = EquipLists.Count; j < maxj; j++)
        {
            if (EquipLists[j].iswear.Equals(1))
            {
                EquipLists[j].iswear = 0;
                continue;
            }
            if (EquipLists[j].id.Equals(equipId))
            {
                EquipLists[j].iswear = 1;
                continue;
            }
        }
        SetEquipGemStone();
    }

    public void EquipPlayerNewEquipments(long equipId)
    {
        // The mirror of EquipPlayerEquipments. The type comes from the new equipment's config, the
        // first worn plain item of that type is taken off, and the new-style list of that type is
        // updated.
        EquipmentNewConfig cfg = DatabaseManager.EquipmentDatabase.GetEquipDataToTypeByLongId(equipId);
        List<PBEquipment> EquipLists = DatabaseManager.EquipmentDatabase.GetEquipListByType(cfg.type);
        for (int i = 0, maxi = EquipLists.Count; i < maxi; i++)
        {
            if (EquipLists[i].iswear.Equals(1))
            {
                EquipLists[i].iswear = 0;
                break;
            }
        }
        List<PBNewEquipment> NewEquipLists = DatabaseManager.EquipmentDatabase.GetNewEquipListByType(cfg.type);
        for (int j = 0; j < NewEquipLists.Count; j++)
        {
            if (NewEquipLists[j].status.Equals(1))
            {
                NewEquipLists[j].status = 0;
                continue;
            }

            if (NewEquipLists[j].id.Equals(equipId))
            {
                NewEquipLists[j].status = 1;
                continue;
            }
        }
        SetEquipGemStone();
    }

    public void UnloadPlayerEquipments(int equipId)
    {
        // Clears iswear on the first type-0 plain item with this id; an id that is not found
        // changes nothing but still refreshes the gem totals.
        List<PBEquipment> EquipLists = GetPlayerEquipments();
        for (int i = 0, maxi = EquipLists.Count; i < maxi; i++)
        {
            if (EquipLists[i].id == equipId)
            {
                EquipLists[i].iswear = 0;
                break;
            }
        }
        SetEquipGemStone();
    }

    public void UnloadPlayerNewEquipments(long equipId)
    {
        // Sets status to 0 on the first type-0 new-style item with this id and then refreshes the
        // gem totals.
        List<PBNewEquipment> NewEquipLists = GetPlayerEquipNews();
        for (int i = 0; i < NewEquipLists.Count; i++)
        {
            if (NewEquipLists[i].id == equipId)
            {
                NewEquipLists[i].status = 0;
                break;
            }
        }
        SetEquipGemStone();
    }

    /// <summary>
    /// 设置玩家身上装备的宝石
    /// </summary>
    public void SetEquipGemStone()
    {
        // GetAllNowEquipment returns plain equipment at index 0 and new-style equipment at index
        // 1, read here with as casts.
        List<PBEquipment> EquipLists = DatabaseManager.EquipmentDatabase.GetAllNowEquipment()[0] as List<PBEquipment>;
        List<PBNewEquipment> NewEquipLists = DatabaseManager.EquipmentDatabase.GetAllNowEquipment()[1] as List<PBNewEquipment>;

        for (int i = 0; i < EquipLists.Count; i++)
        {
            if (!PbGemStone.ContainsKey(EquipLists[i].id))
            {
                PbGemStone.Add(EquipLists[i].id, EquipLists[i].gemstonelist);
            }
        }

        for (int i = 0; i < NewEquipLists.Count; i++)
        {
            if (!PbGemStone.ContainsKey(NewEquipLists[i].id))
            {
                PbGemStone.Add(NewEquipLists[i].id, NewEquipLists[i].gemlist);
            }
        }
        // GemStoneAddition clears PbGemStone and refills it through GetCurEquipGemStone, so the
        // worn-item check there decides the map's final contents.
        GemStoneAddition();
    }

    /// <summary>
    /// 设置玩家身上与未装备的宝石
    /// </summary>
    public void SetAllEquipGemStone()
    {
        // Maps each equipment id to its gem list by reference, keeping any id that is already
        // present. Plain int ids and new-style long ids share one key space.
        List<PBEquipment> EquipLists = GetPlayerEquipments();
        List<PBNewEquipment> NewEquipLists = GetPlayerEquipNews();
        for (int i = 0; i < EquipLists.Count; i++)
        {
            if (!PbAllGemStone.ContainsKey(EquipLists[i].id))
            {
                PbAllGemStone[EquipLists[i].id] = EquipLists[i].gemstonelist;
            }
        }
        for (int j = 0; j < NewEquipLists.Count; j++)
        {
            if (!PbAllGemStone.ContainsKey(NewEquipLists[j].id))
            {
                PbAllGemStone[NewEquipLists[j].id] = NewEquipLists[j].gemlist;
            }
        }
        GemStoneAddition();
        // After the totals are updated, UPDATE_INFO is broadcast through UIManager so the views
        // can refresh.
        UIManager.Instance.SendNotification("UPDATE_INFO");
    }

    //处理宝石的镶嵌取出方法
    public void SetDealGemstone(int id, int optypeid, long equipmentid, int index)
    {
        // Looks in PbAllGemStone first and falls back to EquipmentDatabase.PbGemStone. The slot at
        // index is then changed in place, stored back through RefreshGemStoneForEqwuipData, and
        // the bonuses are re-totaled. The fallback list must exist and index must be inside the
        // list.
        var ed = DatabaseManager.EquipmentDatabase;
        List<PBGemstone> list;
        PbAllGemStone.TryGetValue(equipmentid, out list);
        if (list != null)
        {
            eItemType type = DatabaseManager.ItemDatabase.GetGemTypeById(id);
            IsWear(list, index, optypeid, id, (byte)type);
            ed.RefreshGemStoneForEqwuipData(equipmentid, list);
        }
        else
        {
            ed.PbGemStone.TryGetValue(equipmentid, out list);
            eItemType type = DatabaseManager.ItemDatabase.GetGemTypeById(id);
            IsWear(list, index, optypeid, id, (byte)type);
            ed.RefreshGemStoneForEqwuipData(equipmentid, list);
        }

        GemStoneAddition();
    }

    private void IsWear(List<PBGemstone> list, int index, int optypeid, int id, int type)
    {
        // Only optypeid 1 with a nonzero id fills the slot; any other pair empties it to id 0 and
        // type 0 while still storing optypeid as iswear.
        if (optypeid == 1 && id != 0)
        {
            list[index].id = id;
            list[index].index = index;
            list[index].iswear = optypeid;
            list[index].type = type;
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LoadComplate"), 260);
        }
        else
        {
            list[index].id = 0;
            list[index].index = index;
            list[index].iswear = optypeid;
            list[index].type = 0;
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("UnLoadComplate"), 260);
        }
    }

    /// <summary>
    /// 与宝石相关的所有参数
    /// </summary>
    private void GemStoneAddition()
    {
        // Resets the player's gem bonuses, rebuilds the worn-gem map, then adds up every nonzero
        // gem. AttackGemStone, LiveGemStone and GoverningStone add parameter1 directly; example:
        // attack gems with parameter1 5 and 7 give AttackParam 12. The per-class types add
        // config.attValue[0], and any other type adds nothing.
        player.ClearGemStoneParam();
        GetCurEquipGemStone();
        int diccount = PbGemStone.Count;
        foreach (List<PBGemstone> pb in PbGemStone.Values)
        {
            Buff_config config = null;
            for (int i = 0; i < pb.Count; i++)
            {
                if (pb[i].id != 0)
                {
                    ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(pb[i].id);
                    if ((byte)itemCfg.type == (int)eItemType.NEW_GEMSTONE_ATK ||
                        (byte)itemCfg.type == (int)eItemType.NEW_GEMSTONE_DEF ||
                        (byte)itemCfg.type == (int)eItemType.NEW_GEMSTONE_LIFE)
                    {
                        config = null;
                    }
                    else
                    {
                        // Every type outside the three NEW_GEMSTONE kinds gets a buff config
                        // looked up by parameter1, including the three older stone kinds whose
                        // value comes from parameter1 itself.
                        config = DatabaseManager.ItemDatabase.GetBuff_config(itemCfg.parameter1);
                    }

                    switch ((eItemType)(byte)itemCfg.type)
                    {
                        case eItemType.AttackGemStone:
                            player.AttackParam += itemCfg.parameter1;
                            break;
                        case eItemType.LiveGemStone:
                            player.LiveParam += itemCfg.parameter1;
                            break;
                        case eItemType.GoverningStone:
                            player.GoverningParam += itemCfg.parameter1;
                            break;
                        case eItemType.GEM_STONE_NEW_WARRIOR_ATK:
                            player.GEM_STONE_NEW_WARRIOR_ATK += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ARCHER_ATK:
                            player.GEM_STONE_NEW_ARCHER_ATK += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_KNIGHT_ATK:
                            player.GEM_STONE_NEW_KNIGHT_ATK += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_DRAGON_ATK:
                            player.GEM_STONE_NEW_DRAGON_ATK += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ENCHANTER_ATK:
                            player.GEM_STONE_NEW_ENCHANTER_ATK += config.attValue[0];
                            break;

                        case eItemType.GEM_STONE_NEW_WARRIOR_DEF:
                            player.GEM_STONE_NEW_WARRIOR_DEF += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ARCHER_DEF:
                            player.GEM_STONE_NEW_ARCHER_DEF += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_KNIGHT_DEF:
                            player.GEM_STONE_NEW_KNIGHT_DEF += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_DRAGON_DEF:
                            player.GEM_STONE_NEW_DRAGON_DEF += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ENCHANTER_DEF:
                            player.GEM_STONE_NEW_ENCHANTER_DEF += config.attValue[0];
                            break;

                        case eItemType.GEM_STONE_NEW_WARRIOR_HP:
                            player.GEM_STONE_NEW_WARRIOR_HP += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ARCHER_HP:
                            player.GEM_STONE_NEW_ARCHER_HP += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_KNIGHT_HP:
                            player.GEM_STONE_NEW_KNIGHT_HP += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_DRAGON_HP:
                            player.GEM_STONE_NEW_DRAGON_HP += config.attValue[0];
                            break;
                        case eItemType.GEM_STONE_NEW_ENCHANTER_HP:
                            player.GEM_STONE_NEW_ENCHANTER_HP += config.attValue[0];
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取当前装备的宝石
    /// </summary>
    private void GetCurEquipGemStone()
    {
        // Rebuilds the worn-gem map from scratch. New-style items count when status is 1 and plain
        // items when iswear is 1, and a null gem list is skipped. Plain items are written last, so
        // on a shared id the plain gem list wins.
        PbGemStone.Clear();
        List<PBNewEquipment> NewEquipLists = GetPlayerEquipNews();
        List<PBEquipment> EquipLists = GetPlayerEquipments();
        for (int i = 0; i < NewEquipLists.Count; i++)
        {
            if (NewEquipLists[i].status.Equals(1) && NewEquipLists[i].gemlist != null)
            {
                PbGemStone[NewEquipLists[i].id] = NewEquipLists[i].gemlist;
            }
        }
        for (int j = 0; j < EquipLists.Count; j++)
        {
            if (EquipLists[j].iswear.Equals(1) && EquipLists[j].gemstonelist != null)
            {
                PbGemStone[EquipLists[j].id] = EquipLists[j].gemstonelist;
            }
        }
    }

    //星球收藏夹数据
    public void SetCollectionFolderPos(List<PBFarorite> cacheFavoriteList, List<PBFarorite> favoriteList)
    {
        // Clears the passed list in place, copies favoriteList into it, then bubble-sorts it
        // newest first. Example: times 5, 9, 7 become 9, 7, 5, and equal times keep their input
        // order. A null cache gets a new list that lives only in this call, so the caller's
        // reference stays null.
        if (cacheFavoriteList != null)
        {
            cacheFavoriteList.Clear();
        }
        else
        {
            cacheFavoriteList = new List<PBFarorite>();
        }

        for (int i = 0; i < favoriteList.Count; i++)
        {
            cacheFavoriteList.Add(favoriteList[i]);
        }

        PBFarorite _temp = null;
        for (int i = 0; i < cacheFavoriteList.Count - 1; i++)
        {
            for (int j = 0; j < cacheFavoriteList.Count - 1 - i; j++)
            {
                if (cacheFavoriteList[j].time < cacheFavoriteList[j + 1].time)
                {
                    _temp = cacheFavoriteList[j + 1];
                    cacheFavoriteList[j + 1] = cacheFavoriteList[j];
                    cacheFavoriteList[j] = _temp;
                }
            }
        }
    }

    /// <summary>
    /// An add appends favorite unless List.Contains already finds it. A removal ignores favorite
    /// and removes the first entry at (x, y). As above, a null list is replaced only locally.
    /// </summary>
    public void UpdateCollectionFolderPos(List<PBFarorite> favoriteList, PBFarorite favorite, bool isAdd = true, int x = 0, int y = 0)
    {
        if (favoriteList == null)
        {
            favoriteList = new List<PBFarorite>();
        }

        if (isAdd)
        {
            if (!favoriteList.Contains(favorite))
            {
                favoriteList.Add(favorite);
            }
        }
        else
        {
            PBFarorite _temp = null;
            for (int i = 0; i < favoriteList.Count; i++)
            {
                if (favoriteList[i].x != x)
                {
                    continue;
                }
                if (favoriteList[i].y != y)
                {
                    continue;
                }
                _temp = favoriteList[i];
                break;
            }
            if (_temp != null)
            {
                favoriteList.Remove(_temp);
            }
        }
    }

    /// <summary>
    /// Compares coordinates only, and returns false when the list is null or empty.
    /// </summary>
    public bool CheckCollectionFolder(int x, int y)
    {
        bool result = false;

        if (collectionFolderPos != null)
        {
            for (int i = 0; i < collectionFolderPos.Count; i++)
            {
                if (collectionFolderPos[i].x != x)
                {
                    continue;
                }
                if (collectionFolderPos[i].y != y)
                {
                    continue;
                }
                result = true;
                break;
            }
        }

        return result;
    }

    public void ClearFavoriteCache()
    {
        if (collectionFolderPos != null)
        {
            collectionFolderPos.Clear();
        }

        if (collectionFolderEnemy != null)
        {
            collectionFolderEnemy.Clear();
        }
    }

    public int IsOpenAssistance
    {
        get
        {
            // The flag is stored in PlayerPrefs; the first read writes a default of 0 so the key
            // exists after that.
            if (PlayerPrefs.HasKey("isOpenAssistance"))
            {
                return PlayerPrefs.GetInt("isOpenAssistance");
            }
            else
            {
                PlayerPrefs.SetInt("isOpenAssistance", 0);
                return 0;
            }
        }
        set
        {
            PlayerPrefs.SetInt("isOpenAssistance", value);
        }
    }

    /// <summary>
    /// Reset to false by InitPlayerStates, set from server values through SetAgreementTrue, and
    /// forced to true by Clear; CheckOpenAgreementView reads it.
    /// </summary>
    private bool _isAgreement = false;
    
    public bool isAgreement
    {
        get { return _isAgreement; }
        set { _isAgreement = value; }
    }

    //是否跳线加载
    public void ReLoading()
    {
        // The first call only records that a login happened; later calls flag a map reload when in
        // WORLD_MAP and do nothing in HOME_LAND.
        if (IsFristLogin)
        {
            if (GameMain.instance.fsm.State == GameState.HOME_LAND)
            {

            }
            else if (GameMain.instance.fsm.State.Equals(GameState.WORLD_MAP))
            {
                ReLoadMap = true;
            }
        }
        else
        {
            IsFristLogin = true;
        }
    }

    public void CheckOpenAgreementView()
    {
        // The conditions are checked inside the timer callback, so they use the state at the
        // moment it fires. The view opens only with no guide running, no agreement, and a castle
        // of level 3 or above.
        TimerManager.instance.Add(delegate(int value)
            {
                if(!GuideManager.instance.IsGuide && !GuideManager.instance.IsOtherGuide  && !isAgreement && DatabaseManager.BuildingDatabase.CastleBuilding.Level>=3)
                {
                    UIManager.Instance.ShowView("AgreementView");
                }
            }
        , 1.0f, 1, false);
    }

    //设置配置
    public void SetPlayerStates(List<ClientStatusInfo> body)
    {
        // The flag is reset first, so a list with no type-1 entry leaves it false; if several
        // type-1 entries exist, the last one decides.
        InitPlayerStates();
        for (int i = 0; i < body.Count; i++)
        {
            if (body[i].type == 1)
            {
                SetAgreementTrue(body[i].value);
            }
        }
    }

    public void InitPlayerStates()
    {
        _isAgreement = false;
    }

    public void SetPlayerStates(ClientStatusInfo body)
    {
        // Only type 1 with value 1 is handled, setting the flag and hiding AgreementView; any
        // other value leaves the flag as it was.
        if (body.type.Equals(1))
        {
            if (body.value.Equals(1))
            {
                SetAgreementTrue(body.value);
                UIManager.Instance.HideView("AgreementView");
            }
        }
    }

    //设置
    public void SetAgreementTrue(int i)
    {
        // Despite the name, any value other than 1 sets the flag to false.
        _isAgreement = i == 1 ? true : false;
    }

    public void Clear()
    {
        // Setting the flag to true keeps CheckOpenAgreementView from opening the view.
        _isAgreement = true;
    }

    //跳服部分
    public void SetCrossDoorInfo(UserCrossDoorInfoRes info)
    {
        // Copies the door position and server, marks the map as having a transfer door when type
        // is nonzero, stores the PVP open flag, and sends message 7153.
        player.crossDoor.serverid = info.serverid;
        player.crossDoor.type = info.type;
        player.crossDoor.x = info.x;
        player.crossDoor.y = info.y;
        DatabaseManager.MapDatabase.IsHasTransterDoor = info.type == 0 ? false : true;
        DatabaseManager.ActivityDatabase.isOpenPVP = info.isopen;
        Message.instance.Send(7153);
    }

    public bool CheckServerinfo()
    {
        int id = player.crossDoor.serverid;
        // True only when a door server is set, differs from the player's own server, equals the
        // server being checked, and both PVP flags are on.
        if (id != 0 
            && id != DatabaseManager.WorldMapDatabase.myServerId 
            && id == DatabaseManager.WorldMapDatabase.currentCheckServerId
            && DatabaseManager.ActivityDatabase.isOpenPVP && DatabaseManager.WorldMapDatabase.wellJoinServerOpenPVP)
        {
            return true;
        }
        return false;
    }
}
