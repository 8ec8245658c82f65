/*
 * Fills a pooled rectangular army slot with an NIcon-atlas icon, a level label and a count label.
 * It has the same overload pattern as ArmyItem but no wall marker or building rows. Dispose
 * returns the object to the pool under "ArmyRectItem".
 */
using Dragon;
using UnityEngine;

public class ArmyRectItem
{
	public GameObject gameObject;
	public Transform transform;
	private UISprite mSprIcon;
	private UILabel mLabLevel;
	private UILabel mLabNum;

	/// <summary>
	/// Only the count label is forced visible; the level label keeps whatever visibility the pooled
	/// object had.
	/// </summary>
	public ArmyRectItem(GameObject go)
	{
		gameObject = go;
		transform = gameObject.transform;
        mSprIcon = transform.Find("Icon").GetComponent<UISprite>();
        mLabLevel = transform.Find("Lab_Lv").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mLabNum.gameObject.SetActive(true);//显示兵的数量
	}

    /// <summary>
    /// Ids above 300 hide the level label, but ids up to 300 only set its text without showing it,
    /// so a label hidden earlier stays hidden.
    /// </summary>
    public void SetData(Soldier army)
    {
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg(army.soldier_id);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        mSprIcon.spriteName = GetArmyIcon(cfg);
        if (army.soldier_id > 300)
        {
            mLabLevel.gameObject.SetActive(false);
        }
        else
        {
            mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
        }
        mLabNum.text = MathUtil.SetDiamondNum(army.soldier_num );
    }

    public void SetData(BattleSoldier army)
    {
        ArmyConfig cfg = DatabaseManager.ArmyDatabase.GetArmyCfg(army.armyID);
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        mSprIcon.spriteName = GetArmyIcon(cfg);
        mLabLevel.text = string.Format("{0} {1}", "Lv.", cfg.level);
        mLabLevel.gameObject.SetActive(cfg.armyType <= 300);
        mLabNum.text = MathUtil.SetDiamondNum(army.armyNum);
    }

    /// <summary>
    /// Leaves the visibility of both labels unchanged.
    /// </summary>
    public void SetData(SoldierDetail detail)
    {
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("NIcon", "NIcon");
        mSprIcon.spriteName = GetArmyIcon(detail.config);
        mLabLevel.text = string.Format("{0} {1}", "Lv.", detail.config.level);
        mLabNum.text = MathUtil.SetDiamondNum(detail.armyCount);
    }

    /// <summary>
    /// For others, level 7 or more shows levels and 9 or more shows counts.
    /// </summary>
    public void SetData(BattleSoldier army, int overlookLevel, bool isOneSelf)
    {
        SetData(army);
        if (!isOneSelf)//非本人
        {
            mLabLevel.gameObject.SetActive(overlookLevel >= 7);
            mLabNum.gameObject.SetActive(overlookLevel >= 9);
        }
    }

    /// <summary>
    /// The sprite comes from the config's icon field, not res2; with no art config the name is
    /// empty.
    /// </summary>
    private string GetArmyIcon(ArmyConfig cfg)
    {
        ArtsConfig art = ConfigManager.Instance.GetConfig<ArtsConfig>(cfg.icon);
        if (art != null)
        {
            return art.pathWithName;
        }
        else
            return string.Empty;
    }

    public void Dispose()
    {
        PoolManager.Instance.AddToPool("ArmyRectItem", gameObject);
    }

}
