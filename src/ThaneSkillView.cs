/*
 * Lists up to five lord skills, one row for each skill type from 1 to 5, and starts at most one
 * upgrade at a time. Start binds the back button and each row's upgrade button once. Enable
 * subscribes to message 8020 and SC_TECHNOLOGYVIEW_REFRESH and draws the rows, RecvMsg redraws on
 * either message, and Dormancy removes both subscriptions. Every draw reads TechnologyDatabase
 * again, so the view keeps no skill state between draws.
 */
using UnityEngine;

/// <summary>
/// The lord's skill tree: each skill type the lord holds with its level and what its next level costs
/// (gold and time, PlayerSkillConfig); upgrading starts the research the laboratory then counts down
/// (RequestPlayerSkillUpgrade). Opened from the lord's details and from the level-up popup's new skill.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class ThaneSkillView : View, IMessage
{
    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ThaneSkill");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        for (int type = 1; type <= 5; type++)
        {
            // Copy of the loop variable for the click lambda. A for-loop variable is one shared
            // variable, so capturing type directly would make every button call OnClickUpgrade(6),
            // its value after the loop.
            int skillType = type;
            UIEventListener.Get(GetChild("Center/Skill" + type + "/Btn_Upgrade")).onClick = go => OnClickUpgrade(skillType);
        }
    }

    protected override void Enable(params object[] data)
    {
        // Each id added here needs a matching Remove with the same arguments in Dormancy.
        Message.instance.Add(8020, this);
        Message.instance.Add(MessageID.SC_TECHNOLOGYVIEW_REFRESH, this);
        UpdateView();
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8020, this);
        Message.instance.Remove(MessageID.SC_TECHNOLOGYVIEW_REFRESH, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        UpdateView();
    }

    private void UpdateView()
    {
        TechnologyDatabase tech = DatabaseManager.TechnologyDatabase;
        for (int type = 1; type <= 5; type++)
        {
            GameObject row = GetChild("Center/Skill" + type);
            PlayerSkillConfig skill = tech.GetCurrentSkill((LordSkillType)type);
            // A type the lord holds no skill for hides its whole row, button included, so
            // OnClickUpgrade is never reached for that type.
            row.SetActive(skill != null);
            if (skill == null)
            {
                continue;
            }
            // skill.next of 0 marks the last level. next then stays null, the cost label is
            // emptied and the button reads Max Level.
            PlayerSkillConfig next = skill.next != 0 ? ConfigManager.Instance.GetConfig<PlayerSkillConfig>(skill.next) : null;
            row.transform.Find("Icon").GetComponent<UISprite>().spriteName = tech.GetPlayerSkillIconById(skill.id);
            row.transform.Find("Lbl_Name").GetComponent<UILabel>().text = tech.GetPlayerSkillNameById(skill.id);
            row.transform.Find("Lbl_Level").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("LEVEL") + skill.level;
            row.transform.Find("Lbl_Cost").GetComponent<UILabel>().text = next == null ? string.Empty
                : MathUtil.SetDiamondNum(next.gold) + "  " + TimerUtil.SecondsToFormatTime(next.time);
            string button;
            if (next == null)
            {
                button = LanguageManager.Instance.GetLanguage("Max Level");
            }
            else if (tech.curUpgradeId == skill.id)
            {
                button = LanguageManager.Instance.GetLanguage("SKILL_UPGRADING");
            }
            else
            {
                button = LanguageManager.Instance.GetLanguage("UPGRADE");
            }
            row.transform.Find("Btn_Upgrade/Label").GetComponent<UILabel>().text = button;
        }
    }

    /// <summary>A locked skill, one at its last level or a research already running is refused here.</summary>
    private void OnClickUpgrade(int type)
    {
        PlayerSkillConfig skill = DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)type);
        // The checks run in this order, so a locked skill reports the lock even at max level or
        // while a research is running. For example, lord level 9 against unlock 10 shows
        // SKILL_LOCKED formatted with 10 and sends nothing.
        if (DatabaseManager.PlayerDatabase.Player.level < skill.unlock)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("SKILL_LOCKED"), skill.unlock));
        }
        else if (skill.next == 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("Max Level"));
        }
        else if (DatabaseManager.TechnologyDatabase.curUpgradeId != 0)
        {
            UIManager.AlertView(LanguageManager.Instance.GetLanguage("SKILL_UPGRADE_BUSY"));
        }
        else
        {
            // No label changes here. The rows redraw only when one of the subscribed messages
            // arrives.
            Client.Instance.ClientSender.RequestPlayerSkillUpgrade(2, type, 0);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ThaneSkillView");
        UIManager.Instance.ShowView("ThaneDetailView");
    }
}
