// Stand-in for NGUI's UIDrawCall (NGUI, not in the repository): only the clipping enum that panels use.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }
}
