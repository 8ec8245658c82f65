/*
 * Field-only holder for one system message: byte id, type, texts, icon, time, reward, read and
 * received flags, rank list, byte arguments, sender and translation state.
 */
using Dragon;
using System.Collections.Generic;

public class SystemInfoData
{
    public byte[] id;
    public int type;
    public string title;
    public string desc;
    public string content;
    public string name;
    public int icon;
    public int time;
    public string timeStr;
    public ResourceData reward;
    public bool isRead;
    public bool isRecv;
    public MailRankList rank;
    public List<byte[]> arg;

    public long messageId;
    public long sendUid;
    public bool isShowTranslated;
    public string messageTranslated;
}
