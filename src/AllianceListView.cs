/*
 * Full-screen list of alliance members. Enable takes a List of Dragon.UserShortInfo, wraps each
 * entry in a ScrollData for the "AllianceNumItem" prefab and hands the list to the
 * ScrollController. Dormancy empties that list so a later Enable does not append to old entries.
 */
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceListView : View
{
    GameObject mBtnBack;
    UIPanel mPanel;
    ScrollController mScrollController;
    List<ScrollData> mScrollDataList;
    UILabel mLab_Title;

    protected override void Adaptive()
    {
        // The panel grows by the device's extra height, and y is set to minus half the new height.
        // For example, design 1280, device 1480 and panel height 800 give diff 200, height 1000
        // and y -500.
        int diff = GameMain.deviceHeight - GameMain.designHeight;
        mPanel.SetRect(0, -(diff + mPanel.height) * 0.5f, mPanel.width, diff + mPanel.height);
        mScrollController.SetParent(this.mScrollController.gameObject);
        base.Adaptive();
    }

    protected override void Start()
    {
        Init();
    }

    protected override void Enable(params object[] data)
    {
        ShowInfo((List<Dragon.UserShortInfo>)data[0]);
    }

    protected override void Dormancy()
    {
        mScrollDataList.Clear();
    }

    void Init()
    {
        mPanel = GetChild("Top/UIScrollView").GetComponent<UIPanel>();
        mLab_Title = GetChild<UILabel>("Lbl_Title");
        mLab_Title.text = LanguageManager.Instance.GetLanguage("ChangeAllianceNum");

        mScrollController = mPanel.transform.GetComponent<ScrollController>();
        mScrollController.AddPrefab("AllianceNumItem", ResourceManager.instance.GetABResource("View", "AllianceNumItem"));
        mScrollDataList = new List<ScrollData>();
        mBtnBack = GetChild("Top/Btn_Back").gameObject;
        UIEventListener.Get(mBtnBack).onClick += OnClickBack;
    }

    void ShowInfo(List<Dragon.UserShortInfo> list)
    {
        int length = list.Count;
        for (int i = 0; i < length; i++)
        {
            ScrollData data = new ScrollData("AllianceNumItem", 603f, 105f, list[i], -300f);
            mScrollDataList.Add(data);
        }
        mScrollController.SetData(mScrollDataList, true);
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceListView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
