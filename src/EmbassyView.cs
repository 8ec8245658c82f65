using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A lord's embassy: the reinforcements standing in it (who sent them and how many soldiers) and its
/// room, as EmbassyDatabase tells them (8011) once the assistance query is answered. ReinforceInfoView
/// is the same list for the player's own city.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class EmbassyView : View, IMessage
{
    private UILabel mLabCount;
    private UIGrid mGrid;
    private GameObject mItem;
    private List<GameObject> items = new List<GameObject>();

    /// <summary>The message EmbassyDatabase tells the list with.</summary>
    protected virtual int ListMessage { get { return 8011; } }

    /// <summary>The prefab's row each reinforcement is copied from.</summary>
    protected virtual string ItemPath { get { return "Center/EmbassyItem"; } }

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ArmyHelpDetails");
        mLabCount = GetChild("Top/Lab_Count").GetComponent<UILabel>();
        mGrid = GetChild("Center/ScrollView/Grid").GetComponent<UIGrid>();
        mItem = GetChild(ItemPath);
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(ListMessage, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(ListMessage, this);
    }

    /// <summary>8011: the reinforcements and the embassy's room; the header sums their soldiers against it.</summary>
    public virtual void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 8011)
        {
            SetCount(SetRows((List<EmbassyData>)data[0]), (int)data[1]);
        }
    }

    /// <summary>One row per reinforcement, "(tag)name" and its soldiers: their sum.</summary>
    protected int SetRows(List<EmbassyData> list)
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
        return count;
    }

    /// <summary>The header: the soldiers standing against the room.</summary>
    protected void SetCount(int count, int limit)
    {
        mLabCount.text = MathUtil.SetDiamondNum(count) + "/" + MathUtil.SetDiamondNum(limit);
    }

    protected virtual void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("EmbassyView");
        UIManager.Instance.ShowView("MainUIView");
    }
}
