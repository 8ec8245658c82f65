/*
 * Scrolls a trail's textures each frame: the offset accumulates uvAnimationRate times elapsed time
 * and, while the TrailRenderer is enabled, is written to the main texture, and also to the bump
 * texture when ScrollBump is set.
 */
using UnityEngine;

public class ScrollingUVsForTrail : MonoBehaviour {
    TrailRenderer tranRenderer;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    public bool ScrollBump = true;
    public string bumpName = "_BumpMap";

    Vector2 uvOffset = Vector2.zero;

    // Use this for initialization
    void Awake()
    {
        tranRenderer = GetComponent<TrailRenderer>();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The offset keeps growing while the renderer is disabled, so the pattern continues from
        // where time has carried it.
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (tranRenderer.enabled)
        {
            tranRenderer.material.SetTextureOffset(textureName, uvOffset);
            if (ScrollBump)
            {
                tranRenderer.material.SetTextureOffset(bumpName, uvOffset);
            }
        }
    }
}
