using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A lord's embassy: the reinforcements standing in it (who sent them and how many soldiers) and its
/// room, as EmbassyDatabase tells them (8011) once the assistance query is answered.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class EmbassyView : View, IMessage
{
    private UILabel mLabCount;
    private UIGrid mGrid;
    private GameObject mItem;
    private List<GameObject> items = new List<GameObject>();

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ArmyHelpDetails");
        mLabCount = GetChild("Top/Lab_Count").GetComponent<UILabel>();
        mGrid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        mItem = GetChild("Center/EmbassyItem");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(8011, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8011, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 8011)
        {
            SetData((List<EmbassyData>)data[0], (int)data[1]);
        }
    }

    /// <summary>One row per reinforcement, "(tag)name" and its soldiers; the header sums them against the room.</summary>
    private void SetData(List<EmbassyData> list, int limit)
    {
        foreach (GameObject go in items)
        {
            Object.Destroy(go);
        }
        items.Clear();
        int count = 0;
        foreach (EmbassyData embassy in list)
        {
            GameObject item = Object.Instantiate(mItem);
            item.SetActive(true);
            TransformUtil.Reset(item.transform, mGrid.transform);
            item.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.IsNullOrEmpty(embassy.GcName) ? embassy.PlayerName : "(" + embassy.GcName + ")" + embassy.PlayerName;
            item.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(embassy.ArmyAmount);
            items.Add(item);
            count += embassy.ArmyAmount;
        }
        mGrid.Reposition();
        mLabCount.text = MathUtil.SetDiamondNum(count) + "/" + MathUtil.SetDiamondNum(limit);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("EmbassyView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
