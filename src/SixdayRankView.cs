/*
 * Displays a two-tab ranking popup for the six-day activity. Tab 0 lists the ranking entries of an
 * ActivityInfoRes in a pooled scroll list, with a footer for the player's own alliance. Tab 1
 * lists reward tiers built from the activity config in a UITable. Start caches the widgets and
 * registers the tab and back handlers. Enable then takes the response as data[0], fills both tabs
 * and opens tab 0, so switching tabs afterwards only changes which group is visible.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;
[UI(Layer = UILayer.Pupop, IsFull = true)]
public class SixdayRankView : View
{
    private Transform _PersonTrans;
    private UIPanel _PersonScrollPanel;
    private UITable uiTable;
    private GameObject _BackBtn;
    private UILabel _LabelTitle;
    private UILabel _PersonToggleLabel;
    private UILabel _AllianveToggleLabel;
    GameObject leftSprite;
    GameObject rightSprite;
    
    private UISprite _SpRankA;
    private UILabel _LabRankA;
    private UISprite _SpFlagA;
    private UISpriteAnimation _IconAniA;
    private UILabel _LabAllianceNameA;
    private UILabel _LabMemberNumA;
    private UILabel _LabPowerA;
    private int _timerCode = 0;
    /// <summary>
    /// Holds the last response passed to Enable and keeps it across openings, so an Enable without
    /// data redraws the previous response.
    /// </summary>
    private ActivityInfoRes info;
    /// <summary>
    /// Holds the reward rows now shown on tab 1; ClearitemList empties it before each rebuild so
    /// rows do not pile up across openings.
    /// </summary>
    private List<AllianceSundayRankItem> itemlist;
    private Transform _AllianceTrans;
    private UIPanel _AllianceScrollPanel;
    private ScrollController _PersonScroll;
    private readonly List<ScrollData> _PersonScrollDataList = new List<ScrollData>();
    private GameObject _HaveAlliance;
    private ActivityNewConfig cfg;

    protected override void Start()
    {
        _PersonTrans = this.GetChild("Top/PersonGroup").transform;
        _PersonScrollPanel = this.GetChild("Top/PersonGroup/PersonScrollView").GetComponent<UIPanel>();
        leftSprite = this.GetChild("Top/PersonGroup/Sprite").gameObject;
        _PersonScroll = _PersonScrollPanel.GetComponent<ScrollController>();
        // Registers the row prefab under the same key that every ScrollData in SetAllianceInfo
        // names; the two keys must match for the scroll list to build its rows.
        _PersonScroll.AddPrefab("SundayAllianceItem", ResourceManager.instance.GetABResource("View", "SundayAllianceItem"));
        this._AllianceTrans = GetChild("Top/AllianceGroup").transform;
        _AllianceScrollPanel = this.GetChild("Top/AllianceGroup/AllianceScrollView").GetComponent<UIPanel>();
        this.uiTable = this.GetChild("Top/AllianceGroup/AllianceScrollView/Table").GetComponent<UITable>();
        rightSprite = this.GetChild("Top/AllianceGroup/Sprite").gameObject;
        _BackBtn = GetChild("Top/Btn_Back");
        UIEventListener.Get(_BackBtn).onClick += OnClickBack;
        _LabelTitle = GetChild("Top/Title/Label_Title").GetComponent<UILabel>();
        _PersonToggleLabel = GetChild("Top/Toggle_Person").GetComponent<UILabel>();
        _AllianveToggleLabel = GetChild("Top/Toggle_Alliance").GetComponent<UILabel>();

        _LabelTitle.text = LanguageManager.Instance.GetLanguage("RANKBOARD");
        _PersonToggleLabel.text = LanguageManager.Instance.GetLanguage("SixdayRank_left");
        _AllianveToggleLabel.text = LanguageManager.Instance.GetLanguage("AllianceReward_alliance");

        _HaveAlliance = GetChild("Bottom/Panel/AllianceBottom");

        _SpRankA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpRank").GetComponent<UISprite>();
        _LabRankA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabRank").GetComponent<UILabel>();
        _SpFlagA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpFlag").GetComponent<UISprite>();
        _IconAniA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/SpFlag/IconAni").GetComponent<UISpriteAnimation>();
        _LabAllianceNameA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabAllianceName").GetComponent<UILabel>();
        _LabMemberNumA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabMemberNum").GetComponent<UILabel>();
        _LabPowerA = GetChild("Bottom/Panel/AllianceBottom/haveAlliance/LabPower").GetComponent<UILabel>();

        UIEventListener.Get(_PersonToggleLabel.gameObject).onClick += OnClickPerson;
        UIEventListener.Get(_AllianveToggleLabel.gameObject).onClick += OnClickAlliance;

        itemlist = new List<AllianceSundayRankItem>();

    }

    /// <summary>
    /// Both scroll panels are stretched by the device-minus-design height and their centres move
    /// down by half the new height. For example, design 1280, device 1440 and panel height 600 give
    /// an interval of 160, a new height of 760 and a centre y of −380.
    /// </summary>
    protected override void Adaptive()
    {
        var intervalY = GameMain.deviceHeight - GameMain.designHeight;
        _PersonScrollPanel.SetRect(0, -((intervalY + _PersonScrollPanel.height) * 0.5f), _PersonScrollPanel.width, _PersonScrollPanel.height + intervalY);
        _AllianceScrollPanel.SetRect(0, -((intervalY + _AllianceScrollPanel.height) * 0.5f), _AllianceScrollPanel.width, _AllianceScrollPanel.height + intervalY);
    }
    public override void Destroy()
    {
        _PersonScroll.Dispose();
        base.Destroy();
    }
    protected override void Enable(params object[] data)
    {
        _PersonScroll.SetParent(_PersonScroll.gameObject);
        // Both groups start hidden, and SetPage(0) at the end turns the right one back on once the
        // data is in place.
        _PersonTrans.gameObject.SetActive(false);
        _AllianceTrans.gameObject.SetActive(false);
        if (data.Length > 0)
        {
            info = (ActivityInfoRes)data[0];
        }
        SetAllianceInfo();
        RawardInfo();
        SetPage(0);
    }
    protected override void Dormancy()
    {
        // Sends message 6074 through the shared Message bus, with no payload, whenever the view
        // goes dormant.
        Message.instance.Send(6074);
    }
    public void RecvMsg(int cmd, params object[] data)
    {
    }

    private void SetPage(int Page_index)
    {

        if (Page_index == 0)
        {
            _PersonTrans.gameObject.SetActive(true);
            _AllianceTrans.gameObject.SetActive(false);
            leftSprite.SetActive(true);
            rightSprite.SetActive(false);
            SetTab(true);
            // The footer is shown only when the response carries the player's own alliance.
            _HaveAlliance.SetActive(info.alliance_self != null);
        }
        else if (Page_index == 1)
        {
            _PersonTrans.gameObject.SetActive(false);
            _AllianceTrans.gameObject.SetActive(true);
            leftSprite.SetActive(false);
            rightSprite.SetActive(true);
            SetTab(false);
            // The own-alliance footer stays hidden on the reward tab and is shown again when the
            // user goes back to tab 0, if the player has an alliance.
            _HaveAlliance.SetActive(false);
        }

        // Forces the reward table to lay out again right after the visibility switch.
        uiTable.repositionNow = true;
        uiTable.Reposition();

    }

    /// <summary>
    /// Passing true gives the person toggle label the active colour and dims the alliance label;
    /// passing false swaps the two colours.
    /// </summary>
    private void SetTab(bool flag)
    {
        if (flag)
        {
            _PersonToggleLabel.color = new Color(1f, 0.95686275f, 0.74509805f, 1f);
            _AllianveToggleLabel.color = new Color(0.6117647f, 0.48235294f, 0.20392157f, 1f);
        }
        else
        {
            _AllianveToggleLabel.color = new Color(1f, 0.95686275f, 0.74509805f, 1f);
            _PersonToggleLabel.color = new Color(0.6117647f, 0.48235294f, 0.20392157f, 1f);
        }
    }
    void OnClickAlliance(GameObject go)
    {
        SetPage(1);
    }
    void OnClickPerson(GameObject go)
    {
        SetPage(0);
    }
    void RawardInfo()
    {
        // Reads the reward tiers for the current six-day id. rankingReward and rankingTarget are
        // paired by index, so rankingTarget needs at least as many entries as rankingReward or the
        // loop throws.
        cfg = DatabaseManager.SixdayDatabase.GetConfig(DatabaseManager.SixdayDatabase.sixDay_id);
        List<int> rewardlist = cfg.rankingReward;
        List<int> targetlist = cfg.rankingTarget;
        ClearitemList();
        for (int i = 0; i < rewardlist.Count; i++)
        {
            SundayData data = new SundayData(i, targetlist[i], rewardlist[i], false);
            // Each row is taken from the pool under the table; ClearitemList calls Clear on each
            // row wrapper before the list is emptied.
            GameObject go = PoolManager.Instance.GetAtPool("View", "AllianceSundayRankItem", uiTable.transform);
            AllianceSundayRankItem item = new AllianceSundayRankItem(go);
            item.SetData(data);
            itemlist.Add(item);
        }
        uiTable.repositionNow = true;
        uiTable.Reposition();
    }

    void ClearitemList()
    {
        for (int i = 0; i < itemlist.Count; i++)
        {
            itemlist[i].Clear();
        }
        itemlist.Clear();
    }

    #region private method

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SixdayRankView");
    }



    /// <summary>
    /// Orders entries by rank in ascending order, so ranks 3, 1, 2 become 1, 2, 3; equal ranks also
    /// return 1.
    /// </summary>
    private int SortRank(ActivityRank rank1, ActivityRank rank2)
    {
        if (rank1.rank > rank2.rank)
        {
            return 1;
        }
        else if (rank1.rank < rank2.rank)
        {
            return -1;
        }
        return 1;
    }

    /// <summary>
    /// Overwrites each entry's rank with its 1-based position in the list, so the third entry
    /// becomes rank 3.
    /// </summary>
    private void Rank(List<ActivityRank> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].rank = i + 1;
        }
    }


    private void SetAllianceInfo()
    {

        // Sort reorders info.ranks in place, so the response object that was passed in is itself
        // left sorted.
        List<ActivityRank> ranklist = info.ranks;
        ranklist.Sort(SortRank);


        _PersonScrollDataList.Clear();
        for (int i = 0; i < ranklist.Count; i++)
        {
            // Each ranking entry becomes one 602×100 row of the registered prefab, with the
            // ActivityRank as its payload.
            _PersonScrollDataList.Add(new ScrollData("SundayAllianceItem", 602, 100, ranklist[i], 0, 0));
        }
        _PersonScroll.SetData(_PersonScrollDataList);
        if (info.alliance_self != null)
        {
            // The footer shows the rank supplied in the response as it is, not a position taken
            // from the sorted list.
            int rankIndex = (int)info.alliance_self.rank;
            _LabAllianceNameA.text = GameUtils.BytesToString(info.alliance_self.name);
            _LabMemberNumA.text = LanguageManager.Instance.GetLanguage("LEADER") + ":" + GameUtils.BytesToString(info.alliance_self.lader_name);
            // The footer formats the score with SetDiamondNum, while the rows use
            // ResourceCountConversion.
            _LabPowerA.text = MathUtil.SetDiamondNum(info.alliance_self.score);

            _SpFlagA.spriteName = info.alliance_self.icon.ToString();
            int Aindex = DatabaseManager.AllianceDatabase.getFlagIdx(info.alliance_self.icon);
            // The animation prefix is "0" followed by the flag index, so index 3 gives "03" and
            // index 12 gives "012".
            _IconAniA.namePrefix = "0" + Aindex;
            _LabRankA.text = rankIndex.ToString();
            _HaveAlliance.SetActive(true);

        }
        else
        {
            _HaveAlliance.SetActive(false);
        }

    }
    #endregion
}
