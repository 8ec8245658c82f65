// Stand-in for NGUI's EventDelegate (NGUI, not in the repository): a callback held in a list, with the
// static Add/Set/Remove/Execute helpers that NGUI widgets use for onChange/onSubmit/onFinished/onClick.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    /// <summary>When true, Execute removes the delegate from its list after calling it once.</summary>
    public bool oneShot;

    /// <summary>
    /// Only a direct callback is held, whereas NGUI's EventDelegate can also name a target and
    /// method, with parameters, that it serializes and resolves later.
    /// </summary>
    private Callback mCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        Set(call);
    }

    public Callback callback
    {
        get { return mCallback; }
    }

    public bool isValid
    {
        get { return mCallback != null; }
    }

    public void Set(Callback call)
    {
        mCallback = call;
    }

    public bool Execute()
    {
        if (mCallback == null)
        {
            return false;
        }
        mCallback();
        return true;
    }

    public void Clear()
    {
        mCallback = null;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return mCallback == null;
        }
        if (obj is Callback)
        {
            return Equals(mCallback, (Callback)obj);
        }
        EventDelegate other = obj as EventDelegate;
        return other != null && Equals(mCallback, other.mCallback);
    }

    public override int GetHashCode()
    {
        return mCallback == null ? 0 : mCallback.GetHashCode();
    }

    public override string ToString()
    {
        return mCallback == null ? "[delegate]" : mCallback.Method.DeclaringType + "/" + mCallback.Method.Name;
    }

    /// <summary>Calls every delegate of the list in order; a list changed by a callback is walked on a copy.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        // NGUI walks the live list by index instead, so there delegates added or removed by a
        // callback change the rest of the pass, while on this snapshot they do not.
        EventDelegate[] copy = list.ToArray();
        for (int i = 0; i < copy.Length; i++)
        {
            EventDelegate del = copy[i];
            if (del == null)
            {
                continue;
            }
            del.Execute();
            if (del.oneShot)
            {
                list.Remove(del);
            }
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].isValid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Replaces the whole list with one callback.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null)
        {
            return;
        }
        list.Clear();
        list.Add(del);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    /// <summary>Adds the callback unless the list already holds it; returns the list entry.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null)
        {
            return null;
        }
        for (int i = 0; i < list.Count; i++)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.Equals(callback))
            {
                return existing;
            }
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        Add(list, ev, ev != null && ev.oneShot);
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Equals(ev))
            {
                return;
            }
        }
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null)
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Equals(ev))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
