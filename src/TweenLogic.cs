using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open animations of views. A tween (AddTween) pops one object in: it grows from a little
/// smaller to its size while it fades in. An anim (AddAnim) plays the NGUI tweens already on an
/// object and its children forward. Both return a code; a play calls its callback with the play
/// time when it has finished. PlayTween returns the code of the timer that ends it.
/// </summary>
public class TweenLogic
{
    public delegate void TweenCallback(float time);

    public static readonly TweenLogic Instance = new TweenLogic();

    private const float TweenTime = 0.25f;
    private const float StartScale = 0.8f;

    private int nextCode = 1;
    private Dictionary<int, TweenReference> tweenDic = new Dictionary<int, TweenReference>();
    private Dictionary<int, GameObject> animDic = new Dictionary<int, GameObject>();
    private Dictionary<int, int> animTimerDic = new Dictionary<int, int>();

    public int AddTween(Transform trans, TweenCallback callback = null)
    {
        int code = nextCode++;
        tweenDic[code] = new TweenReference(trans.gameObject, TweenTime);
        return code;
    }

    public int PlayTween(int code, TweenCallback callback = null)
    {
        TweenReference tween;
        if (tweenDic.TryGetValue(code, out tween) && tween.Trans != null)
        {
            Vector3 scale = tween.TweenScale.to;
            tween.TweenScale.from = scale * StartScale;
            tween.TweenScale.ResetToBeginning();
            tween.TweenScale.PlayForward();
            tween.TweenAlpha.from = 0f;
            tween.TweenAlpha.to = 1f;
            tween.TweenAlpha.ResetToBeginning();
            tween.TweenAlpha.PlayForward();
        }
        return TimerManager.instance.Add(delegate(int value)
        {
            if (callback != null)
            {
                callback(TweenTime);
            }
        }, TweenTime, 1);
    }

    public void PlayTweens(List<int> codes, TweenCallback callback, bool isForward)
    {
        for (int i = 0; i < codes.Count; i++)
        {
            // Only the last of the group reports the end.
            PlayTween(codes[i], i == codes.Count - 1 ? callback : null);
        }
        if (codes.Count == 0 && callback != null)
        {
            callback(0f);
        }
    }

    public int AddAnim(GameObject go)
    {
        int code = nextCode++;
        animDic[code] = go;
        return code;
    }

    public void PlayAnimForward(int code, TweenCallback callback = null, string viewName = "")
    {
        GameObject go;
        float time = 0f;
        if (animDic.TryGetValue(code, out go) && go != null)
        {
            UITweener[] tweeners = go.GetComponentsInChildren<UITweener>();
            for (int i = 0; i < tweeners.Length; i++)
            {
                tweeners[i].ResetToBeginning();
                tweeners[i].PlayForward();
                time = Mathf.Max(time, tweeners[i].delay + tweeners[i].duration);
            }
        }
        RemoveAnimCallback(code);
        float endTime = time;
        animTimerDic[code] = TimerManager.instance.Add(delegate(int value)
        {
            animTimerDic.Remove(code);
            if (callback != null)
            {
                callback(endTime);
            }
        }, time, 1, time <= 0f);
    }

    /// <summary>
    /// Drops the pending end callback of an anim (the view closed before it ended).
    /// </summary>
    public void RemoveAnimCallback(int code)
    {
        int timerId;
        if (animTimerDic.TryGetValue(code, out timerId))
        {
            TimerManager.instance.Remove(timerId);
            animTimerDic.Remove(code);
        }
    }

    public void Clear()
    {
        foreach (int timerId in animTimerDic.Values)
        {
            TimerManager.instance.Remove(timerId);
        }
        animTimerDic.Clear();
        animDic.Clear();
        tweenDic.Clear();
    }
}
