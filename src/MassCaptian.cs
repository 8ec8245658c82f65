/*
 * Fills the captain header of the gather screen from a MassData and keeps its countdown running.
 * SetData writes the name, member count, target coordinates, army and siege counts, and starts a
 * repeating timer once. TimerCallBack then subtracts the server time elapsed since the last tick
 * from the remaining duration and redraws the label and slider. The owner must remove the timer
 * through timeId and reset it to 0, as MassView.Dormancy does, so that the next SetData registers
 * a new one.
 */
using UnityEngine;

public class MassCaptian
{
    private MassData data;
    private GameObject gameObject;
    private Transform transform;
    private UILabel mLabName;
    private UILabel mLabMemNum;
    private UILabel mLabCoord;
    private UILabel mLabMassTime;
    private UISlider mSlider;
    private UILabel mLabArmyInfo;
    private UILabel Castal;
    private int duration;
    public int timeId;
    private int startTime;

    public MassCaptian(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mLabName = transform.Find("Label_CaptainName").GetComponent<UILabel>();
        mLabMemNum = transform.Find("Label_CaptainName/Label_MemNum").GetComponent<UILabel>();
        mLabCoord = transform.Find("CaptainCoord/Lab_Coord").GetComponent<UILabel>();
        mLabMassTime = transform.Find("Spr_ProgressBg/Label_Time").GetComponent<UILabel>();
        mSlider = transform.Find("Spr_ProgressBg").GetComponent<UISlider>();
        mLabArmyInfo = transform.Find("ArmyInfo/Lab_armyNum").GetComponent<UILabel>();
        Castal = transform.Find("CaptainCoord/Castal").GetComponent<UILabel>();
        Castal.text=LanguageManager.Instance.GetLanguage("MassTarget");
    }
    // SetData 入口
    // 队长所在界面的初始化
    public void SetData(MassData data)
    {
        this.data = data;
        string playerName = data.PlayerName;
        // A non-empty guild name is put in parentheses before the player name: guild X and player
        // Y give (X)Y.
        if (data.GcName != string.Empty)
        {
            playerName = string.Format("({0}){1}", data.GcName, playerName);
        }
        mLabName.text = string.Format(LanguageManager.Instance.GetLanguage("Captain"), playerName); // 名字
        mLabMemNum.text = string.Format(LanguageManager.Instance.GetLanguage("MemberTitle"), data.MemberNum);
        mLabCoord.text = data.castlePosX + "," + data.castlePosY;       // 坐标
        // 滑动条
        mLabMassTime.text = string.Format(LanguageManager.Instance.GetLanguage("AsisstanceDurationTitle"), TimerUtil.SecondsToFormatTime(data.CurrentDuration));
        // The slider shows the elapsed share. TotalDuration 600 with 150 left gives (600-150)/600
        // = 0.75.
        mSlider.value = ((float)(data.TotalDuration - data.CurrentDuration) / (float)data.TotalDuration);
        duration = data.CurrentDuration;
        // startTime anchors the elapsed-time subtraction on the next tick.
        startTime = DatabaseManager.SysTime;
        // timeId stays non-zero while a timer exists, so repeated SetData calls only refresh the
        // data and do not stack timers.
        if (timeId == 0)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, true);
        }
        //战斗单位数量
        mLabArmyInfo.text = string.Format(LanguageManager.Instance.GetLanguage("ArmyCountTip"), data.ArmyCurrent, data.ArmyLimit);
        mLabArmyInfo.text += "    " + LanguageManager.Instance.GetLanguage("SiegeNum") + data.SiegeNum + "/" + data.MaxMachine;
    }

    private void TimerCallBack(int value)
    {
        // Subtracting the elapsed server seconds, rather than 1, keeps the count right after
        // missed ticks. Duration 120, startTime 1000 and SysTime 1003 give 117.
        duration -= (DatabaseManager.SysTime - startTime);
        mLabMassTime.text = string.Format(LanguageManager.Instance.GetLanguage("AsisstanceDurationTitle"), TimerUtil.SecondsToFormatTime(duration));
        mSlider.value = ((float)(data.TotalDuration - duration) / (float)data.TotalDuration);
        startTime = DatabaseManager.SysTime;

        //重连后或倒计时至0
        if (duration <= 0)
        {
            // Once duration reaches zero or below, for example after SysTime jumps on reconnect,
            // the main UI view is shown.
            UIManager.Instance.ShowView("MainUIView");
        }
    }
}
