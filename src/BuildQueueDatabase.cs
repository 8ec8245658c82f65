using System.Collections.Generic;
using Dragon;

/// <summary>
/// The building jobs running in the city, by plot. A job from the server (UpdateBuilding) is kept
/// as a BuildQueueData and put on its building, so the building shows its state and end time.
/// </summary>
public class BuildQueueDatabase
{
    private Dictionary<int, BuildQueueData> queueDic;

    public BuildQueueDatabase()
    {
        queueDic = new Dictionary<int, BuildQueueData>();
    }

    /// <summary>
    /// The jobs of the login answer: they replace all kept jobs.
    /// </summary>
    public void SetQueues(List<UpdateBuilding> works)
    {
        queueDic.Clear();
        if (works == null)
        {
            return;
        }
        for (int i = 0; i < works.Count; i++)
        {
            SetQueue(works[i].areaID, works[i].bid, works[i]);
        }
    }

    /// <summary>
    /// The job of plot areaId from the server; a null job leaves the kept one (the completion
    /// removes it with RemoveQueue once it has been handled).
    /// </summary>
    public void SetQueue(int areaId, int buildingId, UpdateBuilding work, List<CommonMapIntInt> relevantType = null)
    {
        if (work == null)
        {
            return;
        }
        BuildQueueData data = new BuildQueueData();
        data.areaId = areaId;
        data.buildingId = buildingId;
        data.buildngtype = (eBuildingState)work.status;
        data.startTime = work.begintime;
        data.endTime = work.endtime;
        data.needTime = work.needtime;
        data.farmer = work.farmer;
        SetQueue(areaId, data, relevantType);
    }

    /// <summary>
    /// Keeps data as the job of plot areaId and puts it on the building.
    /// </summary>
    public void SetQueue(int areaId, BuildQueueData data, List<CommonMapIntInt> relevantType = null)
    {
        data.areaId = areaId;
        queueDic[areaId] = data;
        DatabaseManager.BuildingDatabase.SetBuilding(data, relevantType);
    }

    public void RemoveQueue(int areaId)
    {
        queueDic.Remove(areaId);
    }

    public List<BuildQueueData> GetQueue()
    {
        return new List<BuildQueueData>(queueDic.Values);
    }

    public BuildQueueData GetQueue(int areaId)
    {
        BuildQueueData data;
        queueDic.TryGetValue(areaId, out data);
        return data;
    }

    /// <summary>
    /// The job on a building of config id buildingId, or null.
    /// </summary>
    public BuildQueueData GetQueueForId(int buildingId)
    {
        foreach (BuildQueueData data in queueDic.Values)
        {
            if (data.buildingId == buildingId)
            {
                return data;
            }
        }
        return null;
    }

    /// <summary>
    /// The plot where a building of type is being built, or 0.
    /// </summary>
    public int GetOccupyAreaId(eBuildingType type)
    {
        foreach (BuildQueueData data in queueDic.Values)
        {
            BuildingData building = DatabaseManager.BuildingDatabase.GetBuilding(data.areaId);
            if (building != null && building.Type == type)
            {
                return data.areaId;
            }
        }
        return 0;
    }

    public void Clear()
    {
        queueDic.Clear();
    }
}
