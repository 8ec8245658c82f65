using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The storage box: every piece of equipment the lord holds, four to a row (EquipBarItem rows of
/// EquipItem tiles, laid out by EquipmentDatabase.GetAlList: worn pieces first). A tile opens
/// EquipmentDetailView; Back returns to the blacksmith, from whose Storage button it opens.
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class StorageBoxView : View, IMessage
{
    private ScrollController mScroll;
    private readonly List<ScrollData> mScrollDataList = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("StorageBox");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mScroll = GetChild("Top/ScrollView").GetComponent<ScrollController>();
        mScroll.AddPrefab("EquipBarItem", ResourceManager.instance.GetABResource("View", "EquipBarItem"));
    }

    /// <summary>The rows are built on every showing; 3013 (a piece put on or taken off) builds them again.</summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(3013, this);
        mScroll.SetParent(mScroll.gameObject);
        SetData();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(3013, this);
        mScroll.Clear();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 3013)
        {
            SetData();
        }
    }

    private void SetData()
    {
        mScrollDataList.Clear();
        List<List<EquipData>> rows = DatabaseManager.EquipmentDatabase.GetAlList();
        for (int i = 0; i < rows.Count; i++)
        {
            mScrollDataList.Add(new ScrollData("EquipBarItem", 600, 150, new List<EquipData>(rows[i])));
        }
        mScroll.SetData(mScrollDataList, true);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("StorageBoxView");
        UIManager.Instance.ShowView("BlacksmithView");
    }
}
