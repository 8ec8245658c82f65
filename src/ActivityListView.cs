/*
 * Shows a scrollable list of pooled activity rows and sends a tapped row's activity to the server
 * request that fits it. ActivityListView.ShowItem reads every activity from ActivityDatabase,
 * skips those with status Close, and wraps each pooled row in an ActivityListItem kept in
 * ItemList. A one-second timer calls SetTime on every row, and message 7001 rebuilds the whole
 * list. Enable registers the message listener and the timer, and Dormancy removes both before
 * returning the rows to the pool, so the two calls must stay paired. A row's SetItem must run
 * before it is clicked, because GotoCallBack reads the activity that SetItem stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dragon;

/// <summary>
/// Wraps one pooled row GameObject and caches its child widgets by hierarchy path. It keeps the
/// ActivityObject last passed to SetItem for click routing and countdowns.
/// </summary>
public class ActivityListItem
{
    public GameObject gameObject{ get; private set;}
    public Transform transform{ get; private set;}
    private UILabel _mTitleLabel;
    private UILabel _mDesLabel;
    private UILabel _mTimeLabel;
    private UISprite _mIconSprite;
    private GameObject _mGotoBtn;


    private ActivityObject activityObject;
    /// <summary>
    /// Read only by SetTime, as the fallback source of an end time when activityObject is null.
    /// </summary>
    private SixdayData sixdayData;
    public ActivityListItem(GameObject go)
    {
        
        gameObject = go;
        transform = gameObject.transform;
        // These paths must match the row prefab: Transform.Find returns null for a missing child,
        // and the GetComponent call on it would then throw.
        _mTitleLabel = transform.Find("Spr_Top/Spr_title/Lab_Name").GetComponent<UILabel>();
        _mDesLabel = transform.Find("SpriteBg/Lab_Des").GetComponent<UILabel>();
        _mTimeLabel = transform.Find("SpriteBg/Lab_Time").GetComponent<UILabel>();
        _mIconSprite = transform.Find("SpriteBg/Spr_IconBg/Spr_Icon").GetComponent<UISprite>();
        _mGotoBtn = transform.Find("SpriteBg/Sprite").gameObject;
        // The listener sits on the row's root object, so a tap anywhere on the row reaches
        // GotoCallBack, not just a tap on the goto sprite.
        UIEventListener.Get(gameObject).onClick = GotoCallBack;
    }
    private void GotoCallBack(GameObject go)
    {
          // Routing depends on activityObject.openbytype (1, 2 or 3) and config.interfaceType (0
          // to 4), and the first matching branch returns. For example, openbytype 3, interfaceType
          // 2 and activityType 9 stores the id and then sends ActivityTaskReq(config.id).
          ActivityNewConfig config = DatabaseManager.SixdayDatabase.GetConfig(activityObject.id);
        // This check runs before the Wait check, so openbytype 1 with interfaceType 0 ignores the
        // tap silently, even while the activity is still waiting.
        if (activityObject.openbytype == 1&&config.interfaceType == 0)
        {
            return;
        }
        // Any other waiting activity shows the not-open alert and stops here. After this point
        // every status != Wait test below is already true.
        if (activityObject.status == (int)ActivityStatus.Wait)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("ActivityNotopen"), 260);
            return;
        }
      
        // Order matters here. openbytype 2 matches the next branch whatever its interfaceType is,
        // so an openbytype 2 activity with interfaceType 3 sends ActivityInfoReq without setting
        // isOpenPVPUI.
        if (activityObject.openbytype == 1 && config.interfaceType == 2)
        {
            if (config.activityType == 9)
            {
                // The stored id is what AllianceSundayItem.SetTime later passes to ActivityTaskReq
                // when a task cooldown runs out.
                DatabaseManager.SixdayDatabase.activityId = config.id;
            }
            Client.Instance.ClientSender.ActivityTaskReq(config.id);
            return;
        }
        else if (activityObject.openbytype == 2 && activityObject.status != (int)ActivityStatus.Wait)
        {
            Client.Instance.ClientSender.ActivityInfoReq(activityObject.id);
            return;
        }
        else if (activityObject.openbytype == 1 && activityObject.status != (int)ActivityStatus.Wait && config.interfaceType == 1)
        {
            Client.Instance.ClientSender.ActivityInfoReq(activityObject.id);
            return;
        }
        else if (activityObject.openbytype == 3 && activityObject.status != (int)ActivityStatus.Wait && config.interfaceType == 1)
        {
            Client.Instance.ClientSender.ActivityInfoReq(activityObject.id);
            return;
        }
        else if (activityObject.openbytype == 3 && activityObject.status != (int)ActivityStatus.Wait && config.interfaceType == 2)
        {
            if (config.activityType == 9)
            {
                DatabaseManager.SixdayDatabase.activityId = config.id;
            }
            Client.Instance.ClientSender.ActivityTaskReq(config.id);
            return;
        }
        else if (activityObject.status != (int)ActivityStatus.Wait && config.interfaceType == 3)
        {
            // The flag is set before the request goes out, so it is already in place when the
            // response arrives.
            DatabaseManager.SixdayDatabase.isOpenPVPUI = true;
            Client.Instance.ClientSender.ActivityInfoReq(activityObject.id);
            return;
        }
          
        else if (activityObject.status != (int)ActivityStatus.Wait && config.interfaceType == 4)
        {
            Client.Instance.ClientSender.ActivityInfoReq(activityObject.id);
        }

    }
    /// <summary>
    /// The row returns to the pool under the key "ActivityListItem", and the click handler is
    /// cleared so a reused object does not call back into this old wrapper.
    /// </summary>
    public void Dispose()
    {
        PoolManager.Instance.AddToPool("ActivityListItem", gameObject);
        UIEventListener.Get(gameObject).onClick = null;
    }
    /// <summary>
    /// config.name and config.detail are numeric ids turned into strings and used as language keys.
    /// When config.icon is 0, the sprite name is left as it was.
    /// </summary>
    public void SetItem(ActivityObject activityObject)
    {
        ActivityNewConfig config = DatabaseManager.SixdayDatabase.GetConfig(activityObject.id);
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
        _mDesLabel.text = LanguageManager.Instance.GetLanguage(config.detail.ToString());
        this.activityObject = activityObject;
        if (config.icon !=0)
        {
            _mIconSprite.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(config.icon).pathWithName;
        }
        // Activity id 20003 hides only the goto sprite. The row stays clickable because the
        // listener is on the root object.
        if (activityObject.id==20003)
        {
            _mGotoBtn.SetActive(false);
        }else
        {
            _mGotoBtn.SetActive(true);
        }
        
       
    }
    /// <summary>
    /// Doing and End count down to endtime, and every other status counts down to starttime. A
    /// negative countdown blanks the label. Example: endtime 1000 and SysTime 940 give 60 seconds,
    /// formatted into the "EndTime" template.
    /// </summary>
    public void SetTime()
    {
        if (activityObject != null)
        {
            if (activityObject.status == (int)ActivityStatus.Doing)
            {
                int countdown = activityObject.endtime - DatabaseManager.SysTime;
                if (countdown >= 0)
                {
                    _mTimeLabel.text = string.Format(LanguageManager.Instance.GetLanguage("EndTime"), TimerUtil.SecondsToFormatDayTime(countdown));
                }
                else
                {
                    _mTimeLabel.text = string.Empty;
                }
            }
            else if (activityObject.status == (int)ActivityStatus.End)
            {
                int countdown = activityObject.endtime - DatabaseManager.SysTime;
                if (countdown >= 0)
                {
                    _mTimeLabel.text = string.Format(LanguageManager.Instance.GetLanguage("EndTime"), TimerUtil.SecondsToFormatDayTime(countdown));
                }
                else
                {
                    _mTimeLabel.text = string.Empty;
                }
            }
            else
            {
                int countdown = activityObject.starttime - DatabaseManager.SysTime;
                if (countdown >= 0)
                {
                    _mTimeLabel.text = string.Format(LanguageManager.Instance.GetLanguage("StartTime"), TimerUtil.SecondsToFormatDayTime(countdown));
                }
                else
                {
                    _mTimeLabel.text = string.Empty;
                }

            }
        }
        else
        if (sixdayData != null)
        {
            // Unlike the branches above, a negative countdown here is still formatted and shown
            // instead of blanked.
            int countdown = sixdayData.lastTime - DatabaseManager.SysTime;
            if (countdown >= 0)
            {
                _mTimeLabel.text = string.Format(LanguageManager.Instance.GetLanguage("EndTime"), TimerUtil.SecondsToFormatDayTime(countdown));
            }
            else
            {
                _mTimeLabel.text = TimerUtil.SecondsToFormatDayTime(countdown);
            }
        }
        
    }
}
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class ActivityListView : View ,IMessage
{

    private UILabel _mTitleLabel;
    private GameObject _mBackBtn;
    private UIScrollView _mUiScrollView;
    private UIGrid _mUiGrid;
    private UILabel _uiLabel;
    private List<ActivityListItem> ItemList;
    /// <summary>
    /// Holds the timer handle from Enable so Dormancy can remove that same timer; it is -1 until
    /// Enable runs.
    /// </summary>
    int timeCode=-1;
    public ActivityListView()
    {

    }

    /// <summary>
    /// Caches the title, empty-message label, scroll view and grid, loads the banner texture from
    /// an asset bundle, and creates ItemList. ClearItem and TimeCallBack both index ItemList, so it
    /// must exist before either runs.
    /// </summary>
    protected override void Start()
    {
        _mTitleLabel = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _uiLabel= GetChild("Top/Label").GetComponent<UILabel>();
        _mTitleLabel.text = LanguageManager.Instance.GetLanguage("Activity");
        _mBackBtn = GetChild("Top/Btn_Back").gameObject;
        _mUiScrollView = GetChild("Top/Scroll View").GetComponent<UIScrollView>();
        _mUiGrid = GetChild("Top/Scroll View/Grid").GetComponent<UIGrid>();
        UITexture _banner = GetChild("Top/Texture").GetComponent<UITexture>(); 
        _banner.mainTexture = (Texture2D)ResourceManager.instance.GetABResource("NTexBanner", "pic_action");
        ItemList = new List<ActivityListItem>();
        UIEventListener.Get(_mBackBtn).onClick = BackCallBack;
        

    }
    private void TimeCallBack(int value)
    {
        if (ItemList.Count > 0)
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                ItemList[i].SetTime();
            }
            
        }
    }
    protected override void Enable(params object[] data)
    {
        // Subscribes to message 7001, which RecvMsg handles by rebuilding the list.
        Message.instance.Add(7001, this);
        ShowItem();
        // Ticks once per second for up to Int32.MaxValue repeats, so in effect it runs until
        // Dormancy removes it by this handle.
        timeCode = TimerManager.instance.Add(TimeCallBack, 1.0f, Int32.MaxValue,true);
    }
    private void ShowItem()
    {
        // Clearing first keeps a repeat call from stacking duplicate rows in the grid.
        ClearItem();
        List<ActivityObject> list = DatabaseManager.ActivityDatabase.GetAllActivity();
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].status != (int)ActivityStatus.Close)
                {
                    GameObject go = PoolManager.Instance.GetAtPool("View", "ActivityListItem", _mUiGrid.transform);
                    ActivityListItem item = new ActivityListItem(go);
                    item.SetItem(list[i]);
                    ItemList.Add(item);
                }
            }
            // Lays out the grid once, after all rows have been parented to it.
            _mUiGrid.Reposition();
        }else
        {
            _uiLabel.text = LanguageManager.Instance.GetLanguage("NoActivityOpen");
        }
    }

    private void BackCallBack(GameObject go)
    {
        UIManager.Instance.HideView("ActivityListView");
        UIManager.Instance.ShowView("MainUIView");
    }

    /// <summary>
    /// The listener and the timer are removed before the rows are disposed, so no tick or rebuild
    /// can touch rows that are being returned to the pool.
    /// </summary>
    protected override void Dormancy()
    {
        Message.instance.Remove(7001, this);
        TimerManager.instance.Remove(timeCode);
        base.Dormancy();
        ClearItem();
    }
    private void ClearItem()
    {
        // Caches the count once, since Dispose does not change ItemList; the list is emptied
        // afterwards.
        for (int i = 0, count = ItemList.Count; i < count; i++)
        {
            ItemList[i].Dispose();
        }
        ItemList.Clear();
    }
    /// <summary>
    /// 接收消息回调
    /// </summary>
    /// <param name="cmd">消息的cmd</param>
    /// <param name="data">带的数据</param>
    public void RecvMsg(int cmd,params object[] data)
    {
        if (cmd == 7001)
        {
            // ShowItem clears the list again on its own, so that second pass finds an empty list
            // and does nothing.
            ClearItem();
            ShowItem();
        }
    }
}
