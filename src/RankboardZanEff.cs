/*
 * Plays a two-leg flight of a child sprite: it grows while moving from the start to a midpoint,
 * then, after a short delay, shrinks while moving on to the target, and finally returns the whole
 * object to the pool under "RankboardZanEff". Awake caches the sprite and reads a default target
 * from the toPos child.
 */
using UnityEngine;

public class RankboardZanEff:MonoBehaviour
{
    private GameObject sp;

    public Vector3 toPos;

    private void Awake()
    {
        sp = transform.Find("Panel/Sprite").gameObject;
        toPos = transform.Find("Panel/toPos").localPosition;
    }

    public void play(Vector3 from, Vector3 mid, Vector3 to, float duration1)
    {
        float distance = Vector3.Distance(mid, to);
        // The second leg keeps the speed of the from–mid distance over duration1: 100 units with
        // duration1 0.5 gives 200 per second, so a 300-unit mid–to leg lasts 1.5 s.
        float durantion2 = distance/(Vector3.Distance(from, mid)/duration1);
        foreach (UITweener old in sp.GetComponents<UITweener>())
        {
            Destroy(old);
        }
        // Each play adds new tween components to the sprite; the previous play's are destroyed above.
        TweenPosition tween = sp.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = mid;
        tween.onFinished.Clear();
        EventDelegate.Callback callback1 = () => {
            TweenPosition tween2 = sp.AddComponent<TweenPosition>();
            tween2.from = mid;
            tween2.to = to;
            tween2.delay = 0.3f;
            tween2.onFinished.Clear();
            EventDelegate.Callback callback2 = () =>
            {
                PoolManager.Instance.AddToPool("RankboardZanEff", this.gameObject);
            };
            EventDelegate.Add(tween2.onFinished, callback2);
            tween2.duration = durantion2;
            tween2.animationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
            tween2.PlayForward();

            TweenScale scale = sp.AddComponent<TweenScale>();
            scale.from = new Vector3(1, 1);
            scale.to = new Vector3(0.3f, 0.3f);
            scale.duration = durantion2;
            scale.PlayForward();
        };
        EventDelegate.Add(tween.onFinished, callback1);
        tween.duration = 0.5f;
        tween.PlayForward();
        TweenScale scale1 = sp.AddComponent<TweenScale>();
        scale1.from = new Vector3(0.3f, 0.3f);
        scale1.to = new Vector3(1, 1);
        scale1.duration = 0.5f;
        scale1.PlayForward();
    }

    private void Update()
    {

    }
}
