using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timers run from the frame loop (GameMain.Update calls Update). Add returns a code for Remove.
/// A timer fires every delay seconds of real time, maxCount times, and passes the number of the
/// tick (1, 2, ...) to its callback. With immediately set, the first tick runs at once, inside Add,
/// and the next after the first delay.
/// </summary>
public class TimerManager
{
    public delegate void TimerCallBack(int value);

    public static readonly TimerManager instance = new TimerManager();

    private List<TimerEntity> timers;
    private Dictionary<int, int> tickCount;

    public TimerManager()
    {
        timers = new List<TimerEntity>();
        tickCount = new Dictionary<int, int>();
    }

    public int Add(TimerCallBack callBack, float delay, int maxCount = 1, bool immediately = false)
    {
        TimerEntity entity = new TimerEntity(delay, callBack, maxCount);
        timers.Add(entity);
        tickCount[entity.code] = 0;
        if (immediately)
        {
            // The first tick runs now, inside Add (ItemAccView reads what it sets right after).
            tickCount[entity.code] = 1;
            entity.isRemove = maxCount <= 1;
            callBack(1);
        }
        return entity.code;
    }

    public void Remove(int code)
    {
        for (int i = 0; i < timers.Count; i++)
        {
            if (timers[i].code == code)
            {
                timers[i].isRemove = true;
            }
        }
    }

    public void Clear()
    {
        for (int i = 0; i < timers.Count; i++)
        {
            timers[i].isRemove = true;
        }
    }

    public void Update()
    {
        float now = Time.realtimeSinceStartup;
        // Timers added by a callback wait for the next frame.
        int count = timers.Count;
        for (int i = 0; i < count; i++)
        {
            TimerEntity entity = timers[i];
            if (entity.isRemove || now - entity.oldTime < entity.delay)
            {
                continue;
            }
            entity.oldTime += entity.delay;
            // A frame that comes late does not fire the missed ticks one after another.
            if (now - entity.oldTime >= entity.delay)
            {
                entity.oldTime = now;
            }
            int tick = tickCount[entity.code] + 1;
            tickCount[entity.code] = tick;
            if (tick >= entity.maxCount)
            {
                entity.isRemove = true;
            }
            try
            {
                entity.callBack(tick);
            }
            catch (System.Exception e)
            {
                Debuger.LogError("timer " + entity.code + ": " + e);
            }
        }
        for (int i = timers.Count - 1; i >= 0; i--)
        {
            if (timers[i].isRemove)
            {
                tickCount.Remove(timers[i].code);
                timers.RemoveAt(i);
            }
        }
    }
}
