/*
 * Popup that lists newly unlocked buildings, one pooled UnlockBuildItem row per BuildingConfig
 * passed in data[0]. While it is open, TaskSkipLogic.IsCloseHand is set, and Dormancy clears it
 * again after returning every row to the pool. Choosing a building sends a TaskSkipToMap message
 * for the building grid and closes the popup, as clicking the mask does.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop)]
public class UnlockNewBuildingView : View
{
    private List<UnlockBuildItem> items;
    private UIScrollView scroll;
    private UIGrid grid;
    
    protected override void Start()
    {
        items = new List<UnlockBuildItem>();
        scroll = GetChild("Center/UIScrollView").GetComponent<UIScrollView>();
        grid = GetChild("Center/UIScrollView/UIGrid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
        UILabel title = GetChild("Center/Label_Title0").GetComponent<UILabel>();
        title.text = LanguageManager.Instance.GetLanguage("UnlockNewBuildingTitle");
    }

    protected override void Enable(params object[] data)
    {
        TaskSkipLogic.Instance.IsCloseHand = true;
        // Expects data[0] to be a List<BuildingConfig>; each call wraps the pooled objects in new
        // UnlockBuildItem instances.
        ShowInfo(data[0] as List<BuildingConfig>);
    }

    protected override void Dormancy()
    {
        TaskSkipLogic.Instance.IsCloseHand = false;
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Clear();
        }
        items.Clear();
    }

    /// <summary>
    /// 显示新解锁的建筑列表
    /// </summary>
    private void ShowInfo(List<BuildingConfig> builds)
    {
        BuildingDatabase BuildingDb = DatabaseManager.BuildingDatabase;
        for(int i=0;i<builds.Count;i++)
        {
            BuildingConfig building = builds[i];
            GameObject item = PoolManager.Instance.GetAtPool("View", "UnlockBuildItem", grid.transform);
            UnlockBuildItem Item = new UnlockBuildItem(item);
            Item.SetData(building, OnClickBuild);
            items.Add(Item);
        }
        // The grid is laid out only after all rows are added, and then the scroll view is reset.
        grid.Reposition();
        scroll.ResetPosition();

    }

    private void OnClickBuild(eBuildingType skipBuild)
    {
        Message.instance.Send((int)MessageID.TaskSkipToMap, JumpType.BuildingGrid, skipBuild, false);
        OnClickBack(null);
    }


    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("UnlockNewBuildingView");
    }
}
