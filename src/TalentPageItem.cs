/*
 * Shows a page of three talents that share one unlock level, marks the player's current choice and
 * lets the player pick another once their level is high enough. Awake caches each slot's widgets
 * and adds the click handlers. SetData fills the slots from the list, remembers their ids and the
 * unlock level, and tints the icons by lock state. A click that passes the level check moves the
 * selection mark to that slot and sends the slot's talent id as a PlayerInfo_TalentInfo message.
 */
using UnityEngine;
using System.Collections.Generic;
using Dragon;

public class TalentPageItem : MonoBehaviour
{
    private GameObject _btnTalent1;
    private UISprite _iconSprite1;
    private UISprite _iconbgSprite1;
    private UILabel _nameLabel1;
    private UILabel _desLabel1;
    private UISprite _selectSprite1;

    private GameObject _btnTalent2;
    private UISprite _iconSprite2;
    private UISprite _iconbgSprite2;
    private UILabel _nameLabel2;
    private UILabel _desLabel2;
    private UISprite _selectSprite2;

    private GameObject _btnTalent3;
    private UISprite _iconSprite3;
    private UISprite _iconbgSprite3;
    private UILabel _nameLabel3;
    private UILabel _desLabel3;
    private UISprite _selectSprite3;

    /// <summary>
    /// Filled by SetData and sent by the matching click handler.
    /// </summary>
    private int _talent1Id;
    private int _talent2Id;
    private int _talent3Id;

    /// <summary>
    /// Taken from the first talent only and applied to all three slots; it is 0 until SetData runs,
    /// so clicks before then pass the level check.
    /// </summary>
    private int _unlockLevel;

