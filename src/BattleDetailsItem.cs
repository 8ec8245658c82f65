/*
 * Builds one player's block in the battle details list: a name line, two totals split by armyType
 * around 300, and, when visible, one pooled FiveArmyDetailItem row per army class. Rows are kept
 * in itemList so Dispose can clear them before pooling this block.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

public class BattleDetailsItem
{
	private GameObject gameObject;
	private Transform transform;
	private UILabel mLabName;
	private UILabel mLabArmysNum;
	private UILabel mlabSiegeNum;
	private Transform parent;

	private List<FiveArmyDetailItem> itemList = new List<FiveArmyDetailItem>();

	public BattleDetailsItem(GameObject go)
	{
		gameObject = go;
		transform = gameObject.transform;
		mLabName = transform.Find("Name/Lab_Name").GetComponent<UILabel>();
		mLabArmysNum = transform.Find("Name/Lab_TroopNum").GetComponent<UILabel>();
		mlabSiegeNum = transform.Find("Name/Lab_SiegeNum").GetComponent<UILabel>();
		parent = transform.Find("Armys");
	}

	public void SetData(BattlePlayer player, int overlookLv, bool isOneSelf)
	{
		//name
		string server = DatabaseManager.WorldMapDatabase.GetShowServer(player.zoneid);
		// Without a guild id the name reads "(server)nickname"; with one it reads "(server)(gname)
		// nickname".
		mLabName.text = string.IsNullOrEmpty(player.gid) ?
			string.Format("({0}){1}", server, player.nickname) :
			string.Format("({0})({1}) {2}", server, player.gname, player.nickname);

		//兵力
		int armysCount = ComputeArmysCount(player.soldier);

		mLabArmysNum.text = string.Format("{0}：{1}",
			LanguageManager.Instance.GetLanguage("MapOperateDetails"),
			MathUtil.SetDiamondNum(armysCount));

		mlabSiegeNum.text = string.Format("{0}{1}",
			LanguageManager.Instance.GetLanguage("SiegeNum"),
			MathUtil.SetDiamondNum(ComputeSiegeCount(player.soldier)));

		//隐藏权限
		if (!isOneSelf && overlookLv < 7)
		{
			return;
		}

		int startY = -30;
		int spanY = -160;
		int spanX = 0;

		//分类
		Dictionary<int, List<BattleSoldier>> dic = new Dictionary<int, List<BattleSoldier>>();

		foreach (BattleSoldier arry in player.soldier)
		{
			List<BattleSoldier> typeList;
			int classID = DatabaseManager.ArmyDatabase.GetArmyClass(arry.armyType);
			// All types above 300 share class -1, so they form one row whatever their configured
			// class.
			if (arry.armyType > 300)
				classID = -1;
			if (dic.TryGetValue(classID, out typeList))
			{
				typeList.Add(arry);
			}
			else
			{
				typeList = new List<BattleSoldier>();
				typeList.Add(arry);

			}
			dic[classID] = typeList;
		}

		int showClassNum = 0; // 显示种类的数量

		//显示的时候，从大到小排序
		for (int classID = DatabaseManager.ArmyDatabase.maxArmyClass; classID >= -1; classID--)
		{
			List<BattleSoldier> itemlist;
			if (dic.TryGetValue(classID, out itemlist) && itemlist.Count > 0)
			{
				//创建一个类型条目
				GameObject obj = PoolManager.Instance.GetAtPool("View", "FiveArmyDetailItem", parent);
				FiveArmyDetailItem item1 = new FiveArmyDetailItem(obj);
				obj.transform.localScale = Vector3.one * 0.9f;
				// Rows stack 160 units apart starting at y -30, so the third row (showClassNum 2)
				// sits at -350.
				obj.transform.localPosition = new Vector3(spanX, startY + spanY * showClassNum, 0);
				item1.SetData(itemlist);
				showClassNum++;
				itemList.Add(item1);
			}
		}
	}

	/// <summary>
	/// Orders by class descending and breaks class ties by type ascending. For example, classes 3
	/// and 1 give -1, so a1 comes first.
	/// </summary>
	private int SortArmy(BattleSoldier a1, BattleSoldier a2)
	{
		int result = 0;
		int class1 = DatabaseManager.ArmyDatabase.GetArmyClass(a1.armyType);
		int class2 = DatabaseManager.ArmyDatabase.GetArmyClass(a2.armyType);
		int type1 = DatabaseManager.ArmyDatabase.GetArmyType(a1.armyType);
		int type2 = DatabaseManager.ArmyDatabase.GetArmyType(a2.armyType);
		if (a1.armyType > 300)
			class1 = -1;
		if (a2.armyType > 300)
			class2 = -1;
		if (type1 > type2)
		{
			result = 1;
		}
		else if (type1 < type2)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		if (class1 > class2)
		{
			result = -1;
		}
		else if (class1 < class2)
		{
			result = 1;
		}
		return result;
	}

	private int ComputeArmysCount(List<BattleSoldier> armys)
	{
		int count = 0;
		for (int i = 0; i < armys.Count; i++)
		{
			if (armys[i].armyType < 300)
			{
				count += armys[i].armyNum;
			}
		}
		return count;
	}

	private int ComputeSiegeCount(List<BattleSoldier> armys)
	{
		int count = 0;
		for (int i = 0; i < armys.Count; i++)
		{
			if (armys[i].armyType > 300)
			{
				count += armys[i].armyNum;
			}
		}
		return count;
	}

	public void Dispose()
	{
		// Each row is cleared before the list is emptied and the root is pooled.
		for (int i = 0; i < itemList.Count; i++)
		{
			itemList[i].Clear();
		}
		itemList.Clear();

		PoolManager.Instance.AddToPool("BattleDetailsItem", gameObject);
	}
}
