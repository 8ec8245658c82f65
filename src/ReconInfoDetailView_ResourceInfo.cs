/*
 * Builds a recon detail row listing the resources the target holds. SetResourceInfo hides all four
 * resource rows and resets the height to 110. For each positive entry it calls GetType, which
 * points the shared current fields at the matching row and may raise the height, then shows that
 * row with the formatted amount. Only total_resource is read.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

public class ReconInfoDetailView_ResourceInfo : ScrollItem
{
	private Transform trans;
	private UIWidget widget;
	private UILabel Lbl_OwnTip;
	private GameObject Gold;
	private UILabel Lbl_GoldTitle;
	private UILabel Lbl_GoldOwn;
	private GameObject Wood;
	private UILabel Lbl_WoodTitle;
	private UILabel Lbl_WoodOwn;
	private GameObject Stone;
	private UILabel Lbl_StoneTitle;
	private UILabel Lbl_StoneOwn;
	private GameObject Iron;
	private UILabel Lbl_IronTitle;
	private UILabel Lbl_IronOwn;

	/// <summary>
	/// These shared fields point at the row GetType selected most recently; SetResourceInfo reads
	/// them straight after each call.
	/// </summary>
	private GameObject currentResource;
	private UILabel currentResourceOwn;
	private UILabel currentResourceHeist;

	void Awake()
	{
		trans = base.transform;
		widget = base.GetComponent<UIWidget>();
		Lbl_OwnTip = trans.Find("BgTitle").Find("Lbl_OwnTip").GetComponent<UILabel>();
		Gold = trans.Find("Gold").gameObject;
		Lbl_GoldTitle = trans.Find("Gold").Find("Lbl_GoldTitle").GetComponent<UILabel>();
		Lbl_GoldOwn = trans.Find("Gold").Find("Lbl_GoldOwn").GetComponent<UILabel>();
		Wood = trans.Find("Wood").gameObject;
		Lbl_WoodTitle = trans.Find("Wood").Find("Lbl_WoodTitle").GetComponent<UILabel>();
		Lbl_WoodOwn = trans.Find("Wood").Find("Lbl_WoodOwn").GetComponent<UILabel>();
		Stone = trans.Find("Stone").gameObject;
		Lbl_StoneTitle = trans.Find("Stone").Find("Lbl_StoneTitle").GetComponent<UILabel>();
		Lbl_StoneOwn = trans.Find("Stone").Find("Lbl_StoneOwn").GetComponent<UILabel>();
		Iron = trans.Find("Iron").gameObject;
		Lbl_IronTitle = trans.Find("Iron").Find("Lbl_IronTitle").GetComponent<UILabel>();
		Lbl_IronOwn = trans.Find("Iron").Find("Lbl_IronOwn").GetComponent<UILabel>();

		Lbl_OwnTip.text = LanguageManager.Instance.GetLanguage("OwnTip");
		Lbl_GoldTitle.text = LanguageManager.Instance.GetLanguage("GOLD");
		Lbl_WoodTitle.text = LanguageManager.Instance.GetLanguage("WOOD");
		Lbl_StoneTitle.text = LanguageManager.Instance.GetLanguage("STONE");
		Lbl_IronTitle.text = LanguageManager.Instance.GetLanguage("IRON");
	}

	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;
		SetResourceInfo(config.mData.total_resource, config.mData.resource, config.mData.protect_rate);
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	private void SetResourceInfo(List<FinanceInfo> totalResourceList,List<FinanceInfo> resourceList,int protectionIndex)
	{
		Gold.SetActive(false);
		Wood.SetActive(false);
		Stone.SetActive(false);
		Iron.SetActive(false);
		widget.height = 110;
		for (int i = 0; i < totalResourceList.Count; i++)
		{
			// A zero or negative amount leaves that resource's row hidden.
			if (totalResourceList[i].value > 0)
			{
				GetType((eProperty)totalResourceList[i].type);
				currentResource.SetActive(true);
				currentResourceOwn.text = MathUtil.SetDiamondNum(totalResourceList[i].value);
			}
		}
	}

	private void GetType(eProperty type)
	{
		switch (type)
		{
			case eProperty.Gold:
				currentResource = Gold;
				currentResourceOwn = Lbl_GoldOwn;
				break;
			case eProperty.Wood:
				currentResource = Wood;
				currentResourceOwn = Lbl_WoodOwn;
				break;
			case eProperty.Stone:
				currentResource = Stone;
				currentResourceOwn = Lbl_StoneOwn;
				// The height only grows, so the result depends on which resources appear and not
				// on their order. With iron then gold, iron raises it to 180 and gold leaves it
				// there; with gold and stone alone it ends at 140.
				if (widget.height < 140)
				{
					widget.height = 140;
				}
				break;
			case eProperty.IronOre:
				currentResource = Iron;
				currentResourceOwn = Lbl_IronOwn;
				if (widget.height < 180)
				{
					widget.height = 180;
				}
				break;
		}
	}
}
