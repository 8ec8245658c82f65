/*
 * Builds a recon detail row for the target's arrow defences. SetData passes the bold_level,
 * bold_num and bold_limit values, then the level fills the ArrowTitle format and the count shows
 * as current over limit.
 */
using Dragon;

public class ReconInfoDetailView_DefenceWeaponInfo : ScrollItem
{
	private UnityEngine.Transform trans;
	private UILabel Lbl_WeaponTitle;
	private UILabel Lbl_Weapon;

	void Awake()
	{
		trans = base.transform;
		Lbl_WeaponTitle = trans.Find("BgTitle").Find("Lbl_WeaponTitle").GetComponent<UILabel>();
		Lbl_Weapon = trans.Find("BgTitle").Find("Lbl_Weapon").GetComponent<UILabel>();
	}

	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;

		SetDefenceWeaponInfo(config.mData.bold_level, config.mData.bold_num, config.mData.bold_limit);
	}


	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	private void SetDefenceWeaponInfo(int arrowLevel,int arrowNum,int arrowLimit)
	{
		Lbl_WeaponTitle.text = string.Format(LanguageManager.Instance.GetLanguage("ArrowTitle"), arrowLevel);
		// For example, 1200 and 5000 give the two SetDiamondNum results joined by "/".
		Lbl_Weapon.text = MathUtil.SetDiamondNum(arrowNum) + "/" + MathUtil.SetDiamondNum(arrowLimit);
	}
}
