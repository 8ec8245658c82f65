/*
 * Wraps one pooled inventory slot object. The constructor looks up its child sprites, labels and
 * markers once. SetItem fills them from an EquipData, using the older PBEquipment record when it
 * is set and the PBNewEquipment record otherwise. SetItem also wires the click handler; OnClick
 * either opens the forge view for an item being forged, or clears the item's new flag and passes
 * the slot to the caller's callback. Dispose removes any forging particle, returns the object to
 * the "EquipItem" pool and drops its click handler, so a reused object must go through SetItem
 * again.
 */
using UnityEngine;
using Dragon;
using System.Collections.Generic;

/// <summary>
/// 背包 装备栏信息
/// </summary>
public class EquipItem{
    public UnityEngine.GameObject gameObject { get; private set; }
    public Transform transform{ get; private set; }
    /// <summary>
    /// 英雄界面 装备标志
    /// </summary>
    public Transform mArrowPos { get; private set; }

    private UISprite mSprIcon;
    private UISprite mSprBg;
    private UILabel mLabNum;
    private UILabel Lab_new;

    private GameObject mShowNew;
    private GameObject IsLevelUp;
    private GameObject IsEquip;
    private GameObject IsForgint;

    private UISprite _spriteRed;
    private UISprite _spriteYellow;
    private UISprite _spriteGreen;

    /// <summary>
    /// Created in SetItem only when the new-equipment status is Forging; Dispose removes it when it
    /// is set.
    /// </summary>
    private ParticleEntity _effectForging;

    /// <summary>
    /// Reset to false on every SetItem and set true only in the forging branch; OnClick reads it to
    /// choose between the forge view and the callback.
    /// </summary>
    private bool IsForging;
    public EquipData mItemData;
    /// <summary>
    /// Optional callback stored by SetItem; OnClick invokes it with this slot, and a null value
    /// simply skips the call.
    /// </summary>
    private System.Action< EquipItem> action;
    /// <summary>
    /// Every child path must exist under go: Transform.Find returns null for a missing child, so
    /// the GetComponent call after it would throw. The New label is localized once here, not on
    /// each SetItem.
    /// </summary>
    public EquipItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mSprBg = transform.Find("Spr_bg").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        Lab_new = transform.Find("Spr_New/Lab_new").GetComponent<UILabel>();

