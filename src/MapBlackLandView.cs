using UnityEngine;

/// <summary>
/// What the black land in the middle of the world map is (the menu of a tile in it): its title and text; a tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapBlackLandView : View
{
    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MapBlackLandDetails");
        GetChild("Center/Lab_Content").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MapBlackLandExplain");
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapBlackLandView");
    }
}
