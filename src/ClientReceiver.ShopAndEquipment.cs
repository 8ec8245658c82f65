/// <summary>
/// Answers of the shop, the bag and the equipment screens.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A shop purchase (SendShopBuyReq): the diamonds spent and the items bought; 6012 tells the
    /// buy popups (UIBuyGoodsView, UIGetPropView) that it went through.
    /// </summary>
    [Packet(5002)]
    public void ShopBuyRes(short messageId, byte[] data)
    {
        Dragon.ShopBuyRes shopBuyRes = UnitySocket.Deserialize<Dragon.ShopBuyRes>(data);
        if (shopBuyRes != null)
        {
            if (shopBuyRes.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(shopBuyRes.cost, false, true);
                DatabaseManager.PlayerDatabase.SetResourceData(shopBuyRes.add, true, true);
                Message.instance.Send(MessageID.OnMissionbuy);
            }
            else
            {
                this.ErrorCode(shopBuyRes.result.no);
            }
        }
    }

    /// <summary>The equipment the player holds (asked for after the login).</summary>
    [Packet(6002)]
    public void EquipmentListRes(short messageId, byte[] data)
    {
        Dragon.UserWearEquipment equipment = UnitySocket.Deserialize<Dragon.UserWearEquipment>(data);
        DatabaseManager.EquipmentDatabase.SetEquipmentData(equipment);
    }

    /// <summary>The smithy's forge, materials and magic dust, and the blacksmith's offer (asked for after the login).</summary>
    [Packet(6020)]
    public void UserForgeInfoRes(short messageId, byte[] data)
    {
        Dragon.UserForgeInfoRes forgeInfo = UnitySocket.Deserialize<Dragon.UserForgeInfoRes>(data);
        if (forgeInfo != null)
        {
            if (forgeInfo.result.no == 0)
            {
                DatabaseManager.EquipmentDatabase.SetSmityData(forgeInfo);
                DatabaseManager.EquipmentDatabase.SetFreshEquipment(forgeInfo.smithylist);
            }
            else
            {
                this.ErrorCode(forgeInfo.result.no);
            }
        }
    }

    /// <summary>A forge started (or, for diamonds, done at once): EquipmentForgeView refreshes.</summary>
    [Packet(6024)]
    public void ForgeEquipmentRes(short messageId, byte[] data)
    {
        Dragon.ForgeEquipmentRes forge = UnitySocket.Deserialize<Dragon.ForgeEquipmentRes>(data);
        if (forge != null)
        {
            if (forge.result.no == 0)
            {
                DatabaseManager.EquipmentDatabase.SetForgeEquipment(forge);
                Message.instance.Send(MessageID.BuildForgeDetail);
            }
            else
            {
                this.ErrorCode(forge.result.no);
            }
        }
    }

    [Packet(6025)]
    public void ForgeEquipmentSpeedRes(short messageId, byte[] data)
    {
        Dragon.ForgeEquipmentSpeedRes speed = UnitySocket.Deserialize<Dragon.ForgeEquipmentSpeedRes>(data);
        if (speed != null)
        {
            if (speed.result.no == 0)
            {
                DatabaseManager.EquipmentDatabase.ForgeEquipmentSpeedRes(speed);
            }
            else
            {
                this.ErrorCode(speed.result.no);
            }
        }
    }

    /// <summary>The forge was cancelled: the piece leaves the forge and what it cost comes back.</summary>
    [Packet(6026)]
    public void ForgeEquipmentCancelRes(short messageId, byte[] data)
    {
        Dragon.ForgeEquipmentCancelRes cancel = UnitySocket.Deserialize<Dragon.ForgeEquipmentCancelRes>(data);
        if (cancel != null)
        {
            if (cancel.result.no == 0)
            {
                DatabaseManager.EquipmentDatabase.CancelForgeEquip();
                DatabaseManager.PlayerDatabase.SetResourceData(cancel.add, true, true);
                Message.instance.Send(MessageID.BuildForgeCancelDetail);
            }
            else
            {
                this.ErrorCode(cancel.result.no);
            }
        }
    }

    /// <summary>The server tells that a forge is done: the piece is the player's.</summary>
    [Packet(6027)]
    public void ForgeEquipmentCompleteRes(short messageId, byte[] data)
    {
        Dragon.ForgeEquipmentCompleteRes done = UnitySocket.Deserialize<Dragon.ForgeEquipmentCompleteRes>(data);
        if (done != null && done.result.no == 0)
        {
            DatabaseManager.EquipmentDatabase.SetForgeCompleteState(done);
        }
    }

    /// <summary>Materials combined (6022) or split (6023): MaterialCombineView refreshes on 7110.</summary>
    [Packet(6022)]
    public void MaterialComBineRes(short messageId, byte[] data)
    {
        Dragon.MaterialComBineRes combine = UnitySocket.Deserialize<Dragon.MaterialComBineRes>(data);
        if (combine != null)
        {
            MaterialRes(combine.result, combine.cost, combine.add);
        }
    }

    [Packet(6023)]
    public void MaterialSplitRes(short messageId, byte[] data)
    {
        Dragon.MaterialSplitRes split = UnitySocket.Deserialize<Dragon.MaterialSplitRes>(data);
        if (split != null)
        {
            MaterialRes(split.result, split.cost, split.add);
        }
    }

    private void MaterialRes(Dragon.Result result, Dragon.ResourceData cost, Dragon.ResourceData add)
    {
        if (result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(cost, false, true);
            DatabaseManager.PlayerDatabase.SetResourceData(add, true, true);
            Message.instance.Send(7110);
        }
        else
        {
            this.ErrorCode(result.no);
        }
    }

    /// <summary>
    /// A piece put on or taken off (SendDealEquipmentReq): the answer is the equipment as it now
    /// stands; 3013 takes EquipmentView back to the lord's screen.
    /// </summary>
    [Packet(6001)]
    public void DealEquipmentRes(short messageId, byte[] data)
    {
        Dragon.UserWearEquipment equipment = UnitySocket.Deserialize<Dragon.UserWearEquipment>(data);
        DatabaseManager.EquipmentDatabase.SetEquipmentData(equipment);
        Message.instance.Send(3013);
    }

    /// <summary>Old equipment taken apart (SplitEquipmentReq): the pieces go, their dust comes.</summary>
    [Packet(6021)]
    public void SplitEquipmentRes(short messageId, byte[] data)
    {
        Dragon.SplitEquipmentRes split = UnitySocket.Deserialize<Dragon.SplitEquipmentRes>(data);
        if (split != null)
        {
            if (split.result.no == 0)
            {
                DatabaseManager.EquipmentDatabase.DecomposeEquipData(split.id);
                DatabaseManager.EquipmentDatabase.DecomposeEquipList.Clear();
                DatabaseManager.PlayerDatabase.SetResourceData(split.add, true, true);
                Message.instance.Send(7110);
            }
            else
            {
                this.ErrorCode(split.result.no);
            }
        }
    }

    /// <summary>Four gems made into one of the next level (ComposeView shows the new one's name).</summary>
    [Packet(6004)]
    public void CombineGemstoneRes(short messageId, byte[] data)
    {
        Dragon.CombineGemstoneRes combine = UnitySocket.Deserialize<Dragon.CombineGemstoneRes>(data);
        if (combine != null)
        {
            if (combine.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(combine.cost, false, true);
                DatabaseManager.PlayerDatabase.SetResourceData(combine.add, true, true);
                Message.instance.Send(MessageID.PKGEMSTONE_COMBINE_RES);
            }
            else
            {
                this.ErrorCode(combine.result.no);
            }
        }
    }

    /// <summary>
    /// A gem set into a piece (opttype 1) or taken out (0) (SendDealGemstoneReq): the gem leaves or
    /// rejoins the bag, the piece's sockets become those of the answer, and ChangeGemstoneView goes
    /// back to the piece's details (22002 set, 22003 taken out: the piece's id, the action, the
    /// old piece's equipmentid).
    /// </summary>
    [Packet(6003)]
    public void DealGemstoneRes(short messageId, byte[] data)
    {
        Dragon.DealGemstoneRes deal = UnitySocket.Deserialize<Dragon.DealGemstoneRes>(data);
        if (deal != null)
        {
            if (deal.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(deal.cost, false, true);
                DatabaseManager.PlayerDatabase.SetResourceData(deal.add, true, true);
                EquipmentDatabase equipment = DatabaseManager.EquipmentDatabase;
                Dragon.PBEquipment old = deal.newid != 0 ? null : equipment.GetEquipDataById(deal.equipmentid);
                Dragon.PBNewEquipment piece = deal.newid != 0 ? equipment.GetNewEquipmentInfoByID(deal.newid) : null;
                System.Collections.Generic.List<Dragon.PBGemstone> gems = old != null ? old.gemstonelist : piece != null ? piece.gemlist : deal.gemstonelist;
                if (gems != deal.gemstonelist)
                {
                    gems.Clear();
                    gems.AddRange(deal.gemstonelist);
                }
                equipment.RefreshGemStoneForEqwuipData(deal.newid != 0 ? deal.newid : deal.equipmentid, gems);
                DatabaseManager.PlayerDatabase.SetAllEquipGemStone();
                Message.instance.Send(deal.opttype == 1 ? MessageID.PKGEMSTONE_DROPAUC_RES : MessageID.PKGEMSTONE_DROP_RES,
                    deal.newid != 0 ? deal.newid : deal.equipmentid, deal.opttype, old != null ? old.equipmentid : 0);
            }
            else
            {
                this.ErrorCode(deal.result.no);
            }
        }
    }
}
