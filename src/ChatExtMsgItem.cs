/*
 * Renders one chat row for an extension message (notice, alliance invite or roll call) and handles
 * clicks on its bubble. SetData decodes chatData.message by extType into up to three labels and
 * sets the type icon from the extension config. It then lays out avatar, name and bubble
 * differently for own and others' messages. extType and allianceName are kept for OnClickItem,
 * which searches the invited alliance or sends a roll-call sign-in.
 */
using UnityEngine;
using Dragon;

public class ChatExtMsgItem : ScrollItem
{
    private GameObject mGameObject;
    private Transform iconTf;
    private GameObject iconObj;
    private Transform nameTf;
    private GameObject nameObj;
    private UILabel nameLab;
    private Transform chatBgTf;
    private UIWidget chatBgWidget;
    private UISprite chatBgSp;
    
    private Transform containerTf;
    private UISprite typeSp;
    private UILabel msg0Lab;
    private UILabel msg1Lab;
    private UILabel msg2Lab;
    
    private BoxCollider collider;

    private ChatExtType extType;
    private string allianceName;

    private void Awake()
    {
        mGameObject = gameObject;
        iconTf = transform.Find("Icon");
        iconObj = iconTf.gameObject;
        nameTf = transform.Find("Name");
        nameObj = nameTf.gameObject;
        nameLab = nameTf.GetComponent<UILabel>();
        chatBgTf = transform.Find("ChatBg");
        chatBgSp = chatBgTf.GetComponent<UISprite>();
        chatBgWidget = chatBgTf.GetComponent<UIWidget>();
        containerTf = transform.Find("Container");
        typeSp = containerTf.Find("Type").GetComponent<UISprite>();
        msg0Lab = containerTf.Find("Msg0").GetComponent<UILabel>();
        msg1Lab = containerTf.Find("Msg1").GetComponent<UILabel>();
        msg2Lab = containerTf.Find("Msg2").GetComponent<UILabel>();
        
        collider = transform.GetComponent<BoxCollider>();
    }

