// Stand-in for NGUI's UIDragScrollView (NGUI, not in the repository): a finger's press and drag on its
// object (UICamera's OnPress/OnDrag) move the scroll view it names, or the one above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    private UIScrollView Target
    {
        get { return scrollView != null ? scrollView : NGUITools.FindInParents<UIScrollView>(gameObject); }
    }

    private void OnPress(bool pressed)
    {
        UIScrollView target = Target;
        if (target != null && enabled)
        {
            target.Press(pressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        UIScrollView target = Target;
        if (target != null && enabled)
        {
            target.Drag();
        }
    }
}
