using UnityEngine;
using Dragon;

/// <summary>
/// The lord's own details: head, name, level and experience, battle power, alliance and position,
/// the lord's equipment slots (each shows the piece worn there and opens EquipmentView for its part, which
/// comes back here) and active skills (ThaneSkillObj: a ready skill opens ThaneSkillUseView; a used one is
/// redrawn on CMD_SKILL_USED),
/// with the way to the talents, the settings and the head change. ThaneDetailViewCommand refreshes
/// it after a head change ("ChangeSucceed") and after gem changes ("UPDATE_INFO").
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true, CommandType = typeof(ThaneDetailViewCommand))]
public class ThaneDetailView : View, IMessage
{
    private GameObject mHead;
    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabExp;
    private UISlider mExpSlider;
    private UILabel mLabPower;
    private UILabel mLabAlliance;
    private UILabel mLabPos;

    protected override void Start()
    {
        GetChild("Top/Lbl_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ThaneDetail");
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mHead = GetChild("Center/Head");
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Center/Lbl_Level").GetComponent<UILabel>();
        mExpSlider = GetChild("Center/ExpBar").GetComponent<UISlider>();
        mLabExp = GetChild("Center/ExpBar/Lbl_Exp").GetComponent<UILabel>();
        mLabPower = GetChild("Center/Lbl_Power").GetComponent<UILabel>();
        mLabAlliance = GetChild("Center/Lbl_Alliance").GetComponent<UILabel>();
        mLabPos = GetChild("Center/Lbl_Pos").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Head")).onClick = OnClickChangeIcon;
        UIEventListener.Get(GetChild("Bottom/Btn_Talent")).onClick = OnClickTalent;
        UIEventListener.Get(GetChild("Bottom/Btn_Setting")).onClick = OnClickSetting;
        UIEventListener.Get(GetChild("Bottom/Btn_Skill")).onClick = OnClickSkill;
        GetChild("Bottom/Btn_Talent/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("THANE_TALENT");
        GetChild("Bottom/Btn_Setting/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("SETTING_TITLE");
        GetChild("Bottom/Btn_Skill/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("ThaneSkill");
        for (int part = (int)EquipmentType.chest; part <= (int)EquipmentType.weapon; part++)
        {
            EquipmentType type = (EquipmentType)part;
            UIEventListener.Get(GetChild("Center/Equips/Equip" + part)).onClick = go =>
            {
                UIManager.Instance.HideView("ThaneDetailView");
                UIManager.Instance.ShowView("EquipmentView", type, 1);
            };
        }
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.CMD_SKILL_USED, this);
        UpdateView();
    }

    protected override void Dormancy()
    {
        base.Dormancy();
        Message.instance.Remove(MessageID.CMD_SKILL_USED, this);
    }

    /// <summary>
    /// Only the used skill's button is drawn again: SetData on a button already counting down would
    /// leave its earlier timer running.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        int type = (int)data[0];
        GetChild("Center/Skills/Skill" + type).GetComponent<ThaneSkillObj>().SetData(DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)type));
    }

    /// <summary>
    /// Redraws every value from the player data.
    /// </summary>
    public void UpdateView()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        mLabName.text = player.nickName;
        mLabLevel.text = string.Format("Lv.{0}", player.level);
        long exp = player.GetPropertyValue(eProperty.Exp);
        PlayerExpConfig next = DatabaseManager.PlayerDatabase.GetPlayExpCfg(player.level + 1);
        if (next != null && next.exp > 0)
        {
            mExpSlider.value = (float)exp / next.exp;
            mLabExp.text = string.Format("{0}/{1}", exp, next.exp);
        }
        else
        {
            mExpSlider.value = 1f;
            mLabExp.text = LanguageManager.Instance.GetLanguage("Max Level");
        }
        mLabPower.text = MathUtil.SetDiamondNum(player.GetPropertyValue(eProperty.Battle));
        mLabAlliance.text = string.IsNullOrEmpty(player.allianceName) ? LanguageManager.Instance.GetLanguage("NotJoinAlliance") : player.allianceName;
        mLabPos.text = string.Format("X:{0} Y:{1}", player.posX, player.posY);
        // One skill button per skill type the lord holds.
        for (int type = 1; type <= 5; type++)
        {
            PlayerSkillConfig skill = DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)type);
            GameObject slot = GetChild("Center/Skills/Skill" + type);
            slot.SetActive(skill != null);
            if (skill != null)
            {
                slot.GetComponent<ThaneSkillObj>().SetData(skill);
            }
        }
        // Each slot shows the piece worn there, old or new, in its quality frame, as
        // OtherThaneDetailView draws another lord's.
        for (int part = (int)EquipmentType.chest; part <= (int)EquipmentType.weapon; part++)
        {
            object[] worn = DatabaseManager.EquipmentDatabase.GetCurAllEquip(part);
            PBEquipment old = worn == null ? null : worn[0] as PBEquipment;
            UISprite icon = GetChild("Center/Equips/Equip" + part + "/Icon").GetComponent<UISprite>();
            UISprite color = GetChild("Center/Equips/Equip" + part + "/ColorBg").GetComponent<UISprite>();
            icon.gameObject.SetActive(worn != null);
            color.gameObject.SetActive(worn != null);
            if (worn == null)
                continue;
            icon.atlas = ResourceManager.instance.GetAtlas("Equip", "Equip");
            icon.spriteName = old != null ? DatabaseManager.EquipmentDatabase.GetEquipIconById(old.id) : DatabaseManager.EquipmentDatabase.GetNewEquipIconById(((PBNewEquipment)worn[0]).cigid);
            color.spriteName = old != null ? DatabaseManager.EquipmentDatabase.GetEquipColorById(old.id) : DatabaseManager.EquipmentDatabase.GetNewEquipColorById(((PBNewEquipment)worn[0]).cigid);
        }
        ChangeFigureSuc();
    }

    /// <summary>
    /// Redraws the head after the icon or figure changed.
    /// </summary>
    public void ChangeFigureSuc()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        GameUtils.SetHead(player.icon, player.uid, mHead, 118);
    }

    private void OnClickChangeIcon(GameObject go)
    {
        UIManager.Instance.ShowView("ThaneChangeIconView");
    }

    private void OnClickTalent(GameObject go)
    {
        UIManager.Instance.HideView("ThaneDetailView");
        UIManager.Instance.ShowView("ThaneTalentView");
    }

    private void OnClickSkill(GameObject go)
    {
        UIManager.Instance.HideView("ThaneDetailView");
        UIManager.Instance.ShowView("ThaneSkillView");
    }

    private void OnClickSetting(GameObject go)
    {
        UIManager.Instance.HideView("ThaneDetailView");
        UIManager.Instance.ShowView("AccountSettingsView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("ThaneDetailView");
        UIManager.Instance.ShowView(DatabaseManager.WorldMapDatabase.isCrossServer ? "CrossServerView" : "MainUIView");
    }
}
