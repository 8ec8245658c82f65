/*
 * Fills one battle-round panel of a war report. The attacker's armies go into the left grid and
 * the defender's into the right, both as pooled ArmyItem rows. The background grows with the
 * longer side, and each side gets a title from the report. Win and lose marks appear only when the
 * caller asks for them. Clear disposes every ArmyItem the panel created and returns the panel's
 * own object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;

public class WarinfoProcessItem
{
    private GameObject go;
    private Transform transform;

    private UIWidget bgUiWidget;
    private UILabel titleLabel;
    private UIGrid uiGridLeft;
    private UIGrid uiGridRight;

    //战斗方名字
    private UILabel leftName;
    private UILabel rightName;
    //输赢
    private UISprite liftSprite;
    private UISprite rightSprite;
    /// <summary>
    /// Holds the ArmyItems from both grids in one list, so Clear can dispose them together.
    /// </summary>
    List<ArmyItem> armyList;
    Dragon.WarReportBattleDetail detail;
    public WarinfoProcessItem(GameObject go)
    {
        this.go = go;
        this.transform = go.transform;

        this.bgUiWidget = go.GetComponent<UIWidget>();

        this.titleLabel = transform.Find("Spr_title/Label").GetComponent<UILabel>();

        this.uiGridLeft = transform.Find("Spr_left/Grid").GetComponent<UIGrid>();

        this.uiGridRight = transform.Find("Spr_right/Grid").GetComponent<UIGrid>();

        this.leftName = transform.Find("Spr_left/Name").GetComponent<UILabel>();
        this.rightName = transform.Find("Spr_right/Name").GetComponent<UILabel>();
        this.liftSprite = transform.Find("Spr_left/Spr_state").GetComponent<UISprite>();
        this.rightSprite = transform.Find("Spr_right/Spr_state").GetComponent<UISprite>();

        armyList = new List<ArmyItem>();

    }

    public void SetData(int i , BattleRoundInfo info, WarReportBattleDetail warinfo,bool isShow =false)
    {

        // num is the size of the longer side; 3 attacking and 2 defending armies give num 3 and a
        // height of 120 + 150 × 3 = 570.
        int num = info.atk_armies.Count >info.def_armies.Count? info.atk_armies.Count : info.def_armies.Count;
        //计算背景高度
        bgUiWidget.height = 120 + 150 * num;
        detail = warinfo;
        SetLeftInfo(info,num);
        SetRightinfo(info, num);
        titleLabel.text = string.Format(LanguageManager.Instance.GetLanguage("WarinfoProcessIndex"),i);
        rightName.text = GetItemName(warinfo.defer);
        leftName.text = GetItemName(warinfo.atker);
        // A who_win of 0 marks the left (attacker) side LOSE and the right side WIN; any other
        // value does the reverse. When isShow is false, both marks are set empty.
        if (isShow)
        {
            if (detail.who_win == 0)
            {
                liftSprite.spriteName = "LOSE";
                rightSprite.spriteName = "WIN";
            }
            else
            {
                liftSprite.spriteName = "WIN";
                rightSprite.spriteName = "LOSE";
            }
        }
        else
        {
            liftSprite.spriteName = string.Empty;
            rightSprite.spriteName = string.Empty;
        }
    }

    void SetLeftInfo(BattleRoundInfo info, int num)
    {
        for (int i = 0; i < info.atk_armies.Count; i++)
        {
            GameObject itemGo = PoolManager.Instance.GetAtPool("View", "ArmyItem", uiGridLeft.transform);
            ArmyItem item = new ArmyItem(itemGo);
            item.SetData(info.atk_armies[i]);
            armyList.Add(item);
        }
        // repositionNow makes the grid arrange the new rows on its next update rather than at
        // once.
        uiGridLeft.repositionNow = true;
    }

    void SetRightinfo(BattleRoundInfo info, int num)
    {
        for (int i = 0; i < info.def_armies.Count; i++)
        {
            GameObject itemGo = PoolManager.Instance.GetAtPool("View", "ArmyItem", uiGridRight.transform);
            ArmyItem item = new ArmyItem(itemGo);
            item.SetData(info.def_armies[i]);
            armyList.Add(item);
        }
        uiGridRight.repositionNow = true;
    }
    public void Clear()
    {
        for (int i = 0; i < armyList.Count; i++)
        {
            armyList[i].Dispose();
        }
        armyList.Clear();
        PoolManager.Instance.AddToPool("WarinfoProcessItem", go);
    }

    /// <summary>
    /// Picks the name by side type: 0 uses the nickname, 1 and 3 look up the army config named by
    /// uid, and 2 uses the generic monster name. Any other type leaves the name empty.
    /// </summary>
    public string GetItemName(BattleSiderInfo warPlayer)
    {
        string _content = string.Empty;
        string _name = string.Empty;
        if (warPlayer.type == 0)
        {
            _name = GameUtils.BytesToString(warPlayer.nickname);
        }
        else if (warPlayer.type == 1)
        {
            ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg((int)warPlayer.uid);
            _name = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        }
        else if (warPlayer.type == 2)
        {
            _name = LanguageManager.Instance.GetLanguage("monsterName");
        }
        else if (warPlayer.type == 3)
        {
            ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg((int)warPlayer.uid);
            _name = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        }

        // A non-zero zone adds the zone id modulo 10000 and, if present, the alliance name. Zone
        // 20005, alliance "AB" and name "X" give "(#5)(AB)X"; zone 0 gives "(AB)X", or just "X"
        // without an alliance.
        if (warPlayer.zoneid != 0)
        {
            var server = string.Format("(#{0}){1}", warPlayer.zoneid % 10000, _name);
            _content = string.IsNullOrEmpty(GameUtils.BytesToString(warPlayer.alliancename)) ? server : string.Format("(#{0})({1}){2}", warPlayer.zoneid % 10000, GameUtils.BytesToString(warPlayer.alliancename), _name);
        }
        else
        {
            _content = string.IsNullOrEmpty(GameUtils.BytesToString(warPlayer.alliancename)) ? _name : string.Format("({0}){1}", GameUtils.BytesToString(warPlayer.alliancename), _name);
        }

        return _content;
    }


}
