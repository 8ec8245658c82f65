/*
 * Builds one scrollable row of a war report for a battle against a monster. On a win it lays out
 * pooled reward icons and an optional extra counter in a grid, and may add a first-kill tip; on a
 * loss it shows a failure line. SetData fills the row and Clear takes it down again. Clear must
 * run between two SetData calls, because SetData only appends to rewardItemList and Clear is what
 * empties it and returns the icons to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarInfoDetailViewRewardItem : ScrollItem {
	private Transform trans;
	private UILabel lbl_Title;
	
	private GameObject ForgItem;
	private UILabel Lab_Num;
	
	private UILabel lbl_WinTip;
	private UILabel lbl_WinLose;
	
	/// <summary>
	/// Every icon taken from the "PropItem" pool during SetData, kept so that Clear can hand each
	/// one back.
	/// </summary>
	private List<GameObject> rewardItemList = new List<GameObject>();

    private UIWidget widget;
    private UIScrollView scView;
    private UIGrid grid;

	void Awake()
	{
		trans = transform;
		lbl_Title = trans.Find("ImgItemTitle/Lbl_ItemTitle").GetComponent<UILabel>();
		ForgItem = trans.Find("ForgItem").gameObject;
		Lab_Num = trans.Find("ForgItem/Lab_Num").GetComponent<UILabel>();
		lbl_WinTip = trans.Find("Lbl_WinTip").GetComponent<UILabel>();
		lbl_WinLose = trans.Find("Lbl_LoseTip").GetComponent<UILabel>();
		widget = GetComponent<UIWidget>();
		scView = trans.Find("Scroll View").GetComponent<UIScrollView>();
		grid = trans.Find("Scroll View/Grid").GetComponent<UIGrid>();
        lbl_Title.text = LanguageManager.Instance.GetLanguage("MonsterItem");
	}

	/// <summary>
	/// Expects data.data to be a WarInfoData; a null cast or a null monsterConfig would throw at
	/// the first member access.
	/// </summary>
	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		WarInfoData info = data.data as WarInfoData;
		lbl_WinTip.enabled = false;
		lbl_WinLose.enabled = false;
		ForgItem.SetActive(false);
		// A previous win may have moved ForgItem into the grid, so it goes back under the row root
		// and only rejoins the grid when it is shown again.
		ForgItem.transform.parent = trans;
        MonsterConfig mc = info.monsterConfig;
        // Default row height; only a first kill raises it, to make room for the extra tip.
        widget.height = 200;
		if (info.IsWinner)
		{
			int count = 0;
			List<int[]> randomList = new List<int[]>();
			for (int i = 0;i<info.itemList.Count;i++)
			{
				int id = info.itemList[i].itemConfig.id;
				int num = info.itemList[i].itemCount;
					// Each icon is pooled under the grid and scaled to 0.8, so all reward kinds
					// share one size.
					GameObject go = PoolManager.Instance.GetAtPool("View","PropItem", grid.transform);
                    go.transform.localScale = Vector2.one * 0.8f;
					rewardItemList.Add(go);
					PropItem propItem = new PropItem(go);
					propItem.SetItem(id,num,2);
					count++;
			}

            // The dictionary keys are copied into lists so that they can be walked by index while
            // the counts are read back through the dictionaries.
            List<ItemConfig> extralList = new List<ItemConfig>(info.extraItemDic.Keys);
            List<MaterialConfig> materialList = new List<MaterialConfig>(info.materialDic.Keys);
            List<PropertyConfig> configList = new List<PropertyConfig>(info.PropertyDic.Keys);
            
            for (int i = 0; i < materialList.Count; i++)
            {
                int id = materialList[i].id;
                int num = info.materialDic[materialList[i]];
                GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", grid.transform);
                go.transform.localScale = Vector2.one * 0.8f;
                rewardItemList.Add(go);
                PropItem propItem = new PropItem(go);
                // Material entries pass 5 as the last SetItem argument, while plain and extra
                // items pass 2 and property entries pass 1.
                propItem.SetItem(id, num, 5);
                count++;
            }

            for (int i = 0; i < extralList.Count; i++)
            {
                int id = extralList[i].id;
                int num = info.extraItemDic[extralList[i]];
                GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", grid.transform);
                go.transform.localScale = Vector2.one * 0.8f;
                rewardItemList.Add(go);
                PropItem propItem = new PropItem(go);
                propItem.SetItem(id, num, 2);
                count++;
            }

            for (int i = 0; i < configList.Count; i++)
            {
                int id = configList[i].id;
                int num = info.PropertyDic[configList[i]];
                GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", grid.transform);
                go.transform.localScale = Vector2.one * 0.8f;
                rewardItemList.Add(go);
                PropItem propItem = new PropItem(go);
                propItem.SetItem(id, num, 1);
                count++;
            }
			for (int i =0;i<randomList.Count;i++)
			{
                GameObject go = PoolManager.Instance.GetAtPool("View", "PropItem", grid.transform);
                go.transform.localScale = Vector2.one * 0.8f;
				rewardItemList.Add(go);
				PropItem propItem = new PropItem(go);
				propItem.SetItem(randomList[i][0],randomList[i][1],randomList[i][2]);
			}
			
			// The counter is shown only for a positive value, and it takes a grid slot in count
			// like any other reward.
			if (info.forgValue > 0)
			{
				ForgItem.SetActive(true);
				Lab_Num.text = MathUtil.SetDiamondNum(info.forgValue);
				count++;
			}

			// Every icon and the visible counter are parented to the grid before Reposition, so
			// the layout includes all of them.
			for (int i = 0;i<rewardItemList.Count;i++)
			{
				rewardItemList[i].transform.parent = grid.transform;
			}
			if (ForgItem.activeSelf)
			{
				ForgItem.transform.parent = grid.transform;
			}

			// The panel width follows the reward count: 1 gives 134, 2 gives 274, 3 gives 411, and
			// 0 or 4 and more fall to 515. For example, two items plus a positive forgValue give
			// count 3, so the width is 411.
			if (count == 1)
			{
				scView.panel.SetRect(0,-53,134,140);
			}
			else if (count ==2 )
			{
				scView.panel.SetRect(0,-53,274,140);
			}
			else if (count == 3)
			{
				scView.panel.SetRect(0,-53,411,140);
			}
			else
			{
				scView.panel.SetRect(0,-53,515,140);
			}
			// The grid is repositioned first and then clamped inside the resized panel, and only
			// then is the scroll view reset, so the view starts at the first reward.
			grid.repositionNow = true;
			grid.Reposition();
			grid.animateSmoothly = false;
			grid.ConstrainWithinPanel();
			scView.ResetPosition();

			if (info.isFirstKill)
			{
                widget.height = 280;
				lbl_WinTip.enabled = true;
                // If there is a next config, the tip gets a second line built from its level;
                // otherwise it has only the first-kill line.
                MonsterConfig currentConfig = DatabaseManager.MapDatabase.GetNextConfig(mc.id);
                if (currentConfig != null)
                {
                    string temp = string.Format(LanguageManager.Instance.GetLanguage(mc.name.ToString()), currentConfig.level);
                    lbl_WinTip.text = string.Format(LanguageManager.Instance.GetLanguage("MonsterFirstWinTip"), info.monsterName) +
                    "\n" + string.Format(LanguageManager.Instance.GetLanguage("MonsterWinTip"), temp);
                }
                else
                {
                    lbl_WinTip.text = string.Format(LanguageManager.Instance.GetLanguage("MonsterFirstWinTip"), info.monsterName);
                }
			}
		}
		else
		{
			// A loss shows only this tip: no rewards are built and the height stays at 200.
			lbl_WinLose.text = string.Format(LanguageManager.Instance.GetLanguage("MonsterFailTip") , info.monsterName);
			lbl_WinLose.enabled = true;
		}
	}

	public override void Clear()
	{
		// Each icon goes back to the "PropItem" pool and its slot is nulled before the list is
		// emptied, so nothing here still points at a pooled object.
		for (int i =0;i<rewardItemList.Count;i++)
		{
			PoolManager.Instance.AddToPool("PropItem",rewardItemList[i]);
			rewardItemList[i] = null;
		}
		rewardItemList.Clear();
		grid.repositionNow = true;
		grid.Reposition();
		grid.animateSmoothly = false;
		grid.ConstrainWithinPanel();
		scView.ResetPosition();
		gameObject.SetActive(false);
		base.Clear();
	}
}
