/*
 * Shows one pooled reward tier: a title above a grid of pooled RewardPropItem icons built from a
 * SystemMailConfig reward dictionary. SetData (rank tiers, with PVP and other variants),
 * SetChallenge (a score target) and SetChallengeReward (rank bands by index) follow the same
 * steps. Each clears the previous icons, builds one icon per reward entry, resizes the widget and
 * collider to fit the rows, sets the title and repositions the grid. ClearItem returns only the
 * icons to the pool, while Clear also returns the row itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Dragon;
public class AllianceSundayRankItem
{
    /// <summary>
    /// Holds the icons currently parented to uiGrid until ClearItem disposes them.
    /// </summary>
    public List<RewardPropItem> MyitemList;
    GameObject gameObject;
    Transform transform;
    private UILabel lab_tilte;
    private UIGrid uiGrid;
   
    UIWidget uiWidget;
    BoxCollider boxCollider;
    public AllianceSundayRankItem(GameObject go)
    {
        gameObject = go;
        transform = go.transform;
        lab_tilte = transform.Find("Lab_Title").GetComponent<UILabel>();
        uiGrid = transform.Find("Grid").GetComponent<UIGrid>();
        boxCollider = transform.GetComponent<BoxCollider>();
        uiWidget = transform.GetComponent<UIWidget>();
        MyitemList = new List<RewardPropItem>();
    }
    public void SetData(SundayData data)
    {
        
        // A 100-unit row height matches the 100 per row that the height calculation adds.
        uiGrid.cellHeight = 100;
        if (data.isPVP)
        {
            SetPVPItems(data);
        }
        else
        {
            SetOtherItems(data);
        }
        gameObject.SetActive(true);

    }
    private void SetPVPItems(SundayData sundayData)
    {
        ClearItem();
        SystemMailConfig config = DatabaseManager.SixdayDatabase.GetMailConfig(sundayData.Award);
        // Entries are read by the keys "1", "2" and so on up to the entry count, not by
        // enumeration, so the keys must run consecutively from "1". Each value list needs at least
        // three ints, since indexes 0, 1 and 2 are passed to SetItem.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> data = config.reward;
        List<int> mlist = new List<int>();
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", uiGrid.transform);
            RewardPropItem item = new RewardPropItem(go, null, sundayData.index, i,0, true);
            data.TryGetValue((i+1).ToString(), out mlist);
            item.SetItem(mlist[1], mlist[2], mlist[0], null);
            item.CloseName();
            MyitemList.Add(item);
        }
        // Five icons fit per row. For example, 7 rewards give ceil(1.4) = 2 rows, so the height is
        // 80 + 200 = 280, the collider is 604 by 280, and -280 >> 1 puts its center at (302,
        // -140).
        int propRow = Mathf.CeilToInt(data.Count / 5f);
        int heghit = 80 + 100 * propRow;
        uiWidget.height = heghit;
        boxCollider.size = new Vector3(604, heghit);
        boxCollider.center = new Vector3(302, -heghit >> 1);
        // Index 0 and 1 get their own titles and any index of 2 or more shares "RANK3". A negative
        // index leaves the title unchanged.
        if (sundayData.index == 0)
        {
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK1"));
        }else if (sundayData.index == 1)
        {
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK2"));
        }else if (sundayData.index >= 2)
        {
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK3"));
        }
        uiGrid.Reposition();
        // The grid is laid out now and also flagged to lay out again on its next update.
        uiGrid.repositionNow = true;
    }
    private void SetOtherItems(SundayData sundayData)
    {
        ClearItem();
        SystemMailConfig config = DatabaseManager.SixdayDatabase.GetMailConfig(sundayData.Award);
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> data = config.reward;
        List<int> mlist = new List<int>();
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", uiGrid.transform);
            RewardPropItem item = new RewardPropItem(go, null, sundayData.index, i,0, true);
            data.TryGetValue((i + 1).ToString(), out mlist);
            item.SetItem(mlist[1], mlist[2], mlist[0], null);
            item.CloseName();
            MyitemList.Add(item);
        }
        int propRow = Mathf.CeilToInt(data.Count / 5f);
        int heghit = 80 + 100 * propRow;
        uiWidget.height = heghit;
        boxCollider.size = new Vector3(604, heghit);
        boxCollider.center = new Vector3(302, -heghit >> 1);
        if (sundayData.index == 0)
        {
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK1"));
        }
        else if (sundayData.index == 1)
        {
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK2"));
        }
        else if (sundayData.index >= 2)
        {
            // The non-PVP variant differs from SetPVPItems only here, using the "RANK3-5" key for
            // index 2 and above.
            lab_tilte.text = string.Format(LanguageManager.Instance.GetLanguage("RANK3-5"));
        }
        uiGrid.Reposition();
        uiGrid.repositionNow = true;
    }
    public void SetChallenge(int Myscore,int index,int Target,int Reward)
    {
        uiGrid.cellHeight = 100;
        ClearItem();
        SystemMailConfig config = DatabaseManager.SixdayDatabase.GetMailConfig(Reward);
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> data = config.reward;
        List<int> mlist = new List<int>();
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", uiGrid.transform);
            RewardPropItem item = new RewardPropItem(go, null, index, i,0, true);
            data.TryGetValue((i + 1).ToString(), out mlist);
            item.SetItem(mlist[1], mlist[2], mlist[0], null);
            item.CloseName();
            MyitemList.Add(item);
        }
        int propRow = Mathf.CeilToInt(data.Count / 5f);
        int heghit = 80 + 100 * propRow;
        uiWidget.height = heghit;
        boxCollider.size = new Vector3(604, heghit);
        boxCollider.center = new Vector3(302, -heghit >> 1);
        // A score equal to the target counts as reached. For example, 1200 against 1000 formats
        // "ScoreTip2" with the target and the "HaveReached" text, while 800 formats "integral"
        // with the target alone.
        bool isok = Myscore >= Target;
        lab_tilte.text = SetTitle(isok, Target);
        // The challenge layout left-aligns the title, and SetChallengeReward center-aligns it.
        lab_tilte.alignment = NGUIText.Alignment.Left;
        uiGrid.Reposition();
        uiGrid.repositionNow = true;
    }
    public void SetChallengeReward(int index, int Target, int Reward)
    {
        uiGrid.cellHeight = 100;
        ClearItem();
        SystemMailConfig config = DatabaseManager.SixdayDatabase.GetMailConfig(Reward);
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<int>> data = config.reward;
        List<int> mlist = new List<int>();
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", uiGrid.transform);
            RewardPropItem item = new RewardPropItem(go, null, index, i,0, true);
            data.TryGetValue((i + 1).ToString(), out mlist);
            item.SetItem(mlist[1], mlist[2], mlist[0], null);
            item.CloseName();
            MyitemList.Add(item);
        }
        int propRow = Mathf.CeilToInt(data.Count / 5f);
        int heghit = 80 + 100 * propRow;
        uiWidget.height = heghit;
        boxCollider.size = new Vector3(604, heghit);
        boxCollider.center = new Vector3(302, -heghit >> 1);
        lab_tilte.text = SetTitle(index);
        lab_tilte.alignment = NGUIText.Alignment.Center;
        uiGrid.Reposition();
        uiGrid.repositionNow = true;
    }
    private string SetTitle(bool isoK,int Target)
    {
        if (isoK)
        {
            return string.Format(LanguageManager.Instance.GetLanguage("ScoreTip2"), Target, LanguageManager.Instance.GetLanguage("HaveReached"));
        }
        else
        {
            return string.Format(LanguageManager.Instance.GetLanguage("integral"), Target);
        }
    }
    /// <summary>
    /// Maps indexes 0 to 5 to fixed rank-band keys. Any other index returns an empty string, which
    /// blanks the title.
    /// </summary>
    private string SetTitle(int index)
    {
        string newStr = string.Empty;
        if (index == 0)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK1");
        }
        else if (index == 1)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK2");
        }
        else if (index == 2)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK3");
        }
        else if (index == 3)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK4-10");
        }
        else if (index == 4)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK11-30");
        }
        else if (index == 5)
        {
            newStr = LanguageManager.Instance.GetLanguage("RANK31-50");
        }
        return newStr;
    }
    public void ClearItem()
    {
        for (int i = 0; i < MyitemList.Count; i++)
        {
            MyitemList[i].Dispose();
        }
        MyitemList.Clear();

    }
    /// <summary>
    /// The icons go back to their pool before the row itself is pooled under
    /// "AllianceSundayRankItem".
    /// </summary>
    public void Clear()
    {
        ClearItem();
        PoolManager.Instance.AddToPool("AllianceSundayRankItem", gameObject);
    }
}
