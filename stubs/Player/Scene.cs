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
        return new GameObject("GameMain").AddComponent<GameMain>();
    }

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
                else UICamera.Notify(target, "OnClick", null);
                break;
            case "input":
                GameObject field = Find(words[1]);
                UIInput input = field == null ? null : field.GetComponent<UIInput>();
                if (input == null) Console.WriteLine("no such input");
                else input.value = words.Length > 2 ? words[2] : "";
                break;
            case "tap":
                Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
                Input.SetMouseButton(0, true);
                EngineLoop.Tick(0.016f);
                Input.SetMouseButton(0, false);
                break;
            default:
                Console.WriteLine("commands: click PATH | tap X Y | input PATH TEXT | wait SECONDS | screen | quit");
                break;
        }
        return true;
    }

    /// <summary>Finds an active object by its path from a scene root, e.g. UIRoot/Default/LoginView/BtnLogin;
    /// where active and inactive siblings share a name, the active one, as a finger would.</summary>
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
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            if (child.name == names[depth] && child.gameObject.activeSelf)
            {
                GameObject found = FindActive(child, names, depth + 1);
                if (found != null) return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Every active UI object (under the UIRoot) that shows something: its path (usable with click
    /// and input) with its label text, input value, slider value or sprite name; [button] for an
    /// object that takes clicks and shows nothing itself. The 3D scene is left out.
    /// </summary>
    public static string Screen()
    {
        var text = new StringBuilder();
        foreach (GameObject root in EngineLoop.Roots)
        {
            if (root.activeInHierarchy && root.GetComponent<UIRoot>() != null) Describe(root.transform, root.name, text);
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
        else if (label != null) text.AppendLine(path + " \"" + label.text + "\"");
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
