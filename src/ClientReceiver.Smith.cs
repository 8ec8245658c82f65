using Dragon;

/// <summary>
/// The blacksmith's answers (BlacksmithView and its boxes).
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A box opened (UIBuyBoxView): the diamonds paid, the forging value it gives (UIBoxView shows it)
    /// and the equipment drawn, kept for UIBoxView until it is received; 6060 redraws the blacksmith.
    /// </summary>
    [Packet(6007)]
    public void LuckyDrawRes(short messageId, byte[] data)
    {
        LuckyDrawRes res = UnitySocket.Deserialize<LuckyDrawRes>(data);
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(res.cost, false, true);
        DatabaseManager.EquipmentDatabase.forgingValues = res.forging;
        DatabaseManager.PlayerDatabase.Player.forgingValues += res.forging;
        DatabaseManager.EquipmentDatabase.SetNewEquipment(res.equipment);
        Message.instance.Send(6060);
    }

    /// <summary>
    /// Weapons bought (UIBuyWeaponView): the forging value paid, the purchases left and the equipment
    /// as it now is; 6012 redraws the purchase view and the blacksmith.
    /// </summary>
    [Packet(6005)]
    public void BuyEquipmentRes(short messageId, byte[] data)
    {
        BuyEquipmentRes res = UnitySocket.Deserialize<BuyEquipmentRes>(data);
        if (res.result.no != 0)
        {
            ErrorCode(res.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.Player.forgingValues -= res.forging;
        DatabaseManager.EquipmentDatabase.AddEquipment(res.equipment);
        DatabaseManager.EquipmentDatabase.SetBuyCount(res.eqconfigid, res.buytimes);
        Message.instance.Send(MessageID.OnMissionbuy, res.eqconfigid);
    }
}
