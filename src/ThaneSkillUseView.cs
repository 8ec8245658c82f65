/*
 * Shows a popup for using one player skill. Enable registers for CMD_SKILL_USED and resolves the
 * current skill of the passed config's type, and SetView fills the name, description, cooldown and
 * icon. The use button sends a use request, and the popup hides itself when CMD_SKILL_USED
 * arrives. Dormancy unregisters the listener.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 使用技能
/// </summary>
[UIAttribute(Layer = UILayer.TipAndWraning)]
public class ThaneSkillUseView : View, IMessage
{
    private PlayerSkillConfig _skillData;
    private UILabel _nameLabel;
    private UILabel _deslLabel;
    private UILabel _cooldownLabel;
    private UILabel _btnLabel;
    private UISprite _iconsSprite;

    private GameObject _useBtn;


    protected override void Start()
    {
        Transform center = mUIPrefab.transform.Find("Center");
        GameObject back = center.Find("Mask").gameObject;
        UIEventListener.Get(back).onClick = ClickBack;
        _nameLabel = center.Find("TitleBg/Label").GetComponent<UILabel>();
        _deslLabel = center.Find("desLabel").GetComponent<UILabel>();
        _cooldownLabel = center.Find("CooldownLabel").GetComponent<UILabel>();
        _btnLabel = center.Find("ButtonUse/Label").GetComponent<UILabel>();
        _iconsSprite = center.Find("Icon").GetComponent<UISprite>();
        _btnLabel.text = LanguageManager.Instance.GetLanguage("Use");
        _useBtn = center.Find("ButtonUse").gameObject;
        // Type 5 gets an extra check before the request is sent; other types send it at once.
        UIEventListener.Get(_useBtn).onClick += (go) =>
        {
            if (_skillData.type == 5)//本体技能特殊判断
            {
                // Every cooldown entry except type 5 is checked, and bol is set as soon as one
                // skill's query returns false.
                var list = DatabaseManager.TechnologyDatabase.GetCooldownList();
                var count = list.Count;
                bool bol = false;
                for (int i = 0; i < count; i++)
                {
                    if (list[i].skillType == 5)
                        continue;
                    int time;
                    if (!DatabaseManager.TechnologyDatabase.IsPlayerSkillCooldown(list[i].skillType, out time))
                    {
                        bol = true;
                        break;
                    }
                }
                if (bol) //如果有技能在冷却中
                {
                    Client.Instance.ClientSender.SendRequestUseSkill(_skillData.type);
                }
                else
                {
                    // If no other skill had a false query, or the list is empty, the popup hides
                    // and a confirmation dialog appears. The request is sent only from the
                    // dialog's confirm callback.
                    Hiding();
                    var name = DatabaseManager.TechnologyDatabase.GetPlayerSkillNameById(_skillData.id);
                    UIManager.Dialog(name, LanguageManager.Instance.GetLanguage("USE_SKILL_FAILED_TIP_2"), null, () =>
                    {
                        Client.Instance.ClientSender.SendRequestUseSkill(_skillData.type);
                    }, true);
                }

            }
            else
            {
                Client.Instance.ClientSender.SendRequestUseSkill(_skillData.type);
            }
        };
    }

    protected override void Enable(params object[] data)
    {
        // The listener is added on every Enable and removed in Dormancy, so each showing holds
        // exactly one registration.
        Message.instance.Add(MessageID.CMD_SKILL_USED, this);
        // The first argument must be a PlayerSkillConfig. Only its type is used, to look up the
        // current skill of that type.
        PlayerSkillConfig hehe = data[0] as PlayerSkillConfig;
        _skillData = DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)hehe.type);
        SetView();
    }
    protected override void Dormancy()
    {
        base.Dormancy();
        Message.instance.Remove(MessageID.CMD_SKILL_USED, this);
    }
    private void SetView()
    {
        _nameLabel.text = DatabaseManager.TechnologyDatabase.GetPlayerSkillNameById(_skillData.id);
        _deslLabel.text = DatabaseManager.TechnologyDatabase.GetPlayerSkillDesById(_skillData.id);
        // The cooldown seconds are formatted and filled into the language-specific cooldown text.
        int cooldown = DatabaseManager.TechnologyDatabase.GetPlayerSkillCooldownById(_skillData.id);
        _cooldownLabel.text = string.Format(LanguageManager.Instance.GetLanguage("SKILL_COOLDOWN"), TimerUtil.SecondsToFormatTime(cooldown));
        _iconsSprite.spriteName = DatabaseManager.TechnologyDatabase.GetPlayerSkillIconById(_skillData.id);
    }
    private void ClickBack(GameObject go)
    {
        Hiding();
        // Hiding comes first, then the link content for this view is removed.
        UIManager.Instance.RemoveLinkContentByName("ThaneSkillUseView");
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.CMD_SKILL_USED)
        {
            // The popup closes only once CMD_SKILL_USED arrives, not when the button is pressed.
            Hiding();
        }
    }
}
