/*
 * Pop-up explaining an alliance building to a viewer from another alliance. Enable expects data[0]
 * to be an eAlliBuildType and data[1] the owning alliance's name. Only Warehouse and CofC set the
 * title and description; any other type keeps the previous text. On a cross-server map the look
 * button is grayed and only shows a tip. Otherwise it records this view as the return target and
 * searches for the alliance by name.
 */
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Pupop)]
public class AllianceBuildExplainView : View
{
    UILabel titleLab;
    UILabel descLab;

    string allianceName;
    UISprite btn;
    bool isCross;
    protected override void Start()
    {
        titleLab = GetChild("Center/Bg/Spr_Title/Lab_Name").GetComponent<UILabel>();
        descLab = GetChild("Center/Bg/Lab_Des").GetComponent<UILabel>();
        UILabel btnLab = GetChild("Center/Btn_Look/Lab_lookAlliance").GetComponent<UILabel>();
        btnLab.text = LanguageManager.Instance.GetLanguage("AllianceParticulars");
        UIEventListener.Get(GetChild("Center/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChild("Center/Btn_Look")).onClick = LookAllianceOnClick;
        btn = GetChild("Center/Btn_Look").GetComponent<UISprite>();
    }

    protected override void Enable(params object[] data)
    {
        isCross = DatabaseManager.WorldMapDatabase.isCrossServer;
        string buttonSprite = isCross ? "NCommonGrey" : "NCommon";
        // The atlas is re-chosen on every Enable, since the cross-server flag can change between
        // openings.
        btn.atlas = ResourceManager.instance.GetAtlas("NCommon", buttonSprite);
        eAlliBuildType type = (eAlliBuildType)data[0];
        allianceName = (string)data[1];
        if (type == eAlliBuildType.Warehouse)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage("20080");
            descLab.text = LanguageManager.Instance.GetLanguage("AllianceStorageDes");
        }
        else if (type == eAlliBuildType.CofC)
        {
            titleLab.text = LanguageManager.Instance.GetLanguage("CofCTitle");
            descLab.text = LanguageManager.Instance.GetLanguage("CofCDesc");
        }
    }

    private void LookAllianceOnClick(GameObject go)
    {
        if (isCross)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("CrossClickAllianceDes"),260);
            return;
        }
        // Sets the return-view name before sending the search, so it is in place when the search
        // result arrives.
        DatabaseManager.AllianceDatabase.allianceInviteView = "AllianceBuildExplainView";
        Client.Instance.ClientSender.SearchAlliance(allianceName, null);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceBuildExplainView");
    }
}
