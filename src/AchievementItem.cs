/*
 * Fills one achievement row in a scrolling list from a TaskData given to SetData. Depending on the
 * task's status, the row shows either a completed label or a panel with progress, stars and
 * rewards. Awake must run first: it finds every child widget by path, wires both click handlers
 * and sets the fixed localized labels. SetData keeps the task so the claim click can send its ID
 * and the gift click can pass it on. Clear hides the row before handing back to the base list
 * item.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class AchievementItem : ScrollItem
{
    private UILabel m_Label_AchievementName;
    private UILabel m_Label_AchievementDescribe;
    private UISprite m_AchievementIcon;
    private UILabel m_Label_AchievementReword;
    private UISlider m_AchievementPregress;
    private UILabel m_Label_Pregress;
    private GameObject m_Btn_Receive;

    private UILabel mLabReceiveAll;//全部完成    

    private GameObject mSprGiftReward;//礼包奖励
    private Transform  mWidgetIsReward; //未领奖状态
    private GameObject mDiamondRewardParent; //钻石奖励

    /// <summary>
    /// Set by SetData and read by both click handlers, so they act on whichever task the row last
    /// showed.
    /// </summary>
    private TaskData task;
    private int      showStar;

    private Transform giftChievementParent;

    List<UISprite> starts = new List<UISprite>();
    private void Awake()
    {
        m_Label_AchievementName = transform.Find("Label_AchievementName").GetComponent<UILabel>();
        m_Label_AchievementDescribe = transform.Find("Label_AchievementDescribe").GetComponent<UILabel>();

        mWidgetIsReward    = transform.Find("Widget_IsReward");
        m_AchievementIcon = mWidgetIsReward.Find("DiamondRewardParent/AchievementIcon").GetComponent<UISprite>();
        m_Label_AchievementReword = mWidgetIsReward.Find("DiamondRewardParent/Label_AchievementReword").GetComponent<UILabel>();
        m_AchievementPregress = mWidgetIsReward.Find("AchievementPregress").GetComponent<UISlider>();
        m_Label_Pregress = mWidgetIsReward.Find("Label_Pregress").GetComponent<UILabel>();
        m_Btn_Receive = mWidgetIsReward.Find("Btn_Receive").gameObject;
        mLabReceiveAll = transform.Find("Lab_ReceiveAll").GetComponent<UILabel>();
        mSprGiftReward = mWidgetIsReward.Find("Spr_GiftReward").gameObject;
        mDiamondRewardParent = mWidgetIsReward.Find("DiamondRewardParent").gameObject;

        starts.Add(transform.Find("Star1").GetComponent<UISprite>());
        starts.Add(transform.Find("Star2").GetComponent<UISprite>());
        starts.Add(transform.Find("Star3").GetComponent<UISprite>());

        UIEventListener.Get(m_Btn_Receive).onClick = OnClickReciveAchievement;
        UIEventListener.Get(mSprGiftReward).onClick = OnClickGiftReward;

        mLabReceiveAll.text = LanguageManager.Instance.GetLanguage("AchievementComplete");
        m_Btn_Receive.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("Claimed");
        mWidgetIsReward.Find("DiamondRewardParent/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("REWARD");
    }

    public override void SetData(ScrollData data)
    {
        // data.data must hold a TaskData, since the 'as' cast yields null for any other type.
        task = data.data as TaskData;
        m_Label_AchievementName.text = task.Name;
        // Description is a format string whose {0} receives Limit; SetDes may overwrite this text
        // right after.
        m_Label_AchievementDescribe.text = string.Format(task.Description,task.Limit);

        SetDes(task);

        bool isAllComplete = task.Status == eTaskStatus.Claimed;
        //全部完成隐藏领取状态面板
        mLabReceiveAll.gameObject.SetActive(isAllComplete);
        mWidgetIsReward.gameObject.SetActive(!isAllComplete);

        // A claimed task shows its full star level and any other status shows one fewer; with
        // starlv 3 that is 3 stars when claimed and 2 before.
        showStar = isAllComplete ? task.achievementCfg.starlv : task.achievementCfg.starlv - 1;
        ShowStar(showStar);

        // Only the Complete status swaps the progress bar and count for the claim button.
        bool isComplete = task.Status ==eTaskStatus.Complete;
        m_Btn_Receive.gameObject.SetActive(isComplete);
        m_AchievementPregress.gameObject.SetActive(!isComplete);
        m_Label_Pregress.gameObject.SetActive(!isComplete);
        
        m_Label_Pregress.text = string.Format("{0}/{1}", task.Current, task.Limit);
        // The float cast avoids integer division, so Current 3 of Limit 10 gives 0.3 instead of 0.
        m_AchievementPregress.value = (float)task.Current / task.Limit;

        m_Label_AchievementReword.text = string.Format("X{0}", task.achievementCfg.reward);

        // A zero gift or reward value in the config hides that reward's widgets.
        mSprGiftReward.SetActive(task.achievementCfg.gift != 0);
        mDiamondRewardParent.SetActive(task.achievementCfg.reward != 0);
        m_AchievementIcon.gameObject.SetActive(task.achievementCfg.reward != 0);

        gameObject.SetActive(true);
    }

    private void SetDes(TaskData task)
    {
        // Only config group 13 gets this override: {0} becomes starlv * 10 instead of Limit, so
        // starlv 2 reads 20.
        if (task.achievementCfg.group == 13)
        {
            m_Label_AchievementDescribe.text = string.Format(task.Description,task.achievementCfg.starlv * 10);
        }
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }

    private void OnClickReciveAchievement(GameObject go)
    {
        // Sends the kept task's ID and its TaskType narrowed to a byte; the row's display is not
        // changed here.
        Client.Instance.ClientSender.SendTaskDraw(task.ID, (byte)task.TaskType);
    }
    private void OnClickGiftReward(GameObject go)
    {     
       UIManager.Instance.ShowView("GiftAchievementView",task);
    }
    
    private void ShowStar(int num)
    {
        // Activates stars whose index is below num, so num 2 shows Star1 and Star2; num 0 or less
        // hides all three, and 3 or more shows all three.
        for (int i = 0; i < starts.Count; i++)
        {
            starts[i].gameObject.SetActive(i < num);
        }
    }
}
