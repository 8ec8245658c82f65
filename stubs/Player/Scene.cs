// Stand-in for the Unity player's first scene and its input: the objects the scene holds, and the
// typed commands that stand in for a screen and a finger.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Scene
{
    public static GameMain Open()
    {
        var camera = new GameObject("UICamera");
        camera.tag = "UICamera";
        camera.AddComponent<Camera>().orthographic = true;
        camera.AddComponent<UICamera>();
        var root = new GameObject("UIRoot");
        root.tag = "UIRoot";
        root.AddComponent<UIRoot>();
        camera.transform.parent = root.transform;
        AndroidJavaObject.Called = Gallery.Answer;
        return new GameObject("GameMain").AddComponent<GameMain>();
    }

    public const string Help = "commands: click PATH | tap X Y | drag X1 Y1 X2 Y2 [PATH] | input PATH TEXT | submit PATH"
        + " | pause | resume | wait SECONDS | screen | quit  (in a PATH, Name#N is the N-th active Name, from 1)";

    /// <summary>Runs one typed command; false ends the session.</summary>
    public static bool Run(string command, ref double waitUntil, double now)
    {
        string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                waitUntil = now + double.Parse(words[1], CultureInfo.InvariantCulture);
                break;
            case "screen":
                Console.Write(Screen());
                break;
            case "click":
                GameObject target = Find(command.Trim().Substring(6).Trim());
                if (target == null) Console.WriteLine("no such object");
                else if (Touchable(target)) UICamera.Notify(target, "OnClick", null);
                break;
            case "submit":
                GameObject submitted = Find(command.Trim().Substring(7).Trim());
                UIInput field2 = submitted == null ? null : submitted.GetComponent<UIInput>();
                if (field2 == null) Console.WriteLine("no such input");
                else field2.Submit();
                break;
            case "drag":
                string[] args = command.Trim().Split(new[] { ' ' }, 6, StringSplitOptions.RemoveEmptyEntries);
                GameObject pressed = args.Length > 5 ? Find(args[5].Trim()) : null;
                if (args.Length < 5) Console.WriteLine("drag X1 Y1 X2 Y2 [PATH]");
                else if (args.Length > 5 && pressed == null) Console.WriteLine("no such object");
                else if (pressed == null || Touchable(pressed))
                {
                    Drag(new Vector2(Number(args[1]), Number(args[2])), new Vector2(Number(args[3]), Number(args[4])), pressed);
                }
                break;
            case "pause":
                EngineLoop.ApplicationPause(true);
                break;
            case "resume":
                EngineLoop.ApplicationPause(false);
                break;
            case "input":
                GameObject field = Find(words[1]);
                UIInput input = field == null ? null : field.GetComponent<UIInput>();
                if (input == null) Console.WriteLine("no such input");
                else input.value = words.Length > 2 ? words[2] : "";
                break;
            case "tap":
                Tap(new Vector3(Number(words[1]), Number(words[2]), 0));
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
        return true;
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>A finger passes through an object whose collider is switched off (a greyed button).</summary>
    private static bool Touchable(GameObject target)
    {
        Collider collider = target.GetComponent<Collider>();
        return collider == null || collider.enabled;
    }

    /// <summary>
    /// A finger's touch at a screen point goes to the UI first, as UICamera does: where a UI object's
    /// collider covers the point, that object is pressed and clicked, and counts as hovered until the
    /// frame after the lift (so the 3D scene leaves the touch to the UI); else the 3D scene reads it
    /// through Input, pressed for one frame and lifted.
    /// </summary>
    private static void Tap(Vector3 point)
    {
        GameObject ui = UIAt(point);
        UICamera.hoveredObject = ui;
        Input.mousePosition = point;
        Input.SetMouseButton(0, true);
        if (ui != null) UICamera.Notify(ui, "OnPress", true);
        EngineLoop.Tick(0.016f);
        Input.SetMouseButton(0, false);
        if (ui == null) return;
        UICamera.Notify(ui, "OnPress", false);
        UICamera.Notify(ui, "OnClick", null);
        EngineLoop.Tick(0.016f);
        UICamera.hoveredObject = null;
    }

    /// <summary>
    /// The topmost active UI object (the last one drawn) whose enabled BoxCollider covers the screen
    /// point where the UI camera shows it (the UIRoot's scale and the camera's zoom taken into account,
    /// as NGUI's ray from the UI camera). The stand-in lays out little of the UI: only a collider given a
    /// size by its prefab or its code (e.g. the guide's mask) covers anything, one left at its
    /// default size covers nothing, and the bubbles of the Scene layer, which follow the city's
    /// buildings without their offsets above them, are left out (a tap there reaches the building).
    /// </summary>
    private static GameObject UIAt(Vector3 point)
    {
        GameObject root = GameObject.FindWithTag("UIRoot");
        GameObject cameraObject = GameObject.FindWithTag("UICamera");
        Camera camera = cameraObject == null ? null : cameraObject.GetComponent<Camera>();
        if (root == null || camera == null) return null;
        GameObject hit = null;
        Transform sceneLayer = root.transform.Find("Scene");
        foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>())
        {
            if (sceneLayer != null && box.transform.IsChildOf(sceneLayer)) continue;
            if (!box.enabled || !box.gameObject.activeInHierarchy || box.size == Vector3.one) continue;
            Vector3 middle = camera.WorldToScreenPoint(box.transform.TransformPoint(box.center));
            Vector3 corner = camera.WorldToScreenPoint(box.transform.TransformPoint(box.center + box.size / 2f));
            float halfWidth = Mathf.Abs(corner.x - middle.x);
            float halfHeight = Mathf.Abs(corner.y - middle.y);
            if (Mathf.Abs(point.x - middle.x) <= halfWidth && Mathf.Abs(point.y - middle.y) <= halfHeight)
            {
                hit = box.gameObject;
            }
        }
        return hit;
    }

    /// <summary>
    /// A finger pressed at from, moved to to over ten frames and lifted, through Input (the 3D scene
    /// reads it) and, when it pressed on a UI object, UICamera's OnPress/OnDragStart/OnDrag/OnDragEnd
    /// to that object, which counts as hovered meanwhile (so the scene leaves the drag to the UI).
    /// </summary>
    private static void Drag(Vector2 from, Vector2 to, GameObject pressed)
    {
        const int steps = 10;
        UICamera.hoveredObject = pressed;
        Input.mousePosition = from;
        Input.SetMouseButton(0, true);
        if (pressed != null) UICamera.Notify(pressed, "OnPress", true);
        EngineLoop.Tick(0.016f);
        Vector2 last = from;
        for (int i = 1; i <= steps; i++)
        {
            Vector2 position = Vector2.Lerp(from, to, (float)i / steps);
            Input.mousePosition = position;
            if (pressed != null)
            {
                if (i == 1) UICamera.Notify(pressed, "OnDragStart", null);
                UICamera.Notify(pressed, "OnDrag", position - last);
            }
            last = position;
            EngineLoop.Tick(0.016f);
        }
        Input.SetMouseButton(0, false);
        if (pressed != null)
        {
            UICamera.Notify(pressed, "OnDragEnd", null);
            UICamera.Notify(pressed, "OnPress", false);
        }
        EngineLoop.Tick(0.016f);
        UICamera.hoveredObject = null;
    }

    /// <summary>Finds an active object by its path from a scene root, e.g. UIRoot/Default/LoginView/BtnLogin;
    /// where active and inactive siblings share a name, the active one, as a finger would. A step
    /// Name#N takes the N-th active child of that name, counted from 1 (rows and tiles share names).</summary>
    public static GameObject Find(string path)
    {
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (path == root.name) return root;
            if (root.activeInHierarchy && path.StartsWith(root.name + "/"))
            {
                GameObject found = FindActive(root.transform, path.Substring(root.name.Length + 1).Split('/'), 0);
                if (found != null) return found;
            }
        }
        return null;
    }

    private static GameObject FindActive(Transform node, string[] names, int depth)
    {
        if (depth == names.Length) return node.gameObject;
        string name = names[depth];
        int nth, mark = name.LastIndexOf('#');
        if (mark > 0 && int.TryParse(name.Substring(mark + 1), out nth) && nth > 0) name = name.Substring(0, mark);
        else nth = 0;
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (child.name != name || !child.gameObject.activeSelf) continue;
            if (nth > 0)
            {
                if (--nth == 0) return FindActive(child, names, depth + 1);
                continue;
            }
            GameObject found = FindActive(child, names, depth + 1);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// Every active UI object (under the UIRoot) that shows something: its path (usable with click
    /// and input) with its label text, input value, slider value or sprite name; [button] for an
    /// object that takes clicks and shows nothing itself. Then what a finger can tap in the 3D scene
    /// (the colliders seen by the Main Camera, but the ground that drags use): "[tap X Y]" and its path.
    /// </summary>
    public static string Screen()
    {
        var text = new StringBuilder();
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (root.activeInHierarchy && root.GetComponent<UIRoot>() != null) Describe(root.transform, root.name, text);
        }
        Camera camera = Camera.main;
        if (camera == null) return text.ToString();
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (!root.activeInHierarchy || root.GetComponent<UIRoot>() != null) continue;
            foreach (Collider collider in root.GetComponentsInChildren<Collider>())
            {
                int layer = collider.gameObject.layer;
                if (!collider.enabled || layer == 0 || layer == LayerMask.NameToLayer("Touch") || layer == LayerMask.NameToLayer("UI")) continue;
                Vector3 point = camera.WorldToScreenPoint(collider.transform.position);
                if (point.z <= 0 || point.x < 0 || point.y < 0 || point.x > UnityEngine.Screen.width || point.y > UnityEngine.Screen.height) continue;
                string path = collider.name;
                for (Transform up = collider.transform.parent; up != null; up = up.parent) path = up.name + "/" + path;
                text.AppendLine(string.Format(CultureInfo.InvariantCulture, "[tap {0:0} {1:0}] {2}", point.x, point.y, path));
            }
        }
        return text.ToString();
    }

    private static void Describe(Transform node, string path, StringBuilder text)
    {
        UILabel label = node.GetComponent<UILabel>();
        UISprite sprite = node.GetComponent<UISprite>();
        UISlider slider = node.GetComponent<UISlider>();
        UIInput input = node.GetComponent<UIInput>();
        if (input != null) text.AppendLine(path + " [input] " + input.value);
        else if (label != null) { if (label.enabled) text.AppendLine(path + " \"" + label.text + "\""); }
        else if (slider != null) text.AppendLine(path + " [slider] " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
        else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) text.AppendLine(path + " [sprite] " + sprite.spriteName);
        else if (node.GetComponent<BoxCollider>() != null) text.AppendLine(path + " [button]");
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (child.gameObject.activeSelf) Describe(child, path + "/" + child.name, text);
        }
    }
}
