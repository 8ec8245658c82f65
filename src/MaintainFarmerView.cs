using UnityEngine;
using Dragon;

/// <summary>
/// 分配农民: how many workers a building keeps for one work. Opened with the count the server holds
/// (8763, for the building whose ring menu was used: its job while it is built, upgraded or
/// demolished, else its own work) or with a worker team of the worker list (FarmerItem); OK sends
/// the new count (UserChangeFarmerTeamReq, answered by 8762).
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class MaintainFarmerView : View
{
    private UILabel mLabName;
    private UILabel mLabFree;
    private UILabel mLabNum;
    private int areaId;
    private int workType;
    private int startNum;
    private int num;
    private int max;

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Distribution");
        mLabName = GetChild("Center/Lab_Name").GetComponent<UILabel>();
        mLabFree = GetChild("Center/Lab_Free").GetComponent<UILabel>();
        mLabNum = GetChild("Center/Lab_Num").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Add")).onClick = OnClickAdd;
        UIEventListener.Get(GetChild("Center/Btn_Cut")).onClick = OnClickCut;
        UIEventListener.Get(GetChild("Center/Btn_Ok")).onClick = OnClickOk;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    /// <summary>
    /// data[0] is the count of workers (int) or a FarmerTeamInfo.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        FarmerTeamInfo info = data[0] as FarmerTeamInfo;
        BuildingData building;
        if (info != null)
        {
            areaId = info.areaid;
            workType = info.worktype;
            startNum = info.num;
            building = DatabaseManager.BuildingDatabase.GetBuilding(areaId);
        }
        else
        {
            areaId = DatabaseManager.BuildingDatabase.operateBuildID;
            building = DatabaseManager.BuildingDatabase.GetBuilding(areaId);
            // The same work the ring menu asked for: 1 for the job of a building that is not Normal;
            // a resource building's own work is its production (eWorkType.CityState, 0, the work
            // FarmerDatabase keeps and FarmerItem shows with its output), another building's 8.
            workType = building.State != eBuildingState.Normal ? 1 : building.Grid == eBuildingGrid.Res ? 0 : 8;
            startNum = (int)data[0];
        }
        BuildingConfig next = DatabaseManager.BuildingDatabase.GetBuildingConfig(building.config.upgradeTo);
        max = workType == 1 && building.State != eBuildingState.Normal ? (next ?? building.config).buildFarmerMax : building.config.mainFarmerMax;
        num = startNum;
        mLabName.text = building.Name;
        Show();
    }

    private void Show()
    {
        mLabNum.text = string.Format("{0}/{1}", num, max);
        mLabFree.text = string.Format(LanguageManager.Instance.GetLanguage("FreeFarmerNum"), DatabaseManager.FarmerDatabase.freeFarmerNum - (num - startNum));
    }

    private void OnClickAdd(GameObject go)
    {
        if (num >= max)
        {
            return;
        }
        if (num - startNum >= DatabaseManager.FarmerDatabase.freeFarmerNum)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("LackFarmerTip"), 260);
            return;
        }
        num++;
        Show();
    }

    private void OnClickCut(GameObject go)
    {
        if (num > 0)
        {
            num--;
            Show();
        }
    }

    private void OnClickOk(GameObject go)
    {
        if (num != startNum)
        {
            Client.Instance.ClientSender.UserChangeFarmerTeamReq(workType, areaId, num);
        }
        UIManager.Instance.HideView("MaintainFarmerView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MaintainFarmerView");
    }
}
