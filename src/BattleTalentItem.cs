/*
 * Shows a player's talents as six pooled rows, one per unlock level. The constructor reads the
 * PlayerTalentOpenLv parameter and sorts every talent config into a bucket by its unlock level.
 * SetData then fills one ThaneDetailTalentItem per bucket, and Dispose returns them and this
 * object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class BattleTalentItem
{
    private GameObject gameObject;
    private Transform transform;

    public UIGrid UiGrid;

    /// <summary>
    /// Bucket n holds the configs whose unlock equals leveLList[n], from first to sixth.
    /// </summary>
    private List<PlayerTalentConfig> _lv5Talents;
    private List<PlayerTalentConfig> _lv15Talents;
    private List<PlayerTalentConfig> _lv25Talents;
    private List<PlayerTalentConfig> _lv35Talents;
    private List<PlayerTalentConfig> _lv45Talents;
    private List<PlayerTalentConfig> _lv55Talents;
    private List<int> leveLList;
    /// <summary>
    /// Grows by six on each SetData call and is emptied only by Dispose.
    /// </summary>
    private List<ThaneDetailTalentItem> itemList = new List<ThaneDetailTalentItem>();
    public BattleTalentItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        UiGrid = transform.Find("Grid").GetComponent<UIGrid>();
        this.InitThaneTalent();
    }

    public void SetData(bool isOneSelf, int level)
    {
        // Each pass takes one row from the pool and maps index 0..5 to its bucket.
        for (int i = 0; i < 6; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "ThaneDetailTalentItem", UiGrid.transform);
            ThaneDetailTalentItem item = go.GetComponent<ThaneDetailTalentItem>();
            item.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);

            List<PlayerTalentConfig> dataList = null;
            if (i == 0)
            {
                dataList = _lv5Talents;
            }
            if (i == 1)
            {
                dataList = _lv15Talents;
            }
            if (i == 2)
            {
                dataList = _lv25Talents;
            }
            if (i == 3)
            {
                dataList = _lv35Talents;
            }
            if (i == 4)
            {
                dataList = _lv45Talents;
            }
            if (i == 5)
            {
                dataList = _lv55Talents;
            }

            item.SetData(dataList, level, isOneSelf, false);

            this.itemList.Add(item);
        }
        // Runs after all six rows are parented so the grid lays them out together.
        UiGrid.Reposition();
    }

    private void InitThaneTalent()
    {
        this.leveLList = new List<int>();
        string TalentList = LanguageManager.Instance.GetParameter("PlayerTalentOpenLv");
        // The parameter must be a JSON array of at least six numbers, or the lookups below index
        // past the end of leveLList. Convert.ToInt32 is needed because MiniJSON yields long or
        // double values, not int.
        List<object> list = Json.Deserialize(TalentList) as List<object>;
        for (int i = 0; i < list.Count; i++)
        {
            this.leveLList.Add(System.Convert.ToInt32(list[i]));
        }
        var configDic = DatabaseManager.TalentDatabase.TalentConfig;
        _lv5Talents = new List<PlayerTalentConfig>();
        _lv15Talents = new List<PlayerTalentConfig>();
        _lv25Talents = new List<PlayerTalentConfig>();
        _lv35Talents = new List<PlayerTalentConfig>();
        _lv45Talents = new List<PlayerTalentConfig>();
        _lv55Talents = new List<PlayerTalentConfig>();
        // A config whose unlock matches none of the six levels is left out. If the parameter
        // repeats a level, the config lands in every bucket for that level.
        foreach (var p in configDic)
        {
            // 5天赋 //
            if (p.Value.unlock == this.leveLList[0])
                _lv5Talents.Add(p.Value);

            // 15天赋 //
            if (p.Value.unlock == this.leveLList[1])
                _lv15Talents.Add(p.Value);

            // 25天赋 //
            if (p.Value.unlock == this.leveLList[2])
                _lv25Talents.Add(p.Value);

            // 35天赋 //
            if (p.Value.unlock == this.leveLList[3])
                _lv35Talents.Add(p.Value);

            // 45天赋 //
            if (p.Value.unlock == this.leveLList[4])
                _lv45Talents.Add(p.Value);

            // 55天赋 //
            if (p.Value.unlock == this.leveLList[5])
                _lv55Talents.Add(p.Value);
        }
    }

    public void Dispose()
    {
        for (int i = 0; i < this.itemList.Count; i++)
        {
            this.itemList[i].Dispose();
        }
        this.itemList.Clear();
        // The root object goes back under the pool key "BattleTalentItem" once the child rows are
        // released.
        PoolManager.Instance.AddToPool("BattleTalentItem", this.gameObject);
    }
}
