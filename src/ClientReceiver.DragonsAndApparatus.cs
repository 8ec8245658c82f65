/*
 * Handles server replies for several game features: opening treasure chests, hospital death
 * records, cross-server city migration, dragons and dragon eggs, player profiles and signatures,
 * invites, siege machines and weapon recovery, the dark door gates, wall defence and wall tech,
 * private chat deletion, alliance members, resource transport and war report clearing. Each public
 * method takes a message id and the raw bytes, carries a Packet attribute with a number, and
 * deserializes the bytes with UnitySocket.Deserialize into its own reply type. Most handlers check
 * result.no: zero writes the reply into the DatabaseManager stores, and any other value goes to
 * ErrorCode. The handlers share no fields of their own. They talk to the rest of the client
 * through the stores, through numbered Message.instance.Send notifications and UIManager views,
 * and through follow-up requests on Client.Instance.ClientSender that ask the server to resend
 * fresh state.
 */
using UnityEngine;
using Dragon;

public partial class ClientReceiver
{
    /// <summary>
    /// 开启宝箱返回
    /// </summary>
    [Packet(7902)]
    public void PlayBox(short messageId, byte[] data)
    {

        // On success the local data is brought in line with the chest spend. The configured item
        // is granted, multiplied by iBoxMul, and then the chest price is deducted either from the
        // stock of item 1033419 or, when that stock is short, from the currency price of that
        // item's shop entry.
        PlayBoxAck ack = UnitySocket.Deserialize<PlayBoxAck>(data);
        if (ack.result.no == 0)
        {
            // The chest config is looked up by the id the server echoes back. If it is missing,
            // price stays 0 and no item is granted, so the stock check below passes with 0 <=
            // itemnum and UsedItem is called with 0.
            ChestConfig cfg = ConfigManager.Instance.GetConfig<ChestConfig>(ack.iChestID);
            int price = 0;
            if (cfg != null)
            {
                price = cfg.price;
                if (cfg.item != 0)
                {
                    // The granted count is the config amount times the box multiplier. For
                    // example, num 5 with iBoxMul 3 adds 15.
                    DatabaseManager.ItemDatabase.GainPropItem(cfg.item, cfg.num * ack.iBoxMul, 0);
                }
            }
            // itemnum stays 0 when the player holds none of item 1033419, so any positive price
            // falls through to the currency branch.
            int itemnum = 0;
            if (DatabaseManager.ItemDatabase.HasItem(1033419))
            {
                itemnum = DatabaseManager.ItemDatabase.GetItem(1033419).Number;
            }

            // Worked case: price 10 with 12 held spends 10 from the stack. Price 10 with 4 held
            // leaves the stack untouched and charges the shop price instead. A partial stack is
            // never combined with currency.
            if (price <= itemnum)
            {
                DatabaseManager.ItemDatabase.UsedItem(1033419, price);
            }
            else
            {
                // When the stack cannot cover the price, the charge comes from the shop entry that
                // sells this item. Its expend value goes to Currency through SetProperty_Ext. If
                // no shop config is found for the item's shopId, nothing is charged locally.
                ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(1033419);
                int shopId = itemCfg.shopId;
                ShopConfig shopCfg = ConfigManager.Instance.GetConfig<ShopConfig>(shopId);
                if (shopCfg != null)
                {
                    int goldPrice = shopCfg.expend;
                    DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Currency, goldPrice, -1);
                }
            }
            // Sent after the stock and currency updates, so anything reacting to 8032 runs after
            // them. It carries the box index, the chosen index and the multiplier.
            Message.instance.Send(8032, ack.iBoxIndex, ack.iIndex, ack.iBoxMul);
        }
        else
        {
            // Any nonzero result skips every local change above and only hands the code to
            // ErrorCode.
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 宝箱抽取返回
    /// </summary>
    [Packet(7903)]
    public void BoxDelete(short messageId, byte[] data)
    {

        BoxDeleteAck ack = UnitySocket.Deserialize<BoxDeleteAck>(data);
        if (ack.result.no == 0)
        {
            // Only a successful reply sets SixdayDatabase.isGiveUp. A failure leaves the flag as
            // it was.
            DatabaseManager.SixdayDatabase.isGiveUp = true;
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }


    /// <summary>
    /// 查看医院阵亡信息
    /// </summary>
    [Packet(8100)]
    public void HospDeadMsgRes(short messageId, byte[] data)
    {
        // A null result from deserialization is dropped without any report. On success the whole
        // list from the reply is handed to InformationDatabase.SetHospitalInfo.
        HospDeadMsgRes ack = UnitySocket.Deserialize<HospDeadMsgRes>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            DatabaseManager.InformationDatabase.SetHospitalInfo(ack.list);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 阅读阵亡信息
    /// </summary>
    [Packet(8101)]
    public void ReadHospDeadMsgRes(short messageId, byte[] data)
    {
    }

    /// <summary>
    /// 删除阵亡信息
    /// </summary>
    [Packet(8102)]
    public void DelHospDeadMsgRes(short messageId, byte[] data)
    {
        DelHospDeadMsgRes ack = UnitySocket.Deserialize<DelHospDeadMsgRes>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // The record id arrives as bytes and is turned into a string with
            // GameUtils.BytesToString before it is used as the key to delete.
            DatabaseManager.InformationDatabase.DeleteHospitalInfo(GameUtils.BytesToString(ack.id));
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 玩家登录迁城服务器返回
    /// </summary>
    [Packet(1009)]
    public void MigrateLoginRes(short messageId, byte[] data)
    {
        MigrateLoginRes ack = UnitySocket.Deserialize<MigrateLoginRes>(data);
        if (ack == null)
        {
            return;
        }
        // There are three outcomes. Zero stores the migration time, keeps the target server's PVP
        // flag in wellJoinServerOpenPVP and clears cross-server map data with CrossClear. Code
        // 1000001 is not treated as an error and goes to MigrateLoginSelfServer. Any other code is
        // reported and the current map connection is dropped.
        if (ack.result.no == 0)
        {
            DatabaseManager.WorldMapDatabase.MigrateLoginRes(ack.time);
            DatabaseManager.WorldMapDatabase.wellJoinServerOpenPVP = ack.pvp_open;
            DatabaseManager.MapDatabase.CrossClear();

            Debuger.LogError("this server OpenPVPstate:  " + ack.pvp_open);

        }
        else if (ack.result.no == 1000001)
        {
            DatabaseManager.WorldMapDatabase.MigrateLoginSelfServer();
        }
        else
        {
            ErrorCode(ack.result.no);
            // The disconnect runs after ErrorCode, so the error is reported before the map link
            // goes down.
            GameMain.instance.connectMapLogic.DisconnectCurrent();
        }
    }

    /// <summary>
    /// 迁城返回
    /// </summary>
    [Packet(1010)]
    public void MigrateMoveCityRes(short messageId, byte[] data)
    {
        Dragon.MigrateMoveCityRes ack = UnitySocket.Deserialize<Dragon.MigrateMoveCityRes>(data);
        if (ack == null)
        {
            return;
        }
        // No result code is checked here. The whole reply, successful or not, is passed to
        // WorldMapDatabase.MigrateMoveCityRes, which decides what to do with it.
        DatabaseManager.WorldMapDatabase.MigrateMoveCityRes(ack);
    }


    /// <summary>
    /// *领主和龙的协议
    /// </summary>
    [Packet(8200)]
    public void UserDragonInfoAck(short messageId, byte[] data)
    {
        UserDragonInfoAck ack = UnitySocket.Deserialize<UserDragonInfoAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // Buffs are stored first, then the current dragon (get and use times, id, value), then
            // the full dragon list. All three are in DragonCliffDatabase by the time the UI branch
            // below runs.
            DatabaseManager.DragonCliffDatabase.SetDragonBuff(ack.iGoldAdd, ack.iWoodAdd, ack.iStoneAdd, ack.iIronAdd, ack.iAllAdd, ack.iAtkAdd, ack.iDefAdd, ack.iTroopAdd, ack.iSpeedAdd);
            DatabaseManager.DragonCliffDatabase.SetDragon(ack.iGetTime, ack.iUseTime, ack.iDragonID, ack.iDragonValue);
            DatabaseManager.DragonCliffDatabase.SetDragonList(ack.allDragonInfo);

            // isShowUI works as a one-shot flag. When it is set and DragonBuffView is not already
            // showing, the view opens and the flag is cleared, so later replies do not reopen it.
            // In every other case only message 6079 is sent, and when the view is opened 6079 is
            // not sent.
            if (DatabaseManager.DragonCliffDatabase.isShowUI && !UIManager.Instance.IsShowView("DragonBuffView"))
            {
                UIManager.Instance.ShowView("DragonBuffView", true);
                DatabaseManager.DragonCliffDatabase.isShowUI = false;
            }
            else
            {
                Message.instance.Send(6079);
            }
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 领取龙蛋回复
    /// </summary>
    [Packet(8201)]
    public void UserGetEggAck(short messageId, byte[] data)
    {
        UserGetEggAck ack = UnitySocket.Deserialize<UserGetEggAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // Rewards in add are applied with true. Costs elsewhere in these handlers are applied
            // with false, so the second argument separates gains from spends.
            DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"), 260);
            // After the local update a fresh dragon info request is sent, so DragonCliffDatabase
            // is rebuilt from the server rather than patched here. The same request follows egg
            // use, dragon claim, gift and delete.
            Client.Instance.ClientSender.UserDragonInfoReq();
            Message.instance.Send(6079);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 使用龙魂回复
    /// </summary>
    [Packet(8202)]
    public void UserUseEggAck(short messageId, byte[] data)
    {
        UserUseEggAck ack = UnitySocket.Deserialize<UserUseEggAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // The local stack of item 1033621 drops by one on success, before the refreshed dragon
            // info comes back.
            DatabaseManager.ItemDatabase.UsedItem(1033621, 1);
            Client.Instance.ClientSender.UserDragonInfoReq();
            Message.instance.Send(6079);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 领取龙回复
    /// </summary>
    [Packet(8203)]
    public void UserGetDragonAck(short messageId, byte[] data)
    {
        UserGetDragonAck ack = UnitySocket.Deserialize<UserGetDragonAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // The server's battle value is stored first. ShowDragonModel(true) runs last, after
            // AcceptDragon, the info request and both messages.
            DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
            DragonFlyManager.instance.AcceptDragon();
            Client.Instance.ClientSender.UserDragonInfoReq();
            Message.instance.Send(6082);
            Message.instance.Send(6079);
            DragonFlyManager.instance.ShowDragonModel(true);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 赠与龙的主人信息回复
    /// </summary>
    [Packet(8204)]
    public void UserSendDragonInfoAck(short messageId, byte[] data)
    {
        UserSendDragonInfoAck ack = UnitySocket.Deserialize<UserSendDragonInfoAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // The whole reply is stored through SetOtherInfo. Nothing else reacts to it here.
            DatabaseManager.DragonCliffDatabase.SetOtherInfo(ack);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 赠与龙回复
    /// </summary>
    [Packet(8205)]
    public void UserSendDragonAck(short messageId, byte[] data)
    {
        UserSendDragonAck ack = UnitySocket.Deserialize<UserSendDragonAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // After a gift, the local iDragonID is set to 0 at once, before the refreshed info
            // arrives, so code that reads it in between sees no current dragon. Message 6080 is
            // sent here where the other dragon handlers send 6079.
            DragonFlyManager.instance.AcceptDragon();
            DatabaseManager.DragonCliffDatabase.iDragonID = 0;
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("GiveSuccess"), 260);
            Client.Instance.ClientSender.UserDragonInfoReq();
            Message.instance.Send(6082);
            Message.instance.Send(6080);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 删除龙回复
    /// </summary>
    [Packet(8206)]
    public void UserDelDragonAck(short messageId, byte[] data)
    {
        UserDelDragonAck ack = UnitySocket.Deserialize<UserDelDragonAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // Deleting stores the new battle value and deducts the cost, applied with false, and
            // then refreshes dragon info. It sends no Message notification.
            DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("DeleteDragonSuccess"), 260);
            DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
            Client.Instance.ClientSender.UserDragonInfoReq();
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// Immediate egg use. The cost is deducted, then the dragon id and value from the reply go
    /// through the same UseEggPush update that the 8210 and 8211 pushes use.
    /// </summary>
    [Packet(8207)]
    public void UserUseEggNowAck(short messageId, byte[] data)
    {
        UserUseEggNowAck ack = UnitySocket.Deserialize<UserUseEggNowAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
            DatabaseManager.DragonCliffDatabase.UseEggPush(ack.iDragonID, ack.iDragonValue);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// Server push with no result code. When it deserializes, the dragon id and value are applied
    /// directly.
    /// </summary>
    [Packet(8210)]
    public void UserUseEggPush(short messageId, byte[] data)
    {
        UserUseEggPush ack = UnitySocket.Deserialize<UserUseEggPush>(data);
        if (ack == null)
        {
            return;
        }
        DatabaseManager.DragonCliffDatabase.UseEggPush(ack.iDragonID, ack.iDragonValue);
    }

    /// <summary>
    /// Push variant that also carries a battle value, stored before the egg update.
    /// </summary>
    [Packet(8211)]
    public void UserSendEggPush(short messageId, byte[] data)
    {
        UserSendEggPush ack = UnitySocket.Deserialize<UserSendEggPush>(data);
        if (ack == null)
        {
            return;
        }
        DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
        DatabaseManager.DragonCliffDatabase.UseEggPush(ack.iDragonID, ack.iDragonValue);
    }


    /// <summary>
    /// 查看PlayerInfo
    /// </summary>
    [Packet(1121)]
    public void CheckPlayerInfo(short messageId, byte[] data)
    {
        CheckPlayerInfoAck ack = UnitySocket.Deserialize<CheckPlayerInfoAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            long myUid = DatabaseManager.PlayerDatabase.Player.uid;            
            // The alliance name, nickname and signature arrive as byte arrays and are decoded with
            // BytesToString while the profile struct is built.
            PersonInfoStruct info = new PersonInfoStruct(ack.llUID, GameUtils.BytesToString(ack.sAllianceName), GameUtils.BytesToString(ack.snickname), ack.iCityLvl, ack.iUserLvl, ack.iIcon, GameUtils.BytesToString(ack.sSign), ack.iFightRank, ack.iFightNum, ack.iAllianceJob, ack.iKillNum, ack.iDeadNum);
            // Only when the viewed uid equals the local player's uid is the struct marked with
            // SetSelf and the resource output list and army bonuses stored in PlayerNumerical. For
            // another player those two lists are not used.
            if (ack.llUID == myUid)
            {
                info.SetSelf();

                PlayerNumerical.instance.SetResOutputAll(ack.list);
                PlayerNumerical.instance.SetArmyAdd(ack.armys);
            }
            // ShowView runs before message 8036 is sent with the built info.
            UIManager.Instance.ShowView("PersonalInfoView");
            Message.instance.Send(8036, info);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 更改个性签名
    /// </summary>
    [Packet(1122)]
    public void ChangeSign(short messageId, byte[] data)
    {
        ChangeSignAck ack = UnitySocket.Deserialize<ChangeSignAck>(data);
        if (ack.result.no == 0)
        {
            // Both outcomes show an alert. On failure the error code is also passed to ErrorCode.
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("PersonalSignChangeSuc"), 260);
        }
        else
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("PersonalSignChangeFai"), 260);
            ErrorCode(ack.result.no);
        }
    }



    /// <summary>
    /// 清除红点信息
    /// </summary>
    [Packet(8304)]
    public void ClearRedPointRes(short messageId, byte[] data)
    {
        ClearRedPointRes ack = UnitySocket.Deserialize<ClearRedPointRes>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // A successful clear turns off isShowService in TrackPointDatabase.
            DatabaseManager.TrackPointDatabase.isShowService = false;
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

 


    /// <summary>
    /// 返回被邀请回复
    /// </summary>
    [Packet(1011)]
    public void BindingInviteAck(short messageId, byte[] data)
    {
        BindingInviteAck ack = UnitySocket.Deserialize<BindingInviteAck>(data);
        if (ack == null)
        {
            return;
        }         
        // The result code is only logged. Whatever its value, the pending self invite is deleted,
        // so success and failure both remove it.
        Debug.LogFormat("FB被邀请返回码{0}", ack.result.no);
        FBInviteLogic.Instance.DeleteSelfInvite();
    }


    /// <summary>
    /// 打开邀请界面
    /// </summary>
    [Packet(8401)]
    public void UserInviteInfoAck(short messageId, byte[] data)
    {
        UserInviteInfoAck ack = UnitySocket.Deserialize<UserInviteInfoAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // Any FBInviteRecordView entry is removed from the link content before FBInviteView
            // opens with the whole reply.
            UIManager.Instance.RemoveLinkContentByName("FBInviteRecordView");
            UIManager.Instance.ShowView("FBInviteView",ack);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// 打开邀请记录界面
    /// </summary>
    [Packet(8402)]
    public void UserInviteAllAck(short messageId, byte[] data)
    {
        UserInviteAllAck ack = UnitySocket.Deserialize<UserInviteAllAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            // Only the userInviteInfo list from the reply is handed to the record view.
            UIManager.Instance.ShowView("FBInviteRecordView", ack.userInviteInfo);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }
    /// <summary>
    /// 领取回复
    /// </summary>
    [Packet(8403)]
    public void UserInviteGetAck(short messageId, byte[] data)
    {
        UserInviteGetAck ack = UnitySocket.Deserialize<UserInviteGetAck>(data);
        if (ack == null)
        {
            return;
        }
        if (ack.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
            // The reward is applied as a gain first. Message 9071 then carries getType and getID
            // from the reply.
            Message.instance.Send(9071, ack.getType, ack.getID);
        }
        else
        {
            ErrorCode(ack.result.no);
        }
    }

    /// <summary>
    /// Full siege machine state. A null reply or a nonzero result is ignored without calling
    /// ErrorCode.
    /// </summary>
    [Packet(8501)]
    public void UserApparatusInfoRes(short messageId, byte[] data)
    {
        UserApparatusInfoRes ack = UnitySocket.Deserialize<UserApparatusInfoRes>(data);
        if (ack != null && ack.result.no == 0)
        {
            DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
        }
    }
    [Packet(8502)]
    public void UserMakeApparatusRes(short messageId, byte[] data)
    {
        UserMakeApparatusRes ack = UnitySocket.Deserialize<UserMakeApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                // When id is nonzero, the army config for that id supplies the army type, and
                // ack.num is stored for that type through SiegeSetArmy. An id of 0 skips this
                // step.
                if (ack.id != 0)
                {
                    ArmyConfig armycfg =
                        DatabaseManager.ArmyDatabase.GetArmyCfg(ack.id);
                    DatabaseManager.ArmyDatabase.SiegeSetArmy((eArmyType)(armycfg.armyType), ack.num);
                }
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                // makelist is checked after SetAllInfo. When it is null, the build queue is empty
                // and the COMPLETED_BUILDING alert is shown.
                if (ack.apparatus.makelist == null)
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("COMPLETED_BUILDING"), 260);
                // The battle value is applied only when positive, so a reply with 0 leaves the
                // stored value alone.
                if (ack.battle > 0)
                    DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
                // Message 7101 is the closing step of every successful build, upgrade, finish and
                // cancel reply for siege machines.
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }
    [Packet(8503)]
    public void UserAddMakeApparatusRes(short messageId, byte[] data)
    {
        UserAddMakeApparatusRes ack = UnitySocket.Deserialize<UserAddMakeApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                SiegeDataBase siegebase = DatabaseManager.SiegeDataBase;
                int armyid = siegebase.GetArmyId();
                eAccType type = eAccType.None;//加速卡名字
                // Army ids above 1030400 use the recovery speed-up type. All others use the siege
                // speed-up type. The id is read before SetAllInfo replaces the siege data.
                if (armyid > 1030400)
                    type = eAccType.RecoverAcc;
                else
                    type = eAccType.SiegeAcc;
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                if (ack.apparatus.makelist == null)
                {
                    UIManager.AlertView(LanguageManager.Instance.GetLanguage("COMPLETED_BUILDING"), 260);
                }
                if (ack.battle > 0)
                    DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
                // Message 9020 pairs the speed-up type with the queue's end time, or 0 when the
                // queue is empty. For example, a build still queued until time T sends (type, T),
                // and a finished one sends (type, 0).
                if (ack.apparatus.makelist != null)
                    Message.instance.Send(9020, type, ack.apparatus.makelist.end);
                else
                    Message.instance.Send(9020, type, 0);
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8504)]
    public void UserUpLvApparatusRes(short messageId, byte[] data)
    {
        UserUpLvApparatusRes ack = UnitySocket.Deserialize<UserUpLvApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                if (ack.battle > 0)
                    DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8505)]
    public void UserAddUpLvApparatusRes(short messageId, byte[] data)
    {
        UserAddUpLvApparatusRes ack = UnitySocket.Deserialize<UserAddUpLvApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                SiegeDataBase siegebase = DatabaseManager.SiegeDataBase;
                // As in the build speed-up, the army id is read before SetAllInfo replaces the
                // siege data, and the same 1030400 threshold picks the speed-up type.
                int armyid = siegebase.GetArmyId();
                eAccType type = eAccType.None;//加速卡名字
                if (armyid > 1030400)
                    type = eAccType.RecoverAcc;
                else
                    type = eAccType.SiegeAcc;
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                if (ack.battle > 0)
                    DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
                // The end time comes from uplist, the upgrade queue, instead of makelist. No
                // completion alert is shown for upgrades.
                if (ack.apparatus.uplist != null)
                    Message.instance.Send(9020, type, ack.apparatus.uplist.end);
                else
                    Message.instance.Send(9020, type, 0);
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8506)]
    public void UserApparatusOverRes(short messageId, byte[] data)
    {
        UserApparatusOverRes ack = UnitySocket.Deserialize<UserApparatusOverRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                if (ack.battle > 0)
                    DatabaseManager.PlayerDatabase.SetBattle(ack.battle);
                // The finished type, id and count from the reply are recorded through SetSuccess
                // after any positive battle value is stored.
                DatabaseManager.SiegeDataBase.SetSuccess(ack.type, ack.id, ack.num);
                Message.instance.Send(7101);
                // Finishing a weapon also refreshes the siege machines and the worker state.
                Client.Instance.ClientSender.UserApparatusInfoReq();
                Client.Instance.ClientSender.UserFarmerWorkReq();//监听领取建筑完成
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8507)]
    public void UserCancelMakeApparatusRes(short messageId, byte[] data)
    {
        UserCancelMakeApparatusRes ack = UnitySocket.Deserialize<UserCancelMakeApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Cancelling a build refunds add as a gain and stores the apparatus state that
                // comes with the reply.
                DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8508)]
    public void UserCancelUpLvApparatusRes(short messageId, byte[] data)
    {
        UserCancelUpLvApparatusRes ack = UnitySocket.Deserialize<UserCancelUpLvApparatusRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Cancelling an upgrade follows the same refund-then-store order as cancelling a
                // build.
                DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
                DatabaseManager.SiegeDataBase.SetAllInfo(ack.apparatus);
                Message.instance.Send(7101);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }
    [Packet(8509)]
    public void UserAddWeaponRecoveRes(short messageId, byte[] data)
    {
        UserAddWeaponRecoveRes ack = UnitySocket.Deserialize<UserAddWeaponRecoveRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                // recove is stored as the recovery time for ack.armyid and also sent with
                // RecoverAcc in message 9020, the same message the siege speed-up handlers use for
                // their end times.
                DatabaseManager.SiegeDataBase.SetRecoveTime(ack.armyid, ack.recove);
                Message.instance.Send(9020, eAccType.RecoverAcc, ack.recove);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }
    [Packet(8510)]
    public void UserWeaponBreakRes(short messageId, byte[] data)
    {
        UserWeaponBreakRes ack = UnitySocket.Deserialize<UserWeaponBreakRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // A weapon break only updates the recovery time for weapon_id. No resources change
                // and no message is sent.
                DatabaseManager.SiegeDataBase.SetRecoveTime(ack.weapon_id, ack.recover_at);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }
    [Packet(8721)]
    public void UserDarkDoorInfoRes(short messageId, byte[] data)
    {
        UserDarkDoorInfoRes ack = UnitySocket.Deserialize<UserDarkDoorInfoRes>(data);
        if (ack != null)
        {
            // The current gate index is stored before the per-gate entries. Each entry is passed
            // with its own id, and an empty list only updates the index. ack.list is read without
            // a null check.
            DatabaseManager.PVEDataBase.CurrGateIndex = ack.cur;
            for (int i = 0; i < ack.list.Count; ++i)
            {
                DatabaseManager.PVEDataBase.SetPVEInfo(ack.list[i].id, ack.list[i]);
            }
            // The city can stand before the gates arrive: its dark door opens or shuts with them.
            HomeSceneLogic home = UnityEngine.Object.FindObjectOfType<HomeSceneLogic>();
            if (home != null) home.checkBuildBlackDoorGuide();
        }
    }

    [Packet(8722)]
    public void UserDarkDoorBattleRes(short messageId, byte[] data)
    {
        UserDarkDoorBattleRes ack = UnitySocket.Deserialize<UserDarkDoorBattleRes>(data);
        if (ack != null)
        {
            // A failed battle reply returns without calling ErrorCode. On success the gate info is
            // requested again, the reward is applied as a gain, and the whole reply goes out in
            // message 5001.
            if (ack.result.no != 0)
                return;
            Client.Instance.ClientSender.UserDarkDoorInfoReq();
            DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
            Message.instance.Send(5001, ack);
        }
    }


    [Packet(8701)]
    public void UserWallSoldierInfoRes(short messageId, byte[] data)
    {
        UserWallSoldierInfoRes ack = UnitySocket.Deserialize<UserWallSoldierInfoRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.SiegeDataBase.SetSoldiers(ack.soldiers);
                // CastleDefenceView opens only when SiegeDataBase.isShow is set. Message 9074 is
                // sent either way after the soldiers are stored.
                if (DatabaseManager.SiegeDataBase.isShow)
                    UIManager.Instance.ShowView("CastleDefenceView", ack);
                Message.instance.Send(9074);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }


    [Packet(8702)]
    public void UserWallSoldierChangeRes(short messageId, byte[] data)
    {
        UserWallSoldierChangeRes ack = UnitySocket.Deserialize<UserWallSoldierChangeRes>(data);
        if (ack != null)
        {
            // A nonzero result is ignored here, with no ErrorCode call. On success the soldiers
            // are stored, the changed troops go through GobackBattle, a completion alert is shown
            // and building tech info is requested again.
            if (ack.result.no == 0)
            {
                DatabaseManager.SiegeDataBase.SetSoldiers(ack.soldiers);
                Message.instance.Send(9074);
                DatabaseManager.ArmyDatabase.GobackBattle(ack.change);
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("CastleDefenceFinish"), 260);//防务已完成
                Client.Instance.ClientSender.UserBuildTechnfoReq();//防守更新
            }
        }
    }

    [Packet(8703)]
    public void UserResetBreakWallRes(short messageId, byte[] data)
    {
        UserResetBreakWallRes ack = UnitySocket.Deserialize<UserResetBreakWallRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // A repair stores the new soldier list and deducts the cost before the alert.
                // Message 7104 carries the whole reply.
                DatabaseManager.SiegeDataBase.SetSoldiers(ack.soldiers);
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                string repair = LanguageManager.Instance.GetLanguage("RepairSuccess");
                UIManager.AlertView(repair, 260);
                Message.instance.Send(7104, ack);//修理完成
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8704)]
    public void UserAddWallHpRes(short messageId, byte[] data)
    {
        UserAddWallHpRes ack = UnitySocket.Deserialize<UserAddWallHpRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Message 7105 goes out with the reply before the cost is deducted. The wall's
                // endtime then goes out with DefenceHpAcc in message 9020.
                Message.instance.Send(7105, ack);
                DatabaseManager.PlayerDatabase.SetResourceData(ack.cost, false);
                Message.instance.Send(9020, eAccType.DefenceHpAcc, ack.wallinfo.endtime);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }


    [Packet(8711)]
    public void UserBuildTechInfoRes(short messageId, byte[] data)
    {
        UserBuildTechInfoRes ack = UnitySocket.Deserialize<UserBuildTechInfoRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // The same reply feeds both the technology store and the building store.
                DatabaseManager.TechnologyDatabase.InitWallInfo(ack);
                DatabaseManager.BuildingDatabase.SetBuildTechinfo(ack);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8712)]
    public void UserBuildTechUpgradeRes(short messageId, byte[] data)
    {
        UserBuildTechUpgradeRes ack = UnitySocket.Deserialize<UserBuildTechUpgradeRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Wall upgrades pass through TechnologyDatabase with TechnologyType.WallTech. The
                // speed-up and completion handlers below use the same type.
                DatabaseManager.TechnologyDatabase.TechnoWallUpRes(ack, TechnologyType.WallTech);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8713)]
    public void UserBuildTechUpgradeSpeedRes(short messageId, byte[] data)
    {
        UserBuildTechUpgradeSpeedRes ack = UnitySocket.Deserialize<UserBuildTechUpgradeSpeedRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // After the speed-up is stored, message 7115 is sent.
                DatabaseManager.TechnologyDatabase.AccTechWallUpRes(ack, TechnologyType.WallTech);
                Message.instance.Send(7115);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(8714)]
    public void UserBuildTechCancelUpdateRes(short messageId, byte[] data)
    {
        UserBuildTechCancelUpdateRes ack = UnitySocket.Deserialize<UserBuildTechCancelUpdateRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // The refund is applied as a gain before CancelTechnology, which takes no reply or
                // type argument, unlike the upgrade calls.
                DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
                DatabaseManager.TechnologyDatabase.CancelTechnology();
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }


