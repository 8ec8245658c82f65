/*
 * Shows the countdown bars over one building. Each feature timer (hospital, laboratory, training,
 * revenue, market, dragon, siege, forge) has a BuildingTimeItem field. Its Check method creates
 * the item when BuildingDatabase holds matching queue data, refills it through SetData on every
 * call, and releases it otherwise. Construction countdowns are handled differently: they live in
 * the shared BuildingDatabase.buildingTimeDic, keyed by area ID. CheckBuilding looks them up, and
 * DestroyTimeItem clears and nulls those shared collections, so it removes every construction bar
 * they hold, not just this building's.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildingTimeLogic
{

    private Transform mTransform;
    private BuildingData buildingData;
    public BuildingData BuildingData
    {
        get { return buildingData; }
        set { buildingData = value; }
    }

    private BuildingDatabase buildingDatabase;
    private BuildingTimeItem hospitalTime;              //治疗伤兵时间
    private BuildingTimeItem laboratoryTime;            //技术时间
    private BuildingTimeItem trainingTime;              //征兵时间
    private BuildingTimeItem revenueTime;                //收益时间
    private BuildingTimeItem marketTime;                 //市场时间
    private BuildingTimeItem dragonTime;                //巨龙圣坛倒建造时间
    private BuildingTimeItem siegeMakeTime;              //制作投石车倒计时
    private BuildingTimeItem siegeUpTime;                //升级投石车倒计时
    private BuildingTimeItem forgeEquipTime;             //锻造倒计时

    public BuildingTimeLogic(Transform transform)
    {
        mTransform = transform;
        buildingDatabase = DatabaseManager.BuildingDatabase;
    }

    public void Dispose()
    {
        mTransform = null;
        buildingData = null;
        buildingDatabase = null;

        DestroyCommonTime(ref hospitalTime);
        DestroyCommonTime(ref laboratoryTime);
        DestroyCommonTime(ref trainingTime);
        DestroyCommonTime(ref revenueTime);
        DestroyCommonTime(ref marketTime);
        DestroyCommonTime(ref dragonTime);
        DestroyCommonTime(ref siegeMakeTime);
        DestroyCommonTime(ref siegeUpTime);
        DestroyCommonTime(ref forgeEquipTime);

        // DestroyTimeItem reads DatabaseManager directly, so it still works even though
        // buildingDatabase was nulled just above.
        DestroyTimeItem();
    }

    #region 建造时间

    //销毁处理
    private void DestroyTimeItem()
    {
        BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
        // Returns early when the shared bars are already gone. A non-null list is taken to mean
        // the dictionary exists too.
        if (buildingDatabase.buildingTimeList == null) return;
        for (int i = 0; i < buildingDatabase.buildingTimeList.Count; i++)
        {
            BuildingTimeItem timeItem;
            // List entries with no dictionary item give null and are skipped.
            buildingDatabase.buildingTimeDic.TryGetValue(buildingDatabase.buildingTimeList[i], out timeItem);
            if (timeItem != null) timeItem.Clear();
        }
        buildingDatabase.buildingTimeDic.Clear();
        buildingDatabase.buildingTimeDic = null;
        buildingDatabase.buildingTimeList.Clear();
        buildingDatabase.buildingTimeList = null;
    }

    //建造倒计时
    public void CheckBuilding()
    {
        BuildingDatabase buildingDatabase = DatabaseManager.BuildingDatabase;
        List<BuildQueueData> dataList = DatabaseManager.BuildQueueDatabase.GetQueue();
        int n = dataList.Count;
        // Nothing happens outside the Scene state, not even cleanup.
        if (GameMain.instance.fsm.State == GameState.Scene)
        {
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    // An entry must match both the building type ID and this building's area ID.
                    if (dataList[i].buildingId == this.buildingData.buildingID && dataList[i].areaId == this.BuildingData.ID)
                    {
                        // For example, endTime 500 with SysTime 500 gives 0 and still takes the
                        // SetData path. SetTime inside SetData then runs the callback and hides
                        // the bar.
                        int timeOut = dataList[i].endTime - DatabaseManager.SysTime;
                        if (timeOut >= 0)
                        {
                            if (buildingDatabase.buildingTimeDic == null)
                            {
                                // The shared dictionary is built lazily, on the first live
                                // construction entry.
                                buildingDatabase.InitbuildingTime();
                            }
                            BuildingTimeItem timeItem;
                            // If the dictionary has no item for this area, no bar is shown.
                            if (buildingDatabase.buildingTimeDic.TryGetValue(dataList[i].areaId, out timeItem))
                            {
                                timeItem.SetData(dataList[i], mTransform, 0f, 0f);
                            }
                        }
                        else
                        {
                            // With no dictionary there is no bar to close, so the whole loop
                            // stops.
                            if (buildingDatabase.buildingTimeDic == null)
                                break;
                            BuildingTimeItem timeItem;
                            buildingDatabase.buildingTimeDic.TryGetValue(dataList[i].areaId, out timeItem);
                            if (timeItem != null)
                            {
                                // Close only hides the bar and drops its data; the item stays in
                                // the dictionary for reuse.
                                timeItem.Close();
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty queue tears down all shared construction bars.
                DestroyTimeItem();
            }
        }
    }
    #endregion

    #region 治疗伤兵时间

    /// <summary>
    /// 检测伤兵治疗时间
    /// </summary>
    public void CheckHospital()
    {
        // Also requires the Training_1 building's lastTime to be 0 or below, so this countdown
        // waits while that building is busy.
        if (buildingDatabase.hospitalTime != null && DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Training_1).lastTime <= 0)
        {
            if (hospitalTime == null)
            {
                hospitalTime = CreateCommonTime();
            }
            // SetData runs on every check, even for an existing item, so position, scale and time
            // are refreshed each time.
            hospitalTime.SetData(buildingDatabase.hospitalTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref hospitalTime);
        }
    }

    /// <summary>
    /// 检测研发科技时间
    /// </summary>
    public void CheckLaboratory()
    {
        if (buildingDatabase.laboratoryTime != null)
        {
            if (laboratoryTime == null)
            {
                laboratoryTime = CreateCommonTime();
            }
            laboratoryTime.SetData(buildingDatabase.laboratoryTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref laboratoryTime);
        }
    }

    /// <summary>
    /// 检测装备锻造
    /// </summary>
    public void CheckSmithy()
    {
        if (buildingDatabase.forgeEquipTime != null)
        {
            if (forgeEquipTime == null)
            {
                forgeEquipTime = CreateCommonTime();
            }
            forgeEquipTime.SetData(buildingDatabase.forgeEquipTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref forgeEquipTime);
        }
    }

    /// <summary>
    /// 检测征兵时间
    /// </summary>
    public void CheckTraining()
    {
        bool checkTime = false;
        BuildQueueData data = null;
        // If several entries match this building, the last one in the list wins.
        for (int i = 0; i < buildingDatabase.trainingTimeList.Count; i++)
        {
            if (buildingDatabase.trainingTimeList[i].buildingId == buildingData.buildingID)
            {
                data = buildingDatabase.trainingTimeList[i];
                checkTime = true;
            }
        }
        if (checkTime == true)
        {
            if (trainingTime == null)
            {
                trainingTime = CreateCommonTime();
            }
            trainingTime.SetData(data, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref trainingTime);
        }
    }

    /// <summary>
    /// 收益时间
    /// </summary>
    public void CheckRevenue()
    {
        if (buildingDatabase.revenueTime != null)
        {
            if (revenueTime == null)
            {
                revenueTime = CreateCommonTime();
            }
            // This bar sits 2 units lower than the default.
            revenueTime.SetData(buildingDatabase.revenueTime, mTransform, 0f, -2f);
        }
        else
        {
            DestroyCommonTime(ref revenueTime);
        }
    }

    public void CheckMarket()
    {
        // The market countdown shows only while this building's own lastTime is 0 or below.
        if (buildingDatabase.marketTime != null && buildingData.lastTime <= 0)
        {
            if (marketTime == null)
            {
                marketTime = CreateCommonTime();
            }
            marketTime.SetData(buildingDatabase.marketTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref marketTime);
        }
    }

    /// <summary>
    /// 巨龙圣坛倒计时
    /// </summary>
    public void CheckDragon()
    {
        if (buildingDatabase.dragonTime != null)
        {
            if (dragonTime == null)
            {
                dragonTime = CreateCommonTime();
            }
            // This offset differs from the others: 0.3 to the side and 2.6 lower.
            dragonTime.SetData(buildingDatabase.dragonTime, mTransform, 0.3f, -2.6f);
        }
        else
        {
            DestroyCommonTime(ref dragonTime);
        }
    }

    //制做
    public void CheckSiegeMake()
    {
        if (buildingDatabase.siegeMakeTime != null)
        {
            if (siegeMakeTime == null)
            {
                siegeMakeTime = CreateCommonTime();
            }
            siegeMakeTime.SetData(buildingDatabase.siegeMakeTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref siegeMakeTime);
        }
    }

    //升级
    public void CheckSiegeUp()
    {
        if (buildingDatabase.siegeUpTime != null)
        {
            if (siegeUpTime == null)
            {
                siegeUpTime = CreateCommonTime();
            }
            siegeUpTime.SetData(buildingDatabase.siegeUpTime, mTransform, 0f, 0f);
        }
        else
        {
            DestroyCommonTime(ref siegeUpTime);
        }
    }

    /// <summary>
    /// 创建一个倒计时
    /// </summary>
    private BuildingTimeItem CreateCommonTime()
    {
        // The pooled object is parented to the Scene layer and kept hidden until SetData decides
        // whether to show it.
        Transform parentTransform = UIManager.Instance.GetLayerTransform(UILayer.Scene);
        GameObject go = PoolManager.Instance.GetAtPool("View", "BuildingTimeItem", parentTransform);
        go.SetActive(false);
        // A new wrapper is made around each pooled object, and its constructor finds the child
        // components again.
        return new BuildingTimeItem(go);
    }

    /// <summary>
    /// 销毁一个倒计时
    /// </summary>
    private void DestroyCommonTime(ref BuildingTimeItem time)
    {
        if (time != null)
        {
            // Clear unsubscribes the item and returns its object to the pool; nulling through ref
            // lets the next Check create a new one.
            time.Clear();
            time = null;
        }
    }

    #endregion
}
