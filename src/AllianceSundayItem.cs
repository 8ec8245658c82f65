/*
 * Shows one pooled task slot in a timed task list. A live slot shows the task's name, icon, score
 * and condition from its ActivityTaskConfig. A waiting slot instead shows a cooldown, and it is
 * waiting when the task id is 0 or its time is still in the future. SetData stores the task and
 * picks the state through isCloding. SetTime, called repeatedly, updates the countdown and asks
 * the server for fresh tasks, using SixdayDatabase.activityId, one second after the cooldown ends.
 * Clicking the slot sends message 7125 and lights a highlight that only SetColorClose turns off.
 * Clicking the prop opens SundayItemDetailsView.
 */
using UnityEngine;
using Dragon;
public class AllianceSundayItem
{
    public GameObject gameObject{ get; private set;}
    public Transform transform{ get; private set;}
    private UILabel WorkNameLabel;
    private UILabel ScoreLabel;
    private UILabel TimeLabel;
    private UILabel ColdinglLabel;
    private GameObject obj;
    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UISprite mSprFront;
    private UILabel mLabNum;
    private UISprite mLabLevel;
    private UISprite mColorSprite;


    /// <summary>
    /// An id of 0 marks an empty slot, which SetData shows as waiting without loading any config.
    /// </summary>
    private int current_Id;
    private ActivityTaskConfig cfg;
    private ActivityTaskList info;
    private int index;
    /// <summary>
    /// While true, clicks on the slot are ignored; the prop's own click still opens the details
    /// view.
    /// </summary>
    private bool iscloding;
    public AllianceSundayItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        WorkNameLabel = transform.Find("Lab_Name").GetComponent<UILabel>();
        ScoreLabel = transform.Find("PropItem/Lab_Score").GetComponent<UILabel>();
        obj = transform.Find("PropItem").gameObject;
        TimeLabel = transform.Find("Lab_Time").GetComponent<UILabel>();
        ColdinglLabel = transform.Find("Lab_Colding").GetComponent<UILabel>();
        mSprIcon = transform.Find("PropItem/Spr_Icon").GetComponent<UISprite>();
        mSprBg = transform.Find("PropItem/Spr_bg").GetComponent<UISprite>();
        mSprFront = transform.Find("PropItem/Spr_front").GetComponent<UISprite>();
        mLabNum = transform.Find("PropItem/Lab_Num").GetComponent<UILabel>();
        mLabLevel = transform.Find("PropItem/Spr_gemLv").GetComponent<UISprite>();
        mColorSprite = transform.Find("Spr_color").GetComponent<UISprite>();
        mColorSprite.gameObject.SetActive(false);
        UIEventListener.Get(gameObject).onClick = OnClickCallBack;
        UIEventListener.Get(obj).onClick = OnClickPropCallBack;
    }
    private void OnClickCallBack(GameObject go)
    {
        if (iscloding)
        {
            return;
        }
        // Message 7125 carries the task id and slot index. The highlight turned on just below
        // stays on until SetColorClose is called.
        Message.instance.Send(7125, current_Id,index);
        mColorSprite.gameObject.SetActive(true);

    }
    private void OnClickPropCallBack(GameObject go)
    {
        UIManager.Instance.ShowView("SundayItemDetailsView", current_Id,index);
    }
    public void SetData(ActivityTaskList task)
    {
        current_Id = task.id;
        info = task;
        index = task.index;
        // info is assigned first because isCloding reads info.time. An empty slot returns right
        // after this call, with cfg still holding whatever an earlier SetData loaded.
        isCloding(current_Id == 0);
        if (current_Id == 0)
        {
            return;
        }
        cfg = DatabaseManager.SixdayDatabase.GetTaskConfig(current_Id);
        WorkNameLabel.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        mSprIcon.spriteName = GetIcon(cfg);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas(cfg.layerFileName, cfg.layerName);
         ScoreLabel.text = cfg.score.ToString();
        mLabNum.text = cfg.condition.ToString();

        // A task whose time is ahead of SysTime becomes waiting. Otherwise the prop is shown and
        // TimeLabel shows the config's time value.
        isCloding((task.time > DatabaseManager.SysTime));
    }
    public void SetTime()
    {
        if (info.time > DatabaseManager.SysTime)
        {
            TimeLabel.text = TimerUtil.SecondsToFormatDayTime(info.time - DatabaseManager.SysTime);
        }
        else if (info.time - DatabaseManager.SysTime == -1)
        {
            Client.Instance.ClientSender.ActivityTaskReq(DatabaseManager.SixdayDatabase.activityId);
        }
    }

    /// <summary>
    /// Returns null when no ArtsConfig exists for the icon id, which leaves the sprite with no
    /// name.
    /// </summary>
    private string GetIcon(ActivityTaskConfig cfg)
    {
        ArtsConfig tempConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (tempConfig != null)
        {
            return tempConfig.pathWithName;
        }
        else
        {
            return null;
        }
    }

    private void isCloding(bool iscloding)
    {
        this.iscloding = iscloding;
        if (iscloding)
        {
            obj.SetActive(false);
            ColdinglLabel.gameObject.SetActive(true);
            ColdinglLabel.text = LanguageManager.Instance.GetLanguage("NewActivityWaiting");
            // When the time has already passed, TimeLabel keeps its previous text.
            if (info.time > DatabaseManager.SysTime)
            {
                TimeLabel.text = TimerUtil.SecondsToFormatDayTime(info.time - DatabaseManager.SysTime);
            }
            WorkNameLabel.text = string.Empty;
        }
        else
        {
            obj.SetActive(true);
            ColdinglLabel.gameObject.SetActive(false);
            // cfg is null only if no non-empty task has ever been set on this wrapper; a zero
            // duration is shown then.
            if (cfg == null)
            {
                TimeLabel.text = TimerUtil.SecondsToFormatDayTime(0);
            }
            else
            {
                TimeLabel.text = TimerUtil.SecondsToFormatDayTime(cfg.time);
            }
        }
    }
    public void SetColorClose()
    {
        mColorSprite.gameObject.SetActive(false);
    }
    public void Dispose()
    {
        // Returns the slot to the pool under the key "AllianceSundayItem".
        PoolManager.Instance.AddToPool("AllianceSundayItem", gameObject);
    }

}
