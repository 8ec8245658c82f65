/*
 * Lists every round of a war report as pooled WarinfoProcessItem panels in a scrolling table.
 * Enable takes the report response as data[0], builds one panel per round and resets the scroll
 * position. Dormancy clears the panels and returns them to the pool, so they exist only while the
 * view is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;
[UIAttribute(Layer = UILayer.Pupop)]
public class WarinfoProcessView : View
{
    private UILabel Lbl_BattleTitle;
    private GameObject Btn_back;

    private UIScrollView scrollView;
    private UITable uiTable;

    private List<WarinfoProcessItem> warList;

    private WarReportBattleDetailResp warInfo;

    protected override void Start()
    {
        Lbl_BattleTitle = GetChild("Center/ImgBattleDetail/Lbl_BattleTitle").GetComponent<UILabel>();
        scrollView = GetChild("Center/Scroll View").GetComponent<UIScrollView>();
        uiTable = GetChild("Center/Scroll View/Table").GetComponent<UITable>();
        Btn_back = GetChild("Center/Frame/BG").gameObject;

        UIEventListener.Get(Btn_back).onClick = BackCallBack;

        Lbl_BattleTitle.text = LanguageManager.Instance.GetLanguage("WarinfoProcessTip");
        base.Start();

        warList = new List<WarinfoProcessItem>();
        
    }

    void BackCallBack(GameObject go)
    {
        UIManager.Instance.HideView("WarinfoProcessView");
    }
    protected override void Enable(params object[] data)
    {
        // Without data, the previous response is used again.
        if (data.Length > 0)
        {
            warInfo = (WarReportBattleDetailResp)data[0];
        }
        for (int i = 0; i < warInfo.detail.rounds.Count; i++)
        {
            GameObject item = PoolManager.Instance.GetAtPool("View", "WarinfoProcessItem", uiTable.transform);
            WarinfoProcessItem _item = new WarinfoProcessItem(item);
            // Only the final round's panel gets isShow true, so the win/lose marks appear once, on
            // the last round.
            if (i == warInfo.detail.rounds.Count - 1)
            {
                // The panel title uses round_id, not the loop index.
                _item.SetData(warInfo.detail.rounds[i].round_id, warInfo.detail.rounds[i],warInfo.detail,true);
            }
            else
            {
                _item.SetData(warInfo.detail.rounds[i].round_id, warInfo.detail.rounds[i], warInfo.detail, false);
            }
            warList.Add(_item);
        }
        scrollView.ResetPosition();
        uiTable.repositionNow = true;
        base.Enable(data);
    }
    protected override void Dormancy()
    {
        for (int i = 0; i < warList.Count; i++)
        {
            // Each panel disposes its army rows and returns itself to the pool before the list is
            // emptied.
            warList[i].Clear();
        }
        warList.Clear();
        base.Dormancy();
    }
}
