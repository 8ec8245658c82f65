using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pointer of the lucky wheel. PlayRotate spins it a few turns onto the slot of the prize (the
/// wheel has eight slots; a prize's slot is its place among the RoundleConfig ids) and then shows
/// the prize mark. Pointers can be chained: one started with a previous pointer stops after it.
/// The head of a chain started with isLast sends 8035 (show the prizes) once the whole chain has
/// stopped. ToTarget stops at once on the prize.
/// </summary>
public class PointerController : MonoBehaviour
{
    private const int SlotCount = 8;
    private const float SpinTime = 3f;
    private const float ChainDelay = 0.5f;

    public bool isStart = false;

    private float startAngle;
    private float targetAngle;
    private float startTime;
    private float duration;
    private Transform targetShow;
    private UILabel label;
    private TweenAlpha tween;
    private PointerController previous;
    private PointerController follower;
    private bool isLast;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the pointer to angle (degrees) without spinning.
    /// </summary>
    public void ResetTrans(float angle)
    {
        isStart = false;
        transform.localRotation = Quaternion.Euler(0f, 0f, angle);
    }

    public void PlayRotate(Transform targetShow, int roundleId, UILabel label, TweenAlpha tween, PointerController previous = null, bool isLast = false)
    {
        this.targetShow = targetShow;
        this.label = label;
        this.tween = tween;
        this.previous = previous;
        this.isLast = isLast;
        follower = null;
        int chainIndex = 0;
        if (previous != null)
        {
            previous.follower = this;
            for (PointerController p = previous; p != null; p = p.previous)
            {
                chainIndex++;
            }
        }
        startAngle = transform.localEulerAngles.z;
        // Three whole turns, then on to the prize's slot (slots go clockwise).
        targetAngle = -GetSlot(roundleId) * (360f / SlotCount) - 360f * 3;
        startTime = Time.realtimeSinceStartup;
        duration = SpinTime + chainIndex * ChainDelay;
        isStart = true;
        if (targetShow != null)
        {
            targetShow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Stops on the prize now.
    /// </summary>
    public void ToTarget()
    {
        if (!isStart)
        {
            return;
        }
        Finish();
    }

    void Update()
    {
        if (!isStart)
        {
            return;
        }
        float t = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / duration);
        // Slows down towards the end.
        float eased = 1f - (1f - t) * (1f - t);
        transform.localRotation = Quaternion.Euler(0f, 0f, Mathf.Lerp(startAngle, targetAngle, eased));
        if (t >= 1f)
        {
            Finish();
        }
    }

    private void Finish()
    {
        isStart = false;
        transform.localRotation = Quaternion.Euler(0f, 0f, targetAngle);
        if (targetShow != null)
        {
            targetShow.gameObject.SetActive(true);
        }
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        PointerController head = this;
        while (head.previous != null)
        {
            head = head.previous;
        }
        if (!head.isLast)
        {
            return;
        }
        for (PointerController p = head; p != null; p = p.follower)
        {
            if (p.isStart)
            {
                return;
            }
        }
        Message.instance.Send(8035);
    }

    private static int GetSlot(int roundleId)
    {
        List<int> ids = new List<int>(ConfigManager.Instance.GetConfigs<RoundleConfig>().Keys);
        ids.Sort();
        int index = ids.IndexOf(roundleId);
        return index < 0 ? 0 : index % SlotCount;
    }
}
