/*
 * Renders one ordinary chat message and handles the actions on it: translation, jumping to a map
 * position, opening a shared war report, and following map-position links inside the text. SetData
 * picks the translated or the original text and measures it with printedSize. From that size it
 * lays out the head, name, bubble and the text's collider, mirrored for the player's own messages.
 * The translate button toggles ChatData.isShowTranslated and, on first use, fetches a translation
 * over HTTP and caches it on the ChatData. Translation state lives on the ChatData rather than on
 * the item, so a refilled item shows whatever that data last chose.
 */
using System;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;

public class ChatMsgItem : ScrollItem
{
    private GameObject mGameObject;
    private Transform iconTf;
    private GameObject iconObj;
    private Transform nameTf;
    private GameObject nameObj;
    private UIWidget nameWidget;
    private UILabel nameLab;
    private Transform chatBgTf;
    private UIWidget chatBgWidget;
    private UISprite chatBgSp;
    private Transform msgTf;
    private UIWidget msgWidget;
    private UILabel msgLab;
    private BoxCollider collider;
    /// <summary>
    /// This collider is on the text label only and is resized to the printed text, so clicks on
    /// links land on the words.
    /// </summary>
    private BoxCollider msgCollider;

    private GameObject _btnTrans;
    private ChatData chatData;
    private BoxCollider _btnTransCollider;
    private Transform _JumpMapPos;
    /// <summary>
    /// SetWarSortType sets this just before OnMsgClick sends it.
    /// </summary>
    private WarInfoSortType sortType = WarInfoSortType.None;
    void Awake()
    {
        mGameObject = gameObject;

        _btnTrans = transform.Find("ChatBg/BtnTrans").gameObject;
        iconTf = transform.Find("Icon");
        iconObj = iconTf.gameObject;

        nameTf = transform.Find("Name");
        nameObj = nameTf.gameObject;
        nameLab = nameTf.GetComponent<UILabel>();
        nameWidget = nameTf.GetComponent<UIWidget>();

        chatBgTf = transform.Find("ChatBg");
        chatBgSp = chatBgTf.GetComponent<UISprite>();
        chatBgWidget = chatBgTf.GetComponent<UIWidget>();

        msgTf = transform.Find("Msg");
        msgLab = msgTf.GetComponent<UILabel>();
        msgWidget = msgTf.GetComponent<UIWidget>();
        msgCollider = msgTf.GetComponent<BoxCollider>();

        collider = transform.GetComponent<BoxCollider>();

        _btnTransCollider = _btnTrans.GetComponent<BoxCollider>();
        _JumpMapPos = transform.Find("ChatBg/JumpMapPos");
        UIEventListener.Get(msgTf.gameObject).onClick = OnMsgClick;
        UIEventListener.Get(_btnTrans).onClick = OnClickTranslate;
        UIEventListener.Get(_JumpMapPos.gameObject).onClick = OnJumpMapPos;
    }

    void OnJumpMapPos(GameObject go)
    {
        // Ignored in private chat; otherwise it jumps to the stored zone and position and closes
        // the chat view.
        if (DatabaseManager.ChatDatabase.nowType == ChatType.Private)
            return;
		DatabaseManager.MapDatabase.JumpOtherServerMap(chatData.jumpMapPos.zoneId, chatData.jumpMapPos.x, chatData.jumpMapPos.y);
        UIManager.Instance.HideView("ChatView");
        // Zone 0 or the player's own server returns to the main UI; any other zone opens the
        // cross-server view.
        if (chatData.jumpMapPos.zoneId == DatabaseManager.WorldMapDatabase.myServerId || chatData.jumpMapPos.zoneId == 0)
            UIManager.Instance.ShowView("MainUIView");
        else
            UIManager.Instance.ShowView("CrossServerView");
    }

