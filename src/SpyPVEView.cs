/*
 * Shows a popup with scouting details for the current PVE gate. Start caches the widgets and sets
 * the fixed captions. Enable fills in the gate name, description, reward and two soldier lists
 * from the gate's config. Dormancy returns the pooled rows and clears the flag that Enable set.
 * Soldier rows are taken from the pool as "SoldierItem" and tracked in two lists, so Clear hands
 * back exactly the rows this view took.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

[UI(Layer = UILayer.Pupop)]
public class SpyPVEView : View, IMessage {
    GameObject mBtnBack;
    UILabel lab_Name;
    UILabel lab_GateName;
    UILabel lab_Describe;
    UILabel lab_DiamondName;
    UILabel lab_DiamondNum;

    UILabel lab_Canplunder;
    UILabel lab_WallSoldier;
    UILabel lab_DefenceSoldier;

    UIScrollView Scr_WallSollder;
    UIScrollView Scr_DefenceSollder;
    UIGrid grid_Wall;
    UIGrid grid_Defence;

    UISprite Spr_Icon;

    /// <summary>
    /// Holds the rows currently parented under grid_Wall; AddWallSoldierItem fills it and Clear
    /// empties it, so it matches the rows on screen.
    /// </summary>
    List<SoldierItem> list_WallSollder = new List<SoldierItem>();
    List<SoldierItem> list_DefenceSollder = new List<SoldierItem>();

    protected override void Start () {
		//初始化自身控件
        mBtnBack = GetChild("Mask");
        lab_Name = GetChild("Center/LabName").GetComponent<UILabel>();
        lab_GateName = GetChild("Center/LabGateName").GetComponent<UILabel>();
        lab_Describe = GetChild("Center/LabDescribe").GetComponent<UILabel>();
        lab_Canplunder = GetChild("Center/Sprite1/Lab").GetComponent<UILabel>();
        lab_DiamondNum = GetChild("Center/DiamondNum").GetComponent<UILabel>();
        lab_WallSoldier = GetChild("Center/Sprite2/Lab").GetComponent<UILabel>();
        lab_DefenceSoldier = GetChild("Center/Sprite3/Lab").GetComponent<UILabel>();
        Spr_Icon = GetChild("Center/DiamondSprite").GetComponent<UISprite>();

        Scr_WallSollder = GetChild("Center/WallSoldierScroll").GetComponent<UIScrollView>();
        grid_Wall = GetChild("Center/WallSoldierScroll/Grid").GetComponent<UIGrid>();
        Scr_DefenceSollder = GetChild("Center/DefenceSoldierScroll").GetComponent<UIScrollView>();
        grid_Defence = GetChild("Center/DefenceSoldierScroll/Grid").GetComponent<UIGrid>();

        lab_Name.text = LanguageManager.Instance.GetLanguage("ReconTitle");
        lab_Canplunder.text = LanguageManager.Instance.GetLanguage("Plunder");
        lab_WallSoldier.text = LanguageManager.Instance.GetLanguage("CastleDefenceArmy");
        lab_DefenceSoldier.text = LanguageManager.Instance.GetLanguage("DefenceArmy");

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        
        base.Start();
	}

    /// <summary>
    /// IsCloseHand stays true while the view is shown, and Dormancy sets it back to false, so the
    /// two must stay paired.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        SetData();
        TaskSkipLogic.Instance.IsCloseHand = true;
    }

    protected override void Dormancy()
    {
        Clear();
        TaskSkipLogic.Instance.IsCloseHand = false;
        UIManager.Instance.RemoveLinkContentByName("SpyPVEView");
    }

    /// <summary>
    /// Reads the current gate from the PVE database and its config by gate id; if there is no
    /// current gate, the view hides itself before touching any label.
    /// </summary>
    void SetData() {
        MsgDarkDoorList gateInfo = DatabaseManager.PVEDataBase.GetCurrGate();
        if (gateInfo == null)
        {
            UIManager.Instance.HideView("SpyPVEView");
            return;
        }
        BlackdoorConfig blackdoorInfo = ConfigManager.Instance.GetConfig<BlackdoorConfig>(gateInfo.id);

        lab_GateName.text = LanguageManager.Instance.GetLanguage(blackdoorInfo.name.ToString());
        // The config text marks line breaks with "<br>", which is turned into "\n" for the label.
        lab_Describe.text = LanguageManager.Instance.GetLanguage(blackdoorInfo.dec.ToString()).Replace("<br>", "\n");
        lab_DiamondNum.text = MathUtil.SetDiamondNum(blackdoorInfo.reward);

        // Returns rows from any earlier display first; otherwise a second Enable would stack new
        // rows on top of the old ones.
        Clear();
        int level;
        foreach(var item in blackdoorInfo.upSoldier) {
            level = item.Value;
            // Entries with a level of 0 or less get no row, so an entry like {key, 0} leaves no
            // gap in the grid.
            if (level > 0) {
                SoldierItem soldier = AddWallSoldierItem();
                soldier.SetData(item.Key, item.Value);
            }
        }
        // The grid only lays out its children when told, so this runs after all rows are added.
        grid_Wall.Reposition();

        foreach (var item in blackdoorInfo.underSoldier) {
            if (item.Value > 0) {
                SoldierItem soldier = AddDefenceSoldierItem();
                soldier.SetData(item.Key, item.Value);
            }
        }
        grid_Defence.Reposition();
    }
   
    public void RecvMsg(int cmd, params object[] data)
    {
    }

    SoldierItem AddWallSoldierItem() {
        // Parents the pooled object under the wall grid and records it so Clear can return it
        // later.
        GameObject go = PoolManager.Instance.GetAtPool("View", "SoldierItem", grid_Wall.transform);
        SoldierItem item = go.GetComponent<SoldierItem>();
        list_WallSollder.Add(item);
        return item;
    }

    SoldierItem AddDefenceSoldierItem() {
        GameObject go = PoolManager.Instance.GetAtPool("View", "SoldierItem", grid_Defence.transform);
        SoldierItem item = go.GetComponent<SoldierItem>();
        list_DefenceSollder.Add(item);
        return item;
    }
    

    void OnClickBack(GameObject go) {
        UIManager.Instance.Back();
    }
    
    /// <summary>
    /// Skips entries whose component is already gone, but both lists are emptied anyway, so no
    /// stale reference reaches the next SetData.
    /// </summary>
    void Clear()
    {
        foreach (var item in list_WallSollder) {
            if (item != null) {
                PoolManager.Instance.AddToPool("SoldierItem", item.gameObject);
            }
        }
        list_WallSollder.Clear();
        foreach (var item in list_DefenceSollder) {
            if (item != null) {
                PoolManager.Instance.AddToPool("SoldierItem", item.gameObject);
            }
        }
        list_DefenceSollder.Clear();
    }
}
