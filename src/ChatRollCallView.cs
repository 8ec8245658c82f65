/*
 * Drives a roll-call panel with a sign-in progress bar, a countdown and a sign button. Show fills
 * the bar from the ChatDatabase counts and starts a one-second timer that updates the remaining
 * time. Close stops that timer and hides the panel. Once time runs out, the timer posts
 * MSG_CHAT_SWITCH_ROLL_CALL with false on every tick until Close removes it.
 */
using UnityEngine;

public class ChatRollCallView
{
    private GameObject mGameObject;
    private UILabel timeLab;
    private UISprite progressSp;
    private UILabel progressLab;
    private UISprite btnSp;

    private int timeId = -1;

    public ChatRollCallView(GameObject mGameObject)
    {
        this.mGameObject = mGameObject;

        Transform tf = mGameObject.transform;
        UISprite iconSp = tf.Find("Icon").GetComponent<UISprite>();

        timeLab = tf.Find("Time").GetComponent<UILabel>();

        progressSp = tf.Find("Progress/Bar").GetComponent<UISprite>();
        progressLab = tf.Find("Progress/Label").GetComponent<UILabel>();

        tf = tf.Find("Progress/MyBtn");
        btnSp = tf.GetComponent<UISprite>();
        UIEventListener.Get(tf.gameObject).onClick = OnClickSign;

        UILabel lab = tf.Find("Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("ChatRollCallSign");
    }

    public void Show()
    {
        ChatDatabase data = DatabaseManager.ChatDatabase;

        // Bar width is the signed share of members scaled to 340, so 12 signed of 40 gives 102.
        progressSp.width = (int)((float)data.signancemembers / (float)data.alliancemembers * 340f);
        progressLab.text = string.Format(LanguageManager.Instance.GetLanguage("MarketBusinessManNum"), data.signancemembers, data.alliancemembers);
        btnSp.spriteName = data.hassign ? "Btn_Shortgray" : "Btn_Shortgreen";

        // timeId stops a second timer from starting when Show runs again while the panel is open.
        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, true);
        }

        mGameObject.SetActive(true);
    }

    public void Close()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;

        mGameObject.SetActive(false);
    }

    private void TimerCallBack(int value)
    {
        int time = DatabaseManager.ChatDatabase.generalendTime - DatabaseManager.SysTime;
        if (time > 0)
        {
            timeLab.text = string.Format(LanguageManager.Instance.GetLanguage("ChatRollCallTime"), TimerUtil.SecondsToFormatTime(time));
        }
        else
        {
            Message.instance.Send(MessageID.MSG_CHAT_SWITCH_ROLL_CALL, false);
        }
    }

    private void OnClickSign(GameObject obj)
    {
        // A player who has already signed gets an alert instead of another request.
        if (DatabaseManager.ChatDatabase.hassign)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ChatRollCallHasSign"), 260);
        }
        else
        {
            
            Client.Instance.ClientSender.SignReq();
        }
    }

}
