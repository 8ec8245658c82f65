// Stand-in for NGUI's UIRoot (NGUI, not in the repository): the top of the UI with its scaling
// settings, kept as values (the stand-in screen needs no scaling).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
        Constrained,
        ConstrainedOnMobiles,
    }

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public bool fitWidth;
    public bool fitHeight = true;
}
