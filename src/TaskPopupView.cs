/*
 * Popup for one daily task: it shows the task's progress and score, and its button sends the
 * player to where the task can be done. ResetData fills the labels and stores the task, and
 * OnClickGoto later uses that task to pick how to navigate. Enable replays the scale tween each
 * time the popup is shown.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(TaskPopupViewCommand))]
public class TaskPopupView : View
{
    private UISprite m_Mask;
    private UILabel mLabTitle;
    private UILabel m_Label_Describe;
    private UILabel m_Label_Status;
    private UISprite m_Btn_Goto;
    TaskData task;
    TweenAlpha tweenA;
    TweenScale tweenC;
    protected override void Start()
    {
        m_Mask = GetChild<UISprite>("Mask");
        mLabTitle = GetChild<UILabel>("Label_Title0");
        m_Label_Describe = GetChild<UILabel>("Label_Describe");
        m_Label_Status = GetChild<UILabel>("Label_Status");
        m_Btn_Goto = GetChild<UISprite>("Btn_Goto");

        UIEventListener.Get(m_Mask.gameObject).onClick += OnClickClose;
        UIEventListener.Get(m_Btn_Goto.gameObject).onClick += OnClickGoto;
        m_Btn_Goto.transform.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("SKIP");
        tweenA = GetChild("Center").GetComponent<TweenAlpha>();
        tweenC = GetChild("Center").GetComponent<TweenScale>();
    }

    protected override void Enable(params object[] data)
    {
        // Rewinds the tween first, so the scale-in plays from the start on every show, not only
        // the first.
        tweenC.ResetToBeginning();
        tweenC.PlayForward();
    }
    public void ResetData(TaskData task)
    {
        this.task = task;
        // The task name is used as a format string, with Limit filling its first placeholder.
        mLabTitle.text = string.Format(task.Name, task.Limit);
        m_Label_Describe.text = task.Description.ToString();

        string status = string.Format(LanguageManager.Instance.GetLanguage("TaskStatus"), task.Current, task.Limit);
        // Score totals are progress times the per-step score. For example, Current 3, Limit 5 and
        // score 10 give 30 and 50.
        string score = string.Format(LanguageManager.Instance.GetLanguage("TaskScore"), task.Current * task.dailyCfg.score, task.Limit * task.dailyCfg.score);
        string getscore = string.Format(LanguageManager.Instance.GetLanguage("DAILYTASKGETSCORE"), task.dailyCfg.score);
        m_Label_Status.text = string.Format("{0}\n\n {1}\n {2}", getscore, status, score);
    }
    void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
    }
    void OnClickGoto(GameObject go)
    {
        eTaskSkip skipType = (eTaskSkip)task.dailyCfg.type;
        // These skip types hide the popup, open MainUIView and run DailySkip right away.
        if (skipType == eTaskSkip.MapGold || skipType == eTaskSkip.MapWood ||
             skipType == eTaskSkip.MapStone || skipType == eTaskSkip.MapIronOre ||
             skipType == eTaskSkip.UseItem || skipType == eTaskSkip.DrawMonthCard ||
            skipType == eTaskSkip.AllianceHelp || skipType == eTaskSkip.AllianceDonate)
        {
            UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
            UIManager.Instance.ShowView("MainUIView");
            TaskSkipLogic.Instance.DailySkip(task);
        }
        else
        {
            // For the other types, when the FSM is not in state 2, it switches to state 2 and
            // stores the task in skipTask instead of skipping now. The popup stays open in that
            // case.
            if (GameMain.instance.fsm.State != 2)
            {
                GameMain.instance.fsm.State = 2;
                TaskSkipLogic.Instance.skipTask = task;
            }
            else
            {
                UIManager.Instance.HideView<TaskPopupView>("TaskPopupView");
                TaskSkipLogic.Instance.DailySkip(task);
            }
        }
    }
}
