/*
 * Draws one chat row for the Power, Activity and Alliance extension messages, the prefab
 * ChatView's AddData picks under the name "ChatShowItem". Awake caches the child widgets once.
 * SetData is then called each time a ScrollData is bound: it fills the head icon, the type sprite
 * and two text labels from the message, then places the icon, bubble and text on the right for the
 * local player or on the left for others. Clear hides the row.
 */
using UnityEngine;


public class ChatShowItem : ScrollItem
{
    private GameObject mGameObject;

    private Transform iconTf;       // 头像
    private GameObject iconObj;     // 头像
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

    private BoxCollider collider;

    /// <summary>
    /// Requires the prefab to have Icon, Name, ChatBg and Container children, with Type, Msg0 and
    /// Msg1 under Container. A missing child makes the later GetComponent calls fail.
    /// </summary>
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

        collider = transform.GetComponent<BoxCollider>();
    }

    public override void SetData(ScrollData data)
    {
        Vector2 localPosition;
        int msgOffset = 0;
        int containerOffsetX;
        ChatData chatData = (ChatData)data.data;
        // The local uid decides both the VIP level passed to SetHead (0 for own rows) and the left
        // or right layout further down.
        long selfUid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(chatData.icon,
                                                         chatData.uid,
                                                         iconObj,
                                                         66,
                                                         true, 0, selfUid == chatData.uid ?
                                                         0 : chatData.vipLv, true);
        ChatExtendConfig extendConfig = DatabaseManager.ChatDatabase.GetChatExtendConfig(chatData.extType);
        if (extendConfig != null)
        {
            typeSp.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>
                (extendConfig.icon).pathWithName;
        }
        // Power and Alliance messages are "number|text" pairs. Power parses both halves as ints,
        // so non-numeric text makes int.Parse throw. If the split does not give exactly two parts,
        // the labels keep whatever text they last showed.
        if (chatData.extType == ChatExtType.Power)
        {
            string[] temps = chatData.message.Split('|');
            if (temps.Length == 2)
            {
                msg0Lab.text = MathUtil.ResourceCountConversion(int.Parse(temps[0]));
                msg1Lab.text = LanguageManager.Instance.GetLanguage("ChatShowPower") +
                    MathUtil.ResourceCountConversion(int.Parse(temps[1]));
            }
        }
        else if (chatData.extType == ChatExtType.Activity)
        {
            msg0Lab.text = chatData.message;
            msg1Lab.text = LanguageManager.Instance.GetLanguage("ChatTodayScore");
        }
        else if (chatData.extType == ChatExtType.Alliance)
        {
            string[] temps = chatData.message.Split('|');
            if (temps.Length == 2)
            {
                msg0Lab.text = MathUtil.ResourceCountConversion(int.Parse(temps[0]));
                msg1Lab.text = temps[1];
            }
        }
        // Own rows show no name line, so msgOffset 25 lifts the text by one name-line height: the
        // container lands at (163, -25 + 25) = (163, 0).
        if (selfUid == chatData.uid)        //我
        {
            // localPosition is a Vector2, so each write back to a Transform goes through Unity's
            // Vector2-to-Vector3 conversion and sets z to 0.
            localPosition = iconTf.localPosition;
            localPosition.x = 527;
            localPosition.y = -33;
            iconTf.localPosition = localPosition;
            nameObj.SetActive(false);
            chatBgSp.spriteName = "Cha_jiesuan1";
            chatBgWidget.pivot = UIWidget.Pivot.TopRight;
            localPosition = chatBgTf.localPosition;
            localPosition.x = 485;
            localPosition.y = 0;
            chatBgTf.localPosition = localPosition;
            msgOffset = 25;
            containerOffsetX = 163;
        }
        else      //其他人
        {
            containerOffsetX = 75;
            localPosition = iconTf.localPosition;
            localPosition.x = 33;
            localPosition.y = -33;
            iconTf.localPosition = localPosition;
            ChatType type = DatabaseManager.ChatDatabase.nowType;
            // Private chats have only one other speaker, so the name is hidden and the text moves
            // up 25 just as for own rows.
            if (type == ChatType.Private)
            {
                nameObj.SetActive(false);
                msgOffset = 25;
            }
            else
            {
                string nameLabText = string.Empty;
                // The alliance tag is left out in the alliance channel, where every speaker shares
                // it. For example "(ABC)Bob" in world chat becomes "Bob" in alliance chat.
                if (!string.IsNullOrEmpty(chatData.allianceName) &&
                    type != ChatType.Alliance)
                {
                    nameLabText = "(" + chatData.allianceName + ")";
                }
                nameLabText += chatData.nickName;
                nameLab.text = nameLabText;
                localPosition = nameTf.localPosition;
                localPosition.x = 89;
                nameTf.localPosition = localPosition;
                nameObj.SetActive(true);
            }
            chatBgSp.spriteName = "Cha_jiesuan";
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            localPosition = chatBgTf.localPosition;
            localPosition.x = 75;
            localPosition.y = -25 + msgOffset;
            chatBgTf.localPosition = localPosition;
        }
        // In the other-player branch the bubble and text share the same y. In world chat that is
        // -25, and in private chat it is -25 + 25 = 0.
        localPosition.x = containerOffsetX;
        localPosition.y = -25 + msgOffset;
        containerTf.localPosition = localPosition;
        //SetCollider
        collider.size = new Vector3(data.width, data.height, 0);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0);
        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        mGameObject.SetActive(false);
    }
}
