/*
 * Shows one talent's icon, name and description, finding its config by the talent number in a
 * TalentStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class TalentItem : MonoBehaviour
{
    private UISprite _iconSprite1;
    private UILabel _nameLabel1;
    private UILabel _desLabel1;

    private void Awake()
    {
        _iconSprite1 = transform.Find("Talent1/icon").GetComponent<UISprite>();
        _nameLabel1 = transform.Find("Talent1/bg/LabelName").GetComponent<UILabel>();
        _desLabel1 = transform.Find("Talent1/LabelDes").GetComponent<UILabel>();
    }

    public void SetData(Dragon.TalentStatus info)
    {
        int talentId = info.talent;
        Dictionary<int, PlayerTalentConfig> playerTalent = DatabaseManager.TalentDatabase.TalentConfig;
        PlayerTalentConfig playerTalentCfg = null;
        // Scans every config and matches on each one's id field rather than on the dictionary key,
        // stopping at the first match.
        foreach (KeyValuePair<int, PlayerTalentConfig> item in playerTalent)
        {
            if(item.Value.id != talentId)
            {
                continue;
            }
            playerTalentCfg = item.Value;
            break;
        }

        // With no match, the labels and icon keep whatever they showed before.
        if (playerTalentCfg != null)
        {
            int playerNameId = playerTalentCfg.name;
            int playerDesId = playerTalentCfg.description;
            int iconId = playerTalentCfg.icon;
            
            // The config's name and description numbers, turned into strings, serve as language
            // keys.
            _nameLabel1.text = LanguageManager.Instance.GetLanguage(playerNameId.ToString());
            _desLabel1.text = LanguageManager.Instance.GetLanguage(playerDesId.ToString());
            _iconSprite1.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(iconId).pathWithName;
        }
    }
}
