/*
 * Shows the server-migration warning with a countdown to WorldMapDatabase.endTime and sends the
 * migration request on confirm. Enable starts a one-second repeating timer only when none is
 * running. Dormancy removes that timer and clears timeId, so the next Enable starts a fresh
 * countdown. When the countdown runs out, the view hides itself.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop)]
public class ServerChangeView : View
{
    UILabel Lbl_TimeTip;
    /// <summary>
    /// 0 means no timer is running; Enable and Dormancy both test this value.
    /// </summary>
    int timeId;
    int timer;
    /// <summary>
    /// System time at the last tick, so each tick subtracts the real elapsed seconds rather than a
    /// fixed 1.
    /// </summary>
    int startTimer;
    int zoneId;
    int type;

    protected override void Start()
    {
        GetChild("Center/BackGround/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("WARNING") + "!";
        GetChild("Center/BackGround/Btn_Cancel/Lbl_Send").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
        GetChild("Center/BackGround/Btn_Sure/Lbl_Send").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        GetChild("Center/BackGround/Lbl_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ServerTranTip");
        Lbl_TimeTip = GetChild("Center/BackGround/Lbl_TimeTip").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Back")).onClick = OnclickBack;
        UIEventListener.Get(GetChild("Center/BackGround/Btn_Cancel")).onClick = OnclickBack;
        UIEventListener.Get(GetChild("Center/BackGround/Btn_Sure")).onClick = OnclickServerTran;
    }

    protected override void Enable(params object[] data)
    {
        // Refreshed on every Enable, even when the timer is already running.
        zoneId = DatabaseManager.WorldMapDatabase.currentCheckServerId;
        if (timeId == 0)
        {
            timer = DatabaseManager.WorldMapDatabase.endTime - DatabaseManager.SysTime;
            Lbl_TimeTip.text = string.Format(LanguageManager.Instance.GetLanguage("ServerTimeTip"), TimerUtil.SecondsToDayAndTimerFormat(timer));
            startTimer = DatabaseManager.SysTime;
            timeId = TimerManager.instance.Add(TimerCallback, 1, int.MaxValue, true);
        }
    }

    protected override void Dormancy()
    {
        if (timeId != 0)
        {
            TimerManager.instance.Remove(timeId);
            timeId = 0;
        }
        UIManager.Instance.RemoveLinkContentByName(MainUIController.ServerChangeView);
    }

    void TimerCallback(int value)
    {
        // With timer 10 and 3 seconds elapsed, the label shows 7. With 2 left and 3 elapsed, the
        // view hides.
        int changeTime = DatabaseManager.SysTime - startTimer;
        startTimer = DatabaseManager.SysTime;
        if (timer - changeTime > 0)
        {
            timer -= changeTime;
            Lbl_TimeTip.text = string.Format(LanguageManager.Instance.GetLanguage("ServerTimeTip"), TimerUtil.SecondsToDayAndTimerFormat(timer));
        }
        else
        {
            UIManager.Instance.HideView(MainUIController.ServerChangeView);
        }
    }

    void OnclickBack(GameObject go)
    {
        UIManager.Instance.HideView(MainUIController.ServerChangeView);
    }

    //确定换区
    void OnclickServerTran(GameObject go)
    {
        // Sends the migration for the zone captured in Enable; this handler does not hide the
        // view.
        Client.Instance.ClientSender.MigrateMoveCityReq(zoneId, 1, -1, -1);
    }
}
