/*
 * Renders one chat entry that advertises a mass attack. The message text is split into a start
 * time, an end time, map coordinates and a target name, and the item shows a countdown bar until
 * the end time. SetData parses the ChatData, positions the head, name and bubble differently for
 * the player's own messages and for other players' messages, and calls SetTime once. FixedUpdate
 * then calls SetTime on every fixed step to refresh the bar from DatabaseManager.SysTime. A click
 * sends a gather status request only while the end time is still ahead, and Clear drops the data
 * and hides the object so the item can be filled again.
 */
using UnityEngine;

public class ChatMassItem : ScrollItem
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
    private UILabel targetNameLab;
    private GameObject timeOverObj;
    private GameObject progressObj;
    private UISprite progressSp;
    private UILabel progressLab;
    private BoxCollider collider;

    private ChatData chatData;
    private int posX;
    private int posY;
    /// <summary>
    /// Seconds on the same clock as DatabaseManager.SysTime; startTime and endTime bound the
    /// progress bar.
    /// </summary>
    private int startTime;
    private int endTime;
    private string marchid;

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

        containerTf = transform.Find("Container");
        typeSp = containerTf.Find("Type").GetComponent<UISprite>();
        targetNameLab = containerTf.Find("TargetName").GetComponent<UILabel>();
        progressObj = containerTf.Find("Progress").gameObject;
        progressSp = containerTf.Find("Progress/Bar").GetComponent<UISprite>();
        progressLab = containerTf.Find("Progress/Label").GetComponent<UILabel>();

        collider = transform.GetComponent<BoxCollider>();

        UILabel lab = containerTf.Find("Target").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ChatMassAttackTarget");

        timeOverObj = containerTf.Find("TimeOver").gameObject;
        lab = timeOverObj.GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ChatMassTimeOver");

        // The whole item is clickable; SetData resizes its BoxCollider to cover the row.
        UIEventListener.Get(mGameObject).onClick = OnClickMass;
    }

    /// <summary>
    /// Reads chatData through SetTime, so it depends on SetData having run first.
    /// </summary>
    void FixedUpdate()
    {
        SetTime();
    }

    public override void SetData(ScrollData data)
    {
        int bY = 0;
        chatData = (ChatData)data.data;

        int invoteX;
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(chatData.icon, chatData.uid, iconObj, 66, true, 0, uid == chatData.uid ? 0 : chatData.vipLv, true);

        // The message holds pipe-separated fields: start time, end time, x, y, an optional prefix
        // and the target name. For 100|400|12|34|ABC|Foo this gives start 100, end 400, position
        // (12, 34) and target text (ABC)Foo; an empty fifth field drops the parentheses.
        string[] messages = chatData.message.Split('|');
        startTime = int.Parse(messages[0]);
        // Without a march id the end time stays 0, so SetTime and OnClickMass both treat the entry
        // as finished.
        endTime = chatData.marchid != null ? int.Parse(messages[1]) : 0;
        posX = int.Parse(messages[2]);
        posY = int.Parse(messages[3]);
        marchid = GameUtils.GetHashCode(chatData.marchid);

        string name = string.Empty;
        if (!string.IsNullOrEmpty(messages[4]))
        {
            name = "(" + messages[4] + ")";
        }
        name += messages[5];
        targetNameLab.text = name;
        SetTime();

        Vector3 localPos;

        // Own messages sit on the right: the icon is at x 527, the bubble is anchored top-right
        // and there is no name row.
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

            // bY raises the bubble and the container by 25 when no name row is shown, so y becomes
            // -25 + 25 = 0 instead of -25.
            bY = 25;
            invoteX = 163;
        }
        else
        {
            invoteX = 75;
            localPos = iconTf.localPosition;
            localPos.x = 33f;
            localPos.y = -33f;
            iconTf.localPosition = localPos;

            ChatType type = DatabaseManager.ChatDatabase.nowType;
            if (type == ChatType.Private)
            {
                nameObj.SetActive(false);

                bY = 25;
            }
            else
            {
                name = string.Empty;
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
        }

        // localPos still carries the bubble's z from the last assignment; only x and y are set for
        // the container, 163 for own messages and 75 for others.
        localPos.x = invoteX;
        localPos.y = -25 + bY;
        containerTf.localPosition = localPos;

        // The collider spans the whole row with its origin at the top-left, so its centre is half
        // the size to the right and down; 600 by 120 gives (300, -60).
        collider.size = new Vector3(data.width, data.height, 0f);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0f);

        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        marchid = string.Empty;
        chatData = null;
        mGameObject.SetActive(false);
    }

    private void SetTime()
    {
        // The time-over label shows when there is no march id, when the id is empty, or when
        // SysTime has reached endTime; otherwise the bar shows.
        if (chatData.marchid != null)
        {
            if (chatData.marchid.Length <= 0)
            {
                timeOverObj.SetActive(true);
                progressObj.SetActive(false);
            }
            else
            {
                int sysTime = DatabaseManager.SysTime;
                if (sysTime < endTime)
                {
                    // Bar width scales elapsed time to 168 units: start 100, end 400 and now 250
                    // give 150 / 300 * 168 = 84, and the label shows the 150 seconds left.
                    progressSp.width = (int)((float)(sysTime - startTime) / (float)(endTime - startTime) * 168f);
                    progressLab.text = LanguageManager.Instance.GetLanguage("ChatMassTime") + TimerUtil.SecondsToFormatTime(endTime - sysTime);

                    timeOverObj.SetActive(false);
                    progressObj.SetActive(true);
                }
                else
                {
                    timeOverObj.SetActive(true);
                    progressObj.SetActive(false);
                }
            }
        }
        else
        {
            timeOverObj.SetActive(true);
            progressObj.SetActive(false);
        } 
    }

    private void OnClickMass(GameObject obj)
    {
        if (chatData.marchid != null)
        {
            // The request goes out only before endTime, so expired entries and entries without a
            // march id ignore clicks.
            if (endTime > DatabaseManager.SysTime)
                Client.Instance.ClientSender.GatherStatusReq(chatData.uid, chatData.marchid);
        }
    }


}
