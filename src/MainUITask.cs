/*
 * Runs the main task tip button: its sprite and label follow the current main task, a tap claims
 * the reward or jumps to the task, and message 9024 plays an effect and a scale tween. The
 * constructor only finds child objects and wires the click and tween events. Enable and Dormancy
 * register and remove messages 9021 and 9024 and start or close the finger guide.
 */
using UnityEngine;
using Dragon;

public class MainUITask : IMessage
{
    private Transform taskTf;
    private GameObject taskTipBtn;
    private UISprite sprTask;
    private TweenScale mTaskTween;
    private UILabel mLabTaskTip;
    private Transform taskGuide;
    private Transform eftParent;

    public MainUITask(GameObject go)
    {
        taskTf = go.transform;
        taskTipBtn = taskTf.Find("Btn_TaskTip").gameObject;
        sprTask = taskTipBtn.GetComponent<UISprite>();
        mLabTaskTip = taskTipBtn.transform.Find("Label_TaskTip").GetComponent<UILabel>();
        UIEventListener.Get(taskTipBtn).onClick = OnClickTaskSkip;
        taskGuide = taskTf.Find("taskGuide");
        mTaskTween = taskTipBtn.GetComponent<TweenScale>();
        // TweenFinish runs after each tween so the button can play back once it has shrunk.
        EventDelegate.Add(mTaskTween.onFinished, TweenFinish);
        eftParent = taskTf.Find("Eft");
    }

    public void Enable()
    {
        RefreshTaskTip();
        TaskSkipLogic.Instance.StartFinger(taskGuide);
        Message.instance.Add(9021, this);
        Message.instance.Add(9024, this);
        SetSceneState();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Only task updates of type Main refresh the tip; other task types are ignored.
        if (cmd == 9021 && (eTaskType) data[0] == eTaskType.Main)
        {
            RefreshTaskTip();
        }
        else if (cmd == 9024)
        {
            PlayTaskAnim();
        }
    }

    public void Dormancy()
    {
        TaskSkipLogic.Instance.CloseFinger(true);
        Message.instance.Remove(9021, this);
        Message.instance.Remove(9024, this);
    }

    private void SetSceneState()
    {
        //野外状态
        if (GameMain.instance.fsm.State == 2)
        {
            // The panel shows unless a guide is running with an Id below eGuideType.Enter; states
            // other than 2 and 3 keep the current visibility.
            var b = !GuideManager.instance.IsGuide ||
                    (GuideManager.instance.IsGuide && !(GuideManager.instance.Id < (int) eGuideType.Enter));
            taskTf.gameObject.SetActive(b);
        }
        //基地
        else if (GameMain.instance.fsm.State == 3)
        {
            taskTf.gameObject.SetActive(false);
        }
    }

    #region 界面响应

    private void OnClickTaskSkip(GameObject go)
    {
        SoundManager.instance.Play((int) SoundIdType.Tab);
        TaskData mainTask = DatabaseManager.TaskDataBase.mainTask;
        if (mainTask == null || mainTask.mainTaskCfg == null)
            return;
        // A finished task sends the claim request; otherwise the task config decides where
        // TaskSkip leads.
        if (mainTask.Status == eTaskStatus.Complete)
        {
            //发送完成任务协议
            Client.Instance.ClientSender.SendTaskDraw(mainTask.ID, (byte) mainTask.TaskType);
        }
        else
        {
            if (mainTask.mainTaskCfg.id == (int) MainTaskFind.DragonCliff)
            {
                DatabaseManager.DragonCliffDatabase.isOpenGuide = true;
                // During another guide, the DragonCliff task sends message 2008 with the player's
                // map position and stops without calling TaskSkip.
                if (GuideManager.instance.IsOtherGuide)
                {
                    Message.instance.Send(2008, JumpType.MapPos, DatabaseManager.PlayerDatabase.Player.posX,
                        DatabaseManager.PlayerDatabase.Player.posY);
                    return;
                }
            }
            TaskSkipLogic.Instance.TaskSkip(mainTask.mainTaskCfg);
        }
    }

    private void RefreshTaskTip()
    {
        //刷新任务信息
        TaskData mainTask = DatabaseManager.TaskDataBase.mainTask;
        if (mainTask == null || mainTask.mainTaskCfg == null)
            return;
        string taskDesName = LanguageManager.Instance.GetLanguage(mainTask.mainTaskCfg.desc + "");
        // mainTask.Name serves as the format string, with the translated description as {0} and
        // the target count as {1}.
        string taskName = string.Format(mainTask.Name, taskDesName, mainTask.mainTaskCfg.num);
        // Completed tasks get tip_digreen plus the claim text in green NGUI colour markup; others
        // get tip_dired and the bare name.
        sprTask.spriteName = mainTask.Status == eTaskStatus.Complete ? "tip_digreen" : "tip_dired";
        if (mainTask.Status == eTaskStatus.Complete)
            mLabTaskTip.text = string.Format("{0}   [00FF00]{1}[-]", taskName,
                LanguageManager.Instance.GetLanguage("ClaimeReward"));
        else
            mLabTaskTip.text = taskName;
    }

    /// <summary>
    /// 任务活动挑战成功
    /// </summary>
    private void PlayTaskAnim()
    {
        ParticleManager.instance.Add("Prefabs/Effect", "Eft_TaskMain", 0.5f, eftParent, true, false);
        mTaskTween.RePlay();
    }

    private void TweenFinish()
    {
        // Plays the tween backward only when it finished at a y scale of 0.1 or less; a finish at
        // a larger scale does nothing.
        if (mTaskTween.transform.localScale.y <= 0.1)
            mTaskTween.PlayReverse();
    }

    #endregion
}
