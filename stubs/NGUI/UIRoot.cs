// Stand-in for NGUI's UIRoot (NGUI, not in the repository): the top of the UI with its scaling
// settings. As NGUI's, it scales itself each frame by 2 / activeHeight, so that its children,
// sized in pixels, fill the UI camera's view at orthographicSize 1 (the game zooms that camera).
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

    /// <summary>The UI's height in pixels: the screen's (Flexible), else the manual size fitted to the screen's aspect.</summary>
    public int activeHeight
    {
        get
        {
            bool constrained = scalingStyle == Scaling.Constrained || (scalingStyle == Scaling.ConstrainedOnMobiles && Application.isMobilePlatform);
            if (!constrained) return Screen.height;
            float aspect = (float)Screen.width / Screen.height;
            if (fitWidth && fitHeight) return aspect < (float)manualWidth / manualHeight ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
            return fitWidth ? Mathf.RoundToInt(manualWidth / aspect) : manualHeight;
        }
    }

    private void Update()
    {
        float size = 2f / activeHeight;
        transform.localScale = new Vector3(size, size, size);
    }
}
