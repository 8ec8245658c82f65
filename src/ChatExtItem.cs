/*
 * Wraps one pooled button of the chat extension toolbar. SetData takes a "ChatExtItem" object from
 * the pool, fills name and icon from the extension config and binds the click; Update shows the
 * remaining cooldown; Clear returns the object to the pool. A click closes the panel, then sends
 * the extension directly, opens ChatExtMsgView for text input, or rejects it while on cooldown.
 */
using UnityEngine;
using Dragon;

/// <summary>
/// 工具条一个工具、
/// </summary>
public class ChatExtItem
{
    private GameObject mGameObject;
    private UISprite iconSp;
    private GameObject timeObj;
    private UILabel timeLab;
    private UILabel nameLab;

    private ChatExtType type;   //类型

    public void SetData(ChatExtType type, Transform parent)
    {
        this.type = type;

        mGameObject = PoolManager.Instance.GetAtPool("View", "ChatExtItem", parent);
        Transform tf = mGameObject.transform;
        iconSp = tf.Find("Icon").GetComponent<UISprite>();
        timeObj = tf.Find("Time").gameObject;
        timeLab = tf.Find("Time/Label").GetComponent<UILabel>();
        nameLab = tf.Find("Name").GetComponent<UILabel>();

        // Assigned rather than added, so a re-bound pooled object keeps one click handler.
        UIEventListener.Get(mGameObject).onClick = OnClickItem;

        ChatExtendConfig cfg = DatabaseManager.ChatDatabase.GetChatExtendConfig(type);
        if (cfg != null)
        {
            nameLab.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
            iconSp.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon).pathWithName;
        }
    }

    //时间刷新
    public void Update()
    {
        // Remaining seconds are the stored end time minus server time: end 1000 and now 940 shows
        // 60 seconds; 0 or less hides the timer.
        int seconds = DatabaseManager.ChatDatabase.GetExtTime(type) - DatabaseManager.SysTime;
        if (seconds > 0)
        {
            timeLab.text = TimerUtil.SecondsToFormatTime(seconds);
            timeObj.SetActive(true);
        }
        else
        {
            timeObj.SetActive(false);
        }
    }

    public void Clear()
    {
        iconSp = null;

        timeObj = null;
        timeLab = null;
        nameLab = null;

        if(mGameObject != null)
        {
            UIEventListener.Get(mGameObject).onClick = null;
            PoolManager.Instance.AddToPool("ChatExtItem", mGameObject);
            mGameObject = null;
        }
    }

    private void OnClickItem(GameObject obj)
    {
        Message.instance.Send(2305);    //关闭扩展面板

        ChatDatabase chat = DatabaseManager.ChatDatabase;
        int now = DatabaseManager.SysTime;
        // Any type still on cooldown is rejected before routing; RollCall must also wait for
        // generalendTime to pass.
        if(chat.GetExtTime(type) > now)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("220004"));
            return;
        }
        if (type == ChatExtType.Power || type == ChatExtType.Activity || type == ChatExtType.Alliance || type == ChatExtType.ArmyHelp)
        {
            chat.SendChat(string.Empty, type);
        }
        else if (type == ChatExtType.Notice || type == ChatExtType.AllianceInvite)
        {
            UIManager.Instance.ShowView("ChatExtMsgView", type);
        }
        else if (type == ChatExtType.RollCall)
        {
            if(chat.generalendTime > now)
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChatRollCalling"));
                return;
            }
            DatabaseManager.ChatDatabase.SendChat(string.Empty, type);
        }
    }
}
