/*
 * Full-screen view listing the effects of the alliance's base building and how far influence-range
 * conflicts reduce them. Enable reads the database's influence info and builds one pooled
 * AllianceBuildFunctionItem per entry in the base config's infoName list, then titles the view
 * with the config passed in data[0]. Dormancy disposes those items so the next Enable starts with
 * an empty grid.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class AllianceBuildFunctionView : View
{
    UILabel mLabTitle;
    UIScrollView mScroll;
    UIGrid mGrid;
    UILabel mLabInfluence;

    List<AllianceBuildFunctionItem> ItemList;
    AllianceBuildingConfig baseCfg, selectCfg;

    int current, max;

    protected override void Start()
    {
        ItemList = new List<AllianceBuildFunctionItem>();
        mLabTitle = GetChild("Top/TitleSprite/TitleLabel").GetComponent<UILabel>();
        mScroll = GetChild("Top/UIScrollView").GetComponent<UIScrollView>();
        mGrid = GetChild("Top/UIScrollView/UIGrid").GetComponent<UIGrid>();
        mLabInfluence = GetChild("Bottom/Lab_influence").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Adaptive()
    {
        int offsetPix = GameMain.deviceHeight - GameMain.designHeight;
        UIPanel panel = mScroll.gameObject.GetComponent<UIPanel>();
        // Extends the scroll panel by the device-minus-design height and moves it down by half.
        // The integer division drops an odd pixel: 201 extra gives a -100 offset.
        panel.SetRect(0, - offsetPix / 2, panel.width, panel.height + offsetPix);
    }

    protected override void Enable(params object[] data)
    {
        AllianceBuildPlusInfo plusInfo = DatabaseManager.AllianceBuildDatabase.influenceInfo;
        // Without valid influence info, nothing is listed and only an error is logged; the title
        // is still set below.
        if (plusInfo != null && plusInfo.iBuildID > 0)
        {
            // Current is the unconflicted part of the range. With iRangeAll 10 and iRangeNow 3,
            // the label shows 7 of 10.
            current = (int)plusInfo.iRangeAll - (int)plusInfo.iRangeNow;
            max = (int)plusInfo.iRangeAll;
            baseCfg = DatabaseManager.AllianceBuildDatabase.GetBuildConfig(plusInfo.iBuildID);
            ShowInfo();
        }
        else
            Debuger.LogError("势力范围信息有误！！");
        // The title comes from the selected config, which can differ from baseCfg used for the
        // rows.
        selectCfg = (AllianceBuildingConfig)data[0];
        mLabTitle.text = string.Format("{0} Lv.{1}", LanguageManager.Instance.GetLanguage(selectCfg.name.ToString()), selectCfg.level);
    }

    protected override void Dormancy()
    {
        for (int i = 0; i < ItemList.Count; i++)
            ItemList[i].Dispose();
        ItemList.Clear();
    }

    void ShowInfo()
    {
        string conflictStr = string.Format(LanguageManager.Instance.GetLanguage("InfluenceShow"), current, max);
        // Below the maximum, the conflict suffix is appended and the text turns red; at or above
        // it, the text stays gray.
        mLabInfluence.text = current >= max ? conflictStr : conflictStr + LanguageManager.Instance.GetLanguage("Conflicting");
        mLabInfluence.color = current >= max ? ColorWordData.mColorGrey : Color.red;
        AllianceBuildFunctionItem item;
        List<int> nameList = baseCfg.infoName;
        List<int> descList = baseCfg.infoDesc;
        List<float> paramList = baseCfg.parameter;
        float cutParam = 0;
        // The name, description and parameter lists are read by the same index, and the index is
        // also cast to eAlliBaseParamType to look up that row's conflict reduction.
        for (int i = 0; i < nameList.Count; i++)
        {
            cutParam = DatabaseManager.AllianceBuildDatabase.GetConflictCutParam((eAlliBaseParamType)i);
            GameObject itemObj = PoolManager.Instance.GetAtPool("View", "AllianceBuildFunctionItem", mGrid.transform);
            item = new AllianceBuildFunctionItem(itemObj);
            item.SetData(nameList[i], descList[i], paramList[i], cutParam);
            ItemList.Add(item);
        }
        // The grid is repositioned after all rows are added, and the scroll view is reset to its
        // start.
        mGrid.Reposition();
        mScroll.ResetPosition();
    }

    void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("AllianceBuildFunctionView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
