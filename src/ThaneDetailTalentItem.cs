/*
 * Shows one talent tier as a clickable slot. SetData takes the tier's unlock level from the first
 * config. It then judges the tier unlocked against either the local player's level or a level
 * passed in by the caller. Based on that, the slot shows a locked-text label, an add sprite
 * (nothing chosen yet) or the icon of the chosen talent. A click works only when the last SetData
 * allowed it, and Dispose hands the object back to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class ThaneDetailTalentItem : MonoBehaviour
{
    private UILabel _unopenLabel;
    private UISprite _addSprite;
    private UISprite _iconSprite;

    private GameObject _btnItem;
    private int _talentLevel;//解锁等级
    private bool _unlocked;//是否解锁
    private int _nowTalent;
    private bool isOneSelf;
    private bool canOnClick;

    private void Awake()
    {
        _unopenLabel = transform.Find("unopenLabel").GetComponent<UILabel>();
        _addSprite = transform.Find("add").GetComponent<UISprite>();
        _iconSprite = transform.Find("icon").GetComponent<UISprite>();

        _btnItem = gameObject;
        UIEventListener.Get(_btnItem).onClick += OnClickBtnItem;
    }

    private void OnClickBtnItem(GameObject go)
    {
        // canOnClick defaults to false, so clicks are ignored until SetData is called with
        // canOnClick true.
        if (canOnClick)
        {
            if (_unlocked)
            {
                UIManager.Instance.ShowView("ThaneTalentView");
                // The tier's unlock level is sent as the message payload, so the talent view can
                // open on this tier.
                Message.instance.Send(MessageID.CMD_OPEN_DETAIL_TALENT, _talentLevel);
                SoundManager.instance.Play((int)SoundIdType.Sound_ClickNext, null);
            }
            else
            {
                // An unlock level of 0 shows the plain "unopened" text; any other level is filled
                // into the "unlocked at" format.
                UIManager.AlertView(_talentLevel == 0 ? LanguageManager.Instance.GetLanguage("NOW_UNOPENED") : string.Format(LanguageManager.Instance.GetLanguage("NOW_UNLOCKED"), _talentLevel.ToString()));
            }
        }
    }

    public void SetData(List<PlayerTalentConfig> talents, int level = 0, bool isOneSelf = false, bool canOnClick = false)
    {
        this.isOneSelf = isOneSelf;
        this.canOnClick = canOnClick;
        // A null or empty list shows only the unopened label and returns before any level lookup.
        if (talents == null || talents.Count < 1)
        {
            _unopenLabel.text = LanguageManager.Instance.GetLanguage("NOW_UNOPENED");
            _unopenLabel.enabled = true;
            _addSprite.enabled = false;
            _iconSprite.enabled = false;
            return;
        }
        // The first entry's unlock level stands for the whole list.
        _talentLevel = talents[0].unlock;
        if (isOneSelf)
        {
            // isOneSelf chooses the source of the level: the local player's stored level, or the
            // level argument otherwise.
            _unlocked = DatabaseManager.PlayerDatabase.Player.level >= _talentLevel;
        }
        else
        {
            _unlocked = level >= _talentLevel;
        }
        if (_unlocked)
        {
            _unopenLabel.enabled = false;
            if (isOneSelf)
            {
                _nowTalent = DatabaseManager.TalentDatabase.GetNowTalent(_talentLevel);
            }
            else
            {
                _nowTalent = DatabaseManager.TalentDatabase.GetOtherTalent(_talentLevel);
            }
            // A zero result shows the add sprite in place of an icon.
            if (_nowTalent == 0)
            {
                _addSprite.enabled = true;
                _iconSprite.enabled = false;
            }
            else
            {
                // Only the first three entries are searched, so the list must hold at least three
                // configs here or the indexer throws; the first id match sets the icon.
                for (int i = 0; i < 3; i++)
                {
                    if (talents[i].id == _nowTalent)
                    {
                        _iconSprite.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(talents[i].icon).pathWithName;
                        _addSprite.enabled = false;
                        _iconSprite.enabled = true;
                        break;
                    }
                }
            }
        }
        else
        {
            _unopenLabel.text = string.Format(LanguageManager.Instance.GetLanguage("NOW_UNLOCKED"), _talentLevel.ToString());
            _unopenLabel.enabled = true;
            _addSprite.enabled = false;
            _iconSprite.enabled = false;
        }
    }
    public void Dispose()
    {
        PoolManager.Instance.AddToPool("ThaneDetailTalentItem", gameObject);
    }
}
