/*
 * Popup listing the detail blocks of a battle report: the gathering player, an optional talent
 * block and partner players, each gated by the viewer's Monument level. Enable reads that level
 * into overlookLv before SetData builds pooled items into the table. Dormancy returns every item
 * to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战报：详情
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class BattleDetailsView : View
{
	private UIScrollView mScroll;
	private UIPanel mPanel;
	private UITable mTable;
	private GameObject showbg;

	private BattleData battleData;
	private int overlookLv;
	private List<BattleDetailsItem> userItemList = new List<BattleDetailsItem>();
	private List<BattleTalentItem> battleTalentList = new List<BattleTalentItem>();

	protected override void Start()
	{
		UILabel titleLab = GetChild("Center/Spr_Title/Title").GetComponent<UILabel>();
		titleLab.text = LanguageManager.Instance.GetLanguage("BattleDetailsTitle");

		GameObject back = GetChild("Center/Mask");
		UIEventListener.Get(back).onClick = OnClose;

		showbg = GetChild("Center/Bg/bg2");
		mScroll = GetChild("Center/UIScrollView").GetComponent<UIScrollView>();
		mPanel = mScroll.gameObject.GetComponent<UIPanel>();
		mTable = GetChild("Center/UIScrollView/UITable").GetComponent<UITable>();
	}

	protected override void Enable(params object[] data)
	{
		// Read on every open, so the current Monument level applies each time the view is shown.
		overlookLv = DatabaseManager.BuildingDatabase.GetBuilding(eBuildingType.Monument).Level;
		SetData((BattleData)data[0]);
	}

	protected override void Dormancy()
	{
		Dispose();
		battleData = null;
	}

	private void SetData(BattleData data)
	{
		battleData = data;
		BattlePlayer gather = battleData.gather;
		// Own or alliance battles show everything; otherwise overlookLv decides what is shown.
		bool isOneSelf = DatabaseManager.BattleDatabase.IsMyOrAllianceArmy(battleData);

		//生成自己的
		CreateDetailsItem(gather, isOneSelf);
		//生成天赋
		if (isOneSelf)
		{
			CheckThaneTalent(isOneSelf, 0);
		}
		else if (overlookLv >= 13) {
			DatabaseManager.TalentDatabase.otherTalentsList = data.Status;

			CheckThaneTalent(isOneSelf, data.gather.level);
		}

		//生成盟友
		List<BattlePlayer> lis = battleData.partner;
		if (lis != null && lis.Count > 0)
		{
			// Partner blocks of other players appear only from level 11.
			if (!isOneSelf && overlookLv < 11)//非本人
			{

			}
			else
			{
				for (int i = 0; i < lis.Count; i++)
				{
					CreateDetailsItem(lis[i], isOneSelf);
				}

			}

		}

		//排序
		mTable.Reposition();
		//底图大小
		SetBgSize(isOneSelf);
		//重置
		mScroll.ResetPosition();
	}

	private void CreateDetailsItem(BattlePlayer player, bool isMe)
	{
		GameObject obj = PoolManager.Instance.GetAtPool("View", "BattleDetailsItem", mTable.transform);
		BattleDetailsItem item = new BattleDetailsItem(obj);
		item.SetData(player, overlookLv, isMe);
		userItemList.Add(item);
	}

	private void SetBgSize(bool isOneSelf)
	{
		// Same threshold as BattleDetailsItem's early return: below level 7, others' blocks hold
		// only totals, so a short panel is used.
		if (!isOneSelf && overlookLv < 7)//隐藏的情况
		{
			showbg.transform.SetLocalPositionY(-30);
			mPanel.SetRect(0, 190, 600, 166);//左上，、宽度|高度 |||不负数
		}
		else
		{
			showbg.transform.SetLocalPositionY(-389);
			mPanel.SetRect(0, 0, 600, 546);
			mTable.transform.localPosition = new Vector3(-295, 410, 0);
		}
	}

	private void OnClose(GameObject go)
	{ 
		UIManager.Instance.HideView<BattleDetailsView>("BattleDetailsView");
		UIManager.Instance.HideMapOperate();
	}

	/// <summary>
	/// 创建天赋
	/// </summary>
	/// <param name="isOneSelf"></param>
	/// <param name="level"></param>
	private void CheckThaneTalent(bool isOneSelf, int level)
	{
		GameObject obj = PoolManager.Instance.GetAtPool("View", "BattleTalentItem", mTable.transform);
		BattleTalentItem item = new BattleTalentItem(obj);
		item.SetData(isOneSelf, level);
		battleTalentList.Add(item);
	}

	private void Dispose()
	{
		for (int i = 0; i < userItemList.Count; i++)
		{
			userItemList[i].Dispose();
		}
		userItemList.Clear();
		for (int i = 0; i < battleTalentList.Count; i++)
		{
			battleTalentList[i].Dispose();
		}
		battleTalentList.Clear();
	}
}
