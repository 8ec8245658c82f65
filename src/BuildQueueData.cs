using System;

/// <summary>
/// One timed job shown with a countdown over the city: a building's construction, upgrade or
/// demolition (its plot, building id, state and workers), or another timer that borrows the same
/// display (siege weapons), which then sets callBack to run when it ends.
/// </summary>
public class BuildQueueData
{
    public int areaId;
    public int buildingId;
    public eBuildingState buildngtype;
    public int startTime;
    public int endTime;
    public int needTime;
    public int farmer;
    public string icon;
    public Action callBack;
}
