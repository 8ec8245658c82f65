/*
 * Scrolls chat notices from right to left across the top of the screen. Each notice starts at x
 * 320 and moves left on a repeating 0.03 second timer until it has passed x -320 entirely. When a
 * pass ends and no new notice is queued, the last text replays until it has run three times, and
 * then the view hides itself. Dormancy stops the timer and resets the text and the count.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Guide, IsFull = false)]
public class ChatNoticeView : View
{
    private Transform msgTf;
    private UILabel msgLab;
    private int timeId = -1;

    private int moveNum;
    private int targetPos;
    private Vector2 nowPos;

    protected override void Start()
    {
        msgTf = GetChild("Top/Msg").transform;
        msgLab = msgTf.GetComponent<UILabel>();
    }

    protected override void Enable(params object[] data)
    {
        SetData();

        if (timeId == -1)
        {
            timeId = TimerManager.instance.Add(TimerCallBack, 0.03f, int.MaxValue, false);
        }
    }

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;

        msgLab.text = string.Empty;
        moveNum = 0;
    }

    private void SetData()
    {
        if (DatabaseManager.ChatDatabase.HasNotice())
        {
            msgLab.text = DatabaseManager.ChatDatabase.GetNotice();

            nowPos.x = 320f;
            nowPos.y = -140f;
            // The end point is the left edge minus the text width, so text 200 wide stops at -520.
            targetPos = -320 - (int)msgLab.printedSize.x;

            moveNum = 1;
        }
        else
        {
            if (moveNum < 3)
            {
                nowPos.x = 320f;

                ++moveNum;
            }
            else
            {
                UIManager.Instance.HideView("ChatNoticeView");
            }
        }
    }

    private void TimerCallBack(int value)
    {
        nowPos.x -= value * 3;
        msgTf.localPosition = nowPos;

        if (nowPos.x <= targetPos)
        {
            SetData();
        }
    }

}
