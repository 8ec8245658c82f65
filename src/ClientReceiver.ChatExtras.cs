using Dragon;

/// <summary>
/// The chat's roll call: its count as it changes (started, or a member signed) and the answer to the
/// player's sign-in.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The roll call's end, members, signed count and whether the player signed: kept, and the alliance
    /// chat's roll-call bar shows it while it runs.
    /// </summary>
    [Packet(3024)]
    public void SignNumPush(short messageId, byte[] data)
    {
        Dragon.SignNumPush push = UnitySocket.Deserialize<Dragon.SignNumPush>(data);
        if (push == null)
        {
            return;
        }
        ChatDatabase chat = DatabaseManager.ChatDatabase;
        chat.SetRollCall(push.generalendTime, push.allancemembers, push.signnums, push.hassign);
        Message.instance.Send(MessageID.ROLLCALL_PANEL, chat.nowType == ChatType.Alliance && push.generalendTime > DatabaseManager.SysTime);
    }

    [Packet(2305)]
    public void SignRes(short messageId, byte[] data)
    {
        Dragon.SignRes result = UnitySocket.Deserialize<Dragon.SignRes>(data);
        if (result != null && result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
        }
    }
}
