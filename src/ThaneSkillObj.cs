/*
 * Drives one player-skill button. The icon tint and a countdown label come from the skill's unlock
 * level and from the cooldown and active-time queries in TechnologyDatabase. A true cooldown query
 * is treated as ready: the icon turns white and a click opens the use view. A false query gives a
 * black icon and a countdown from the seconds it returns. Per-tick timers update the label; their
 * codes are kept in two fields and removed by SetData and OnDisable.
 */
using System.Collections.Generic;
using UnityEngine;
public class ThaneSkillObj : MonoBehaviour
{
    private UISprite _iconSprite;
    private GameObject _btn;
    private UILabel _cooldownLabel;

    private bool unlocked;
    private bool isCooldown;
    private bool isContinue;
    private PlayerSkillConfig _skillData;

    /// <summary>
    /// These codes come from TimerManager.Add and are removed before they are reassigned.
    /// </summary>
    private int _timerCodeContinue;
    private int _timerCodeCooldown;
    void Awake()
    {
        _iconSprite = gameObject.GetComponent<UISprite>();
        _btn = gameObject;
        UIEventListener.Get(_btn).onClick += OnClickBtn;
        _cooldownLabel = transform.Find("cooldownLabel").GetComponent<UILabel>();
    }

    private void OnClickBtn(GameObject go)
    {
        // The level is checked first, then readiness; only a ready, unlocked skill opens the use
        // view, which is passed the config.
        if (DatabaseManager.PlayerDatabase.Player.level >= _skillData.unlock)
        {
            int lastTime;
            if (DatabaseManager.TechnologyDatabase.IsPlayerSkillCooldown((int)_skillData.type, out lastTime))
            {
                UIManager.Instance.ShowView("ThaneSkillUseView", _skillData);
            }
            else
            {
                UIManager.AlertView(LanguageManager.Instance.GetLanguage("SKILL_NOT_COOLDOWN"));
            }
        }
        else
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("SKILL_LOCKED"), _skillData.unlock));
        }
    }
    public void SetData(PlayerSkillConfig playerSkillConfig)
    {
        _skillData = playerSkillConfig;
        // Removing both timers first stops a timer from a previous skill writing into this label.
        TimerManager.instance.Remove(_timerCodeContinue);
        TimerManager.instance.Remove(_timerCodeCooldown);
        unlocked = DatabaseManager.PlayerDatabase.Player.level >= playerSkillConfig.unlock;
        int cooldownTime;
        isCooldown = DatabaseManager.TechnologyDatabase.IsPlayerSkillCooldown((int)playerSkillConfig.type, out cooldownTime);
        int continueTime;
        isContinue = DatabaseManager.TechnologyDatabase.IsPlayerSkillContinue((int)playerSkillConfig.type, out continueTime);
        if (unlocked)
        {
            if (isCooldown)
            {
                // Ready: white icon. The label is shown only while the skill is also active, in
                // green with the remaining time.
                _iconSprite.color = Color.white;
                if (isContinue)
                {
                    _cooldownLabel.gameObject.SetActive(true);
                    _cooldownLabel.color = Color.green;
                    _cooldownLabel.text = LanguageManager.Instance.GetLanguage("SKILL_ACTIVING") + "\n" + TimerUtil.SecondsToFormatTime(continueTime);
                    // Each call removes any earlier timer and then starts a new repeating timer,
                    // storing its code.
                    _timerCodeContinue = TimerManager.instance.Add(dt =>
                    {
                        // The captured count drops by one each tick. Example: 3 shows 2, then 1,
                        // then at 0 the timer removes itself and hides the label.
                        continueTime--;
                        if (continueTime > 0)
                            _cooldownLabel.text = LanguageManager.Instance.GetLanguage("SKILL_ACTIVING") + "\n" + TimerUtil.SecondsToFormatTime(continueTime);
                        else
                        {
                            TimerManager.instance.Remove(_timerCodeContinue);
                            _cooldownLabel.gameObject.SetActive(false);
                        }

                    }, 1, int.MaxValue, true);
                }
                else
                {
                    _cooldownLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                // Not ready: black icon. If the skill is also active, the green active countdown
                // runs first, and StartCooldown runs when it ends.
                _iconSprite.color = Color.black;
                if (isContinue)
                {
                    _cooldownLabel.color = Color.green;
                    _cooldownLabel.text = LanguageManager.Instance.GetLanguage("SKILL_ACTIVING") + "\n" + TimerUtil.SecondsToFormatTime(continueTime);
                    _timerCodeContinue = TimerManager.instance.Add(dt =>
                    {
                        continueTime--;
                        if (continueTime > 0)
                            _cooldownLabel.text = LanguageManager.Instance.GetLanguage("SKILL_ACTIVING") + "\n" + TimerUtil.SecondsToFormatTime(continueTime);
                        else
                        {
                            TimerManager.instance.Remove(_timerCodeContinue);
                            _iconSprite.color = Color.black;
                            StartCooldown();
                            // StartCooldown has refreshed isCooldown. If the skill is now ready,
                            // the icon turns white and the label is hidden; otherwise
                            // StartCooldown has started the white cooldown countdown.
                            if (isCooldown)
                            {
                                _iconSprite.color = Color.white;
                                _cooldownLabel.gameObject.SetActive(false);
                            }
                        }

                    }, 1, int.MaxValue, true);
                }
                else
                {
                    StartCooldown();
                }
                // The label is shown in both not-ready cases, whether it holds the active time or
                // the cooldown.
                _cooldownLabel.gameObject.SetActive(true);
            }
        }
        else
        {
            // Locked skills get a black icon and no label.
            _iconSprite.color = Color.black;
            _cooldownLabel.gameObject.SetActive(false);
        }
        _iconSprite.spriteName = DatabaseManager.TechnologyDatabase.GetPlayerSkillIconById(playerSkillConfig.id);
    }
    private void StartCooldown()
    {
        int cooldownTime;
        // Readiness is queried again at this moment; a ready skill returns without starting a
        // timer.
        isCooldown = DatabaseManager.TechnologyDatabase.IsPlayerSkillCooldown((int)_skillData.type, out cooldownTime);
        if (isCooldown)
            return;
        _cooldownLabel.color = Color.white;
        _cooldownLabel.text = TimerUtil.SecondsToFormatTime(cooldownTime);
        // The cooldown seconds count down by one each tick; at zero the icon turns white and the
        // label is hidden.
        _timerCodeCooldown = TimerManager.instance.Add(value =>
        {
            cooldownTime--;
            if (cooldownTime > 0)
                _cooldownLabel.text = TimerUtil.SecondsToFormatTime(cooldownTime);
            else
            {
                TimerManager.instance.Remove(_timerCodeCooldown);
                _iconSprite.color = Color.white;
                _cooldownLabel.gameObject.SetActive(false);
            }
        }, 1, int.MaxValue, true);
    }
    /// <summary>
    /// Both timers stop while the object is disabled. A later SetData is needed to restart the
    /// countdowns.
    /// </summary>
    void OnDisable()
    {
        TimerManager.instance.Remove(_timerCodeContinue);
        TimerManager.instance.Remove(_timerCodeCooldown);
    }
}
