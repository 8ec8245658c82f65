using UnityEngine;

/// <summary>
/// What a dragon nest on the world map is (the About of its tile's menu): its title and text; a tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class DragonNestExplainView : View
{
    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DragonNest");
        GetChild("Center/Lab_Content").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("DragonNestExplain");
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("DragonNestExplainView");
    }
}
