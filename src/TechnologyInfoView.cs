/*
 * Shows the name, level, description, icon and detail lines of one upgradeable item. Enable only
 * starts listening for 8006, and the labels are filled when that message brings a TechnologyData,
 * so the view shows its previous contents until then. SetData picks the config by techType; any
 * type other than army, skill or wall tech is read from techConfig. It then builds the detail text
 * line by line.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// Details of one technology, army tier, lord skill or wall technology. TechnologyItemController
/// shows the view and then sends 8006 with the TechnologyData.
/// </summary>
[UIAttribute(Layer = UILayer.Default, IsFull = true)]
public class TechnologyInfoView : View, IMessage
{
    private UILabel mLabName;
    private UILabel mLabLevel;
    private UILabel mLabDes;
    private UILabel mLabInfo;
    private UISprite mSprIcon;

    protected override void Start()
    {
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
        mLabName = GetChild("Center/Lbl_Name").GetComponent<UILabel>();
        mLabLevel = GetChild("Center/Lbl_Level").GetComponent<UILabel>();
        mLabDes = GetChild("Center/Lbl_Des").GetComponent<UILabel>();
        mLabInfo = GetChild("Center/Lbl_Info").GetComponent<UILabel>();
        mSprIcon = GetChild("Center/Spr_Icon").GetComponent<UISprite>();
    }

    protected override void Enable(params object[] data)
    {
        Message.instance.Add(8006, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove(8006, this);
        base.Dormancy();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 8006)
        {
            SetData((TechnologyData)data[0]);
        }
    }

    private void SetData(TechnologyData data)
    {
        string name = string.Empty;
        string desc = string.Empty;
        int level = 0;
        int icon = 0;
        System.Collections.Generic.List<string> info = null;
        // Each branch copies the same values from its own config, so the code below handles all
        // types alike; army tiers leave info null.
        switch (data.techType)
        {
            case TechnologyType.Army:
                name = data.armyConfig.name.ToString();
                desc = data.armyConfig.description.ToString();
                level = data.armyConfig.level;
                icon = data.armyConfig.res2;
                break;
            case TechnologyType.Skill:
                name = data.skillConfig.name.ToString();
                desc = data.skillConfig.desc.ToString();
                level = data.skillConfig.level;
                icon = data.skillConfig.icon;
                info = data.skillConfig.info;
                break;
            case TechnologyType.WallTech:
                name = data.wallTechConfig.name.ToString();
                desc = data.wallTechConfig.desc.ToString();
                level = data.wallTechConfig.level;
                icon = data.wallTechConfig.icon;
                info = data.wallTechConfig.info;
                break;
            default:
                name = data.techConfig.name.ToString();
                desc = data.techConfig.desc.ToString();
                level = data.techConfig.level;
                icon = data.techConfig.icon;
                info = data.techConfig.info;
                break;
        }
        mLabName.text = LanguageManager.Instance.GetLanguage(name);
        // The LEVEL text is joined to the number with no space between them.
        mLabLevel.text = LanguageManager.Instance.GetLanguage("LEVEL") + level;
        // An empty description key gives a blank label rather than a lookup.
        mLabDes.text = string.IsNullOrEmpty(desc) ? string.Empty : LanguageManager.Instance.GetLanguage(desc);
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(icon);
        // An icon id with no ArtsConfig leaves the sprite blank.
        mSprIcon.spriteName = art != null ? art.pathWithName : string.Empty;
        // Each info entry is a text key; the lines are listed one under another.
        StringBuilder sb = new StringBuilder();
        if (data.techType == TechnologyType.Army)
        {
            // An army tier has no info keys: its soldiers' attack, defence, HP, speed and load.
            ArmyConfig army = data.armyConfig;
            // Each stat line is its label text, a space and the raw config value.
            sb.AppendLine(LanguageManager.Instance.GetLanguage("ATK") + " " + army.atk);
            sb.AppendLine(LanguageManager.Instance.GetLanguage("DEFENCEMINE") + " " + army.def);
            sb.AppendLine(LanguageManager.Instance.GetLanguage("HP") + " " + army.hp);
            sb.AppendLine(LanguageManager.Instance.GetLanguage("MOVESPEED") + " " + army.speed);
            sb.AppendLine(LanguageManager.Instance.GetLanguage("LOAD") + " " + army.weight);
        }
        // Skills, wall techs and other technologies add one translated line per info key, in list
        // order; a null list adds none.
        if (info != null)
        {
            for (int i = 0; i < info.Count; i++)
            {
                sb.AppendLine(LanguageManager.Instance.GetLanguage(info[i]));
            }
        }
        // AppendLine also leaves a line break after the last line.
        mLabInfo.text = sb.ToString();
    }

    private void OnClickBack(GameObject go)
    {
        // Back always returns to TechnologyView, whichever screen was open before.
        UIManager.Instance.HideView("TechnologyInfoView");
        UIManager.Instance.ShowView("TechnologyView");
    }
}
