using System.Collections.Generic;
using Dragon;

/// <summary>
/// A page of the world or alliance chat as ChatView asks for it (the latest lines or older ones).
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A page of world (type 1) or alliance (type 0) chat, asked for by ChatView: the latest page
    /// (messageid 0) replaces what the channel held, an older page goes before it. ChatView redraws
    /// from REFRESH_CHAT_PANEL (list, channel, messageid), sent only for the channel it shows: its
    /// redraw empties the list first, so a late page of the channel just left would blank the new one.
    /// </summary>
    [Packet(2307)]
    public void GetMessageRes(short messageId, byte[] data)
    {
        Dragon.GetMessageRes result = UnitySocket.Deserialize<Dragon.GetMessageRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        ChatType type = result.type == 1 ? ChatType.World : ChatType.Alliance;
        List<ChatData> page = new List<ChatData>();
        for (int i = 0; i < result.list.Count; i++)
        {
            page.Add(ToChatData(result.list[i]));
        }
        List<ChatData> list = DatabaseManager.ChatDatabase.GetChatData(type);
        if (result.messageid == 0)
        {
            list.Clear();
        }
        list.InsertRange(0, page);
        if (type == DatabaseManager.ChatDatabase.nowType)
        {
            Message.instance.Send(MessageID.REFRESH_CHAT_PANEL, list, type, result.messageid);
        }
    }

    private static ChatData ToChatData(ChatMessage msg)
    {
        ChatData chat = new ChatData();
        chat.uid = msg.uid;
        chat.msgId = msg.messageid;
        chat.nickName = GameUtils.BytesToString(msg.nickname);
        chat.icon = msg.icon;
        chat.allianceName = GameUtils.BytesToString(msg.alliancename);
        chat.message = GameUtils.BytesToString(msg.message);
        // The text as the rows show it, with the place it names coloured (ChatMsgItem colours the rest),
        // and that place, where a tap on the line goes (ChatMsgItem.OnJumpMapPos). The text names the
        // server as its id % 10000 (MapOperateView.onClickThrowPos), which GetTextMapPos reads back as
        // 10000 + n, the server's id.
        chat.messagecolor = chat.message;
        chat.jumpMapPos = GameUtils.GetTextMapPos(ref chat.messagecolor, "01aa02");
        chat.timestamp = msg.timestamp;
        chat.accpUid = msg.accpuid;
        chat.accpNickName = GameUtils.BytesToString(msg.accpnickname);
        chat.vipLv = msg.viplevel;
        chat.marchid = msg.marchid;
        // A plain line is sent with no kind (ChatExtType.None).
        chat.extType = msg.childtype == (int)ChatExtType.None ? ChatExtType.Normal : (ChatExtType)msg.childtype;
        chat.chatFace = DatabaseManager.ChatDatabase.GetChatFaceConfig(chat.message);
        // A shared battle report carries the report as WarInfoDetailView serialised it: a text row
        // (WarInfoShared) that opens it.
        if (chat.extType == ChatExtType.WarInfo)
        {
            chat.warData = msg.message;
            chat.message = chat.messagecolor = LanguageManager.Instance.GetLanguage("ChatWarInfoShared");
            chat.extType = ChatExtType.WarInfoShared;
        }
        return chat;
    }
}
