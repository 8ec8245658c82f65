/*
 * Shows a player's battle statistics as five title/value rows in a scroll list. Awake binds each
 * row's transform with a localized title once. SetData then fills only the values from a
 * PersonInfoStruct each time the item is reused.
 */
using UnityEngine;

public class PersonalInfoBattleInfo : ScrollItem
{
	private Transform trans;

	private TitleValueStruct BattleRankGroup;

	private TitleValueStruct BattleNumGroup;

	private TitleValueStruct EliminationGroup;

	private TitleValueStruct MemberGroup;

	private TitleValueStruct CasualtyGroup;

	private void Awake()
	{
		this.trans = base.transform;
		this.BattleRankGroup = new TitleValueStruct(this.trans.Find("BattleRankGroup"), LanguageManager.Instance.GetLanguage("PlayerInfo_BattleRank"));
		this.BattleNumGroup = new TitleValueStruct(this.trans.Find("BattleNumGroup"), LanguageManager.Instance.GetLanguage("POWER"));
		this.EliminationGroup = new TitleValueStruct(this.trans.Find("EliminationGroup"), LanguageManager.Instance.GetLanguage("PlayerInfo_Elimination"));
		this.MemberGroup = new TitleValueStruct(this.trans.Find("MemberGroup"), LanguageManager.Instance.GetLanguage("PlayerInfo_Member"));
		this.CasualtyGroup = new TitleValueStruct(this.trans.Find("CasualtyGroup"), LanguageManager.Instance.GetLanguage("PlayerInfo_Casualty"));
	}

	public override void SetData(ScrollData data)
	{
		base.gameObject.SetActive(true);
		// The as cast gives null for any other payload type, and the first field read would then
		// throw.
		PersonInfoStruct item = data.data as PersonInfoStruct;
		this.BattleRankGroup.SetValue(item.fightRank.ToString());
		// The larger figures go through MathUtil.SetDiamondNum, while the rank is shown as its
		// plain number.
		this.BattleNumGroup.SetValue(MathUtil.SetDiamondNum(item.fightValue));
		this.EliminationGroup.SetValue(MathUtil.SetDiamondNum(item.elimination));
		string value = string.Empty;
		// Only member codes 1, 2 and 3 map to a localized role. Any other value leaves the row's
		// value blank.
		switch (item.allianceMemeber)
		{
		case 1:
			value = LanguageManager.Instance.GetLanguage("LEADER");
			break;
		case 2:
			value = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_2");
			break;
		case 3:
			value = LanguageManager.Instance.GetLanguage("ALLIANCE_POSITION_3");
			break;
		}
		this.MemberGroup.SetValue(value);
		this.CasualtyGroup.SetValue(MathUtil.SetDiamondNum(item.casualty));
	}

	public override void Clear()
	{
		base.gameObject.SetActive(false);
		base.Clear();
	}

	public override void Dispose()
	{
		base.Dispose();
	}
}
