using UnityEngine;
using Dragon;

/// <summary>
/// Answers for the account settings and the lord's profile: the account binding status, the server
/// clock and the rename.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The login types the game is bound to (asked for at login and by AccountSettingsView). The list
    /// goes to PlayerDatabase, then the settings view redraws its bind label.
    /// </summary>
    [Packet(2704)]
    public void AccountStatusRes(short messageId, byte[] data)
    {
        Dragon.AccountStatusRes result = UnitySocket.Deserialize<Dragon.AccountStatusRes>(data);
        if (result == null)
        {
            return;
        }
        if (result.result != null && result.result.no != 0)
        {
            ErrorCode(result.result.no);
            return;
        }
        DatabaseManager.PlayerDatabase.SetAccountStatus(result.infos);
        UIManager.Instance.SendNotification(AccountSettingsViewCommand.RECEIVE_ACCOUNT_STATUS);
    }

    /// <summary>
    /// The server clock for the settings view, which parses and shows it.
    /// </summary>
    [Packet(2706)]
    public void SystenTimeRes(short messageId, byte[] data)
    {
        Dragon.SystenTimeRes result = UnitySocket.Deserialize<Dragon.SystenTimeRes>(data);
        if (result == null || result.timestr == null)
        {
            return;
        }
        UIManager.Instance.SendNotification(AccountSettingsViewCommand.RECEIVE_SERVER_TIME, result.timestr);
    }

    /// <summary>
    /// The answer to a name check (ready 0: the name is allowed or not) or to the rename itself
    /// (ready 1), both for ThaneChangeNameView.
    /// </summary>
    [Packet(1003)]
    public void NameResponse(short messageId, byte[] data)
    {
        Dragon.NameResponse result = UnitySocket.Deserialize<Dragon.NameResponse>(data);
        if (result == null)
        {
            return;
        }
        bool ok = result.result == null || result.result.no == 0;
        if (result.ready == 0)
        {
            UIManager.Instance.SendNotification(ThaneChangeNameViewCommand.CHECKING, ok);
        }
        else if (ok)
        {
            // Renamed once: the next rename is priced, the ship and the rank building stop asking for one.
            DatabaseManager.PlayerDatabase.Player.mflag = 1;
            UIManager.Instance.SendNotification(ThaneChangeNameViewCommand.CHANGENAME);
            // The main screen shows the name ChangeNameSucceed stored.
            Message.instance.Send(MessageID.PLAYER_INFO_CHANGE);
        }
        else
        {
            ErrorCode(result.result.no);
        }
    }
}
