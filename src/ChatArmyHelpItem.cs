/*
 * Renders one chat row for an alliance army-help request and keeps its reinforcement progress
 * current. SetData requests alliance assistance info, subscribes the item to message 2303, fills
 * the text and progress, then lays out avatar, name and bubble. RecvMsg redraws the progress when
 * 2303 arrives, and Clear unsubscribes. A click on another player's bubble parses the message and
 * opens the reinforcement view. chatData is shared by these paths, so SetData must run before
 * RecvMsg or a click.
 */
using UnityEngine;
using Dragon;

public class ChatArmyHelpItem : ScrollItem, IMessage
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
    private UILabel msgLab;
    private GameObject progressObj;
    private GameObject progressBarObj;
    private UISprite progressBarSp;
    private UILabel progressLab;

    private BoxCollider collider;

    private ChatData chatData;

    /// <summary>
    /// Child lookups are cached once, so the prefab must contain Icon, Name, ChatBg and Container
    /// with Type, Msg, Progress/Bar and Progress/Label.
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
        msgLab = containerTf.Find("Msg").GetComponent<UILabel>();
        progressObj = containerTf.Find("Progress").gameObject;
        progressBarObj = containerTf.Find("Progress/Bar").gameObject;
        progressBarSp = progressBarObj.GetComponent<UISprite>();
        progressLab = containerTf.Find("Progress/Label").GetComponent<UILabel>();

        collider = transform.GetComponent<BoxCollider>();
    }

    public override void SetData(ScrollData data)
    {
        // Until the 2303 reply arrives, SetArmyNum below shows whatever EmbassyDatabase already
        // holds.
        Client.Instance.ClientSender.AllianceAssInfoReq();
        Message.instance.Add(2303, this);

        Vector3 pos;
        int msgYAdd = 0;
        chatData = (ChatData)data.data;

        int x;
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        // The last argument is 0 for the local player's own row and the sender's VIP level
        // otherwise.
        GameUtils.SetHead(chatData.icon, chatData.uid, iconObj, 66, false, 0, uid == chatData.uid ? 0 : chatData.vipLv);

        msgLab.text = LanguageManager.Instance.GetLanguage("ChatArmyHelpMsg");
        SetArmyNum();

        // Own messages are mirrored to the right: icon at x 527, bubble pivoted TopRight at x 485,
        // content at x 163. With no name shown, msgYAdd 25 moves content from y -25 up to 0.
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
                // The alliance tag is prefixed except in the alliance channel: alliance "Wolves"
                // and nick "Ann" give "(Wolves)Ann".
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
            chatBgSp.spriteName = "Cha_bai";
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            pos = chatBgTf.localPosition;
            pos.x = 75;
            pos.y = -25 + msgYAdd;
            chatBgTf.localPosition = pos;
        }

        pos.x = x;
        pos.y = -25 + msgYAdd;
        containerTf.localPosition = pos;

        // The row collider spans the cell from its top-left corner downwards; a 600×120 cell gives
        // center (300, -60).
        collider.size = new Vector3(data.width, data.height, 0);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0);

        UISprite s = chatBgTf.GetComponent<UISprite>();
        BoxCollider bc = chatBgTf.gameObject.GetComponent<BoxCollider>();
        if (bc == null)
        {
            bc = chatBgTf.gameObject.AddComponent<BoxCollider>();
        }
        bc.size = new Vector3(s.width, s.height, 0);
        bc.center = new Vector3(chatBgTf.localPosition.x* 2.1f, chatBgTf.localPosition.y * 2.1f, 0);
        // The handler is removed and then added again on every SetData, so a reused item keeps a
        // single subscription each time it is bound.
        UIEventListener.Get(chatBgTf.gameObject).onClick -= OnClickArmyHelp;
        UIEventListener.Get(chatBgTf.gameObject).onClick += OnClickArmyHelp;
        mGameObject.SetActive(true);
    }

    public override void Clear()
    {
        Message.instance.Remove(2303, this);
        chatData = null;
        mGameObject.SetActive(false);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2303)
        {
            SetArmyNum();
        }
    }

    /// <summary>
    /// Shows "has/max" and a bar scaled to 168 pixels: hasnum 30 of maxnum 60 gives width 84.
    /// hasnum 0 hides only the bar; no info for this sender hides the whole block.
    /// </summary>
    private void SetArmyNum()
    {
        AllianceAssInfo info = DatabaseManager.EmbassyDatabase.GetArmyNum(chatData.uid);
        if (info != null)
        {
            progressBarObj.SetActive(info.hasnum != 0);
            progressBarSp.width = (int)((float)info.hasnum / (float)info.maxnum * 168);
            progressLab.text = MathUtil.SetDiamondNum(info.hasnum) + "/" + MathUtil.SetDiamondNum(info.maxnum);
            progressObj.SetActive(true);
        }
        else
        {
            progressObj.SetActive(false);
        }
    }

    /// <summary>
    /// Only other players' requests react. The message must split on '|' into exactly two integers:
    /// "3|5" stores (uid, 3, 5), queries the sender's assistance and opens SendReinforcementView.
    /// Any other part count does nothing.
    /// </summary>
    private void OnClickArmyHelp(GameObject obj)
    {
        if (DatabaseManager.PlayerDatabase.Player.uid != chatData.uid)
        {
            string[] strs = chatData.message.Split('|');
            if (strs.Length == 2)
            {
                DatabaseManager.EmbassyDatabase.SetAssistData(chatData.uid, int.Parse(strs[0]), int.Parse(strs[1]));
                Client.Instance.ClientSender.QueryAssistanceReq(chatData.uid);
                UIManager.Instance.ShowView("SendReinforcementView");
            }
        }
    }
}
