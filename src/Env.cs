/*
 * Draws the string read from ResourceManager under the "Env" key once at start as a white,
 * 20-point label near the screen's top-right corner on every GUI pass.
 */
using UnityEngine;


public class  Env : MonoBehaviour
{
	private Rect mPosition = new Rect(Screen.width-100, 0f, 100f, 20f);
	private GUIStyle mUiStyle = new GUIStyle();
    private string strEnv = string.Empty;

    void Start() 
    {
        mUiStyle.fontSize = 20;
        mUiStyle.normal.textColor = Color.white;

        strEnv = ResourceManager.instance.GetSlgInfo("Env");
    }
	
	void OnGUI()
	{
        GUI.Label(mPosition, strEnv, mUiStyle);
	}
}
