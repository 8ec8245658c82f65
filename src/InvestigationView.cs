/*
 * Fills a ScrollController with one InvestigationItem entry for each SpyInfoData, in the order
 * InformationDatabase.SpyInfos gives them. The list is rebuilt on Enable and on every message
 * received, and emptied when the view is hidden.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scout reports (WarInfoView's scout entry): one InvestigationItem row a report, newest first
/// (InformationDatabase.SpyInfos); a row opens ReconInfoDetailView, its delete button removes it.
/// RefreshSpyInfo redraws the list.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class InvestigationView : View, IMessage
{
    private ScrollController scController;

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ReconTitle");
        scController = GetChild("Top/Scroll View").GetComponent<ScrollController>();
        // The item prefab is registered once in Start, under the same name each ScrollData asks
        // for.
        scController.AddPrefab("InvestigationItem", ResourceManager.instance.GetABResource("View", "InvestigationItem"));
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go =>
        {
            UIManager.Instance.HideView("InvestigationView");
            UIManager.Instance.ShowView("WarInfoView");
        };
    }

    protected override void Enable(params object[] data)
    {
        scController.SetParent(scController.gameObject);
        Message.instance.Add(MessageID.RefreshSpyInfo, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.RefreshSpyInfo, this);
        scController.Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Any message redraws, with no check of cmd, because RefreshSpyInfo is the only one
        // subscribed.
        Refresh();
    }

    private void Refresh()
    {
        List<ScrollData> list = new List<ScrollData>();
        foreach (SpyInfoData info in DatabaseManager.InformationDatabase.SpyInfos)
        {
            // Every report has the same fixed size and offset; the item config gets info.data and
            // two fixed flags.
            list.Add(new ScrollData("InvestigationItem", 602, 116, new InvestigationItemConfig(info.data, false, true), -298));
        }
        scController.SetData(list);
    }
}
