using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 集结界面: the alliance's rallies, opened from the alliance's home screen: the war situation's rally
/// rows (MilitaryDatabase, redrawn on 9003). A row's plus asks the rally's state; while this view shows,
/// MassDatabase hands it on as 8014 instead of opening MassView, and MassDetailView opens with it.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class MassInfoView : View, IMessage
{
    private const string ITEM = "MilitaryItem";

    private ScrollController mScroll;
    private List<ScrollData> scrollDatas = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Mass");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mScroll = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        mScroll.AddPrefab(ITEM, ResourceManager.instance.GetABResource("View", ITEM));
        mScroll.SetParent(mScroll.gameObject);
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(9003, this);
        Message.instance.Add((int)MessageID.MilitaryReinforcement, this);
        ShowList();
        DatabaseManager.MilitaryDatabase.RefrshMilitary();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(9003, this);
        Message.instance.Remove((int)MessageID.MilitaryReinforcement, this);
        scrollDatas.Clear();
        mScroll.Clear(true);
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9003)
        {
            ShowList();
        }
        else if (cmd == (int)MessageID.MilitaryReinforcement)
        {
            UIManager.Instance.ShowView("MassDetailView", data[0]);
        }
    }

    private void ShowList()
    {
        List<MilitaryData> list = new List<MilitaryData>(DatabaseManager.MilitaryDatabase.MilitaryDic.Values);
        list.RemoveAll(d => d.type != eMilitaryType.Mass);
        list.Sort();
        scrollDatas.Clear();
        foreach (MilitaryData d in list)
        {
            scrollDatas.Add(new ScrollData(ITEM, 602, d.dataHeight, d, -301));
        }
        mScroll.SetData(scrollDatas, true);
        mScroll.Refresh();
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MassInfoView");
    }
}
