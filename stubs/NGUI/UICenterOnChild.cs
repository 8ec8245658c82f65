// Stand-in for NGUI's UICenterOnChild (NGUI, not in the repository): CenterOn moves the scroll view
// above it so that the given child sits at the centre of the panel's clip window (at once; no spring).
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    private GameObject mCenteredObject;

    public GameObject centeredObject
    {
        get { return mCenteredObject; }
    }

    public void CenterOn(Transform target)
    {
        UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (target == null || scrollView == null || scrollView.panel == null)
        {
            return;
        }
        Transform view = scrollView.transform;
        Vector3 q = Vector3.zero;
        for (Transform t = target; t != null && t != view; t = t.parent)
        {
            Vector3 s = t.localScale;
            q = new Vector3(t.localPosition.x + s.x * q.x, t.localPosition.y + s.y * q.y, 0f);
        }
        Vector4 clip = scrollView.panel.finalClipRegion;
        Vector3 offset = new Vector3(clip.x - q.x, clip.y - q.y, 0f);
        if (!scrollView.canMoveHorizontally)
        {
            offset.x = 0f;
        }
        if (!scrollView.canMoveVertically)
        {
            offset.y = 0f;
        }
        mCenteredObject = target.gameObject;
        scrollView.MoveRelative(offset);
    }
}