    public override void SetData(ScrollData data)
    {
        Vector3 pos;
        int msgYAdd = 0;

        ChatData chatData = (ChatData)data.data;
        extType = chatData.extType;

        int x;
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        // Own rows pass VIP level 0; others pass the sender's level.
        GameUtils.SetHead(chatData.icon, chatData.uid, iconObj, 66, true, 0, uid == chatData.uid ? 0 : chatData.vipLv);
        ChatExtendConfig conf = DatabaseManager.ChatDatabase.GetChatExtendConfig(chatData.extType);
        if(conf != null)
        {
            typeSp.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(conf.icon).pathWithName;
        }
        // A notice puts the raw message in the first label and blanks the other two.
        if(extType == ChatExtType.Notice)
        {
            msg0Lab.text = chatData.message;
            msg1Lab.text = string.Empty;
            msg2Lab.text = string.Empty;
        }
        else if(extType == ChatExtType.AllianceInvite)
        {
            msg0Lab.text = string.Empty;
            // The invite message is read as name|count|text: "Wolves|12|Join us" gives
            // allianceName "Wolves" and "Join us" in the second label. Without a '|', IndexOf
            // returns -1 and Substring throws.
            string msgs = chatData.message;
            int index = msgs.IndexOf('|');
            allianceName = msgs.Substring(0, index);
            msgs = msgs.Substring(index + 1, msgs.Length - index - 1);
            index = msgs.IndexOf('|');
            int count = int.Parse(msgs.Substring(0, index));
            msgs = msgs.Substring(index + 1, msgs.Length - index - 1);
            msg1Lab.text = msgs;
            msg2Lab.text = LanguageManager.Instance.GetLanguage("ChatSearchAlliance");
        }
        else if(extType == ChatExtType.RollCall)
        {
            msg0Lab.text = string.Empty;
            msg1Lab.text = LanguageManager.Instance.GetLanguage("ChatRollCallMsg");
            int value = 0;
            // The message holds the roll-call end time. A failed parse leaves 0, which reads as
            // over; message "1000" with SysTime 900 asks the player to sign in.
            int.TryParse(chatData.message, out value);
            msg2Lab.text = LanguageManager.Instance.GetLanguage(value > DatabaseManager.SysTime ? "ChatRollCallClickSign" : "ChatRollCallOver");
        }

        // Own messages go on the right, bubble pivoted TopRight at x 485 and content at x 163;
        // others go on the left at x 75. msgYAdd 25 lifts content to y 0 when no name is shown.
        if (uid == chatData.uid)
        {
            pos = iconTf.localPosition;
            pos.x = 527;
            pos.y = -33;
            iconTf.localPosition = pos;

            nameObj.SetActive(false);
            chatBgSp.spriteName = "Cha_jiesuan1";
            chatBgWidget.pivot = UIWidget.Pivot.TopRight;
            pos = chatBgTf.localPosition;
            pos.x = 485;
            pos.y = 0;
            chatBgTf.localPosition = pos;
            msgYAdd = 25;
            x = 163;
        }
        else
        {
            x = 75;
            pos = iconTf.localPosition;
            pos.x = 33;
            pos.y = -33;
            iconTf.localPosition = pos;

            ChatType chatType = DatabaseManager.ChatDatabase.nowType;
            if (chatType == ChatType.Private)
            {
                nameObj.SetActive(false);
                msgYAdd = 25;
            }
            else
            {
                string name = string.Empty;
                // Outside the alliance channel the sender's alliance is prefixed in parentheses.
                if (!string.IsNullOrEmpty(chatData.allianceName) && chatType != ChatType.Alliance)
                {
                    name = "(" + chatData.allianceName + ")";
                }
                name += chatData.nickName;
                nameLab.text = name;
                pos = nameTf.localPosition;
                pos.x = 89;
                nameTf.localPosition = pos;
                nameObj.SetActive(true);
            }
            chatBgSp.spriteName = "Cha_jiesuan";
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            pos = chatBgTf.localPosition;
            pos.x = 75;
            pos.y = -25 + msgYAdd;
            chatBgTf.localPosition = pos;
        }

        pos.x = x;
        pos.y = -25 + msgYAdd;
        containerTf.localPosition = pos;

        // The row collider covers the cell from its top-left corner; a 600×120 cell is centred at
        // (300, -60).
        collider.size = new Vector3(data.width, data.height, 0);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0);

        UISprite s = chatBgTf.GetComponent<UISprite>();
        // The bubble's collider is added on first bind and resized on each later bind to match the
        // current sprite.
        BoxCollider bc = chatBgTf.gameObject.GetComponent<BoxCollider>();
        if (bc == null)
        {
            bc = chatBgTf.gameObject.AddComponent<BoxCollider>();
        }
        bc.size = new Vector3(s.width, s.height, 0);
        bc.center = new Vector3(chatBgTf.localPosition.x * 2.1f, chatBgTf.localPosition.y * 2.1f, 0);
        // Removing before adding keeps a single click subscription on a reused item.
        UIEventListener.Get(chatBgTf.gameObject).onClick -= OnClickItem;
        UIEventListener.Get(chatBgTf.gameObject).onClick += OnClickItem;
        mGameObject.SetActive(true);
    }
    
    public override void Clear()
    {
        mGameObject.SetActive(false);
    }

    /// <summary>
    /// Notice rows ignore clicks. An invite records "ChatView" in the alliance database, then
    /// searches by the name parsed in SetData. A roll call is refused if already signed; otherwise
    /// a sign-in request is sent.
    /// </summary>
    private void OnClickItem(GameObject obj)
    {
        if(extType == ChatExtType.AllianceInvite)
        {
            DatabaseManager.AllianceDatabase.allianceInviteView = "ChatView";
            Client.Instance.ClientSender.SearchAlliance(allianceName);
        }
        else if(extType == ChatExtType.RollCall)
        {
            if(DatabaseManager.ChatDatabase.hassign)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChatRollCallHasSign"));
                return;
            }
            Client.Instance.ClientSender.SignReq();
        }
    }
}
