using System.Collections.Generic;
using Dragon;

/// <summary>
/// Alliance members and news, and chat lines as they come back: promoting, demoting, handing over,
/// removing and replacing members; the news and applications; technology; the shop; the welfare claim and its cooldown paid away; the lords to invite; a line sent to a
/// channel.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The alliance after a member's position changed or a member left: kept as the own alliance, and
    /// the member list, when open, redraws from it.
    /// </summary>
    [Packet(2006)]
    [Packet(2007)]
    [Packet(2008)]
    [Packet(2009)]
    [Packet(2011)]
    public void AllianceMemberChanged(short messageId, byte[] data)
    {
        GetAllianceResponse result = UnitySocket.Deserialize<GetAllianceResponse>(data);
        if (result == null || !result.have_or_not)
        {
            return;
        }
        SetMyAlliance(result);
        if (UIManager.Instance.IsShowView("AllianceMemberView"))
        {
            UIManager.Instance.ShowView("AllianceMemberView", result.info, true);
        }
        if (UIManager.Instance.IsShowView("AllianceView"))
        {
            UIManager.Instance.SendNotification(AllianceViewCommand.ALLIANCE_INFO);
        }
    }

    /// <summary>
    /// The alliance's news and applications: to the alliance screen, and to the news and application
    /// lists (message 7131).
    /// </summary>
    [Packet(2016)]
    [Packet(2017)]
    public void AllianceNewsResponse(short messageId, byte[] data)
    {
        AllianceNewsResponse result = UnitySocket.Deserialize<AllianceNewsResponse>(data);
        if (result == null)
        {
            return;
        }
        if (UIManager.Instance.IsShowView("AllianceView"))
        {
            UIManager.Instance.SendNotification(AllianceViewCommand.ALLIANCE_NEWS, result.news_info);
        }
        Message.instance.Send(7131, result.news_info);
    }

    /// <summary>
    /// The alliance's technology (2051), or after an upgrade started (2053): kept, and the technology
    /// screen opens or redraws.
    /// </summary>
    [Packet(2051)]
    [Packet(2053)]
    public void AllianceTechInfoRes(short messageId, byte[] data)
    {
        AllianceTechStruct tech = messageId == (short)ENUM_PROTOCOL.AL_ALLIANCE_TECH_INFO
            ? UnitySocket.Deserialize<AllianceTechInfoRes>(data)?.allianceTechStruct
            : UnitySocket.Deserialize<AllianceTechUpgradeRes>(data)?.allianceTechStruct;
        if (tech == null)
        {
            return;
        }
        DatabaseManager.AllianceTechnologyDatabase.RequsetAllianceTech(tech.allianceScore, tech.techVoteType, tech.oneTechInfo, tech.techUpID, tech.techUpTime, tech.resType);
    }

    /// <summary>
    /// The votes after the player voted: the technology screen shows them.
    /// </summary>
    [Packet(2052)]
    public void AllianceVoteRes(short messageId, byte[] data)
    {
        AllianceVoteRes result = UnitySocket.Deserialize<AllianceVoteRes>(data);
        if (result == null || result.allianceTechStruct == null)
        {
            return;
        }
        AllianceTechStruct tech = result.allianceTechStruct;
        DatabaseManager.AllianceTechnologyDatabase.UpdateVoteCount(tech.allianceScore, tech.techVoteType, tech.oneTechInfo, tech.techUpID, tech.techUpTime);
    }

    /// <summary>
    /// A purchase in the alliance shop: its items are the player's and its contribution is spent; the
    /// purchase screen closes (6012) and the shop is asked for again.
    /// </summary>
    [Packet(2042)]
    public void AllianceShopBuyRes(short messageId, byte[] data)
    {
        AllianceShopBuyRes result = UnitySocket.Deserialize<AllianceShopBuyRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.add, true);
        PlayerDatabase players = DatabaseManager.PlayerDatabase;
        players.SetProperty_Ext(eProperty.Contribution, players.Player.GetPropertyValue(eProperty.Contribution) - result.cost);
        Message.instance.Send(MessageID.OnMissionbuy);
        Client.Instance.ClientSender.SendAllianceShopInfo();
    }

    /// <summary>
    /// The day's welfare claimed: its gift is the player's and its contribution spent; the welfare
    /// screen redraws its claim area (8009) and the welfare is asked for again.
    /// </summary>
    [Packet(2556)]
    public void DrawContributionRsp(short messageId, byte[] data)
    {
        DrawContributionRsp result = UnitySocket.Deserialize<DrawContributionRsp>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        PlayerDatabase players = DatabaseManager.PlayerDatabase;
        players.SetResourceData(result.add_resource, true);
        long score = players.Player.GetPropertyValue(eProperty.Contribution) - result.cost_score;
        players.SetProperty_Ext(eProperty.Contribution, score);
        Message.instance.Send(8009, (int)score);
        Client.Instance.ClientSender.RequestAllianceWeal();
    }

    /// <summary>
    /// The donation cooldown paid away (AllianceWealView): its diamonds go and the welfare screen ends
    /// its countdown (8010).
    /// </summary>
    [Packet(2557)]
    public void RemoveCDRsp(short messageId, byte[] data)
    {
        RemoveCDRsp result = UnitySocket.Deserialize<RemoveCDRsp>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetResourceData(result.cost, false);
        Message.instance.Send(8010);
    }

    /// <summary>
    /// The lords the alliance may invite, and how long until the list may be refreshed (also after
    /// the wait was paid away, 2803, and after an invitation, 2804): to the invitation screen.
    /// </summary>
    [Packet(2801)]
    [Packet(2802)]
    [Packet(2803)]
    [Packet(2804)]
    public void InviteListRes(short messageId, byte[] data)
    {
        InviteListRes result = UnitySocket.Deserialize<InviteListRes>(data);
        if (result == null)
        {
            return;
        }
        UIManager.Instance.SendNotification(AllianceInviteViewCommand.RECIEVE_INVITE_LIST, result.users, result.time);
    }

    /// <summary>
    /// A world (type 1) or alliance (type 0) line someone sent: kept in its channel and shown in the
    /// chat when that channel is open (the player's own line scrolls into view); a system notice also
    /// scrolls across the screen (ChatNoticeView).
    /// </summary>
    [Packet(2301)]
    public void WorldChatPush(short messageId, byte[] data)
    {
        Dragon.GetMessageRes result = UnitySocket.Deserialize<Dragon.GetMessageRes>(data);
        if (result == null)
        {
            return;
        }
        ChatType type = result.type == 1 ? ChatType.World : ChatType.Alliance;
        for (int i = 0; i < result.list.Count; i++)
        {
            ChatData chat = ToChatData(result.list[i]);
            DatabaseManager.ChatDatabase.AddChat(type, chat);
            Message.instance.Send(MessageID.SHOW_WORLD_OR_ALLIL_ANCE, type, chat, chat.uid == DatabaseManager.PlayerDatabase.Player.uid);
            if (chat.extType == ChatExtType.SysNotice0 || chat.extType == ChatExtType.SysNotice1)
            {
                DatabaseManager.ChatDatabase.AddNotice(chat.message);
                UIManager.Instance.ShowView("ChatNoticeView");
            }
        }
    }

    /// <summary>
    /// The last line of each private conversation: kept, and the inbox, which lists the
    /// conversations, redraws (UserMailList).
    /// </summary>
    [Packet(2303)]
    public void UserPrivateListRes(short messageId, byte[] data)
    {
        Dragon.GetMessageRes result = UnitySocket.Deserialize<Dragon.GetMessageRes>(data);
        if (result == null)
        {
            return;
        }
        ChatDatabase chats = DatabaseManager.ChatDatabase;
        for (int i = 0; i < result.list.Count; i++)
        {
            ChatData chat = ToChatData(result.list[i]);
            ChatPrivateData talk = chats.GetChatPrivateData(chats.GetChatPrivateUid(chat));
            if (talk == null || talk.list.Count == 0 || talk.list[talk.list.Count - 1].msgId < chat.msgId)
            {
                chats.AddChat(ChatType.Private, chat);
            }
        }
        Message.instance.Send(MessageID.UserMailList);
    }

    /// <summary>
    /// Private lines with one lord: a page of the conversation asked for (messageid: older than that
    /// one, 0 the newest) or a line just sent. Each is kept in its place in the conversation, which the
    /// chat redraws.
    /// </summary>
    [Packet(2304)]
    public void UserOncePrivateRes(short messageId, byte[] data)
    {
        Dragon.GetMessageRes result = UnitySocket.Deserialize<Dragon.GetMessageRes>(data);
        if (result == null || result.list.Count == 0)
        {
            return;
        }
        ChatDatabase chats = DatabaseManager.ChatDatabase;
        long uid = 0;
        for (int i = 0; i < result.list.Count; i++)
        {
            ChatData chat = ToChatData(result.list[i]);
            uid = chats.GetChatPrivateUid(chat);
            ChatPrivateData talk = chats.GetChatPrivateData(uid);
            if (talk == null || talk.list.Count == 0 || talk.list[talk.list.Count - 1].msgId < chat.msgId)
            {
                chats.AddChat(ChatType.Private, chat);
            }
            else if (!talk.list.Exists(c => c.msgId == chat.msgId))
            {
                talk.list.Insert(talk.list.FindIndex(c => c.msgId > chat.msgId), chat);
            }
        }
        Message.instance.Send(MessageID.SHOW_PRIVATE_CHAT, uid, ChatType.Private, result.messageid);
    }

    /// <summary>
    /// The line was taken: the input empties.
    /// </summary>
    [Packet(2302)]
    public void UserChatResponse(short messageId, byte[] data)
    {
        Message.instance.Send(MessageID.CLEAR_INPUT_TEXT);
    }
}
