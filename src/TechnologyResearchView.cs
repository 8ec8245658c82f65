/*
 * Shows the cost and time of the next level of an army tier, lord skill or wall technology, and
 * sends the upgrade request. The TechnologyData arrives by message 8004 after Enable registers for
 * it. SetData stores it in data, which both buttons read through Research to pick the request and
 * the item's type. Either button sends and closes the view at once without waiting for an answer,
 * and Dormancy clears data so nothing can be sent before the next 8004.
 */
using UnityEngine;

/// <summary>
/// Research of the next level of an army tier, lord skill or wall technology, normally or at once
/// for diamonds. TechnologyItemController shows the view and then sends 8004 with the
/// TechnologyData.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class TechnologyResearchView : View, IMessage
{
    /// <summary>
    /// Upgrade operations of the research requests, as TechnologyDatabase.UpdateTechnology reads
    /// them back: 2 takes the research time, 1 pays diamonds and finishes at once.
    /// </summary>
    private const int OPER_NORMAL = 2;
    private const int OPER_DIAMOND = 1;

    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabCost;
    private UILabel mLabTime;
    /// <summary>
    /// Item the view last received; null before the first 8004 and after Dormancy.
    /// </summary>
    private TechnologyData data;

    protected override void Start()
    {
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Center/Lbl_Level").GetComponent<UILabel>();
        mLabCost = GetChild("Center/Lbl_Cost").GetComponent<UILabel>();
        mLabTime = GetChild("Center/Lbl_Time").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Bottom/Btn_Research")).onClick = OnClickResearch;
        UIEventListener.Get(GetChild("Bottom/Btn_Immediate")).onClick = OnClickImmediate;
        GetChild("Bottom/Btn_Research/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Research");
        GetChild("Bottom/Btn_Immediate/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Immediate");
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(8004, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8004, this);
        data = null;
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 8004)
        {
            SetData((TechnologyData)data[0]);
        }
    }

    private void SetData(TechnologyData data)
    {
        this.data = data;
        string name = string.Empty;
        int level = 0;
        int gold = 0;
        int time = 0;
        string extra = string.Empty;
        // Types other than the three handled leave the name empty and all numbers at 0.
        switch (data.techType)
        {
            case TechnologyType.Army:
                name = data.armyConfig.name.ToString();
                level = data.armyConfig.level;
                // Army tiers fill in time only, so their gold shows as 0; without a next config,
                // the time stays 0 as well.
                if (data.nextArmyConfig != null)
                {
                    time = data.nextArmyConfig.upgradeTime;
                }
                break;
            case TechnologyType.Skill:
                name = data.skillConfig.name.ToString();
                level = data.skillConfig.level;
                if (data.nextSkillConfig != null)
                {
                    gold = data.nextSkillConfig.gold;
                    time = data.nextSkillConfig.time;
                }
                break;
            case TechnologyType.WallTech:
                name = data.wallTechConfig.name.ToString();
                level = data.wallTechConfig.level;
                WallTechConfig next = data.nextWallTechConfig;
                if (next != null)
                {
                    gold = next.gold;
                    time = next.time;
                    // Wall techs also list the next level's wood, stone and iron after the gold,
                    // each as its property name and converted count.
                    extra = string.Format("  {0} {1}  {2} {3}  {4} {5}",
                        LanguageManager.Instance.GetPropertyName((int)eProperty.Wood), MathUtil.ResourceCountConversion(next.wood),
                        LanguageManager.Instance.GetPropertyName((int)eProperty.Stone), MathUtil.ResourceCountConversion(next.stone),
                        LanguageManager.Instance.GetPropertyName((int)eProperty.IronOre), MathUtil.ResourceCountConversion(next.iron));
                }
                break;
        }
        mLabName.text = LanguageManager.Instance.GetLanguage(name);
        // Shows the current and next level: level 4 gives the LEVEL text with 4, then >, then the
        // LEVEL text with 5.
        mLabLevel.text = string.Format("{0}{1} > {0}{2}", LanguageManager.Instance.GetLanguage("LEVEL"), level, level + 1);
        // The gold cost comes first, followed by any wall-tech extras from above.
        mLabCost.text = string.Format("{0} {1}{2}", LanguageManager.Instance.GetPropertyName((int)eProperty.Gold), MathUtil.ResourceCountConversion(gold), extra);
        mLabTime.text = TimerUtil.SecondsToFormatTime(time);
    }

    private void OnClickResearch(GameObject go)
    {
        Research(OPER_NORMAL);
    }

    private void OnClickImmediate(GameObject go)
    {
        Research(OPER_DIAMOND);
    }

    private void Research(int oper)
    {
        // With no stored item, as after Dormancy, no request is sent and the view stays open.
        if (data == null)
        {
            return;
        }
        // Each type has its own request, keyed by the config's type field, and the operation is
        // passed through unchanged. Any other type sends nothing but still closes the view.
        switch (data.techType)
        {
            case TechnologyType.Army:
                Client.Instance.ClientSender.TechnologyUpgrade(oper, data.armyConfig.armyType, 0);
                break;
            case TechnologyType.Skill:
                Client.Instance.ClientSender.RequestPlayerSkillUpgrade(oper, data.skillConfig.type, 0);
                break;
            case TechnologyType.WallTech:
                Client.Instance.ClientSender.UserBuildTechUpgradeReq(oper, data.wallTechConfig.type, 0);
                break;
        }
        // Closes right after sending; the result is not awaited here.
        OnClickBack(null);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("TechnologyResearchView");
        UIManager.Instance.ShowView("TechnologyView");
    }
}
