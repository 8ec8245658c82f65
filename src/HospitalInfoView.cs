/*
 * Builds a pooled list of hospital notices from InformationDatabase.HospitalInfos whenever the
 * view is enabled or RefreshHospitalInfo arrives. Refresh first returns every row to the pool, so
 * rows never pile up across redraws; Dormancy unsubscribes and empties the grid the same way. An
 * unread notice is marked read on the server and in InformationDatabase during the same pass that
 * draws it.
 */
using UnityEngine;

/// <summary>
/// The hospital's notices of soldiers who died for want of beds (WarInfoView's hospital entry):
/// one row a notice with its time and the dead; a row is marked read when shown
/// (ReadHospDeadMsgReq) and its Delete removes it (DelHospDeadMsgReq, answered by
/// InformationDatabase.DeleteHospitalInfo). RefreshHospitalInfo redraws the list.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class HospitalInfoView : View, IMessage
{
    private UIGrid mGrid;
    private GameObject mLabEmpty;

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HospitalInfoTitle");
        mGrid = GetChild("Center/InfoScroll/Grid").GetComponent<UIGrid>();
        mLabEmpty = GetChild("Center/Lab_Empty");
        mLabEmpty.GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("HospitalInfoEmpty");
        // Back always goes to WarInfoView, not to whichever view was open before.
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = go =>
        {
            UIManager.Instance.HideView("HospitalInfoView");
            UIManager.Instance.ShowView("WarInfoView");
        };
    }

    protected override void Enable(params object[] data)
    {
        // Registered on every Enable and removed in Dormancy, so the list only redraws while the
        // view is shown.
        Message.instance.Add(MessageID.RefreshHospitalInfo, this);
        Refresh();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(MessageID.RefreshHospitalInfo, this);
        ClearRows();
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.RefreshHospitalInfo)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        ClearRows();
        InformationDatabase information = DatabaseManager.InformationDatabase;
        foreach (HospitalInfoData info in information.HospitalInfos)
        {
            // Rows come from the "View" bundle pool, parented to the grid; ClearRows returns them
            // under the same HospitalInfoItem name.
            GameObject row = PoolManager.Instance.GetAtPool("View", "HospitalInfoItem", mGrid.transform);
            row.name = info.id;
            row.transform.Find("Lab_Time").GetComponent<UILabel>().text = info.timeStr;
            row.transform.Find("Lab_Dead").GetComponent<UILabel>().text = string.Format(LanguageManager.Instance.GetLanguage("HospitalInfoDead"), MathUtil.SetDiamondNum(info.GetArmyNum()));
            // Copied into a local so each row's delete handler keeps that row's own notice id.
            string id = info.id;
            // Delete only sends the request; the row stays until the list is redrawn.
            UIEventListener.Get(row.transform.Find("Btn_Delete").gameObject).onClick = go => Client.Instance.ClientSender.DelHospDeadMsgReq(id);
            // Only unread notices send the read request, so a redraw does not send it a second
            // time for the same notice.
            if (!info.isRead)
            {
                Client.Instance.ClientSender.ReadHospDeadMsgReq(id);
                information.ReadHospitalInfo(id);
            }
            mGrid.AddChild(row.transform);
        }
        mGrid.Reposition();
        // Reposition runs after all rows are added so the grid lays them out once; the empty label
        // shows only when there are no notices.
        mLabEmpty.SetActive(information.HospitalInfos.Count == 0);
    }

    private void ClearRows()
    {
        // Counts down so the indices stay valid if returning a row to the pool takes it out of the
        // grid.
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("HospitalInfoItem", mGrid.transform.GetChild(i).gameObject);
        }
    }
}
