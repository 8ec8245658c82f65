/*
 * Shows the level-up popup with reward items, plus tips for any skill or talents unlocked at the
 * new level. Start caches the UI nodes, wires the buttons, registers a tween, and loads the skill
 * and talent config lists once. Each Enable sets the share button from an optional bool, rebuilds
 * the tips and the reward grid, and plays the effect, sound and tween. The tip buttons close this
 * view and open the talent or skill view, and the mask click closes it.
 */
using System.Collections.Generic;
using UnityEngine;
[UIAttribute(Layer = UILayer.TipAndWraning, CommandType = typeof(ThaneLevelUpRewardViewCommand))]
public class ThaneLevelUpRewardView : View
{
    /// <summary>
    /// This field initializer runs when the view object is constructed, so the text is looked up
    /// before Start.
    /// </summary>
    private string shareStr = LanguageManager.Instance.GetLanguage("ShareTitle");
    private GameObject mBtnBack;
    private UILabel _leveLabel;
    private UILabel _levelupTipLabel;
    private UILabel _gotLabel;
    private UIGrid _ItemGrid;
    private Transform transGrid;
    private Transform transBtn;
    private Transform transBottom;
    private int tweenCode;
    private Transform tweenTf;
    private Transform Eft;
    private NewTipGroup TalentTipGroup;
    private NewTipGroup SkillTipGroup;
    private List<PlayerSkillConfig> playerSkillConfigs;
    private List<PlayerTalentConfig> playerTalentConfigs;
    private Transform tranLabel;
    private Transform tranSprite;
    protected override void Start()
    {
        mBtnBack = GetChild("Center/Mask");
        _leveLabel = GetChild("Center/Tween/title/LevelBg/Label_out").GetComponent<UILabel>();
        _levelupTipLabel = GetChild("Center/Tween/LabelBg/Label").GetComponent<UILabel>();
        _gotLabel = GetChild("Center/Tween/Button/Label").GetComponent<UILabel>();
        _ItemGrid = GetChild("Center/Tween/ItemGrid").GetComponent<UIGrid>();
        transGrid = GetChild("Center/Tween/ItemGrid").transform;
        transBtn = GetChild("Center/Tween/Button").transform;
        transBottom = GetChild("Center/Tween/BottomBg/BottomBg").transform;
        _levelupTipLabel.text = LanguageManager.Instance.GetLanguage("PLAYER_LEVEL_UP");
        _gotLabel.text = shareStr;
        UIEventListener.Get(mBtnBack).onClick = OnClickReceive;
        UIEventListener.Get(GetChild("Center/Tween/Button")).onClick = OnClickShare;
        tweenTf = GetChild("Center/Tween").transform;
        // The tween is registered once here, and the code it returns is replayed on every Enable.
        tweenCode = TweenLogic.Instance.AddTween(tweenTf);
        Eft = GetChild("Center/Tween/title/LevelBg").transform;
        TalentTipGroup = new NewTipGroup(GetChild("Center/Tween/TalentTipGroup").transform, LanguageManager.Instance.GetLanguage("NewTalentTip"));
        SkillTipGroup = new NewTipGroup(GetChild("Center/Tween/SkillTipGroup").transform, LanguageManager.Instance.GetLanguage("NewSkillTip"));
        UIEventListener.Get(TalentTipGroup.GetBtn_Check).onClick = OnclickTalent;
        UIEventListener.Get(SkillTipGroup.GetBtn_Check).onClick = OnclickSkill;
        playerSkillConfigs = DatabaseManager.TechnologyDatabase.GetAllTypeFirstSkillConfigs();
        // The dictionary values are copied into a list. The early break in ShowUnlockTip relies on
        // this list being in ascending unlock order.
        playerTalentConfigs = new List<PlayerTalentConfig>(DatabaseManager.TalentDatabase.TalentConfig.Values);
        tranLabel = GetChild("Center/Tween/Button/Label").transform;
        tranSprite = GetChild("Center/Tween/Button/Sprite").transform;
    }
    protected override void Enable(params object[] data)
    {
        // When present, the first argument must be a bool or the cast throws; with no arguments
        // the share button stays hidden.
        if (data.Length > 0)
        {
            var isEnableShare = (bool)data[0];
            transBtn.gameObject.SetActive(isEnableShare);
        }
        else
            transBtn.gameObject.SetActive(false);
        ShowUnlockTip();
        ShowItemInfo();
        ParticleManager.instance.Add("Prefabs/Effect", "Effect_LordLevelup", 0, Eft, true);
        SoundManager.instance.Play((int)SoundIdType.Sound_lvup, null);
        // The tween callback puts the scale back to one once it finishes.
        TweenLogic.Instance.PlayTween(tweenCode, (delay) =>
        {
            tweenTf.transform.localScale = Vector3.one;
        });
    }
    /// <summary>
    /// 显示解锁提示信息
    /// </summary>
    private void ShowUnlockTip()
    {
        SkillTipGroup.Hide();
        TalentTipGroup.Hide();
        var playerLevel = DatabaseManager.PlayerDatabase.Player.level;
        string skillInfo = string.Empty;
        // Entries are scanned in order and the scan stops at the first exact unlock match or the
        // first entry above the level. Example: level 10 with unlocks 5, 10, 15 matches 10; with
        // unlocks 5, 12 it stops at 12 and leaves the text empty.
        for (int i = 0; i < playerSkillConfigs.Count; i++)
        {
            if (playerSkillConfigs[i].unlock == playerLevel)
            {
                // The config name is turned into a string and used as the language key.
                skillInfo = LanguageManager.Instance.GetLanguage(playerSkillConfigs[i].name.ToString());
                break;
            }
            else if (playerSkillConfigs[i].unlock > playerLevel)
                break;
        }
        SkillTipGroup.SetValue(skillInfo);

        string talentInfo = string.Empty;
        for (int i = 0; i < playerTalentConfigs.Count; i++)
        {
            if (playerTalentConfigs[i].unlock == playerLevel)
            {
                talentInfo = LanguageManager.Instance.GetLanguage(playerTalentConfigs[i].name.ToString());
                // Talents are read as groups of three that share an unlock level, so the match
                // needs the next two entries to exist; the three names are joined with spaces.
                talentInfo = talentInfo + " " + LanguageManager.Instance.GetLanguage(playerTalentConfigs[i + 1].name.ToString());
                talentInfo = talentInfo + " " + LanguageManager.Instance.GetLanguage(playerTalentConfigs[i + 2].name.ToString());
                break;
            }
            else if (playerTalentConfigs[i].unlock > playerLevel)
                break;
        }
        TalentTipGroup.SetValue(talentInfo);

        // Three layouts follow. With both tips, the skill tip sits at y 146 and the talent tip at
        // y 104, and the grid, button and bottom move down to make room.
        if (talentInfo != string.Empty && skillInfo != string.Empty)
        {
            SkillTipGroup.SetPos(new Vector3(-206, 146, 0));
            TalentTipGroup.SetPos(new Vector3(-206, 104, 0));

            transGrid.localPosition = new Vector3(-150, 10, 0);
            transBtn.localPosition = new Vector3(0, -260, 0);
            transBottom.localPosition = new Vector3(0, -460, 0);
        }
        else if (talentInfo == string.Empty && skillInfo == string.Empty)
        {
            transGrid.localPosition = new Vector3(-150, 80, 0);
            transBtn.localPosition = new Vector3(0, -190, 0);
            transBottom.localPosition = new Vector3(0, -400, 0);
        }
        else
        {
            // With one tip, that tip takes the top slot at y 146, and the rest sits midway at y
            // 50.
            if (talentInfo != string.Empty)
                TalentTipGroup.SetPos(new Vector3(-206, 146, 0));
            else if (skillInfo != string.Empty)
                SkillTipGroup.SetPos(new Vector3(-206, 146, 0));

            transGrid.localPosition = new Vector3(-150, 50, 0);
            transBtn.localPosition = new Vector3(0, -220, 0);
            transBottom.localPosition = new Vector3(0, -420, 0);
        }
    }
    private void OnclickTalent(GameObject go)
    {
        SoundManager.instance.Play((int)SoundIdType.Sound_ClickButton, null);
        // This view is hidden before the talent view opens and the message is sent.
        UIManager.Instance.HideView<ThaneLevelUpRewardView>("ThaneLevelUpRewardView");
        UIManager.Instance.ShowView("ThaneTalentView");
        // The current level is sent as the tier to open, which is the tier this level-up may have
        // unlocked.
        Message.instance.Send(MessageID.CMD_OPEN_DETAIL_TALENT, DatabaseManager.PlayerDatabase.Player.level);

    }
    private void OnclickSkill(GameObject go)
    {
        SoundManager.instance.Play((int)SoundIdType.Sound_ClickButton, null);
        UIManager.Instance.HideView<ThaneLevelUpRewardView>("ThaneLevelUpRewardView");
        UIManager.Instance.ShowView("ThaneSkillView");
    }
    private void ShowItemInfo()
    {
        _leveLabel.text = DatabaseManager.PlayerDatabase.Player.level.ToString();
        // Items from an earlier showing go back to the pool first, since Enable can run many times
        // on the same grid.
        foreach (var item in _ItemGrid.GetChildList())
        {
            PoolManager.Instance.AddToPool("PropItem", item.gameObject);
        }
        var tempConfig = DatabaseManager.PlayerDatabase.GetPlayExpCfg(DatabaseManager.PlayerDatabase.Player.level);
        foreach (var itemData in tempConfig.rewards)
        {
            // In each reward value, index 1 is the item type and index 2 the count.
            var itemType = itemData.Value[1];
            var itemCount = itemData.Value[2];
            GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", _ItemGrid.transform);
            PropItem item = new PropItem(go);
            item.SetItem(itemType, itemCount, 2);
        }
        // The grid is repositioned after all pooled items are parented, so the new children get
        // laid out.
        _ItemGrid.repositionNow = true;
        _ItemGrid.Reposition();
    }
    private void OnClickShare(GameObject go)
    {
        ScreenshotManager.Instance.ScreenShot();
    }
    private void OnClickReceive(GameObject go)
    {
        SoundManager.instance.Play((int)SoundIdType.Sound_ClickButton, null);

        // The link content for this view is removed before it is hidden.
        UIManager.Instance.RemoveLinkContentByName("ThaneLevelUpRewardView");
        UIManager.Instance.HideView<ThaneLevelUpRewardView>("ThaneLevelUpRewardView");
    }
}
