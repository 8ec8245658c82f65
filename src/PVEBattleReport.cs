using System.Collections.Generic;
using Dragon;
using UnityEngine;

/// <summary>
/// The dark door's battle report (BlackDoor.RemovePao, once the fight's marker over the gate is
/// gone): the gate is beaten and one tile shows each resource and item its defeat paid.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class PVEBattleReport : View
{
    private UIGrid mGrid;
    private List<RewardPropItem> itemList = new List<RewardPropItem>();

    protected override void Start()
    {
        mGrid = GetChild("Center/Grid").GetComponent<UIGrid>();
        GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("PVEBattleReportTitle");
        GetChild("Center/Lab_Tip").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("PVEBattleReportWin");
        GetChild("Center/Btn_OK/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        UIEventListener.Get(GetChild("Center/Btn_OK")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        Clear();
        GetPropsView.AddTiles(itemList, mGrid, ((UserDarkDoorBattleRes)data[0]).add);
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        Clear();
    }

    private void Clear()
    {
        foreach (RewardPropItem tile in itemList)
        {
            tile.Dispose();
        }
        itemList.Clear();
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("PVEBattleReport");
    }
}
