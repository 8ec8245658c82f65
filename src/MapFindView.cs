using UnityEngine;

/// <summary>
/// Finding a place on the world map (the map's coordinates button): the x and y typed and the button
/// that takes the map there; a place off the map is refused. A tap on the mask closes it.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MapFindView : View
{
    private UIInput inpX;
    private UIInput inpY;

    protected override void Start()
    {
        inpX = GetChild("Center/Inp_X").GetComponent<UIInput>();
        inpY = GetChild("Center/Inp_Y").GetComponent<UIInput>();
        GetChild("Center/Btn_Go/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("MapFindGo");
        UIEventListener.Get(GetChild("Center/Btn_Go")).onClick = OnClickGo;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    private void OnClickGo(GameObject go)
    {
        int x, y;
        if (!int.TryParse(inpX.value, out x) || !int.TryParse(inpY.value, out y) || !DatabaseManager.MapDatabase.IsMapArea(x, y))
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("MapFindOutside"), 260);
            return;
        }
        UIManager.Instance.HideView("MapFindView");
        Message.instance.Send((int)MessageID.JumpTo, JumpType.MapPos, x, y);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MapFindView");
    }
}
