/*
 * Attaches position, scale and alpha tweens plus a UIPanel to a GameObject and keeps references to
 * them. The position and scale tweens start and end at the object's current pose with a shared
 * duration, so they hold it still until a caller changes their targets. StopTween halts all three.
 */
using UnityEngine;

public struct TweenReference
{
    private Transform trans;
    public Transform Trans { get{return trans;} }

    private TweenPosition tweenPos;
    public TweenPosition TweenPos { get{return tweenPos;} }

    private TweenScale tweenScale;
    public TweenScale TweenScale { get{return tweenScale;} }

    private TweenAlpha tweenAlpha;
    public TweenAlpha TweenAlpha { get{return tweenAlpha;} }

    private UIPanel panel;
    public UIPanel Panel {  get { return panel; } }

    public TweenReference(GameObject go ,float duration)
    {
        Vector3 originPos = go.transform.localPosition;
        Vector3 originScale = go.transform.localScale;
        this.trans = go.transform;
        this.tweenPos = go.AddComponent<TweenPosition>();
        this.tweenScale = go.AddComponent<TweenScale>();
        this.tweenAlpha = go.AddComponent<TweenAlpha>();
        // Each construction adds a new set of components, so building two references for one
        // object leaves both sets on it.
        this.panel = go.AddComponent<UIPanel>();
        tweenPos.@from = originPos;
        tweenScale.@from = originScale;
        tweenPos.to = originPos;
        tweenScale.to = originScale;
        tweenPos.duration = duration;
        tweenScale.duration = duration;
        tweenAlpha.duration = duration;
        go.transform.localPosition = originPos;
        go.transform.localScale = originScale;
    }

    public void StopTween()
    {
        tweenPos.enabled = false;
        tweenScale.enabled = false;
        tweenAlpha.enabled = false;
    }
}
