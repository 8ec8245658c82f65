// Stand-in for NGUI's UIDragScrollView (NGUI, not in the repository): marks an object whose drags
// would move the scroll view above it; there is no drag input here, so it only keeps its target.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
