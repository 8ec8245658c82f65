using Dragon;

/// <summary>
/// The lucky wheel's answers (the sign-in ship's "Lucky Wheel", LuckyRewardView and LuckyBoxesView).
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The wheel's state: LuckyRewardView opens on it (8033); while boxes are pending it hands over to
    /// LuckyBoxesView.
    /// </summary>
    [Packet(7900)]
    public void SlotsInfo(short messageId, byte[] data)
    {
        SlotsInfoAck ack = UnitySocket.Deserialize<SlotsInfoAck>(data);
        if (ack == null)
        {
            return;
        }
        DatabaseManager.SixdayDatabase.rounderTurnTimes = ack.iTurnTableNum;
        if (!UIManager.Instance.IsShowView("LuckyRewardView"))
        {
            UIManager.Instance.ShowView("LuckyRewardView");
        }
        Message.instance.Send(8033, ack.iTurnTableNum, ack.iTurnTableMul, ack.iFreeNum, ack.iBoxIndex, ack.iBoxMul, ack.allSlotsBox, ack.iShowIndex);
    }

    /// <summary>
    /// A spin's result ids and its multiplier (iType): the prizes of RoundleConfig are added (times the
    /// multiplier, as the view shows them) and the pointers start (8034).
    /// </summary>
    [Packet(7901)]
    public void PlayTurnTable(short messageId, byte[] data)
    {
        PlayTurnTableAck ack = UnitySocket.Deserialize<PlayTurnTableAck>(data);
        if (ack.result.no != 0)
        {
            ErrorCode(ack.result.no);
            return;
        }
        PlayerExpConfig expCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        int mul = ack.iType > 1 ? ack.iType : 1;
        for (int i = 0; i < ack.iPlayResult.Count; i++)
        {
            RoundleConfig cfg = ConfigManager.Instance.GetConfig<RoundleConfig>(ack.iPlayResult[i]);
            if (cfg.item != 0)
            {
                DatabaseManager.ItemDatabase.GainPropItem(cfg.item, mul, 0);
            }
            else if (cfg.output == 101)
            {
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Gold, expCfg.goldRoundle * mul, 1);
            }
            else if (cfg.output == 102)
            {
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Wood, expCfg.woodRoundle * mul, 1);
            }
            else if (cfg.id == 8)
            {
                DatabaseManager.PlayerDatabase.SetProperty_Ext(eProperty.Gold, expCfg.otherRoundle * mul, 1);
            }
        }
        Message.instance.Send(8034, ack.iPlayResult, mul);
    }
}
