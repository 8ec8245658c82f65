using UnityEngine;

/// <summary>
/// The VIP points bar: the bar, its "points/needed" text, the daily points tip, the current level
/// and the level-up button.
/// </summary>
public class ProgressBarGroup
{
    private GameObject root;
    private UIProgressBar bar;
    private UILabel progressLabel;
    private UILabel tipLabel;
    private UILabel levelLabel;
    private GameObject levelUpButton;

    public ProgressBarGroup(GameObject root, UIProgressBar bar, UILabel progressLabel, UILabel tipLabel, UILabel levelLabel, GameObject levelUpButton)
    {
        this.root = root;
        this.bar = bar;
        this.progressLabel = progressLabel;
        this.tipLabel = tipLabel;
        this.levelLabel = levelLabel;
        this.levelUpButton = levelUpButton;
    }

    public void SetProgressBar(int level, int exp, int needExp, int todayExp, int nextDayExp)
    {
        levelLabel.text = level.ToString();
        progressLabel.text = exp + "/" + needExp;
        bar.value = needExp > 0 ? Mathf.Clamp01((float)exp / needExp) : 1f;
        tipLabel.text = string.Format(LanguageManager.Instance.GetLanguage(WordData.Vip_TodayTip), todayExp, nextDayExp);
    }
}