    private void Awake()
    {
        _btnTalent1 = transform.Find("Talent1").gameObject;
        _iconSprite1 = transform.Find("Talent1/icon").GetComponent<UISprite>();
        _iconbgSprite1 = transform.Find("Talent1/iconbg").GetComponent<UISprite>();
        _nameLabel1 = transform.Find("Talent1/bg/LabelName").GetComponent<UILabel>();
        _desLabel1 = transform.Find("Talent1/LabelDes").GetComponent<UILabel>();
        _selectSprite1 = transform.Find("Talent1/selectSp").GetComponent<UISprite>();

        _btnTalent2 = transform.Find("Talent2").gameObject;
        _iconSprite2 = transform.Find("Talent2/icon").GetComponent<UISprite>();
        _iconbgSprite2 = transform.Find("Talent2/iconbg").GetComponent<UISprite>();
        _nameLabel2 = transform.Find("Talent2/bg/LabelName").GetComponent<UILabel>();
        _desLabel2 = transform.Find("Talent2/LabelDes").GetComponent<UILabel>();
        _selectSprite2 = transform.Find("Talent2/selectSp").GetComponent<UISprite>();

        _btnTalent3 = transform.Find("Talent3").gameObject;
        _iconSprite3 = transform.Find("Talent3/icon").GetComponent<UISprite>();
        _iconbgSprite3 = transform.Find("Talent3/iconbg").GetComponent<UISprite>();
        _nameLabel3 = transform.Find("Talent3/bg/LabelName").GetComponent<UILabel>();
        _desLabel3 = transform.Find("Talent3/LabelDes").GetComponent<UILabel>();
        _selectSprite3 = transform.Find("Talent3/selectSp").GetComponent<UISprite>();

        // += adds to any handler already on the listener rather than replacing it.
        UIEventListener.Get(_btnTalent1).onClick += OnClickTalent1;
        UIEventListener.Get(_btnTalent2).onClick += OnClickTalent2;
        UIEventListener.Get(_btnTalent3).onClick += OnClickTalent3;

    }
    /// <summary>
    /// The same level gate and mark switching repeat in all three handlers, with only the slot
    /// changed.
    /// </summary>
    private void OnClickTalent3(GameObject go)
    {
        // Below the unlock level, a click does nothing, not even moving the mark.
        if (DatabaseManager.PlayerDatabase.Player.level < _unlockLevel)
        {
            return;
        }

        // Leaves exactly one mark on, then sends the chosen id through Message.instance.
        _selectSprite1.enabled = false;
        _selectSprite2.enabled = false;
        _selectSprite3.enabled = true;
        Message.instance.Send((int)Command.PlayerInfo_TalentInfo, _talent3Id);
    }
    private void OnClickTalent2(GameObject go)
    {

        if (DatabaseManager.PlayerDatabase.Player.level < _unlockLevel)
        {
            return;
        }

        _selectSprite1.enabled = false;
        _selectSprite2.enabled = true;
        _selectSprite3.enabled = false;
        Message.instance.Send((int)Command.PlayerInfo_TalentInfo, _talent2Id);
    }
    private void OnClickTalent1(GameObject go)
    {
        if (DatabaseManager.PlayerDatabase.Player.level < _unlockLevel)
        {
            return;
        }

        _selectSprite1.enabled = true;
        _selectSprite2.enabled = false;
        _selectSprite3.enabled = false;
        Message.instance.Send((int)Command.PlayerInfo_TalentInfo, _talent1Id);  
    }
    public void SetData(List<PlayerTalentConfig> talents)
    {
        // talents needs at least three entries, since the slots read indexes 0 to 2. nowTalent is
        // the current talent for the first entry's unlock level, and it decides which slot, if
        // any, is marked.
        int nowTalent = DatabaseManager.TalentDatabase.GetNowTalent(talents[0].unlock);


        PlayerTalentConfig talent1 = talents[0];
        _talent1Id = talent1.id;
        int playerName1 = talent1.name;
        int playerDes1 = talent1.description;
        int icon1 = talent1.icon;
        
        _nameLabel1.text = LanguageManager.Instance.GetLanguage(playerName1.ToString());
        _desLabel1.text = LanguageManager.Instance.GetLanguage(playerDes1.ToString());
        // The config's icon number is looked up in ArtsConfig, and its pathWithName becomes the
        // sprite name.
        _iconSprite1.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(icon1).pathWithName;
        
        int talent1Id = talent1.id;

        // When nowTalent matches none of the three ids, every mark stays off.
        if (talent1Id == nowTalent)
        {
            _selectSprite1.enabled = true;
        }
        else
        {
            _selectSprite1.enabled = false;
        }

        PlayerTalentConfig talent2 = talents[1];
        _talent2Id = talent2.id;
        int playerName2 = talent2.name;
        int playerDes2 = talent2.description;
        int icon2 = talent2.icon;

        _nameLabel2.text = LanguageManager.Instance.GetLanguage(playerName2.ToString());
        _desLabel2.text = LanguageManager.Instance.GetLanguage(playerDes2.ToString());
        _iconSprite2.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(icon2).pathWithName;

        int talent2Id = talent2.id;

        if (talent2Id == nowTalent)
        {
            _selectSprite2.enabled = true;
        }
        else
        {
            _selectSprite2.enabled = false;
        }

        PlayerTalentConfig talent3 = talents[2];
        _talent3Id = talent3.id;
        int playerName3 = talent3.name;
        int playerDes3 = talent3.description;
        int icon3 = talent3.icon;
        
        _nameLabel3.text = LanguageManager.Instance.GetLanguage(playerName3.ToString());
        _desLabel3.text = LanguageManager.Instance.GetLanguage(playerDes3.ToString());
        _iconSprite3.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(icon3).pathWithName;

        int talent3Id = talent3.id;
        if (talent3Id == nowTalent)
        {
            _selectSprite3.enabled = true;
        }
        else
        {
            _selectSprite3.enabled = false;
        }

        // The click handlers compare the player's level against this value.
        _unlockLevel = talents[0].unlock;

        //解锁状态
        if (DatabaseManager.PlayerDatabase.Player.level >= talents[0].unlock)
        {
            _iconbgSprite1.color = Color.white;
            _iconSprite1.color = Color.white;
            _iconbgSprite2.color = Color.white;
            _iconSprite2.color = Color.white;
            _iconbgSprite3.color = Color.white;
            _iconSprite3.color = Color.white;
        }
        else
        {
            _iconbgSprite1.color = Color.black;
            _iconSprite1.color = Color.black;
            _iconbgSprite2.color = Color.black;
            _iconSprite2.color = Color.black;
            _iconbgSprite3.color = Color.black;
            _iconSprite3.color = Color.black;
        }
    }
}
