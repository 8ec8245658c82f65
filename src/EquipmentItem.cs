/*
 * Shows one equipment entry in a scrolling list and sends equip or unequip requests for it. Each
 * entry is either a levelled item (PBEquipment, taken from data.data) or a newer item
 * (PBNewEquipment, taken from data.extraInfo), and every method branches on whether _equipData is
 * null. Awake caches the child widgets once. SetData then fills the name, icon, level and
 * experience bar, up to six bonus lines and three gem icons. The button state chosen while filling
 * the view is the value OnClickBtnEquip later sends to the server.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

public class EquipmentItem : ScrollItem
{
    /// <summary>
    /// Set by SetData for levelled equipment; when it is non-null it takes precedence and
    /// _equipNewData is ignored by every method.
    /// </summary>
    private PBEquipment _equipData;

    /// <summary>
    /// Read only when _equipData is null. It is not cleared when a levelled item is assigned, but
    /// no code reads it in that case.
    /// </summary>
    private PBNewEquipment _equipNewData;

    private GameObject _BtnEquip;
    private UISprite _btnSprite;
    private UILabel _btnLabel;
    /// <summary>
    /// Request mode sent with SendDealEquipmentReq: 2 when the item is currently worn (button shows
    /// unequip), 1 when it is not (button shows equip).
    /// </summary>
    private int _btnStatus;

    private UISprite _equipSprite;
    private UISprite _equipColorSprite;
    private UILabel _nameLabel;
    private UILabel _lvLabel;
    private UILabel _expLabel;

    private UILabel _skilLabel1;
    private UILabel _skilLabel2;
    private UILabel _skilLabel3;
    private UILabel _skilLabel4;
    private UILabel _skilLabel5;
    private UILabel _skilLabel6;

    private UILabel _skilLabel1Value;
    private UILabel _skilLabel2Value;
    private UILabel _skilLabel3Value;
    private UILabel _skilLabel4Value;
    private UILabel _skilLabel5Value;
    private UILabel _skilLabel6Value;

    private UISlider _expProgressBar;
    private UISprite _sprExpBar;
    /// <summary>
    /// Gem socket icons; SetGemStoneData hides all of them, then shows the ones that have a gem.
    /// </summary>
    private UISprite _spriteRed;
    private UISprite _spriteYellow;
    private UISprite _spriteGreen;

    public EquipmentItem()
    {
    }

    // Use this for initialization
    void Awake()
    {
        // These paths must exist under the prefab's transform. Transform.Find returns null for a
        // missing child, so the .gameObject or GetComponent call that follows throws during Awake.
        _BtnEquip = transform.Find("Bg/BtnEquip").gameObject;
        UIEventListener.Get(_BtnEquip).onClick += OnClickBtnEquip;

        _nameLabel = transform.Find("Bg/name").GetComponent<UILabel>();
        _lvLabel = transform.Find("Bg/lvLabel").GetComponent<UILabel>();
        _expLabel = transform.Find("Bg/ProgressBar/Label").GetComponent<UILabel>();
        _skilLabel1 = transform.Find("Bg/skill1").GetComponent<UILabel>();
        _skilLabel2 = transform.Find("Bg/skill2").GetComponent<UILabel>();
        _skilLabel3 = transform.Find("Bg/skill3").GetComponent<UILabel>();
        _skilLabel4 = transform.Find("Bg/skill4").GetComponent<UILabel>();
        _skilLabel5 = transform.Find("Bg/skill5").GetComponent<UILabel>();
        _skilLabel6 = transform.Find("Bg/skill6").GetComponent<UILabel>();
        _skilLabel1Value = transform.Find("Bg/skill1Value").GetComponent<UILabel>();
        _skilLabel2Value = transform.Find("Bg/skill2Value").GetComponent<UILabel>();
        _skilLabel3Value = transform.Find("Bg/skill3Value").GetComponent<UILabel>();
        _skilLabel4Value = transform.Find("Bg/skill4Value").GetComponent<UILabel>();
        _skilLabel5Value = transform.Find("Bg/skill5Value").GetComponent<UILabel>();
        _skilLabel6Value = transform.Find("Bg/skill6Value").GetComponent<UILabel>();

        _btnLabel = transform.Find("Bg/BtnEquip/Label").GetComponent<UILabel>();
        _btnSprite = transform.Find("Bg/BtnEquip").GetComponent<UISprite>();

        _equipSprite = transform.Find("Bg/icon").GetComponent<UISprite>();
        _equipColorSprite = transform.Find("Bg/icon/color").GetComponent<UISprite>();

        _expProgressBar = transform.Find("Bg/ProgressBar/Spr_ProgressBg").GetComponent<UISlider>();
        _sprExpBar = transform.Find("Bg/ProgressBar/Spr_ProgressBar").GetComponent<UISprite>();
        _spriteRed = transform.Find("Bg/Spr_red/Spr_redIcon").GetComponent<UISprite>();

        _spriteGreen = transform.Find("Bg/Spr_yellow/Spr_yellowIcon").GetComponent<UISprite>();
        _spriteYellow = transform.Find("Bg/Spr_green/Spr_greenIcon").GetComponent<UISprite>();
    }

    private void OnClickBtnEquip(GameObject go)
    {
        // The guide step advances on every click, before any check, so it still moves on when the
        // level check below blocks the request.
        GuideManager.instance.Next();
        if (_equipData != null)
        {
            // Levelled equipment is identified by its own id alone.
            Client.Instance.ClientSender.SendDealEquipmentReq(_btnStatus, _equipData.id);
        }
        else
        {
            // Newer equipment is blocked when its level is full. The alert fills the playerLevel
            // from the item's config into the localized format string, and no request is sent.
            if (DatabaseManager.EquipmentDatabase.IfEquipmentLevelIsFull(_equipNewData.cigid))
            {
                string languageInfo = LanguageManager.Instance.GetLanguage("PlayerLevelIsNone");
                string valueText = string.Format(languageInfo, DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(_equipNewData.cigid).playerLevel);
                UIManager.AlertView(valueText);
                return;
            }
            // Newer equipment passes 0 in the levelled-id slot and its own id in the third
            // argument.
            Client.Instance.ClientSender.SendDealEquipmentReq(_btnStatus, 0, _equipNewData.id);
        }
    }



    public override void SetData(ScrollData data)
    {
        // The "as" cast gives null when data.data is not a PBEquipment, and that null is what
        // selects the newer-equipment path.
        _equipData = data.data as PBEquipment;
        if (_equipData == null)
        {
            _equipNewData = data.extraInfo as PBNewEquipment;
        }
        // The view is filled before the object is activated, so it never shows the previous
        // entry's content. Gem icons are set last, after the main view.
        SetEquipView();
        gameObject.SetActive(true);
        SetGemStoneData();
    }

    private void SetEquipView()
    {
        // The three lists are parallel: index i in each one describes the same bonus, and the
        // label section below reads names and values at the same index.
        List<string> equipIconNames = new List<string>();
        List<string> equipNames = new List<string>();
        List<float> equipAttrs = new List<float>();

        if (_equipData == null)
        {
            // Only status 1 (worn) and 0 (not worn) change the button. Any other status leaves
            // _btnStatus and the button's look as the last SetData call left them.
            if (_equipNewData.status.Equals(1))
            {
                _btnStatus = 2;
                _btnSprite.spriteName = "Btn_Shortred";
                _btnLabel.text = LanguageManager.Instance.GetLanguage("UNLOAD_EQUIP");
            }
            else if (_equipNewData.status.Equals(0))
            {
                _btnStatus = 1;
                _btnSprite.spriteName = "Btn_Shortblue";
                _btnLabel.text = LanguageManager.Instance.GetLanguage("EQUIP");
            }

            _nameLabel.text = DatabaseManager.EquipmentDatabase.GetNewEquipNameById(_equipNewData.cigid);
            // Newer equipment has no level or experience, so those widgets are hidden; the
            // levelled branch turns them back on.
            _lvLabel.gameObject.SetActive(false);
            _expLabel.gameObject.SetActive(false);
            _expProgressBar.gameObject.SetActive(false);
            _sprExpBar.gameObject.SetActive(false);
            _equipSprite.spriteName = DatabaseManager.EquipmentDatabase.GetNewEquipIconById(_equipNewData.cigid);
            _equipColorSprite.spriteName = DatabaseManager.EquipmentDatabase.GetNewEquipColorById(_equipNewData.cigid);
            EquipmentNewConfig equipConfig = DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(_equipNewData.cigid);
            // parameter and parameterInfo are read at the same index. A zero parameter means the
            // slot is skipped, so list positions can differ from config positions.
            for (int i = 0; i < equipConfig.parameter.Count; i++)
            {
                if (equipConfig.parameter[i].Equals(0))
                {
                    continue;
                }
                string equipSkillid = equipConfig.parameterInfo[i];
                equipIconNames.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillIcon(equipSkillid));
                equipNames.Add(LanguageManager.Instance.GetLanguage(equipSkillid));
                // Config values are scaled by 0.01 here and multiplied by 100 again when shown.
                // For example, a parameter of 15 becomes 0.15 and is displayed as "+15%".
                equipAttrs.Add(equipConfig.parameter[i] * 0.01f);

            }

        }
        else
        {
            _lvLabel.gameObject.SetActive(true);
            _expLabel.gameObject.SetActive(true);
            _expProgressBar.gameObject.SetActive(true);
            _sprExpBar.gameObject.SetActive(true);

            if (_equipData.iswear == 1)
            {
                _btnStatus = 2;
                _btnSprite.spriteName = "Btn_Shortred";
                _btnLabel.text = LanguageManager.Instance.GetLanguage("UNLOAD_EQUIP");
            }
            else
            {
                _btnStatus = 1;
                _btnSprite.spriteName = "Btn_Shortblue";
                _btnLabel.text = LanguageManager.Instance.GetLanguage("EQUIP");
            }

            _nameLabel.text = DatabaseManager.EquipmentDatabase.GetEquipNameById(_equipData.id);
            // The level and max experience both come from the equipment database, looked up by
            // this item's id.
            _lvLabel.text = "Lv." + DatabaseManager.EquipmentDatabase.GetEquipLevelBtId(_equipData.id);

            float equipExp = DatabaseManager.EquipmentDatabase.GetEquipMaxExpBtId(_equipData.id);
            _expLabel.text = _equipData.exp + "/" + equipExp;
            // The fill is current exp over the level's max. For example, exp 30 with max 120 gives
            // a fill of 0.25 and the label "30/120".
            _expProgressBar.value = _equipData.exp / equipExp;

            _equipSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipIconById(_equipData.id);
            _equipColorSprite.spriteName = DatabaseManager.EquipmentDatabase.GetEquipColorById(_equipData.id);

            // Each entry maps a skill id to its bonus fraction; its name comes from the equipment
            // database rather than LanguageManager as in the other branch.
            Dictionary<string, float> equipSkillDic = DatabaseManager.EquipmentDatabase.GetEquipSkill(_equipData.id);
            foreach (KeyValuePair<string, float> de in equipSkillDic)
            {
                string skillId = de.Key;
                float skillValue = de.Value;
                equipIconNames.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillIcon(skillId));
                equipNames.Add(DatabaseManager.EquipmentDatabase.GetEquipSkillName(skillId));
                equipAttrs.Add(skillValue);
            }
        }

        // All six rows are hidden first so a reused item does not keep rows from its previous
        // entry. Only bonuses at indexes 0 to 5 are shown, and any further ones are dropped.
        _skilLabel1.enabled = false;
        _skilLabel1Value.enabled = false;
        _skilLabel2.enabled = false;
        _skilLabel2Value.enabled = false;
        _skilLabel3.enabled = false;
        _skilLabel3Value.enabled = false;
        _skilLabel4.enabled = false;
        _skilLabel4Value.enabled = false;
        _skilLabel5.enabled = false;
        _skilLabel5Value.enabled = false;
        _skilLabel6.enabled = false;
        _skilLabel6Value.enabled = false;
        if (equipAttrs.Count > 0)
        {
            _skilLabel1.enabled = true;
            _skilLabel1Value.enabled = true;
            _skilLabel1.text = equipNames[0];
            // RoundToInt turns the fraction into a whole percent. For example, 0.125 becomes 12.5,
            // which Mathf.RoundToInt rounds to the even value 12, shown as "+12%".
            _skilLabel1Value.text = "+" + Mathf.RoundToInt(equipAttrs[0] * 100) + "%";
        }

        if (equipAttrs.Count > 1)
        {
            _skilLabel2.enabled = true;
            _skilLabel2Value.enabled = true;
            _skilLabel2.text = equipNames[1];
            _skilLabel2Value.text = "+" + Mathf.RoundToInt(equipAttrs[1] * 100) + "%";
        }

        if (equipAttrs.Count > 2)
        {
            _skilLabel3.enabled = true;
            _skilLabel3Value.enabled = true;
            _skilLabel3.text = equipNames[2];
            _skilLabel3Value.text = "+" + Mathf.RoundToInt(equipAttrs[2] * 100) + "%";
        }

        if (equipAttrs.Count > 3)
        {
            _skilLabel4.enabled = true;
            _skilLabel4Value.enabled = true;
            _skilLabel4.text = equipNames[3];
            _skilLabel4Value.text = "+" + Mathf.RoundToInt(equipAttrs[3] * 100) + "%";
        }

        if (equipAttrs.Count > 4)
        {
            _skilLabel5.enabled = true;
            _skilLabel5Value.enabled = true;
            _skilLabel5.text = equipNames[4];
            _skilLabel5Value.text = "+" + Mathf.RoundToInt(equipAttrs[4] * 100) + "%";
        }

        if (equipAttrs.Count > 5)
        {
            _skilLabel6.enabled = true;
            _skilLabel6Value.enabled = true;
            _skilLabel6.text = equipNames[5];
            _skilLabel6Value.text = "+" + Mathf.RoundToInt(equipAttrs[5] * 100) + "%";
        }
    }

    public override void Clear()
    {
        // The item is hidden when it is returned to the list; SetData activates it again.
        gameObject.SetActive(false);
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }



    public void RecvMsg(int cmd, params object[] data)
    {
    }
    private void SetGemStoneData()
    {
        // All three sockets are reset first so gems from a previously shown entry do not remain
        // visible.
        _spriteRed.gameObject.SetActive(false);
        _spriteYellow.gameObject.SetActive(false);
        _spriteGreen.gameObject.SetActive(false);
        if (_equipData != null)
        {
            List<PBGemstone> gemList;
            // Gems are keyed by equipment id. On a miss TryGetValue leaves gemList null, and the
            // item shows no gems.
            DatabaseManager.EquipmentDatabase.PbGemStone.TryGetValue(_equipData.id, out gemList);
            if (gemList != null)
            {
                int len = gemList.Count;
                for (int i = 0; i < len; i++)
                {
                    // Each gem type lights one fixed socket. If two gems share a type, the later
                    // one in the list sets the icon, and gems of any other type are ignored.
                    if (gemList[i].type == 31)
                    {
                        _spriteRed.gameObject.SetActive(true);
                        _spriteRed.spriteName = GetIconName(gemList[i].id);

                    }
                    else if (gemList[i].type == 33)
                    {
                        _spriteYellow.gameObject.SetActive(true);
                        _spriteYellow.spriteName = GetIconName(gemList[i].id);

                    }
                    else if (gemList[i].type == 32)
                    {
                        _spriteGreen.gameObject.SetActive(true);
                        _spriteGreen.spriteName = GetIconName(gemList[i].id);
                    }
                }
            }
        }
        else
        {
            List<PBGemstone> gemList;
            // The newer equipment's own id is used as the key into the same gem table.
            DatabaseManager.EquipmentDatabase.PbGemStone.TryGetValue(_equipNewData.id, out gemList);
            if (gemList != null)
            {
                int len = gemList.Count;
                for (int i = 0; i < len; i++)
                {
                    if (gemList[i].type == 31)
                    {
                        _spriteRed.gameObject.SetActive(true);
                        _spriteRed.spriteName = GetIconName(gemList[i].id);

                    }
                    else if (gemList[i].type == 33)
                    {
                        _spriteYellow.gameObject.SetActive(true);
                        _spriteYellow.spriteName = GetIconName(gemList[i].id);

                    }
                    else if (gemList[i].type == 32)
                    {
                        _spriteGreen.gameObject.SetActive(true);
                        _spriteGreen.spriteName = GetIconName(gemList[i].id);
                    }
                }
            }
        }
    }
    private string GetIconName(int id)
    {
        string assetName = string.Empty;

        // An id of 0 means there is no item to look up, and the result stays string.Empty.
        if (id != 0)
        {
            // load artsConfig and get asset name and asset directory
            ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(id);
            // The item config's icon field keys an ArtsConfig, whose pathWithName becomes the
            // sprite name. When no ArtsConfig is found, the result stays empty.
            ArtsConfig artsCfg = ConfigManager.Instance.GetConfig<ArtsConfig>(itemCfg.icon);
            if (artsCfg != null)
            {
                assetName = artsCfg.pathWithName;
            }
        }

        return assetName;
    }
}
