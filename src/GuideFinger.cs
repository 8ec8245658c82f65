/*
 * Points a finger on the guide UI layer at a target transform. The constructor takes the view from
 * the pool hidden and caches its Finger child, that child's tween and the ClickEffect child that
 * parents the particle effect. Show aims the finger, starts its tween and places it. SetPosition
 * and SetOtherGuidePosition map the target into UI space, and the second skips the work while the
 * target has not moved. Close hides the view and frees the effect, while Dispose destroys the
 * view.
 */
using UnityEngine;

public class GuideFinger
{
	GameObject mGameObject;
	Transform mTransform;

	Transform finger;
	Transform fingerEft;

	ParticleEntity xinshouyindao;
	TweenPosition fingerTween;

	Transform fingerTarget;
	bool fingerTarget3D;

	public bool isShow = false;

    private UnityEngine.Vector3 lastposition;
	public GuideFinger ()
	{
		mGameObject = PoolManager.Instance.GetAtPool ("View", "GuideFinger");
		mGameObject.SetActive (false);
		mTransform = mGameObject.transform;

        finger = mTransform.Find("Finger");
        fingerEft = mTransform.Find("ClickEffect");
		fingerTween = finger.GetComponent<TweenPosition>();

        UIManager.Instance.AddChild(mTransform, UILayer.Guide);
	}

	public void Show (Transform target, bool is3D, DirectionType type, float time = 0.4f, float distance = 20)
	{
        // Repeated calls for the same target while shown do nothing, so the tween is not restarted
        // each time.
        if (target != fingerTarget || !isShow)
        {
            if (xinshouyindao == null)
            {
                xinshouyindao = ParticleManager.instance.Add("Prefabs/Effect", "Effect_UI_xinshouyindao_01", -1f, fingerEft, false, true);
            }
            fingerTarget = target;
            fingerTarget3D = is3D;
            Vector3 directionVec = Vector3.zero;
            float angle = 0;
            GuideManager.GetDirectionAngle(type, ref directionVec, ref angle);
            fingerTween.duration = time;
            fingerTween.from = Vector2.zero;
            // The finger slides away from its rest spot by distance units against the direction
            // vector, and below it is turned by angle around z.
            fingerTween.to = -directionVec * distance;
            fingerTween.ResetToBeginning();
            fingerTween.PlayForward();
            Quaternion temp = finger.rotation;
            temp.eulerAngles = new Vector3(temp.eulerAngles.x, temp.eulerAngles.y, angle);
            finger.rotation = temp;
            SetPosition();
            mGameObject.SetActive(true);
            isShow = true;
		}
	}

    /// <summary>
    /// Swaps the target without rerunning Show's tween or rotation, and moves the finger only if
    /// the new target sits somewhere new.
    /// </summary>
    public void UpdatePostion(Transform target)
    {
        fingerTarget = target;
        SetOtherGuidePosition();
    }
	public void Close ()
	{
        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
        }
		if (xinshouyindao != null) {
			ParticleManager.instance.Remove (xinshouyindao);
			xinshouyindao = null;
		}

        fingerTarget = null;
        fingerTarget3D = false;
        isShow = false;
	}

    /// <summary>
    /// Shows the view and recreates the effect but sets no target, so after Close the finger stays
    /// where it was.
    /// </summary>
    public void Open()
    {
        if (mGameObject != null)
        {
            mGameObject.SetActive(true);

            if (xinshouyindao == null)
            {
                xinshouyindao = ParticleManager.instance.Add("Prefabs/Effect", "Effect_UI_xinshouyindao_01", -1f, fingerEft, false, true);
            }
            isShow = true;
        }
    }

	public void SetPosition ()
	{
		if (mTransform != null && fingerTarget != null) {
			Vector3 v = fingerTarget.position;
			UIWidget widget = fingerTarget.GetComponent<UIWidget> ();
			// A top-left pivot puts the position at the widget's corner, so the code shifts it to
			// the centre in parent space: a 100 × 40 widget at (10, -5) gives (60, -25).
			if (widget != null && widget.pivot == UIWidget.Pivot.TopLeft) {
				v = fingerTarget.localPosition;
				v.x += widget.width * 0.5f;
				v.y -= widget.height * 0.5f;
				v = fingerTarget.parent.TransformPoint (v);
			}
			// 3D targets are in scene world space and must be converted to UI space.
			if (fingerTarget3D) {
				v = GameUtils.World2UIPosition (v);
			}
			v.z = 0;
			mTransform.position = v;
		}
	}

    public void SetOtherGuidePosition()
    {
        if (mTransform != null && fingerTarget != null)
        {
            Vector3 v = fingerTarget.position;
            // lastposition holds the raw target position, taken before the pivot and 3D
            // adjustments.
            if (lastposition != v)
            {
                lastposition = v;
            }
            else
            {
                return;
            }
            UIWidget widget = fingerTarget.GetComponent<UIWidget>();
            if (widget != null && widget.pivot == UIWidget.Pivot.TopLeft)
            {
                v = fingerTarget.localPosition;
                v.x += widget.width * 0.5f;
                v.y -= widget.height * 0.5f;
                v = fingerTarget.parent.TransformPoint(v);
            }
            if (fingerTarget3D)
            {
                v = GameUtils.World2UIPosition(v);
            }
            v.z = 0;
            mTransform.position = v;
        }
    }
	public void Dispose ()
	{
		if (xinshouyindao != null) {
			ParticleManager.instance.Remove (xinshouyindao);
			xinshouyindao = null;
		}

		if (mTransform != null) {
			UIManager.Instance.RemoveChild (mTransform);
			UnityEngine.Object.DestroyImmediate (mGameObject);
			finger = null;
			mGameObject = null;
			mTransform = null;
            fingerTween = null;
		}
        fingerTarget = null;
	}
}
