/*
 * Counts down the seconds to local midnight and writes them into the child label once a second
 * while enabled. Example: enabled at 22:00:00, it starts from 7200, and the first tick shows 7199.
 */
using UnityEngine;
using System;

public class UIRefreshFriCountDown:MonoBehaviour {
    private UILabel mLabShowCountDown;
    private int remainderTime;
    private DateTime mTime;
    public UIRefreshFriCountDown() { }
    void Awake() {
        mLabShowCountDown = this.transform.GetComponentInChildren<UILabel>();
    }
    void OnEnable() {
        mTime = DateTime.Now;
        remainderTime = 86400 - (mTime.Hour*3600 + mTime.Minute*60 + mTime.Second);
        InvokeRepeating("CountDown", 0, 1f);
    }
    private void CountDown() {
        remainderTime--;
        mLabShowCountDown.text = string.Format("好友推荐将在{0}后刷新", TimerUtil.SecondsToFormatTime(remainderTime));
    }
    public void OnDisable() {
        this.CancelInvoke("CountDown");
    }

}
