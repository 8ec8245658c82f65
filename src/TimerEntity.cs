/*
 * Holds the data for one timer callback: its delay, a call count limit, the time it was last
 * measured from, and a removal flag. Both the class and its constructor are marked NoToLua.
 */
using UnityEngine;
using LuaInterface;

[NoToLua]
public class TimerEntity
{
    /// <summary>
    /// Every constructed timer takes the next value of this shared counter, which starts at 1, so
    /// codes are distinct and increase in creation order.
    /// </summary>
    private static int TimeCode = 1;

    public int code;
    public float delay;
    public float oldTime;
    public int maxCount;
    public TimerManager.TimerCallBack callBack;
    public bool isRemove;

    [NoToLua]
    public TimerEntity(float delay, TimerManager.TimerCallBack callBack, int maxCount)
    {
        this.delay = delay;
        this.callBack = callBack;
        this.maxCount = maxCount;
        // The reference time is the real time at which the timer was constructed.
        this.oldTime = UnityEngine.Time.realtimeSinceStartup;
        this.code = TimeCode++;
    }
}
