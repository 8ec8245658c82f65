/*
 * Renders a chat entry for a finished roll call: the message text sits in a bubble beside the
 * sender's head, mirrored to the right for the player's own messages. Unlike ordinary messages,
 * the bubble has a fixed width and only its height follows the printed text. Clear only hides the
 * object, and SetData sets every layout value again.
 */
using UnityEngine;

public class ChatRollCallOverItem : ScrollItem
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
    private Transform msgTf;
    private UIWidget msgWidget;
    private UILabel msgLab;
    private BoxCollider collider;

    void Awake()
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

        msgTf = transform.Find("Msg");
        msgWidget = msgTf.GetComponent<UIWidget>();
        msgLab = msgTf.GetComponent<UILabel>();

        collider = transform.GetComponent<BoxCollider>();
    }

    public override void SetData(ScrollData data)
    {
        Vector3 localPos;

        ChatData chatData = (ChatData)data.data;

        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(chatData.icon, chatData.uid, iconObj, 66, true, 0, uid == chatData.uid ? 0 : chatData.vipLv, true);

        // printedSize is read right after the text is set, so the layout below uses the new
        // message's size.
        msgLab.text = chatData.message;
        Vector2 size = msgLab.printedSize;

        if (uid == chatData.uid)
        {
            localPos = iconTf.localPosition;
            localPos.x = 527f;
            localPos.y = -33f;
            iconTf.localPosition = localPos;

            nameObj.SetActive(false);

            chatBgSp.spriteName = "Cha_jiesuan1";
            chatBgWidget.pivot = UIWidget.Pivot.TopRight;
            localPos = chatBgTf.localPosition;
            localPos.x = 485f;
            localPos.y = 0f;
            chatBgTf.localPosition = localPos;

            msgWidget.pivot = UIWidget.Pivot.TopRight;
            localPos = msgTf.localPosition;
            // Wrapped text, over 26 high, starts at x 452; a single line is placed at x = 712 -
            // width, so a width of 150 gives 562.
            if (size.y > 26f)
            {
                localPos.x = 452f;
            }
            else
            {
                localPos.x = 712f - size.x;
            }
            localPos.y = -10f;
            msgTf.localPosition = localPos;
        }
        else
        {
            localPos = iconTf.localPosition;
            localPos.x = 33f;
            localPos.y = -33f;
            iconTf.localPosition = localPos;

            // bY raises the bubble and the text by 25 when the name row is hidden in private chat.
            int bY = 0;
            ChatType type = DatabaseManager.ChatDatabase.nowType;
            if (type == ChatType.Private)
            {
                nameObj.SetActive(false);
                bY = 25;
            }
            else
            {
                string name = string.Empty;
                // The alliance prefix is left off in the alliance channel.
                if (!string.IsNullOrEmpty(chatData.allianceName) && type != ChatType.Alliance)
                {
                    name = "(" + chatData.allianceName + ")";
                }
                name += chatData.nickName;
                nameLab.text = name;

                localPos = nameTf.localPosition;
                localPos.x = 89f;
                nameTf.localPosition = localPos;

                nameObj.SetActive(true);
            }

            chatBgSp.spriteName = "Cha_jiesuan";
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            localPos = chatBgTf.localPosition;
            localPos.x = 75f;
            localPos.y = -25 + bY;
            chatBgTf.localPosition = localPos;

            msgWidget.pivot = UIWidget.Pivot.TopLeft;
            localPos = msgTf.localPosition;
            // Others' text sits at x 108, with y at -35 when a name row is shown and -10 when it
            // is hidden.
            localPos.x = 108f;
            localPos.y = -35 + bY;
            msgTf.localPosition = localPos;
        }

        chatBgSp.width = 315;
        chatBgSp.height = (int)size.y + 20 + 5;
        chatBgSp.MakePixelPerfect();

        // The collider covers the whole row from its top-left origin.
        collider.size = new Vector3(data.width, data.height, 0f);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0f);

        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        mGameObject.SetActive(false);
    }

}
