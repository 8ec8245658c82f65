using Dragon;

/// <summary>
/// The Sunday task the player has accepted (ActivityMyTaskRes): its name, what it asks, how far it
/// has come and the points it gives.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class Alliance_MySunday : View
{
    protected override void Start()
    {
        GetChild("Center/Title/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("AllianceSundayMyTask");
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("Alliance_MySunday");
    }

    protected override void Enable(params object[] data)
    {
        ActivityMyTaskRes task = (ActivityMyTaskRes)data[0];
        ActivityTaskConfig cfg = DatabaseManager.SixdayDatabase.GetTaskConfig(task.tid);
        GetChild("Center/Lab_Name").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        GetChild("Center/Lab_Des").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage(cfg.description.ToString()), cfg.condition);
        GetChild("Center/Lab_Progress").GetComponent<UILabel>().text = task.num + "/" + cfg.condition;
        GetChild("Center/Lab_Score").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("integral"), cfg.score);
    }
}
