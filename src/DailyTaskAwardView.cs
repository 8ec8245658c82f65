/*
 * Shows the rewards for one daily-task score tier in a popup and lets the player claim them.
 * SetData picks the tier's reward list from the current player experience config by task ID.
 * SetRewards then drops some entries when the castle level is low, and ShowInfo instantiates one
 * grid row per remaining reward. Start must run before SetData, since it binds the grid, row
 * templates and labels. Dormancy destroys the rows so the next SetData builds a fresh list.
 */
using static Debuger;
using System.Collections.Generic;
using UnityEngine;

[UIAttribute(Layer = UILayer.Pupop, CommandType = typeof(DailyTaskAwardViewCommand))]
public class DailyTaskAwardView : View
{
    private GameObject m_Mask;
    private UILabel mLabTitle0;
    private UISprite m_Btn_Award;
    private UILabel mLabClaim;

    private UIScrollView mScroll;
    private UIGrid mGrid;
    /// <summary>
    /// Hidden template for rewards whose type code is 1; PropItem is the template for type code 2.
    /// </summary>
    private GameObject ResItem;
    private GameObject PropItem;
    DailyRewordTask data;
    PlayerExpConfig playExpCfg;
    /// <summary>
    /// Each entry is read as [type code, id, amount].
    /// </summary>
    List<List<int>> rewards;
    /// <summary>
    /// Every row created by ShowInfo, kept so Dormancy can destroy them all.
    /// </summary>
    List<GameObject> itemList;
    protected override void Start()
    {
        itemList = new List<GameObject>();
        m_Mask = GetChild("Center/Mask");
        mLabTitle0 = GetChild("Center/Label_Title0").GetComponent<UILabel>();
        m_Btn_Award = GetChild<UISprite>("Btn_Award");
        mLabClaim = GetChild("Center/LabClaim").GetComponent<UILabel>();
        mScroll = GetChild("Center/UIScrollView").GetComponent<UIScrollView>();
        mGrid = mScroll.transform.Find("UIGrid").GetComponent<UIGrid>();
        ResItem = mScroll.transform.Find("ResItem").gameObject;
        // The templates stay inactive so only the pooled copies under the grid are shown.
        ResItem.SetActive(false);
        PropItem = mScroll.transform.Find("PropItem").gameObject;
        PropItem.SetActive(false);
        UIEventListener.Get(m_Mask).onClick = OnClickClose;
        UIEventListener.Get(m_Btn_Award.gameObject).onClick = OnClickRaward;

        mLabTitle0.text = LanguageManager.Instance.GetLanguage("TaskAwardTitle0");
        mLabClaim.text = LanguageManager.Instance.GetLanguage("Claimed");
    }

    protected override void Dormancy()
    {
        data = null;
        // Destroys all rows so a later SetData call does not add to the old ones.
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.Destroy(itemList[i]);
        }
        itemList.Clear();
        base.Dormancy();
    }

    public void SetData(DailyRewordTask task)
    {
        data = task;
        playExpCfg = DatabaseManager.PlayerDatabase.GetCurrentPlayExpCfg();
        // The task ID is treated as the tier: values One through Five select dailyReward20 through
        // dailyReward100. Any other ID leaves rewards as it already was.
        switch ((TaskView.eIntegralType)data.ID)
        {
            case TaskView.eIntegralType.One:
                // The List constructor copies the dictionary values into a new outer list, so
                // SetRewards can remove entries without changing the config. The inner lists are
                // still shared.
                rewards = new List<List<int>>(playExpCfg.dailyReward20.Values);
                break;
            case TaskView.eIntegralType.Two:
                rewards = new List<List<int>>(playExpCfg.dailyReward40.Values);
                break;
            case TaskView.eIntegralType.Three:
                rewards = new List<List<int>>(playExpCfg.dailyReward60.Values);
                break;
            case TaskView.eIntegralType.Four:
                rewards = new List<List<int>>(playExpCfg.dailyReward80.Values);
                break;
            case TaskView.eIntegralType.Five:
                rewards = new List<List<int>>(playExpCfg.dailyReward100.Values);
                break;
            default:
                break;
        }

        SetRewards();
        ShowInfo();
    }

    /// <summary>
    /// Takes the highest castle via GetSuperLevelBuilding. Below level 15 it removes the first
    /// reward with id 104, and below level 10 also the first with id 103. For example, at level 12
    /// only id 104 is removed. If no castle is found, the list is left unchanged.
    /// </summary>
    void SetRewards()
    {
        var build_castel = DatabaseManager.BuildingDatabase.GetSuperLevelBuilding(eBuildingType.Castle, false);
        if (build_castel != null)
        {
            int level = build_castel.Level;
            if (level < 15)
            {
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i][1] == 104)
                    {
                        rewards.Remove(rewards[i]);
                        // Stops at the first match, so at most one entry per id is removed, and
                        // the shifted indices are never revisited.
                        break;
                    }
                }
            }

            if (level < 10)
            {
                for (int i = 0; i < rewards.Count; i++)
                {
                    if (rewards[i][1] == 103)
                    {
                        rewards.Remove(rewards[i]);
                        break;
                    }
                }
            }
        }
    }

    void ShowInfo()
    {
        if (rewards != null)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                // Type 1 takes its name and icon from LanguageManager, while type 2 uses
                // ItemDatabase. Entries with any other type code get no row.
                if (rewards[i][0] == 1)
                {
                    var res = PoolManager.Instance.GetGameObject(ResItem, mGrid.transform);
                    itemList.Add(res);
                    res.transform.Find("Lab_name").GetComponent<UILabel>().text = LanguageManager.Instance.GetPropertyName(rewards[i][1]);
                    res.transform.Find("Lab_num").GetComponent<UILabel>().text = string.Format("X {0}", MathUtil.SetDiamondNum(rewards[i][2]));
                    res.transform.Find("Spr_icon").GetComponent<UISprite>().spriteName = LanguageManager.Instance.GetPropertyIcon(rewards[i][1]);
                }
                else if (rewards[i][0] == 2)
                {
                    var res = PoolManager.Instance.GetGameObject(PropItem, mGrid.transform);
                    itemList.Add(res);
                    res.transform.Find("Lab_name").GetComponent<UILabel>().text = DatabaseManager.ItemDatabase.GetItemName(rewards[i][1]);
                    res.transform.Find("Lab_num").GetComponent<UILabel>().text = string.Format("X {0}", MathUtil.SetDiamondNum(rewards[i][2]));
                    res.transform.Find("Spr_icon").GetComponent<UISprite>().spriteName = DatabaseManager.ItemDatabase.GetItemIcon(rewards[i][1]);
                }
            }
            // Lays out the grid only after all rows have been added, then scrolls back to the
            // start.
            mGrid.Reposition();
            mScroll.ResetPosition();
        }
        // The sprite is set even when rewards is null, so the button always reflects the task
        // status.
        m_Btn_Award.spriteName = data.Status == eTaskStatus.Complete ? "Btn_blue" : "Btn_gray";
    }

    void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView<DailyTaskAwardView>("DailyTaskAwardView");
    }

    void OnClickRaward(GameObject go)
    {
        // The claim request goes out only for a completed task. Otherwise the NeedScroe text is
        // formatted with the task ID and shown as an alert.
        if (data.Status == eTaskStatus.Complete)
        {
            Client.Instance.ClientSender.SendTaskDraw(data.ID, (byte)data.TaskType);
        }
        else
        {
            string msg = string.Format(LanguageManager.Instance.GetLanguage("NeedScroe"), data.ID);
            UIManager.AlertView(msg, 260);
        }
    }
}
