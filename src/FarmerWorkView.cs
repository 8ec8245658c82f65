/*
 * Shows free against total workers and one scroll row per worker team, rebuilt from FarmerDatabase
 * on opening and on every MSG_RESOURCE_FARMER_INFO message while the view is open. Rows are
 * ScrollData entries for the FarmerItem prefab registered in Start, in the order of
 * GetBuildingList, GetBuildingMaintionList and GetResourceList.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

/// <summary>
/// 农民工作: the workers, free of all, and one row (FarmerItem) for each worker team: building
/// jobs, the buildings' own work, then production. Refreshed whenever the teams come (8761/8762).
/// </summary>
[UI(Layer = UILayer.Default, IsFull = true)]
public class FarmerWorkView : View, IMessage
{
    private UILabel mLabFarmer;
    private ScrollController scrollctr;
    private List<ScrollData> dataList = new List<ScrollData>();

    protected override void Start()
    {
        GetChild("Top/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Farmer");
        mLabFarmer = GetChild("Top/Lab_Farmer").GetComponent<UILabel>();
        scrollctr = GetChild("Center/ScrollView").GetComponent<ScrollController>();
        scrollctr.SetParent(scrollctr.gameObject);
        // The key here is the one each ScrollData names, so renaming one needs the other.
        scrollctr.AddPrefab("FarmerItem", ResourceManager.instance.GetABResource("View", "FarmerItem"));
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.MSG_RESOURCE_FARMER_INFO, this);
        ShowInfo();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.MSG_RESOURCE_FARMER_INFO, this);
        scrollctr.Clear(true);
        dataList.Clear();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        ShowInfo();
    }

    private void ShowInfo()
    {
        FarmerDatabase farmer = DatabaseManager.FarmerDatabase;
        // E.g. 3 free of 5 reads 3/5.
        mLabFarmer.text = string.Format("{0}/{1}", farmer.freeFarmerNum, farmer.allFarmerNum);
        dataList.Clear();
        // A new list copies the first team list, so the AddRange calls don't grow a list the
        // database returned.
        List<FarmerTeamInfo> teams = new List<FarmerTeamInfo>(farmer.GetBuildingList());
        teams.AddRange(farmer.GetBuildingMaintionList());
        teams.AddRange(farmer.GetResourceList());
        for (int i = 0; i < teams.Count; i++)
        {
            // Every row gets the same 600 by 120 size.
            dataList.Add(new ScrollData("FarmerItem", 600, 120, teams[i]));
        }
        scrollctr.SetData(dataList);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("FarmerWorkView");
        // The back target follows isCrossServer.
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
