/*
 * Asks the player to confirm a chosen building. Enable fills the labels from the BuildingConfig it
 * is given, and both buttons lead to Send, which requests the build for the plot BuildingDatabase
 * holds, then closes this popup and ConstructionView and returns to the main UI. The config is
 * only set between Enable and Dormancy, so Send does nothing when it or the plot is missing.
 */
using UnityEngine;

/// <summary>
/// Confirmation of a new building on the plot chosen in ConstructionView: name, build time and
/// workers, built normally or at once for diamonds. ConstructionView shows it with the
/// BuildingConfig and its preview object; the plot is the one BuildingDatabase.gridData holds.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BuildingConstructionSecView : View
{
    private UILabel mLabName;
    private UILabel mLabTime;
    private UILabel mLabFarmer;
    private BuildingConfig config;
    private GameObject buildingObj;

    protected override void Start()
    {
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabTime = GetChild("Center/Lbl_Time").GetComponent<UILabel>();
        mLabFarmer = GetChild("Center/Lbl_Farmer").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Build")).onClick = OnClickBuild;
        UIEventListener.Get(GetChild("Center/Btn_Immediate")).onClick = OnClickImmediate;
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = OnClickClose;
        GetChild("Center/Btn_Build/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Build");
        GetChild("Center/Btn_Immediate/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("BuildImmediately");
    }

    protected override void Enable(params object[] data)
    {
        // data[0] must be a BuildingConfig, or this cast throws. The optional second item is kept
        // only when it is a GameObject.
        config = (BuildingConfig)data[0];
        buildingObj = data.Length > 1 ? data[1] as GameObject : null;
        mLabName.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        mLabTime.text = TimerUtil.SecondsToFormatTime(config.time);
        // Shows free workers against the minimum the build needs. For example, with 3 workers free
        // and buildFarmerMin 5 the label reads the "Farmer" text followed by 3/5.
        mLabFarmer.text = string.Format("{0} {1}/{2}", LanguageManager.Instance.GetLanguage("Farmer"), DatabaseManager.FarmerDatabase.freeFarmerNum, config.buildFarmerMin);
    }

    protected override void Dormancy()
    {
        config = null;
        buildingObj = null;
        base.Dormancy();
    }

    public override void Back()
    {
        UIManager.Instance.HideView("BuildingConstructionSecView");
    }

    private void OnClickBuild(GameObject go)
    {
        // Only the normal build checks workers. When fewer are free than buildFarmerMin, the alert
        // shows and no request is sent. The instant build skips this check.
        if (DatabaseManager.FarmerDatabase.freeFarmerNum < config.buildFarmerMin)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LackFarmerTip"), 260);
            return;
        }
        Send(BuildRequestCommand.Build);
    }

    private void OnClickImmediate(GameObject go)
    {
        Send(BuildRequestCommand.BuildImmediate);
    }

    /// <summary>
    /// The request goes out for the chosen plot; the city answer closes the construction screens.
    /// </summary>
    private void Send(BuildRequestCommand type)
    {
        GridData grid = DatabaseManager.BuildingDatabase.gridData;
        if (config == null || grid == null)
        {
            return;
        }
        // Always asks for buildFarmerMin workers, the same count the label shows and the worker
        // check uses.
        DatabaseManager.BuildingDatabase.ReqsBuildRef(type, grid.Num, config, config.buildFarmerMin);
        UIManager.Instance.HideView("BuildingConstructionSecView");
        UIManager.Instance.HideView("ConstructionView");
        UIManager.Instance.ShowView("MainUIView");
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("BuildingConstructionSecView");
    }
}
