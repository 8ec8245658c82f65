/*
 * Shows the alliance donation ranking as a scrolling list. Start finds the widgets, sets the
 * localized title and tip, wires the back button and registers the DonateItem prefab with the
 * scroll controller. Enable then sorts the contribution list it is given, numbers it and hands one
 * row per entry to that controller, and Dormancy clears the rows again. Adaptive stretches the
 * scroll panel by the gap between device height and design height.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Dragon;

[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class AllianceDonateView : View
{
    private UILabel _mTltleLabel;
    private ScrollController _mScrollView;
    private GameObject _mBackBtn;
    private readonly List<ScrollData> ScrollDataList = new System.Collections.Generic.List<ScrollData>();
    
    private UILabel _mBottomTipLabel;

    /// <summary>
    /// 当前面板
    /// </summary>
    private UIPanel _mPanel;

    protected override void Adaptive()
    {
        // Example: a device height of 1334 and a design height of 1136 give 198. An 800-high panel
        // then becomes 998 high, with y set to -499, which is minus half the new height.
        var movedDis = GameMain.deviceHeight - GameMain.designHeight;

        _mPanel.SetRect(0, -(movedDis + _mPanel.height) * 0.5f, _mPanel.width, _mPanel.height + movedDis);

        _mScrollView.SetParent(_mScrollView.gameObject);//自适应scrollView的滚动条
    }
    protected override void Start()
    {
        _mTltleLabel = GetChild("Top/TitleInfo/ViewTitle").GetComponent<UILabel>();
        _mBottomTipLabel = GetChild("Bottom/BottomBg1/Label").GetComponent<UILabel>();
        _mScrollView = GetChild("Top/ScrollView").GetComponent<ScrollController>();

        //自适应
        _mPanel = GetChild("Top/ScrollView").GetComponent<UIPanel>();

        _mBackBtn = GetChild("Top/Btn_Back").gameObject;
        UIEventListener.Get(_mBackBtn).onClick = BackCallBack;

        _mTltleLabel.text = LanguageManager.Instance.GetLanguage("DONATE_RANK");
        _mBottomTipLabel.text = LanguageManager.Instance.GetLanguage("AllianceDonateTip").Replace("<br>", "\n");
        _mScrollView.AddPrefab("DonateItem", (UnityEngine.Object)ResourceManager.instance.GetABResource("View", "DonateItem"));
    }
    protected override void Enable(params object[] data)
    {
        _mScrollView.Clear(true);
        if (data.Length > 0)
        {
            List<PBContributeInfo> infos = (List<PBContributeInfo>)data[0];
            // Sorts the caller's list in place and writes ranking into its objects, so the caller
            // sees both changes. Entries that are equal on all three keys still get distinct
            // consecutive ranks, in an order List.Sort does not fix.
            infos.Sort(SortList);
            for (int i = 0; i < infos.Count; i++)
            {
                infos[i].ranking = i + 1;
            }
            ScrollDataList.Clear();
            for (int i = 0; i < infos.Count; i++)
            {

                ScrollDataList.Add(new ScrollData("DonateItem", 602f, 100, infos[i], 0f));
            }
            _mScrollView.SetData(ScrollDataList,true);
        }
    }

    /// <summary>
    /// Orders descending by valueday, then valueseason, then battlevalue. Example: two entries with
    /// valueday 50 and valueseason 300 and 200 put the 300 entry first.
    /// </summary>
    private int SortList(PBContributeInfo data1, PBContributeInfo data2)
    {
        if (data1.valueday > data2.valueday)
            return -1;
        else if (data1.valueday == data2.valueday)
        {
            if (data1.valueseason > data2.valueseason)
                return -1;
            else if (data1.valueseason == data2.valueseason)
            {
                if (data1.battlevalue > data2.battlevalue)
                    return -1;
                else if (data1.battlevalue == data2.battlevalue)
                    return 0;
                else
                    return 1;
            }
            else
                return 1;

        }
        else
            return 1;
    }
    protected override void Dormancy()
    {
        _mScrollView.Clear(true);
    }
    private void BackCallBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceDonateView");
        UIManager.Instance.ShowView("AllianceManageView");
    }

}
