using Dragon;

/// <summary>
/// Account and lord answers: the photo upload, a new game and an unbind, the talent switch, the lord's
/// skills (upgrade, speed-up, cancel, use), the end of an army research and the new-player guide steps.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The uploaded photo becomes the head; ThaneChangeIconView takes 3008 with this id and the
    /// seconds until the next upload.
    /// </summary>
    [Packet(1008)]
    public void UploadIconRes(short messageId, byte[] data)
    {
        UploadIconRes result = UnitySocket.Deserialize<UploadIconRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.Player.icon = result.icon;
            Message.instance.Send(3008, messageId, result.last);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// The server has given the device a new game: back to the login as the device's visitor.
    /// </summary>
    [Packet(2702)]
    public void NewGameRes(short messageId, byte[] data)
    {
        NewGameRes result = UnitySocket.Deserialize<NewGameRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            GameMain.instance.connectLogic.ReplayGame();
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// The account types after an unbind, as 2704 gives them; AccountDetailsSetting redraws its buttons.
    /// </summary>
    [Packet(2703)]
    public void AccountUnBindRes(short messageId, byte[] data)
    {
        AccountUnBindRes result = UnitySocket.Deserialize<AccountUnBindRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetAccountStatus(result.infos);
            UIManager.Instance.SendNotification(AccountDetailsSettingCommand.SET_BIND_BTN_STATUS);
            UIManager.Instance.SendNotification(AccountSettingsViewCommand.RECEIVE_ACCOUNT_STATUS);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>
    /// The talent switched at its level replaces the one active there; the cost (diamonds or the
    /// reset book) is taken.
    /// </summary>
    [Packet(3004)]
    public void ChangeTalentRes(short messageId, byte[] data)
    {
        ChangeTalentRes result = UnitySocket.Deserialize<ChangeTalentRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.TalentDatabase.nowTalents.RemoveAll(t => t.level == result.level);
            DatabaseManager.TalentDatabase.nowTalents.Add(new TalentStatus() { level = result.level, talent = result.talent });
            DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
            Message.instance.Send(MessageID.NetRefreashCurrency, result.level);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(3202)]
    public void UserSkillUpgradeAck(short messageId, byte[] data)
    {
        UserSkillUpgradeAck ack = UnitySocket.Deserialize<UserSkillUpgradeAck>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.TechnologyDatabase.TechnologySkillUpRes(ack, TechnologyType.Skill);
                Message.instance.Send(MessageID.SC_TECHNOLOGYVIEW_REFRESH);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(3203)]
    public void UserSkillUpgradeSpeedAck(short messageId, byte[] data)
    {
        UserSkillUpgradeSpeedAck ack = UnitySocket.Deserialize<UserSkillUpgradeSpeedAck>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.TechnologyDatabase.AccTechnologySkillUpRes(ack, TechnologyType.Skill);
                Message.instance.Send(7115);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    /// <summary>A lord skill's research is done: the skill takes its new level.</summary>
    [Packet(3208)]
    public void UserSkillCompleteAck(short messageId, byte[] data)
    {
        UserSkillCompleteAck ack = UnitySocket.Deserialize<UserSkillCompleteAck>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.TechnologyDatabase.CompleteTechSkillUpRes(ack, TechnologyType.Skill);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    /// <summary>An army research is done: the army type takes its new level.</summary>
    [Packet(1504)]
    public void CompleteTechUpRes(short messageId, byte[] data)
    {
        CompleteTechUpRes ack = UnitySocket.Deserialize<CompleteTechUpRes>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.TechnologyDatabase.CompleteTechUpRes(ack, TechnologyType.Army);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    [Packet(3204)]
    public void UserSkillCancelUpdateAck(short messageId, byte[] data)
    {
        UserSkillCancelUpdateAck ack = UnitySocket.Deserialize<UserSkillCancelUpdateAck>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
                DatabaseManager.TechnologyDatabase.CancelTechnology();
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    /// <summary>
    /// A lord skill used: its effect and cooldown start (ThaneSkillUseView closes on CMD_SKILL_USED).
    /// </summary>
    [Packet(3205)]
    public void UserSkillUseAck(short messageId, byte[] data)
    {
        UserSkillUseAck ack = UnitySocket.Deserialize<UserSkillUseAck>(data);
        if (ack != null)
        {
            if (ack.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(ack.add, true);
                DatabaseManager.TechnologyDatabase.UpdataSkillCooldownAndContinueTime(ack.miSkillType);
                Message.instance.Send(MessageID.CMD_SKILL_USED, ack.miSkillType);
            }
            else
            {
                ErrorCode(ack.result.no);
            }
        }
    }

    /// <summary>The guide step the server stored (GuideManager tells it only of steps beyond it).</summary>
    [Packet(3007)]
    public void SetNewbieRes(short messageId, byte[] data)
    {
        SetNewbieRes result = UnitySocket.Deserialize<SetNewbieRes>(data);
        if (result != null && result.result.no == 0)
        {
            GuideManager.instance.ServerId = result.nid;
        }
    }

    /// <summary>The empty resource tile the guide's march goes to.</summary>
    [Packet(3008)]
    public void QueryEmptyResourceRes(short messageId, byte[] data)
    {
        QueryEmptyResourceRes result = UnitySocket.Deserialize<QueryEmptyResourceRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            GuideManager.instance.MapResPos(result.x, result.y);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }

    [Packet(3009)]
    public void JumpNewbieRes(short messageId, byte[] data)
    {
        JumpNewbieRes result = UnitySocket.Deserialize<JumpNewbieRes>(data);
        if (result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
        }
    }

    /// <summary>What finishing the guide gives.</summary>
    [Packet(3010)]
    public void SetNewbieEndRes(short messageId, byte[] data)
    {
        SetNewbieEndRes result = UnitySocket.Deserialize<SetNewbieEndRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result.no == 0)
        {
            DatabaseManager.PlayerDatabase.SetResourceData(result.add, true);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }
}
