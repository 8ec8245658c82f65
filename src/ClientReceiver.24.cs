using System.Collections.Generic;
using Dragon;

/// <summary>
/// Alliance members and news, and chat lines as they come back: promoting, demoting, handing over,
/// removing and replacing members; the news and applications; technology; the lords to invite; a line sent to a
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
    /// The lords the alliance may invite, and how long until the list may be refreshed: to the
    /// invitation screen.
    /// </summary>
    [Packet(2801)]
    [Packet(2802)]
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
    /// chat when that channel is open (the player's own line scrolls into view).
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
        }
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
