/*
 * Lists players who can be invited to the alliance, with either a refresh button or a cooldown
 * button that shows a diamond cost. Enable requests the invite list. ReceiveiInviteList rebuilds
 * the pooled rows and toggles the empty-list label. When the cooldown is positive, it shows a
 * countdown that a one-second timer updates, together with its cost. When the countdown reaches
 * zero, the timer is removed and the refresh button replaces the cooldown button. Dormancy removes
 * the timer.
 */
using UnityEngine;
using LuaInterface;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer=UILayer.Secondary,CommandType=typeof(AllianceInviteViewCommand),IsFull=true)]
public class AllianceInviteView : View {

    private UIPanel panel;
    private UIGrid _Grid;
    GameObject _BtnReturn = null;
    private GameObject _CooldownBtn;
    private UILabel _CooldownLab;
    private UILabel _LabRefreshTime;
    private GameObject _RefreshBtn;
    private int _CooldownConsume;

    private int _timerCode;
    private UILabel _LabelTitle;
    private UILabel _LabRefresh;
    private UILabel _LabelNoMember;
    private List<GameObject> _MemberItems = new List<GameObject>();
    
    protected override void Start()
    {
        panel = GetChild("Top/ScrollView").GetComponent<UIPanel>();
        _Grid = GetChild("Top/ScrollView/Grid").GetComponent<UIGrid>();
        _RefreshBtn = GetChild("Bottom/Btn_Refresh");
        _LabRefresh = GetChild("Bottom/Btn_Refresh/LabRefresh").GetComponent<UILabel>();
        _LabelTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _CooldownBtn = GetChild("Bottom/Btn_CoolDown");
        _CooldownLab = GetChild("Bottom/Btn_CoolDown/LabCooldown").GetComponent<UILabel>();
        _LabRefreshTime = GetChild("Bottom/LabRefreshTime").GetComponent<UILabel>();
        _BtnReturn = GetChild("Top/TitleInfo/Btn_Back");
        _LabelNoMember = GetChild("Top/LabelNoMember").GetComponent<UILabel>();
        UIEventListener.Get(_BtnReturn).onClick += OnClickReturn;
        UIEventListener.Get(_RefreshBtn).onClick += OnClickRefresh;
        UIEventListener.Get(_CooldownBtn).onClick += OnClickCooldown;
        // Both buttons and the labels start hidden, and the first list response decides which
        // button appears.
        _LabRefreshTime.enabled = false;
        _CooldownBtn.SetActive(false);
        _RefreshBtn.SetActive(false);
        _LabelNoMember.enabled = false;
        _LabelTitle.text = LanguageManager.Instance.GetLanguage("ADD_ALLIANCE_MEMBER");
        _LabRefresh.text = LanguageManager.Instance.GetLanguage("REFRESH");
        _LabelNoMember.text = LanguageManager.Instance.GetLanguage("INVITE_LIST_EMPTY");
    }

    protected override void Adaptive()
    {
        int heightDis = GameMain.deviceHeight - GameMain.designHeight;
        panel.SetRect(0 ,-heightDis*0.5f ,panel.width ,panel.height + heightDis);
    }

    protected override void Enable(params object[] data)
    {
        Client.Instance.ClientSender.RequestInviteList();
    }

    protected override void Dormancy()
    {
        base.Dormancy();
        // The timer is removed so the countdown stops updating while the view is dormant.
        TimerManager.instance.Remove(_timerCode);
    }

    private void ClearMemebers()
    {
        for (int i = 0; i < _MemberItems.Count; i++)
        {
            // Rows are returned to the pool under the same "AllianceInviteItem" name used to take
            // them in ReceiveiInviteList.
            PoolManager.Instance.AddToPool("AllianceInviteItem",_MemberItems[i]);
        }
        _MemberItems.Clear();
    }
    private void OnClickReturn(GameObject go)
    {
        UIManager.Instance.HideView<AllianceInviteView>("AllianceInviteView");
        UIManager.Instance.ShowView<AllianceManageView>("AllianceManageView");
    }
    private void OnClickRefresh(GameObject go)
    {
        Client.Instance.ClientSender.RequestRefreshInviteList();
    }
    private void OnClickCooldown(GameObject go)
    {
        // The accelerated refresh is requested only if MathUtil.CheckUpDiamond accepts the current
        // cost.
        if (MathUtil.CheckUpDiamond(_CooldownConsume))
        {
            Client.Instance.ClientSender.RequestAccInviteFresh();
        }
    }

    /// <summary>
    /// 接收邀请列表
    /// </summary>
    /// <param name="inviteUsers"></param>
    /// <param name="cooldownTime"></param>
    public void ReceiveiInviteList(List<InviteUser> inviteUsers,int cooldownTime)
    {
        ClearMemebers();
        // The empty-list label is shown exactly when the received list has no users.
        _LabelNoMember.enabled = inviteUsers.Count == 0;
        for (int i = 0; i < inviteUsers.Count; i++)
        {
            InviteUser inviteUser = inviteUsers[i];
            GameObject user = PoolManager.Instance.GetAtPool("View", "AllianceInviteItem",_Grid.transform);
            UIAllianceInviteItem inviteView = user.GetComponent<UIAllianceInviteItem>();
            inviteView.SetData(inviteUser);
            _MemberItems.Add(user);
        }
        _Grid.Reposition();  

        // A positive cooldown shows the countdown and the pay button, and zero or less shows the
        // free refresh button instead.
        if (cooldownTime > 0)
        {
            _LabRefreshTime.enabled = true;
            _CooldownBtn.SetActive(true);
            _RefreshBtn.SetActive(false);
            _LabRefreshTime.text = TimerUtil.SecondsToFormatTime(cooldownTime);
            // The cost is computed from the full cooldown, the parameter in minutes times 60
            // seconds, and the remaining seconds. For example, a parameter of 30 gives 1800
            // seconds.
            _CooldownConsume = MathUtil.QuickTimeToDiamond(LanguageManager.Instance.GetParameter("AllianceInviteRefreshTime").ToInt()*60, cooldownTime);
            _CooldownLab.text = _CooldownConsume.ToString();
            // Any earlier timer is removed first, so a second list response does not leave two
            // countdowns running.
            TimerManager.instance.Remove(_timerCode);
            // The lambda captures cooldownTime, so the remaining time lives in the closure and
            // drops by each tick's value. For example, 65 seconds with ticks of 1 reaches zero
            // after 65 ticks.
            _timerCode =  TimerManager.instance.Add((int value) =>
            {
                cooldownTime -= value;
                // At zero or below the timer removes itself and swaps the buttons. The label and
                // cost are still updated once more with the final value.
                if (cooldownTime <= 0)
                {
                    TimerManager.instance.Remove(_timerCode);
                    _LabRefreshTime.enabled = false;
                    _CooldownBtn.SetActive(false);
                    _RefreshBtn.SetActive(true);
                }
                _LabRefreshTime.text = TimerUtil.SecondsToFormatTime(cooldownTime);
                _CooldownConsume = MathUtil.QuickTimeToDiamond(LanguageManager.Instance.GetParameter("AllianceInviteRefreshTime").ToInt() * 60, cooldownTime);
                _CooldownLab.text = _CooldownConsume.ToString();
            },1,int.MaxValue,false);
        }
        else
        {
            _LabRefreshTime.enabled=false;
            _CooldownBtn.SetActive(false);
            _RefreshBtn.SetActive(true);
        }
    }

}
