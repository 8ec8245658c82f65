/*
 * Builds a pooled grid of rows whose source depends on isMake, read from the first argument when
 * the view is shown. Enable registers for message 7101, hides MainUIView and starts a one-second
 * timer that refreshes the running-job line; Dormancy undoes the message and timer, returns the
 * rows to the pool and clears SiegeDataBase.isShowUI. Each 7101 message rebuilds every row. A
 * row's button reads its typed number and calls that row's request only for a positive number.
 * isMake also picks which end time the job line counts down to.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The siege square (its Make and Strengthen options ask for the machines, and SiegeDataBase shows
/// this view with isMake): in make mode one row a siege kind (ArmyConfig armyType 301-304) with
/// the machines held, made by the number typed (UserMakeApparatusReq, its trainCost and trainTime
/// a machine); in strengthen mode one row a machine part (SiegeMachineConfig) raised to its next
/// level (UserUpLvApparatusReq). The job running is shown; every answer sends 7101.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class SiegeSquareView : View, IMessage
{
    /// <summary>
    /// The same value goes as the first argument of both the make and the upgrade request.
    /// </summary>
    private const int MakeNormal = 2;

    private UILabel mLabTitle;
    private UILabel mLabWorking;
    private UIGrid mGrid;
    private bool isMake;
    /// <summary>
    /// -1 means no timer is running; Dormancy sets it back after removing the timer.
    /// </summary>
    private int timeId = -1;

    protected override void Start()
    {
        mLabTitle = GetChild("Top/Lab_Title").GetComponent<UILabel>();
        mLabWorking = GetChild("Center/Lab_Working").GetComponent<UILabel>();
        mGrid = GetChild("Center/SiegeScroll/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        // With no arguments the view opens in strengthen mode.
        isMake = data.Length > 0 && (bool)data[0];
        Message.instance.Add(7101, this);
        UIManager.Instance.HideView("MainUIView");
        mLabTitle.text = LanguageManager.Instance.GetLanguage(isMake ? "BuildSelect_Make" : "BuildSelect_StrengThen");
        Refresh();
        // The timer repeats up to int.MaxValue times and ignores its tick value, so the job line
        // counts down once a second while the view is shown.
        timeId = TimerManager.instance.Add(delegate (int value) { ShowWorking(); }, 1f, int.MaxValue, true);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(7101, this);
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        ClearRows();
        DatabaseManager.SiegeDataBase.isShowUI = false;
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 7101)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        // Rows are returned first, so a 7101 refresh replaces the grid instead of adding to it.
        ClearRows();
        if (isMake)
        {
            foreach (ArmyConfig cfg in ConfigManager.Instance.GetConfigs<ArmyConfig>().Values)
            {
                // Only level-1 entries are kept, so each siege kind in 301-399 gets exactly one
                // row.
                if (cfg.armyType > 300 && cfg.armyType < 400 && cfg.level == 1)
                {
                    int armyId = cfg.id;
                    AddRow(cfg.id, string.Format(LanguageManager.Instance.GetLanguage("SiegeMakeRow"), LanguageManager.Instance.GetLanguage(cfg.name.ToString()),
                        MathUtil.SetDiamondNum(Held(cfg.armyType))), "BuildSelect_Make", num => Client.Instance.ClientSender.UserMakeApparatusReq(MakeNormal, armyId, num, 0));
                }
            }
        }
        else
        {
            foreach (SiegeMachineConfig cfg in ConfigManager.Instance.GetConfigs<SiegeMachineConfig>().Values)
            {
                // Parts without a next level are skipped, and IsCurrent keeps only the row for the
                // level the machine has now.
                if (cfg.upgradeTo != 0 && IsCurrent(cfg))
                {
                    int partId = cfg.id;
                    AddRow(cfg.id, string.Format("{0} Lv.{1}", LanguageManager.Instance.GetLanguage(cfg.partName.ToString()), cfg.level),
                        "BuildSelect_StrengThen", num => Client.Instance.ClientSender.UserUpLvApparatusReq(MakeNormal, partId, 0));
                }
            }
        }
        mGrid.Reposition();
        ShowWorking();
    }

    /// <summary>The machines of a kind held (apparatus type 1030x01 for armyType 30x).</summary>
    private static int Held(int armyType)
    {
        // For example, armyType 302 gives 1030001 + 2 * 100 = 1030201. Only the first matching
        // entry's count is used.
        int type = 1030001 + (armyType - 300) * 100;
        foreach (Dragon.MsgApparatusInfo info in DatabaseManager.SiegeDataBase.apparatusList)
        {
            if (info.type == type)
            {
                return info.num;
            }
        }
        return 0;
    }

    /// <summary>Whether a part row is the level its machine has now (in the machine's place list, else level 1).</summary>
    private static bool IsCurrent(SiegeMachineConfig cfg)
    {
        // The first placed part with the same below and part values decides the answer. If no held
        // machine has that part, the level-1 row is the current one.
        foreach (Dragon.MsgApparatusInfo info in DatabaseManager.SiegeDataBase.apparatusList)
        {
            foreach (int id in info.place)
            {
                SiegeMachineConfig now = DatabaseManager.SiegeDataBase.GetSiegeCfgById(id);
                if (now != null && now.below == cfg.below && now.part == cfg.part)
                {
                    return now.id == cfg.id;
                }
            }
        }
        return cfg.level == 1;
    }

    private void AddRow(int id, string text, string button, System.Action<int> action)
    {
        GameObject row = PoolManager.Instance.GetAtPool("View", "SiegeItem", mGrid.transform);
        row.name = id.ToString();
        row.transform.Find("Lab_Name").GetComponent<UILabel>().text = text;
        // In strengthen mode the input is hidden but still reset to "1", so its button parses 1
        // and sends the upgrade.
        row.transform.Find("Num").gameObject.SetActive(isMake);
        row.transform.Find("Num").GetComponent<UIInput>().value = "1";
        row.transform.Find("Btn_Do/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage(button);
        UIEventListener.Get(row.transform.Find("Btn_Do").gameObject).onClick = go =>
        {
            int num;
            // Empty or non-numeric text leaves num at 0, so nothing is sent; zero and negative
            // numbers are ignored too.
            int.TryParse(row.transform.Find("Num").GetComponent<UIInput>().value, out num);
            if (num > 0)
            {
                action(num);
            }
        };
        mGrid.AddChild(row.transform);
    }

    /// <summary>The make or strengthen job running and its time left.</summary>
    private void ShowWorking()
    {
        SiegeDataBase siege = DatabaseManager.SiegeDataBase;
        int end = isMake ? siege.MakeTime : siege.UpTime;
        // If end is SysTime + 90, the label shows 90 seconds formatted. At or past end it shows
        // the idle text.
        mLabWorking.text = end > DatabaseManager.SysTime
            ? string.Format(LanguageManager.Instance.GetLanguage("SiegeWorking"), TimerUtil.SecondsToFormatTime(end - DatabaseManager.SysTime))
            : LanguageManager.Instance.GetLanguage("SiegeIdle");
    }

    private void ClearRows()
    {
        for (int i = mGrid.transform.childCount - 1; i >= 0; i--)
        {
            PoolManager.Instance.AddToPool("SiegeItem", mGrid.transform.GetChild(i).gameObject);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("SiegeSquareView");
        // This brings back the main UI that Enable hid.
        UIManager.Instance.ShowView("MainUIView");
    }
}