    void OnClickTranslate(GameObject go)
    {
        // The button stays disabled until the request's callback or the cached branch below
        // enables it again, so a second click cannot send another request.
        _btnTransCollider.enabled = false;
        //端口请求翻译
        chatData.isShowTranslated = !chatData.isShowTranslated;
        if (string.IsNullOrEmpty(chatData.messageTranslated))
        {
            string message = chatData.message;
            string url = SetTranslateUrl(message);
            // Captured so the callback writes the translation into the ChatData that was clicked,
            // even if the item has since been given other data.
            ChatData requestData = chatData;
            HttpManager.instance.Send(url, null, (object data) =>  {
                Debuger.Log("http callback TranslateOneMessageCallBack");
                try
                {
                if (data != null)
                {
                    Debuger.Log(data.ToString());
                    List<String> strList = ParseTranslateCallBack(data.ToString());
                    requestData.messageTranslated = strList[0];
                    // The fetched translation gets the same map-position and colour formatting as
                    // the original text before it is stored.
                    GameUtils.GetTextMapPos(ref requestData.messageTranslated, "01aa02");
                    GameUtils.SetStringColor(ref requestData.messageTranslated, "521900");//这个是取消chatbg的html解析时候的颜色所做的工作
                    requestData.isShowTranslated = true;
                    // The label is updated only if the item still shows the same ChatData;
                    // otherwise the text would land on an unrelated message.
                    if (object.ReferenceEquals(chatData, requestData))
                    {
                        msgLab.overflowMethod = UILabel.Overflow.ShrinkContent;
                        msgLab.text = requestData.messageTranslated;
                    }
                }
                }
                finally
                {
                    // Runs whether parsing succeeds or throws, so a bad response does not leave
                    // the button disabled.
                    _btnTransCollider.enabled = true;
                }
            });
        }
        else
        {
            // With a cached translation no request is made; the flag only selects the translated
            // or the original text.
            if (chatData.isShowTranslated)
            {
                msgLab.overflowMethod = UILabel.Overflow.ResizeHeight;
                msgLab.text = chatData.messageTranslated;
                _btnTransCollider.enabled = true;
            }
            else
            {
                msgLab.overflowMethod = UILabel.Overflow.ResizeHeight;

                // The original message is formatted in place, so ChatData.message itself changes.
                GameUtils.GetTextMapPos(ref chatData.message, "01aa02");
                GameUtils.SetStringColor(ref chatData.message, "521900");
                msgLab.text = chatData.message;
                _btnTransCollider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Walks data.translations in the JSON reply and collects each translatedText in order; the
    /// caller uses only the first entry, which matches the single q parameter.
    /// </summary>
    List<String> ParseTranslateCallBack(string jsonStr)
    {

        List<String> result = new List<string>();
        Dictionary<string, object> d = MiniJSON.Json.Deserialize(jsonStr) as Dictionary<string, object>;
        Dictionary<string, object> tmp = d["data"] as Dictionary<string, object>;
        List<object> list = tmp["translations"] as List<object>;

        for (int i = 0; i < list.Count; i++)
        {
            var tmp2 = list[i] as Dictionary<string, object>;
            var str = tmp2["translatedText"] as string;
            result.Add(str);
        }

        return result;
    }

    /// <summary>
    /// Builds a GET request for the translation service. The game language code becomes the target,
    /// so EN becomes en and TW becomes zh-TW, and the message is percent-encoded. A language
    /// missing from the switch leaves the target empty.
    /// </summary>
    String SetTranslateUrl(string message)
    {
        string language = LanguageManager.Instance.language;
        string UrlLanguage = string.Empty;
        switch (language)
        {
            case "CN": UrlLanguage = "zh-CN"; break;
            case "EN": UrlLanguage = "en"; break;
            case "TW": UrlLanguage = "zh-TW"; break;   
            case "DE": UrlLanguage = "de"; break;
            case "RU": UrlLanguage = "ru"; break;   
            case "ES": UrlLanguage = "es"; break;   
            case "KO": UrlLanguage = "ko"; break;   
            case "IT": UrlLanguage = "it"; break;   
            case "FR": UrlLanguage = "fr"; break;   
        }
        String url = "https://translation.googleapis.com/language/translate/v2?";
        url = url + "key=" + DatabaseManager.ChatDatabase.API_KEY + "&";
        url = url + "target=" + UrlLanguage + "&";
        url = url + "q=" + GameUtils.EncodingPercentCode(message);
        return url;
    }

    public override void SetData(ScrollData data)
    {
        chatData = (ChatData)data.data;

        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        GameUtils.SetHead(chatData.icon, chatData.uid, iconObj, 66, true, 0, uid == chatData.uid ? 0 : chatData.vipLv, true);

        msgLab.color = Color.white;
        // A chosen translation is shown as is, because it was already formatted when it was
        // fetched.
        if (chatData.isShowTranslated)
        {
            //如果翻译过
            msgLab.text = chatData.messageTranslated;
        }
        else
        {
            string strSendPrivateMsg = "SendPrivateMsg";
            // An entry whose coloured text contains SendPrivateMsg is replaced by the localized
            // string for that key, both in ChatData.message and on the label.
            if (chatData.messagecolor.Contains(strSendPrivateMsg))
            {
                chatData.message = LanguageManager.Instance.GetLanguage(strSendPrivateMsg);
                string messageColor = LanguageManager.Instance.GetLanguage(strSendPrivateMsg);
                GameUtils.SetStringColor(ref messageColor, "521900");
                msgLab.text = messageColor;
            }
            else
            {
                string messageColor = chatData.messagecolor;
                if (messageColor == null)
                {
                    // With no coloured text the method stops here, before any layout, so the item
                    // keeps the size, position and visibility it already had.
                    return;
                }
                GameUtils.SetStringColor(ref messageColor, "521900");
                msgLab.text = messageColor;
            }
        }
        // printedSize drives all the layout below; a height over 26 is treated as wrapped text.
        Vector2 size = msgLab.printedSize;
        msgCollider.size = new Vector3(size.x, size.y, 0f);

        Vector3 localPos = iconTf.localPosition;
        if (uid == chatData.uid)
        {
            _btnTrans.SetActive(false);
            localPos.x = 527f;
            localPos.y = -33f;
            iconTf.localPosition = localPos;

            nameObj.SetActive(false);

            chatBgSp.spriteName = "Cha_green";
            chatBgWidget.pivot = UIWidget.Pivot.TopRight;
            localPos = chatBgTf.localPosition;
            localPos.x = 485f;
            localPos.y = 0f;
            chatBgTf.localPosition = localPos;

            msgWidget.pivot = UIWidget.Pivot.TopRight;
            localPos = msgTf.localPosition;
            // Wrapped text starts at a fixed x of 455; a single line is placed at x = 805 - width,
            // so a width of 200 gives 605.
            if (size.y > 26f)
            {
                localPos.x = 455f;
            }
            else
            {
                localPos.x = 805f - size.x;
            }
            localPos.y = -18f;
            msgTf.localPosition = localPos;

            // A 200 by 26 text gives a collider centre of (-250, -13).
            msgCollider.center = new Vector3(-350f + size.x * 0.5f, -size.y * 0.5f);
        }
        else
        {
            _btnTrans.SetActive(true);
            localPos.x = 33f;
            localPos.y = -33f;
            iconTf.localPosition = localPos;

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
                if (!string.IsNullOrEmpty(chatData.allianceName) && type != ChatType.Alliance)
                {
                    name = "(" + chatData.allianceName + ")";
                }
                name += chatData.nickName;

                // Sender uid 0 marks a system message: it gets the system colour and the fixed
                // [System]: label instead of a name.
                nameLab.color = chatData.uid == 0 ? ColorWordData.masterName : ColorWordData.chatName;
                nameLab.text = name;
                if (chatData.uid == 0)
                    nameLab.text = "[System]: ";

                nameWidget.pivot = UIWidget.Pivot.TopLeft;
                localPos = nameTf.localPosition;
                localPos.x = 89f;
                nameTf.localPosition = localPos;

                nameObj.SetActive(true);
            }

            chatBgSp.spriteName = "Cha_bai";
            chatBgWidget.pivot = UIWidget.Pivot.TopLeft;
            localPos = chatBgTf.localPosition;
            localPos.x = 75f;
            localPos.y = -25 + bY;
            chatBgTf.localPosition = localPos;

            msgWidget.pivot = UIWidget.Pivot.TopLeft;
            localPos = msgTf.localPosition;
            // Others' text sits at x 105 and moves up by bY when the name row is hidden, giving
            // -43 + 25 = -18 in private chat.
            localPos.x = 105f;
            localPos.y = -43 + bY;
            msgTf.localPosition = localPos;

            // With a top-left pivot the collider centre is half the text size to the right and
            // down.
            msgCollider.center = new Vector3(size.x * 0.5f, -size.y * 0.5f);
        }

        chatBgSp.width = size.y > 26f ? 400 : (int)size.x + 37 + 23;
        chatBgSp.height = (int)size.y + 22 + 16;
        chatBgSp.MakePixelPerfect();

        collider.size = new Vector3(data.width, data.height, 0f);
        collider.center = new Vector3(data.width * 0.5f, -data.height * 0.5f, 0f);

        mGameObject.SetActive(true);

        // The map-jump button accepts clicks only when the stored position passes isValidByChat.
        if(chatData.jumpMapPos.isValidByChat())
            _JumpMapPos.gameObject.GetComponent<BoxCollider>().enabled = true;
        else
        {
            _JumpMapPos.gameObject.GetComponent<BoxCollider>().enabled = false;
        }

    }

    public override void Clear()
    {
        mGameObject.SetActive(false);
    }

    /// <summary>
    /// Attacker or defender is set first, then the collection, transport and trade types override
    /// it, so an attacker's trade report ends as Trade.
    /// </summary>
    private void SetWarSortType(WarInfoData data)
    {
        if (data.IsAttacker)
            sortType = WarInfoSortType.Attacker;
        else
            sortType = WarInfoSortType.Defender;
        if (data.Type == WarInfoType.ResourceCollection)
            sortType = WarInfoSortType.Collection;
        else if (data.Type == WarInfoType.ResourceTransport)
            sortType = WarInfoSortType.ResourceTransport;
        else if (data.Type == WarInfoType.Trade)
            sortType = WarInfoSortType.Trade;
    }

    static Dictionary<string, int> mq;

    private void OnMsgClick(GameObject obj)
    {
        // A war report opens only when the running resource version equals the one saved in
        // PlayerPrefs. Otherwise, or when warData does not deserialize to a WarInfoData, the click
        // falls through to link handling.
        string str = PlayerPrefs.GetString("resVersion");
        if (GameUtils.CompareResVersion(GameMain.instance.resVersion, str) == 0)
        {
            if (chatData.warData != null)
            {
                WarInfoData warInfoData = GameUtils.Deserialize(chatData.warData) as WarInfoData;
                if (warInfoData != null)
                {
                    SetWarSortType(warInfoData);
                    // The report request, the detail view and the data message go out in this
                    // order, and the return then skips link handling.
                    Client.Instance.ClientSender.SendBattleResultNew((int)sortType, 0);
                    UIManager.Instance.ShowView("WarInfoDetailView", true, chatData.uid);
                    Message.instance.Send(MessageID.MSG_WAR_KNOW_VIEW_LOAD_DATA, new object[] { warInfoData });

                    return;
                }
            }
        }
        {
            // Finds the link under the last touch point. For link text of MapPos followed by one
            // separator and then 120,340, the substring from pos + 7 is 120,340 and the jump
            // message gets x 120 and y 340.
            string str1 = msgLab.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(str1))
            {
                int pos = str1.IndexOf("MapPos");
                if (pos >= 0)
                {
                    str1 = str1.Substring(pos + 7);
                    string[] strs = str1.Split(',');
                    Message.instance.Send(MessageID.MSG_JUMP_POS_KEY, new object[] { JumpType.MapPos, strs[0], strs[1] });
                    // The chat view closes and the main UI returns only in the world map state.
                    if (GameMain.instance.fsm.State == (int)GameState.GAME_WORLD_MAP)
                    {
                        UIManager.Instance.HideView("ChatView");
                        UIManager.Instance.ShowView("MainUIView");
                    }
                }
            }
        }
    }
}
