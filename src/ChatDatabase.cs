using System;
using System.Collections.Generic;

/// <summary>
/// Chat state: the world and alliance messages, the private conversations by partner, the
/// scrolling notices, the channel open (nowType) and the channel locked (LockType), the cool-down
/// ends of the chat extras and the alliance roll call. Messages are kept oldest first, at most
/// MaxCount a channel.
/// </summary>
public class ChatDatabase
{
    public const int MaxCount = 100;

    /// <summary>
    /// Key of the translation service; none is configured here, so translation requests fail and
    /// the original text stays.
    /// </summary>
    public string API_KEY = string.Empty;

    public ChatType nowType = ChatType.World;
    private ChatType lockType;

    /// <summary>
    /// The channel the player locked; locking it opens it (ChatView compares nowType after setting it).
    /// </summary>
    public ChatType LockType
    {
        get { return lockType; }
        set { lockType = value; nowType = value; }
    }
    public long privateUid;
    public bool isOtherToPrChat;
    public int keyboardHeight;

    public int generalendTime;
    public int alliancemembers;
    public int signancemembers;
    public bool hassign;

    private Dictionary<ChatType, List<ChatData>> chatDic;
    private Dictionary<long, ChatPrivateData> privateDic;
    private Dictionary<long, int> privateUnread;
    private Dictionary<ChatExtType, int> extTimeDic;
    private Queue<string> notices;
    private Dictionary<int, ChatExtendConfig> extendConfigs;

    public ChatDatabase()
    {
        chatDic = new Dictionary<ChatType, List<ChatData>>();
        privateDic = new Dictionary<long, ChatPrivateData>();
        privateUnread = new Dictionary<long, int>();
        extTimeDic = new Dictionary<ChatExtType, int>();
        notices = new Queue<string>();
    }

