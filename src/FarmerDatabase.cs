/*
 * Caches the server's farmer work teams and derives what the farmer panels show. A full team list,
 * or a single team patched into it, goes through SetList, which splits teams by work type into
 * production, building and maintenance lists and broadcasts MSG_RESOURCE_FARMER_INFO. SetList then
 * calls InitMoreFarmer, which rebuilds the extra-farmer rows and broadcasts MSG_MORE_FARMER_INFO.
 * The list getters sort their cached list in place before returning it. Spare farmers are counted
 * as each team's size minus the minimum its building needs, looked up through
 * DatabaseManager.BuildingDatabase.
 */
using System;
using System.Collections.Generic;

using Dragon;

/// <summary>
/// One row of the extra-farmer list. The row kind decides which fields are set: the VIP fields for
/// Vip, the cattle fields for Cattle, useingFarmerNum for UseFarmerInfo, info for BuildingFarmer;
/// BuildOrUpdate rows carry only their type.
/// </summary>
public class MoreFarmerData
{
    public eMoreFarmerType moreFarmerType;
    public bool isVip = false;
    public int vipFarmerNum;
    public int cattleLevel;
    public int cattleFarmerNum;
    public int nextCattleFarmerNum;
    public int useingFarmerNum;
    public FarmerTeamInfo info;
}

public class FarmerDatabase
{
    public MainUIView mainUIView;
    public CrossServerView crossServerView;

    private List<FarmerTeamInfo> allList = new List<FarmerTeamInfo>();
    private List<FarmerTeamInfo> resourceList = new List<FarmerTeamInfo>();
    private List<FarmerTeamInfo> buildingMaintionList = new List<FarmerTeamInfo>();
    private List<FarmerTeamInfo> buildingList = new List<FarmerTeamInfo>();

	public int freeFarmerNum = 0;//空闲农民数
	public int allFarmerNum = 0;//所有农民数

    public FarmerDatabase()
    {
    }

    //设置空闲农民数及农民总数
    public void SetFarmer(int lastNum, int Allnum)
    {
        // Either view may be unset and is then skipped, but the two counts are stored either way.
        if(mainUIView != null)
            mainUIView.SetFarmerInfo(lastNum, Allnum);
        if(crossServerView != null)
            crossServerView.SetFarmerInfo(lastNum, Allnum);
        freeFarmerNum = lastNum;
        allFarmerNum = Allnum;
    }

    //设置农民工作团信息列表
    public void SetFarmerWorkInfo(List<FarmerTeamInfo> list)
    {
        allList.Clear();
        // The caller's list is kept by reference, so later changes to it show up here. The
        // preceding Clear empties the list object passed on the previous call.
        allList = list;
        SetList();
    }
    //开始建造或取消建造时，单次农民工作信息的刷新
    public void SetFarmerWorkInfo(FarmerTeamInfo info)
    {
        // Only replaces existing entries. If no entry has info.areaid, allList is unchanged, but
        // the lists are still rebuilt and both messages are still sent.
        for (int i = 0; i < allList.Count; i++ )
        {
            if (allList[i].areaid == info.areaid && allList[i].worktype == info.worktype)
            {
                allList[i] = info;
            }
            else if (allList[i].areaid == info.areaid)
            {
                // For an entry on the same area with a different work type, buildtype values 115
                // through 119 are never overwritten.
                if (allList[i].buildtype > 114 && allList[i].buildtype < 120)
                    continue;
                else
                {
                    // Here the buildtype is used as a building type, not an area id. The entry is
                    // replaced only if that building exists and is not in the Levelup state.
                    BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding((eBuildingType)allList[i].buildtype);
                    if (building != null && building.State != eBuildingState.Levelup)
                        allList[i] = info;
                }
            }
              
        }
        SetList();
    }

    private void SetList()
    {
        resourceList.Clear();
        buildingMaintionList.Clear();
        buildingList.Clear();

        //先分开，再排序
        for (int i = 0; i < allList.Count; i++)
        {
            // Production and Build teams are routed by work type alone. Every other team is kept
            // only if its building is a Laboratory, one of the three Training types or a
            // SiegeSquare; all other teams are left out of every split list.
            if (allList[i].worktype == (int)eBuidingWorkType.Production)
                resourceList.Add(allList[i]);
            else if (allList[i].worktype == (int)eBuidingWorkType.Build)
                buildingList.Add(allList[i]);
            else
            {
                BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(allList[i].areaid);
                if (building.Type == eBuildingType.Laboratory || building.Type == eBuildingType.Training || building.Type == eBuildingType.Training2 ||
                    building.Type == eBuildingType.Training3 || building.Type == eBuildingType.SiegeSquare)
                    buildingMaintionList.Add(allList[i]);
            }
        }
        // Sent before InitMoreFarmer, so listeners see the new split lists before the extra-farmer
        // rows are rebuilt.
        Message.instance.Send((int)MessageID.MSG_RESOURCE_FARMER_INFO);

        InitMoreFarmer();
    }

