using UnityEngine;

/// <summary>
/// One chat message for the UI. The accp fields hold a second player's uid, name, icon and alliance
/// alongside the sender's.
/// </summary>
public class ChatData
{
    public bool isShowTranslated = false;
    public long uid = 0;
    public long msgId=0;
    public string nickName;
    public int icon = 0;
    public string allianceName;
    public string message;
    public string messagecolor;
    public string messageTranslated;
    public int timestamp = 0;
    public long accpUid = 0;
    public string accpNickName;
    public int accpIcon = 0;
    public string accpAllianceName;
    public byte[] warData; //战争邀请时 需要用的服务器传回来的 WarId

    public ChatExtType extType = ChatExtType.ChatExtType_NoneData;
    public ChatFaceConfig chatFace = null;
    public byte[] marchid = null;

    public int vipLv=0;

    /// <summary>
    /// (-1, -1) when the message has no map position to jump to.
    /// </summary>
    public SMapPos jumpMapPos=new SMapPos(-1, -1, 0);
    public Dragon.UserChatTwoSidesUid chatSides = new Dragon.UserChatTwoSidesUid();

    /// <summary>A copy of the line, field for field.</summary>
    public ChatData Copy()
    {
        return (ChatData)MemberwiseClone();
    }
}
