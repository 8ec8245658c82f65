using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 集结界面子界面: a rally opened from MassInfoView: its leader, target, time and troops (MassCaptian), a
/// row per troop (MassTroopItem: the leader sends a troop home, a member recalls its own) and the
/// leader's dismiss button. MassDatabase closes it when a troop is sent home or the rally dismissed.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class MassDetailView : View
{
    private MassCaptian caption;
    private UITable mTable;
    private GameObject btnDismiss;
    private MassData data;
    private List<MassTroopItem> items = new List<MassTroopItem>();

    protected override void Start()
    {
        caption = new MassCaptian(GetChild("Center/CaptainGroup"));
        mTable = GetChild("Center/UIScrollView/UITable").GetComponent<UITable>();
        btnDismiss = GetChild("Center/Btn_Dismiss");
        GetChild("Center/Btn_Dismiss/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ALLIANCE_QUIT_MSG_1");
        UIEventListener.Get(btnDismiss).onClick = OnClickDismiss;
        UIEventListener.Get(GetChild("Center/Btn_Close")).onClick = go => UIManager.Instance.HideView("MassDetailView");
    }

    protected override void Enable(params object[] data)
    {
        Dormancy();
        this.data = (MassData)data[0];
        caption.SetData(this.data);
        btnDismiss.SetActive(this.data.IsCaptain);
        for (int i = 0; i < this.data.AssistanceList.Count; i++)
        {
            MassTroopItem item = new MassTroopItem(PoolManager.Instance.GetAtPool("View", "MassTroopItem", mTable.transform));
            item.SetData(this.data.IsCaptain, mTable, this.data.AssistanceList[i], i, this.data.MassId);
            items.Add(item);
        }
        mTable.Reposition();
    }

    protected override void Dormancy()
    {
        if (caption.timeId != 0)
        {
            TimerManager.instance.Remove(caption.timeId);
            caption.timeId = 0;
        }
        items.ForEach(item => item.Dispose());
        items.Clear();
    }

    private void OnClickDismiss(GameObject go)
    {
        UIManager.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MassDissolveTip"),
            LanguageManager.Instance.GetLanguage("ALLIANCE_QUIT_MSG_1"), () => Client.Instance.ClientSender.GatherDissolveReq(data.MassId), true);
    }
}