    [Packet(8715)]
    public void UserBuildTechCompleteRes(short messageId, byte[] data)
    {
        UserBuildTechCompleteRes ack = UnitySocket.Deserialize<UserBuildTechCompleteRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Completion also requests the worker state again, as finishing a siege weapon
                // does.
                DatabaseManager.TechnologyDatabase.CompleteTechWallUpRes(ack, TechnologyType.WallTech);
                Client.Instance.ClientSender.UserFarmerWorkReq();
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(2309)]
    public void DeleteMessageRes(short messageId, byte[] data)
    {
        DeleteMessageRes ack = UnitySocket.Deserialize<DeleteMessageRes>(data);
        if (ack == null)
        {
            return;
        }
        // The early return keeps the chat removal below for successful replies only.
        if (ack.result.no != 0)
        {
            ErrorCode(ack.result.no);
            return;
        }

        // The private chat with ack.uid is removed before message 2300 is sent.
        DatabaseManager.ChatDatabase.RemoveChat(ChatType.Private, ack.uid);
        Message.instance.Send(2300);
        Debug.LogError("删除成功");
    }

    [Packet(2809)]
    public void AllianceMembersListRes(short messageId, byte[] data)
    {
        Dragon.AllianceMembersListRes ack = UnitySocket.Deserialize<Dragon.AllianceMembersListRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // On success the alliance members are stored in MarketDatabase.
                DatabaseManager.MarketDatabase.SetAllianceList(ack.members);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(7421)]
    public void TransportInfoRes(short messageId, byte[] data)
    {
        Dragon.TransportInfoRes ack = UnitySocket.Deserialize<Dragon.TransportInfoRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // The transport view replaces the alliance list. The four owned amounts from the
                // server are then written into PlayerDatabase through SetProperty_Ext with 0 as
                // the last argument.
                UIManager.Instance.HideView("AllianceListView");
                UIManager.Instance.ShowView("ResourceTransportView", ack);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Gold, ack.own_coin, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Wood, ack.own_wood, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Stone, ack.own_stone, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.IronOre, ack.own_steel, 0);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(7422)]
    public void TransportRes(short messageId, byte[] data)
    {
        Dragon.TransportRes ack = UnitySocket.Deserialize<Dragon.TransportRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // After a transport the same four amounts are written again from the reply, then
                // the transport view closes and the main UI opens.
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Gold, ack.own_coin, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Wood, ack.own_wood, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Stone, ack.own_stone, 0);
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.IronOre, ack.own_steel, 0);
                UIManager.Instance.HideView("ResourceTransportView");
                UIManager.Instance.ShowView("MainUIView");
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(2528)]
    public void WarReportClearRes(short messageId, byte[] data)
    {
        WarReportClearRes ack = UnitySocket.Deserialize<WarReportClearRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                // Reports of ack.type are removed before WarInfoView is shown, so the view opens
                // after the removal.
                DatabaseManager.WarInfoDatabase.RemoveWarInfoType(ack.type);
                Debug.Log("删除成功");
                UIManager.Instance.ShowView("WarInfoView");
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }
    
}
