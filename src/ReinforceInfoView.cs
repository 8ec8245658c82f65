using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reinforcements standing in the player's city, opened from the alliance's home screen: asked for
/// with ReinforceStatusReq (type 1, the player's uid); EmbassyDatabase tells them (RECRUIT_TIME) with
/// their soldiers and the room of the player's embassy.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary, IsFull = true)]
public class ReinforceInfoView : View, IMessage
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
        mItem = GetChild("Center/ReinforceItem");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.RECRUIT_TIME, this);
        long uid = DatabaseManager.PlayerDatabase.Player.uid;
        DatabaseManager.EmbassyDatabase.currentId = uid;
        Client.Instance.ClientSender.ReinforceStatusReq(1, null, uid);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.RECRUIT_TIME, this);
    }

    /// <summary>RECRUIT_TIME: the reinforcements, their soldiers, the embassy's room and its state.</summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd != (int)MessageID.RECRUIT_TIME)
        {
            return;
        }
        foreach (GameObject go in items)
        {
            Object.Destroy(go);
        }
        items.Clear();
        foreach (EmbassyData embassy in (List<EmbassyData>)data[0])
        {
            GameObject item = Object.Instantiate(mItem);
            item.SetActive(true);
            TransformUtil.Reset(item.transform, mGrid.transform);
            item.transform.Find("Lab_Name").GetComponent<UILabel>().text = string.IsNullOrEmpty(embassy.GcName) ? embassy.PlayerName : "(" + embassy.GcName + ")" + embassy.PlayerName;
            item.transform.Find("Lab_Num").GetComponent<UILabel>().text = MathUtil.SetDiamondNum(embassy.ArmyAmount);
            items.Add(item);
        }
        mGrid.Reposition();
        mLabCount.text = MathUtil.SetDiamondNum((int)data[1]) + "/" + MathUtil.SetDiamondNum((int)data[2]);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ReinforceInfoView");
    }
}