        _spriteRed=transform.Find("Spr_red/Spr_redIcon").GetComponent<UISprite>();
        _spriteGreen=transform.Find("Spr_yellow/Spr_yellowIcon").GetComponent<UISprite>();
        _spriteYellow=transform.Find("Spr_green/Spr_greenIcon").GetComponent<UISprite>();
        mShowNew = transform.Find("Spr_New").gameObject;
        IsLevelUp=transform.Find("Spr_LevelUp").gameObject;
        IsEquip=transform.Find("Spr_IsEquip").gameObject;
        IsForgint=transform.Find("Spr_IsForging").gameObject;
        mArrowPos= transform.Find("Pos");
        mShowNew.GetComponentInChildren<UILabel>().text = LanguageManager.Instance.GetLanguage("New");
    }

    /// <summary>
    /// EquipData为空，表明装备处于加锁状态
    /// 物品信息
    /// </summary>
    /// <param name="equipData"></param>
    public void SetItem(EquipData equipData, System.Action<EquipItem> action =null)
    {
        // Assigning with = rather than += leaves exactly one click handler, however many times a
        // pooled object is set up.
        UIEventListener.Get(gameObject).onClick = OnClick;
        mItemData = equipData;
        this.action = action;
        IsForging = false;
        // The level label is shown by default and hidden again in the new-equipment branch.
        mLabNum.gameObject.SetActive(true);
        //背包
        if (mItemData.PBEquipment != null)
        {
            // Older record: shows level, icon and quality background, and marks the item as worn
            // when iswear equals EquipLock.Equip; the level-up and forging markers stay hidden
            // here.
            mLabNum.text = "Lv." + mItemData.level;
            mSprIcon.spriteName = mItemData.Icon;
            mSprBg.spriteName = DatabaseManager.ItemDatabase.GetItemBgSpr(mItemData.Quality);
            Lab_new.text = LanguageManager.Instance.GetLanguage("Equipped");
            IsEquip.SetActive(mItemData.PBEquipment.iswear == (int)EquipLock.Equip);
            IsLevelUp.SetActive(false);
            IsForgint.SetActive(false);
        }
        else
        {
            // New record: no level label, and both icon and background come from the
            // EquipmentNewConfig found by cigid, the icon through its ArtsConfig path.
            mLabNum.gameObject.SetActive(false);
            // Only this branch enables the BoxCollider; the other branch leaves it as it was.
            gameObject.GetComponent<BoxCollider>().enabled = true;
            mSprIcon.spriteName = ConfigManager.Instance.GetConfig<ArtsConfig>(DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(equipData.PBNewEquipment.cigid).icon).pathWithName;
            mSprBg.spriteName = DatabaseManager.EquipmentDatabase.GetEquipBgColorByType(DatabaseManager.EquipmentDatabase.GetEquipmentNewConfig(equipData.PBNewEquipment.cigid).color);
            Lab_new.text = LanguageManager.Instance.GetLanguage("Equipped");
            IsEquip.SetActive(mItemData.PBNewEquipment.status == (int)EquipmentNewStatus.Eqiupment);
            IsLevelUp.SetActive(DatabaseManager.EquipmentDatabase.NewEquipmentIsLevelUp(mItemData.PBNewEquipment.cigid));
            IsForgint.SetActive(mItemData.PBNewEquipment.status == (int)EquipmentNewStatus.Forging);
            // A forging item also gets a particle parented to this slot with its scale reset to
            // one, and is flagged so that a click opens the forge view.
            if (mItemData.PBNewEquipment.status == (int)EquipmentNewStatus.Forging)
            {
                _effectForging = ParticleManager.instance.Add("Prefabs/Effect", "Effect_BeiBaoDuanzao_YellowLight", -1, gameObject.transform);
                _effectForging.transform.localScale = Vector3.one;
                IsForging = true;
            }
        }
        // Gem icons are refreshed for both kinds of record, after the base visuals.
        SetGemStoneData();
    }

	private void OnClick(GameObject go)
    {
        // A forging item skips the new-flag handling and the callback: the storage view is hidden
        // first, then the forge view opens in Card mode for this item's cigid.
        if (IsForging)
        {
            UIManager.Instance.HideView(ViewsConfig.StorageBoxView);
            UIManager.Instance.ShowView(ViewsConfig.EquipmentForgeView, (int)ForgeViewType.Card, mItemData.PBNewEquipment.cigid, 0L,IsForging);
            return;
        }
        // The new flag is cleared on the data itself, so the marker stays off when the slot is
        // rebuilt from the same EquipData.
        if(mItemData!=null){
            if (mItemData.IsNew){
                mItemData.IsNew = false;
                mShowNew.SetActive(false);
            }
        }
		if(action !=null)
			action (this);
    }

    /// <summary>
    /// Pooling the object and clearing its click handler both act on the gameObject held by this
    /// wrapper.
    /// </summary>
    public void Dispose(){
        if (_effectForging!=null)
        {
            ParticleManager.instance.Remove(_effectForging);
        }
        PoolManager.Instance.AddToPool("EquipItem", gameObject);
        //清空一下onclick
        UIEventListener.Get(gameObject).onClick = null;
    }

    /// <summary>
    /// All three gem sprites start hidden, so a reused slot shows no icons from its previous item.
    /// The gem list is looked up by equipment id: from PBEquipment when config is set, from
    /// PBNewEquipment otherwise.
    /// </summary>
    private void SetGemStoneData()
    {
        _spriteRed.gameObject.SetActive(false);
        _spriteYellow.gameObject.SetActive(false);
        _spriteGreen.gameObject.SetActive(false);
        List<PBGemstone> pbGemstone;


        if (mItemData.config!=null)
        {
            DatabaseManager.EquipmentDatabase.PbGemStone.TryGetValue((long)mItemData.PBEquipment.id, out pbGemstone);
        }
        else
        {
            DatabaseManager.EquipmentDatabase.PbGemStone.TryGetValue(mItemData.PBNewEquipment.id, out pbGemstone);
        }

        // No entry for the id leaves all three gem sprites hidden.
        if (pbGemstone == null) return;
        int count = pbGemstone.Count;
        // Each gem turns on the sprite for its slot colour. When two gems share a type, the later
        // one's icon replaces the earlier one's. Types other than Red, Yellow and Green are
        // ignored.
        for (int i = 0; i < count; i++)
        {
            if ((int)pbGemstone[i].type == (int)Slot.Red)
            {
                _spriteRed.gameObject.SetActive(true);
                _spriteRed.spriteName = GetIconName((int)pbGemstone[i].id);

            }
            else if ((int)pbGemstone[i].type == (int)Slot.Yellow)
            {
                _spriteYellow.gameObject.SetActive(true);
                _spriteYellow.spriteName = GetIconName((int)pbGemstone[i].id);
            }
            else if ((int)pbGemstone[i].type == (int)Slot.Green)
            {
                _spriteGreen.gameObject.SetActive(true);
                _spriteGreen.spriteName = GetIconName((int)pbGemstone[i].id);
            }
        }
    }

    /// <summary>
    /// An id of 0 yields an empty name, as does an item whose ArtsConfig lookup returns null;
    /// otherwise the art path of the item's icon is returned.
    /// </summary>
    private string GetIconName(int id)
    {
        string iconName=string.Empty;
        if (id != 0)
        {
            ItemConfig itemCfg = DatabaseManager.ItemDatabase.GetItemCfg(id);
            var artsConfig = ConfigManager.Instance.GetConfig<ArtsConfig>(itemCfg.icon);
            if (artsConfig != null)
                iconName = artsConfig.pathWithName;
        }
        return iconName;
    }

}
