/*
 * Runs the full-screen market city selection screen: a scroll list of MarketSelectCityItem rows
 * plus a count of current against maximum cities. Start builds the widgets, the buttons and the
 * reusable ScrollData list once. Each Enable registers for message 2311 and fills the list and the
 * count, and Dormancy unregisters and empties both, so the data is rebuilt on every show. While
 * the screen is shown, message 2311 refreshes the rows and the count without re-sorting;
 * confirming calls ReqsSaveCity and back returns to MarketView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class MarketSelectCityView : View, IMessage
{
    private const int MarketSelectCityMsg = 2311;
    
    private UILabel cityNumLab;
    
    // 滑动相关
    private UIPanel scrollPanel;
    private ScrollController scrollCtl;
    private List<ScrollData> scrollDatas;
    
    protected override void Start()
    {
        var lab = GetChild("Top/Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("MarketSelectCityTitle");
        
        lab = GetChild("Bottom/SureBtn/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("OK");
        
        cityNumLab = GetChild("Bottom/CityNum").GetComponent<UILabel>();
        
        var trans = GetChild("Top/Scroll");
        scrollPanel = trans.GetComponent<UIPanel>();
        scrollCtl = trans.GetComponent<ScrollController>();
        
        scrollCtl.AddPrefab("MarketSelectCityItem",
                            ResourceManager.instance.GetABResource("View", 
                                                     "MarketSelectCityItem"));
        
        trans = GetChild("Top/BackBtn");
        UIEventListener.Get(trans).onClick = OnClickBack;
        trans = GetChild("Bottom/SureBtn");
        UIEventListener.Get(trans).onClick = OnClickSure;
        trans = GetChild("Top/Btn_Help");
        UIEventListener.Get(trans).onClick = OnClickHelp;
        
        scrollDatas = new List<ScrollData>();
    }
    
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MarketSelectCityMsg, this);
        
        scrollCtl.SetParent(scrollPanel.gameObject);
        
        SetData();
    }
    
    protected override void Dormancy()
    {
        // This removal pairs with the Add in Enable, so a hidden view no longer reacts to message
        // 2311.
        Message.instance.Remove(MarketSelectCityMsg, this);
        
        scrollDatas.Clear();
        scrollCtl.Clear(true);
    }
    
    public override void Destroy()
    {
        scrollCtl.Dispose();
        
        base.Destroy();
    }
    
    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case MarketSelectCityMsg:
                SelectCity();
                break;
        }
    }
    
    protected override void Adaptive()
    {
        // The panel absorbs the whole difference between device and design height. For example, a
        // difference of 160 with a panel height of 800 gives a height of 960 and a second
        // coordinate of -(160 + 800) * 0.5 = -480.
        var deltaHeight = GameMain.deviceHeight - GameMain.designHeight;
        scrollPanel.SetRect(0, -(deltaHeight + scrollPanel.height) * .5f,
            scrollPanel.width, scrollPanel.height + deltaHeight);
    }
    
    #region private
    
    private void SetData()
    {
        var cityDatas = GetSortCity();
        var count = cityDatas.Count;
        // Existing ScrollData entries are reused by position, and only the missing ones are
        // created, each with the same prefab name and fixed sizes.
        for (var i = 0; i < count; i++)
        {
            ScrollData scrollData;
            if (i >= scrollDatas.Count)
            {
                scrollData = new ScrollData("MarketSelectCityItem", 602f, 136f, null, -301f);
                scrollDatas.Add(scrollData);
            }
            else
            {
                scrollData = scrollDatas[i];
            }
            
            scrollData.data = cityDatas[i];
        }
        
        scrollCtl.SetData(scrollDatas, true);
        
        SetCityNum();
    }
    
    private List<MarketCityData> GetSortCity()
    {
        MarketCityData firstData = null;
        // Cities are split by their slot in the target list into three groups: the one whose slot
        // equals the current targetIndex, the other target cities, and the rest.
        var targetIndex = DatabaseManager.MarketDatabase.targetIndex;
        var list = new List<MarketCityData>();
        var defendList = new List<MarketCityData>();
        var cityDatas = DatabaseManager.MarketDatabase.CityList;
        var cityCount = cityDatas.Count;
        for (var i = 0; i < cityCount; i++)
        {
            var data = cityDatas[i];
            var cityTargetIdx = DatabaseManager.MarketDatabase.GetCityIndex(
                                                                           data.id);
            if (cityTargetIdx == targetIndex)
            {
                firstData = data;
            }
            else if (cityTargetIdx >= 0)
            {
                defendList.Add(data);
            }
            else
            {
                list.Add(data);
            }
        }
        
        // The resulting order is the current target first, then the non-target cities in database
        // order, then the other targets. For example, slots -1, 1, 0, -1 with targetIndex 0 give
        // the third city, the first, the fourth, then the second.
        if (firstData != null)
        {
            list.Insert(0, firstData);
        }
        
        if (defendList.Count > 0)
        {
            list.AddRange(defendList);
        }
        return list;
    }
    
    private void SetCityNum()
    {
        cityNumLab.text = string.Format(LanguageManager.Instance.GetLanguage(
            "MarketSelectCityNum"), DatabaseManager.MarketDatabase.CurrentCityNum,
            DatabaseManager.MarketDatabase.MaxCityNum);
    }
    
    #endregion

    #region event
    
    // 选择城市后刷新，顺便更新城市数量
    private void SelectCity()
    {
        // The list is not rebuilt or re-sorted here; that happens only through SetData on the next
        // Enable.
        scrollCtl.Refresh();
        SetCityNum();
    }
    
    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.RemoveLinkContentByName("MarketSelectCityView");
        UIManager.Instance.ShowView("MarketView");
    }
    
    private void OnClickSure(GameObject obj)
    {
        DatabaseManager.MarketDatabase.ReqsSaveCity();
    }
    
    private void OnClickHelp(GameObject obj)
    {
        UIManager.HelpViewShow(LanguageManager.Instance.GetLanguage("SelectedCityHelp"), string.Empty);
    }
    
    #endregion
}
