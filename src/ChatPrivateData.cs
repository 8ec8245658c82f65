using System.Collections.Generic;

/// <summary>
/// The private conversation with one player: that player's uid and the messages, oldest first.
/// </summary>
public class ChatPrivateData
{
    public long uid;
    public List<ChatData> list = new List<ChatData>();

    public ChatPrivateData(long uid)
    {
        this.uid = uid;
    }
}
