using UnityEngine;

/// <summary>
/// Switches the 3D scene under the UI: the home city ("HomeScene"), the world map ("WorldMap")
/// or the mini map ("MiniMap"). A scene is the prefab Resources/Scenes/&lt;name&gt;; switching destroys
/// the scene that was up and puts the new one in its place. SceneName is the scene now shown;
/// isChange is true while a switch runs; animType is the cover ChangeSceneView plays.
/// </summary>
public class ChangeSceneManager
{
    public const string HomeScene = "HomeScene";
    public const string WorldMapScene = "WorldMap";
    public const string MiniMapScene = "MiniMap";

    public static readonly ChangeSceneManager instance = new ChangeSceneManager();

    public string SceneName = string.Empty;
    public bool isChange = false;
    public eChangeAnim animType = eChangeAnim.None;

    private GameObject sceneObject;

    /// <summary>
    /// The root object of the scene now shown, or null.
    /// </summary>
    public GameObject SceneObject
    {
        get { return sceneObject; }
    }

    /// <summary>
    /// Puts up scene sceneName and returns its root object (null when there is no such scene).
    /// </summary>
    public GameObject ChangeScene(string sceneName)
    {
        isChange = true;
        UnloadScene();
        GameObject prefab = Resources.Load<GameObject>("Scenes/" + sceneName);
        if (prefab != null)
        {
            sceneObject = (GameObject)Object.Instantiate(prefab);
            sceneObject.name = sceneName;
            SceneName = sceneName;
        }
        else
        {
            Debuger.LogError("scene not found: Scenes/" + sceneName);
        }
        isChange = false;
        return sceneObject;
    }

    /// <summary>
    /// Takes the scene now shown away.
    /// </summary>
    public void UnloadScene()
    {
        if (sceneObject != null)
        {
            // At once, so a lookup by name in the next scene cannot find the old one.
            Object.DestroyImmediate(sceneObject);
            sceneObject = null;
        }
        SceneName = string.Empty;
    }
}
