/*
 * Popup for writing a notice or alliance-invite chat extension. Enable reads the type from the
 * first view argument, sets the title and picks the send button: the item button if the player
 * owns the matching item, else the diamond button labelled with the config's cost. Both buttons
 * reject empty input, then send the text through ChatDatabase. Dormancy clears the input, so a
 * reopened popup starts empty.
 */
using Dragon;
using UnityEngine;

[UI(Layer = UILayer.Pupop, IsFull = false)]
public class ChatExtMsgView : View
{
    private UILabel titleLab;

    private UIInput msgInput;
    private GameObject sendObj;
    private UILabel sendLab;
    private GameObject sendItemObj;
    private UISprite sendItemSp;
    private UILabel sendItemLab;
    //发送的类型
    private ChatExtType extType;

    private int itemId;     //物品id
    
    protected override void Start()
    {
        titleLab        = GetChild("Center/Title/Label").GetComponent<UILabel>();

        msgInput        = GetChild("Center/Msg").GetComponent<UIInput>();
        // Caps the typed message at 64 characters.
        msgInput.characterLimit = 64;
        sendObj         = GetChild("Center/SendBtn");
        sendLab         = GetChild("Center/SendBtn/Label").GetComponent<UILabel>();
        sendItemObj     = GetChild("Center/SendItemBtn");
        sendItemSp      = GetChild("Center/SendItemBtn/Icon").GetComponent<UISprite>();
        sendItemLab     = GetChild("Center/SendItemBtn/Label").GetComponent<UILabel>();

        GameObject go = GetChild("Center/Mask");
        UIEventListener.Get(go).onClick = OnClickBack;

        go = GetChild("Center/SendBtn");
        UIEventListener.Get(go).onClick = OnClickSend;

        go = GetChild("Center/SendItemBtn");
        UIEventListener.Get(go).onClick = OnClickSendItem;
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be a ChatExtType; ChatExtItem opens this view with Notice or
        // AllianceInvite.
        extType = (ChatExtType)data[0];
        SetData();
    }

    protected override void Dormancy()
    {
        msgInput.value = string.Empty;
    }

    private void SetData()
    {
        if(extType == ChatExtType.Notice)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage("ChatExtMsgNotice");
        }
        else if(extType == ChatExtType.AllianceInvite)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage("2032601");
        }
        SetButton();
    }

    private void SetButton()
    {
        ChatExtendConfig config = DatabaseManager.ChatDatabase.GetChatExtendConfig(extType);
        if (config != null)
        {
            // Notice maps to item 1032701 and AllianceInvite to 1032601; any other type keeps the
            // previous itemId.
            switch (extType)
            {
                case ChatExtType.Notice:
                    itemId = 1032701;
                    break;
                case ChatExtType.AllianceInvite:
                    itemId = 1032601;
                    break;
            }
            if (DatabaseManager.ItemDatabase.HasItem(itemId))
            {
                ItemConfig item = DatabaseManager.ItemDatabase.GetItemCfg(itemId);
                // If the owned item has no config, neither button is toggled, so both keep their
                // earlier visibility.
                if (item != null)
                {
                    ArtsConfig arts = ConfigManager.Instance.GetConfig<ArtsConfig>(item.icon);
                    if (arts != null)
                    {
                        sendItemSp.spriteName = arts.pathWithName;
                    }
                    // One item is spent per send, so the count label is fixed at "1".
                    sendItemLab.text = "1";
                    sendObj.SetActive(false);
                    sendItemObj.SetActive(true);
                }
            }
            else
            {
                sendLab.text = config.expend.ToString();
                sendObj.SetActive(true);
                sendItemObj.SetActive(false);
            }
        }
    }

    //背景点击
    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.HideView("ChatExtMsgView");
    }

    //消耗发送
    private void OnClickSend(GameObject obj)
    {
        string value = msgInput.value;
        if(string.IsNullOrEmpty(value))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage(extType == ChatExtType.Notice ? "ChatExtMsgNoticeNotChar" : "ChatExtMsgInviteNotChar"));
            return;
        }
        ChatExtendConfig conf = DatabaseManager.ChatDatabase.GetChatExtendConfig(extType);
        // Sends only when the config exists and CheckUpDiamond accepts its expend cost.
        if(conf != null && MathUtil.CheckUpDiamond(conf.expend))
        {
            DatabaseManager.ChatDatabase.SendChat(value, extType);
        }
    }

    //道具发送
    private void OnClickSendItem(GameObject obj)
    {
        string value = msgInput.value;
        if (string.IsNullOrEmpty(value))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage(extType == ChatExtType.Notice ? "ChatExtMsgNoticeNotChar" : "ChatExtMsgInviteNotChar"));
            return;
        }
        ItemDatabase item = DatabaseManager.ItemDatabase;
        // Sends only if the item is still owned when clicked.
        if (item.HasItem(itemId))
        {
            DatabaseManager.ChatDatabase.SendChat(value, extType);
        }
    }
}
