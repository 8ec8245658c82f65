using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ring menu over a tapped city building. HomeBuildOperate shows it with the building's name, the
/// options to offer (eBuildSelect), the handler for a chosen option, the building's transform and
/// its BuildingData. One button is shown per option, up to the number of slots in the prefab.
/// </summary>
[UIAttribute(Layer = UILayer.Secondary)]
public class BuildingView : View
{
    private const int MAX_BTN = 8;

    private Transform menu;
    private UILabel mLabName;
    private GameObject[] btns = new GameObject[MAX_BTN];
    private UILabel[] btnLabs = new UILabel[MAX_BTN];
    private List<eBuildSelect> selects = new List<eBuildSelect>();
    private Action<eBuildSelect> onSelect;
    private Transform target;

    protected override void Start()
    {
        menu = FindChild("Menu");
        mLabName = GetChild("Menu/Lbl_Name").GetComponent<UILabel>();
        for (int i = 0; i < MAX_BTN; i++)
        {
            btns[i] = GetChild("Menu/Btn" + i);
            btnLabs[i] = GetChild("Menu/Btn" + i + "/Label").GetComponent<UILabel>();
            UIEventListener.Get(btns[i]).onClick = OnClickBtn;
        }
    }

    /// <summary>
    /// data: name, List&lt;eBuildSelect&gt;, Action&lt;eBuildSelect&gt;, Transform, BuildingData.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        mLabName.text = (string)data[0];
        selects.Clear();
        selects.AddRange((List<eBuildSelect>)data[1]);
        onSelect = (Action<eBuildSelect>)data[2];
        target = (Transform)data[3];
        BuildingData buildingData = (BuildingData)data[4];
        // Kept so a second tap on the same building within a moment does not rebuild the menu.
        DatabaseManager.BuildingDatabase.operateBuildID = buildingData.ID;
        DatabaseManager.BuildingDatabase.openBuildingViewTime = DatabaseManager.SysTime;
        for (int i = 0; i < MAX_BTN; i++)
        {
            bool show = i < selects.Count;
            btns[i].SetActive(show);
            if (show)
            {
                btnLabs[i].text = LanguageManager.Instance.GetLanguage("BuildSelect_" + selects[i]);
            }
        }
        if (target != null)
        {
            menu.position = GameUtils.World2UIPosition(target.position);
        }
    }

    protected override void Dormancy()
    {
        onSelect = null;
        target = null;
        base.Dormancy();
    }

    private void OnClickBtn(GameObject go)
    {
        for (int i = 0; i < MAX_BTN; i++)
        {
            if (btns[i] == go && i < selects.Count && onSelect != null)
            {
                onSelect(selects[i]);
                return;
            }
        }
    }
}