    //资源农民工列表
    public List<FarmerTeamInfo> GetResourceList()
    {
        // Sorting in place changes the cached list itself. InitMoreFarmer walks buildingList in
        // whatever order the last sort left it.
        resourceList.Sort(SortList);
        return resourceList;
    }

    //建筑维护农民工列表，包含研究所和训练营
    public List<FarmerTeamInfo> GetBuildingMaintionList()
    {
        buildingMaintionList.Sort(SortList);
        return buildingMaintionList;
    }

    //建造农民工列表
    public List<FarmerTeamInfo> GetBuildingList()
    {
        buildingList.Sort(SortList);
        return buildingList;
    }

    /// <summary>
    /// Sorts by buildtype descending, then buildlv descending. For example, (type 3, lv 2), (type
    /// 3, lv 5), (type 7, lv 1) becomes type 7 lv 1, then type 3 lv 5, then type 3 lv 2.
    /// </summary>
    private int SortList(FarmerTeamInfo data1, FarmerTeamInfo data2)
    {
        if (data1.buildtype > data2.buildtype)
            return -1;
        else if (data1.buildtype == data2.buildtype)
        {
            if (data1.buildlv > data2.buildlv)
                return -1;
            else if (data1.buildlv == data2.buildlv)
                return 0;
            else if (data1.buildlv < data2.buildlv)
                return 1;
        }
        else if (data1.buildtype < data2.buildtype)
            return 1;
        return 0;
    }

    private List<MoreFarmerData> MoreFarmerList = new List<MoreFarmerData>();
    public void InitMoreFarmer()
    {
        // Rows are added in a fixed order: Vip; Cattle (unless the Cattle building is at level
        // 30); BuildOrUpdate; UseFarmerInfo; then one BuildingFarmer row per unfinished build.
        MoreFarmerList.Clear();
        MoreFarmerData vipData = new MoreFarmerData();
        vipData.moreFarmerType = eMoreFarmerType.Vip;
        VIPDatabase vipdatabase = DatabaseManager.VIPDatabase;
        vipData.isVip = vipdatabase.IsVipMember();
        // The VIP farmer count is read from the config of the current VIP level, whether or not
        // isVip is true.
        vipData.vipFarmerNum = vipdatabase.GetVipConfigById(vipdatabase.GetCurrentVipLevel()).freeFarmer;
        MoreFarmerList.Add(vipData);

        BuildingDatabase database = DatabaseManager.BuildingDatabase;

        int cattleLevel = database.GetBuilding(eBuildingType.Cattle).Level;
        if (cattleLevel != 30)
        {
            MoreFarmerData cattleData = new MoreFarmerData();
            cattleData.cattleLevel = cattleLevel;
            cattleData.moreFarmerType = eMoreFarmerType.Cattle;
            cattleData.cattleFarmerNum = (int)database.GetBuilding(eBuildingType.Cattle).config.parameter[0];
            // Reads parameter[0] from the config the Cattle building upgrades to. If that config
            // lookup returns null, the next count is 0.
            int nextAreaId = database.GetBuilding(eBuildingType.Cattle).config.upgradeTo;
            BuildingConfig bConfig = database.GetBuildingConfig(nextAreaId);

            if (bConfig != null)
                cattleData.nextCattleFarmerNum = (int)bConfig.parameter[0];
            else
                cattleData.nextCattleFarmerNum = 0;
            MoreFarmerList.Add(cattleData);
        }

        MoreFarmerData buildlData = new MoreFarmerData();
        buildlData.moreFarmerType = eMoreFarmerType.BuildOrUpdate;
        MoreFarmerList.Add(buildlData);

        MoreFarmerData useData = new MoreFarmerData();
        useData.moreFarmerType = eMoreFarmerType.UseFarmerInfo;
        
        int useFarmerCount = 0;
        // For a team whose building has an upgrade config, the limit comes from that next config:
        // buildFarmerMin for Build teams, mainFarmerMin otherwise. Production teams always use the
        // current config's mainFarmerMin. For example, a Build team of 10 with a next
        // buildFarmerMin of 6 adds 4. A team smaller than its limit lowers the total, so the sum
        // can be negative.
        for (int i = 0; i < allList.Count; i++)
        {
            int limit = 0;

            //拿到升级后的农民限制数
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(allList[i].areaid);
            BuildingConfig config = building.config;
            BuildingConfig nextConfig = null;
            // An upgradeTo of 0 skips the lookup, so the current config's minimums are used.
            if (building.config.upgradeTo != 0)
                nextConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(building.config.upgradeTo);

            if (nextConfig != null)
            {
                limit = (allList[i].worktype != (int)eBuidingWorkType.Build) ?
                    nextConfig.mainFarmerMin : nextConfig.buildFarmerMin;
            }
            else
            {
                limit = (allList[i].worktype != (int)eBuidingWorkType.Build) ?
                    config.mainFarmerMin : config.buildFarmerMin;
            }

            limit = allList[i].worktype == (int)eBuidingWorkType.Production ? config.mainFarmerMin : limit;

            //总农民数减去所需的农民数，为可用农民数
            useFarmerCount += (allList[i].num - limit);
        }
        useData.useingFarmerNum = useFarmerCount;//可用农民数
        MoreFarmerList.Add(useData);

        for (int i = 0; i < buildingList.Count; i++ )
        {
            // Only builds whose time is later than DatabaseManager.SysTime get a row, so finished
            // builds drop out on the next rebuild.
            if (buildingList[i].time > DatabaseManager.SysTime)
            {
                MoreFarmerData info = new MoreFarmerData();
                info.moreFarmerType = eMoreFarmerType.BuildingFarmer;
                info.info = buildingList[i];
                MoreFarmerList.Add(info);
            }
        }
        Message.instance.Send((int)MessageID.MSG_MORE_FARMER_INFO);
    }

