using UnityEngine;

/// <summary>What the first scene holds before GameMain starts: the UI camera and the UI root.</summary>
internal static class TestScene
{
    private static bool open;

    internal static void Open()
    {
        if (open) return;
        open = true;
        var root = new GameObject("UIRoot");
        root.tag = "UIRoot";
        root.AddComponent<UIRoot>();
        var camera = new GameObject("UICamera");
        camera.tag = "UICamera";
        camera.AddComponent<Camera>().orthographic = true;
        camera.AddComponent<UICamera>();
        camera.transform.parent = root.transform;
        EngineLoop.Tick(0.02f);
    }
}