    /// <summary>
    /// A fresh start after login: no messages, the world channel open.
    /// </summary>
    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        chatDic.Clear();
        privateDic.Clear();
        privateUnread.Clear();
        extTimeDic.Clear();
        notices.Clear();
        nowType = ChatType.World;
        privateUid = 0;
        isOtherToPrChat = false;
        generalendTime = 0;
        alliancemembers = 0;
        signancemembers = 0;
        hassign = false;
    }

    /// <summary>
    /// Keeps a received message of a channel; a private message goes to the conversation with the
    /// other party.
    /// </summary>
    public void AddChat(ChatType type, ChatData data)
    {
        List<ChatData> list;
        if (type == ChatType.Private)
        {
            long uid = GetChatPrivateUid(data);
            list = GetOrAddPrivate(uid).list;
            if (uid != privateUid || nowType != ChatType.Private)
            {
                int unread;
                privateUnread.TryGetValue(uid, out unread);
                privateUnread[uid] = unread + 1;
            }
        }
        else if (!chatDic.TryGetValue(type, out list))
        {
            list = new List<ChatData>();
            chatDic.Add(type, list);
        }
        list.Add(data);
        if (list.Count > MaxCount)
        {
            list.RemoveAt(0);
        }
    }

    public void AddNotice(string notice)
    {
        notices.Enqueue(notice);
    }

    public bool HasNotice()
    {
        return notices.Count > 0;
    }

    /// <summary>
    /// The oldest notice not shown yet; it is taken off the queue.
    /// </summary>
    public string GetNotice()
    {
        return notices.Count > 0 ? notices.Dequeue() : string.Empty;
    }

    public List<ChatData> GetChatData(ChatType type)
    {
        List<ChatData> list;
        if (!chatDic.TryGetValue(type, out list))
        {
            list = new List<ChatData>();
            chatDic.Add(type, list);
        }
        return list;
    }

    /// <summary>
    /// The message at index of a channel (a private one: of the conversation with uid); a negative
    /// index counts from the newest (-1). Null when there is none.
    /// </summary>
    public ChatData GetMsgData(ChatType type, int index, long uid)
    {
        List<ChatData> list;
        if (type == ChatType.Private)
        {
            ChatPrivateData data = GetChatPrivateData(uid);
            list = data != null ? data.list : null;
        }
        else
        {
            chatDic.TryGetValue(type, out list);
        }
        if (list == null)
        {
            return null;
        }
        if (index < 0)
        {
            index += list.Count;
        }
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    /// <summary>
    /// The oldest message kept (the point to load older history from), or null.
    /// </summary>
    public ChatData GetFirstData(ChatType type, long uid = 0)
    {
        return GetMsgData(type, 0, uid);
    }

    public ChatPrivateData GetChatPrivateData(long uid)
    {
        ChatPrivateData data;
        privateDic.TryGetValue(uid, out data);
        return data;
    }

    /// <summary>
    /// The other party of a private message.
    /// </summary>
    public long GetChatPrivateUid(ChatData data)
    {
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        return data.uid == myUid ? data.accpUid : data.uid;
    }

    public string GetChatPrivateNickname(ChatData data)
    {
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        return data.uid == myUid ? data.accpNickName : data.nickName;
    }

    public int GetChatPrivateIcon(ChatData data)
    {
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        return data.uid == myUid ? data.accpIcon : data.icon;
    }

    public string GetChatAllianceName(ChatData data)
    {
        long myUid = DatabaseManager.PlayerDatabase.Player.uid;
        string name = data.uid == myUid ? data.accpAllianceName : data.allianceName;
        return name ?? string.Empty;
    }

    /// <summary>
    /// One entry per private conversation, newest conversation first, with its last message and
    /// the count of messages not read.
    /// </summary>
    public List<ChatPrivateInfoData> GetPrivateInfo()
    {
        List<ChatPrivateInfoData> infos = new List<ChatPrivateInfoData>();
        foreach (ChatPrivateData data in privateDic.Values)
        {
            if (data.list.Count == 0)
            {
                continue;
            }
            ChatPrivateInfoData info = new ChatPrivateInfoData();
            info.uid = data.uid;
            info.data = Preview(data.list[data.list.Count - 1]);
            privateUnread.TryGetValue(data.uid, out info.count);
            infos.Add(info);
        }
        infos.Sort((a, b) => b.data.timestamp.CompareTo(a.data.timestamp));
        return infos;
    }

    /// <summary>
    /// A conversation's last line as the inbox shows it: a plain line, Normal in the chat, is one of no kind
    /// there (InformationView previews the text of a line of kind None).
    /// </summary>
    private static ChatData Preview(ChatData last)
    {
        if (last.extType != ChatExtType.Normal)
        {
            return last;
        }
        ChatData preview = last.Copy();
        preview.extType = ChatExtType.None;
        return preview;
    }

    /// <summary>
    /// Forgets the conversation with uid (deleted mail or chat).
    /// </summary>
    public void RemoveChat(ChatType type, long uid)
    {
        if (type == ChatType.Private)
        {
            privateDic.Remove(uid);
            privateUnread.Remove(uid);
        }
        else
        {
            chatDic.Remove(type);
        }
    }

    /// <summary>
    /// Asks the server for the private messages with uid older than msgId (0: the newest); opening
    /// the conversation marks it read.
    /// </summary>
    public void ReqsChatPrivate(long uid, long msgId)
    {
        privateUnread.Remove(uid);
        Client.Instance.ClientSender.UserOncePrivateReq(uid, msgId);
    }

    /// <summary>
    /// Sends text to the open channel (to privateUid in private chat).
    /// </summary>
    public void SendChat(string msg, ChatExtType extType = ChatExtType.None)
    {
        long uid = nowType == ChatType.Private ? privateUid : 0;
        Client.Instance.ClientSender.SendChat(nowType, msg, uid, extType);
    }

    public ChatExtendConfig GetChatExtendConfig(ChatExtType type)
    {
        if (extendConfigs == null)
        {
            extendConfigs = ConfigManager.Instance.GetConfigs<ChatExtendConfig>();
        }
        ChatExtendConfig config;
        extendConfigs.TryGetValue((int)type, out config);
        return config;
    }

    /// <summary>
    /// The face a line stands for: ChatFaceView sends a face as its button's name, "Face" and its number,
    /// the id of its ChatFaceConfig row (null for any other text).
    /// </summary>
    public ChatFaceConfig GetChatFaceConfig(string message)
    {
        int id;
        if (message == null || !message.StartsWith("Face") || !int.TryParse(message.Substring(4), out id))
        {
            return null;
        }
        return ConfigManager.Instance.GetConfig<ChatFaceConfig>(id);
    }

    /// <summary>
    /// The server time when the chat extra can be used again.
    /// </summary>
    public void SetExtTime(ChatExtType type, int time)
    {
        extTimeDic[type] = time;
    }

    public int GetExtTime(ChatExtType type)
    {
        int time;
        extTimeDic.TryGetValue(type, out time);
        return time;
    }

    /// <summary>
    /// The alliance roll call: when it ends, how many members and how many signed, and whether the
    /// player has signed.
    /// </summary>
    public void SetRollCall(int generalendTime, int alliancemembers, int signancemembers, bool hassign)
    {
        this.generalendTime = generalendTime;
        this.alliancemembers = alliancemembers;
        this.signancemembers = signancemembers;
        this.hassign = hassign;
    }

    /// <summary>
    /// Shows text on label cut with "..." so that it fits width pixels; reserve is the room, in
    /// pixels, kept free for the dots.
    /// </summary>
    public void SetOrnitMsg(string text, UILabel label, int reserve, int width)
    {
        if (text == null)
        {
            text = string.Empty;
        }
        float charWidth = Math.Max(1f, label.fontSize / 2f);
        int maxChars = (int)((width - reserve) / charWidth);
        if (maxChars > 0 && text.Length > maxChars)
        {
            text = text.Substring(0, maxChars) + "...";
        }
        label.text = text;
    }

    /// <summary>
    /// The request address of a translation of message into the game's language (Cloud
    /// Translation v2).
    /// </summary>
    public string SetTranslateUrl(string message)
    {
        string target;
        switch (LanguageManager.Instance.language)
        {
            case "CN": target = "zh-CN"; break;
            case "TW": target = "zh-TW"; break;
            case "DE": target = "de"; break;
            case "RU": target = "ru"; break;
            case "ES": target = "es"; break;
            case "KO": target = "ko"; break;
            case "IT": target = "it"; break;
            case "FR": target = "fr"; break;
            case "TR": target = "tr"; break;
            default: target = "en"; break;
        }
        return "https://translation.googleapis.com/language/translate/v2?key=" + API_KEY + "&target=" + target + "&q=" + GameUtils.EncodingPercentCode(message);
    }

    /// <summary>
    /// The translated texts of a translation answer {"data":{"translations":[{"translatedText"}]}};
    /// empty when the answer is not of that shape.
    /// </summary>
    public List<string> ParseTranslateCallBack(string json)
    {
        List<string> result = new List<string>();
        Dictionary<string, object> root = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
        object dataObj;
        if (root == null || !root.TryGetValue("data", out dataObj))
        {
            return result;
        }
        Dictionary<string, object> data = dataObj as Dictionary<string, object>;
        object translations;
        if (data == null || !data.TryGetValue("translations", out translations) || !(translations is List<object>))
        {
            return result;
        }
        foreach (object item in (List<object>)translations)
        {
            Dictionary<string, object> entry = item as Dictionary<string, object>;
            if (entry != null && entry.ContainsKey("translatedText"))
            {
                result.Add(entry["translatedText"] as string);
            }
        }
        return result;
    }

    private ChatPrivateData GetOrAddPrivate(long uid)
    {
        ChatPrivateData data;
        if (!privateDic.TryGetValue(uid, out data))
        {
            data = new ChatPrivateData(uid);
            privateDic.Add(uid, data);
        }
        return data;
    }
}