    public List<MoreFarmerData> GetMoreFarmerList()
    {
        // Returns the live list, which InitMoreFarmer clears and refills, so a held reference
        // changes on each rebuild.
        return MoreFarmerList;
    }

    /// <summary>
    /// Returns the num of the first team on that area, or 0 if none matches. An area with both a
    /// production and a build team reports whichever comes first in allList.
    /// </summary>
    public int GetInfo(int araeId)
    {
        for (int i = 0; i < allList.Count; i++)
        {
            if (allList[i].areaid == araeId)
            {
                return allList[i].num;
            }
        }
        return 0;
    }


    private List<int> canUseFarmerList = new List<int>();

    /// <summary>
    /// Uses the same limit formula as the loop in InitMoreFarmer, so a change to one must be made
    /// in the other to keep the numbers matching.
    /// </summary>
    private int GetCanUseFarmerNum(List<FarmerTeamInfo> list)
    {
        int canUseNum = 0;
        for (int i = 0; i < list.Count; i++)
        {
            int limit = 0;
            //拿到升级后的农民限制数
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(list[i].areaid);
            BuildingConfig config = building.config;
            BuildingConfig nextConfig = null;
            if (building.config.upgradeTo != 0)
                nextConfig = DatabaseManager.BuildingDatabase.GetBuildingConfig(building.config.upgradeTo);

            if (nextConfig != null)
            {
                limit = (list[i].worktype != (int)eBuidingWorkType.Build) ?
                    nextConfig.mainFarmerMin : nextConfig.buildFarmerMin;
            }
            else
            {
                limit = (list[i].worktype != (int)eBuidingWorkType.Build) ?
                    config.mainFarmerMin : config.buildFarmerMin;
            }

            limit = list[i].worktype == (int)eBuidingWorkType.Production ? config.mainFarmerMin : limit;

            //总农民数减去所需的农民数，为可用农民数
            canUseNum += (list[i].num - limit);
        }
        return canUseNum;
    }

    public List<int> GetCanUseFarmerList()
    {
        // The returned list is shared and refilled on every call. It always holds three sums, in
        // this order: production, maintenance, building.
        canUseFarmerList.Clear();

        int canUseResourceNum = GetCanUseFarmerNum(resourceList);
        canUseFarmerList.Add(canUseResourceNum);

        int canUseBuildingMaintionListNum = GetCanUseFarmerNum(buildingMaintionList);
        canUseFarmerList.Add(canUseBuildingMaintionListNum);

        int canUseBuildingListNum = GetCanUseFarmerNum(buildingList);
        canUseFarmerList.Add(canUseBuildingListNum);

        return canUseFarmerList;
    }
}
