/*
 * Shows the resources of one trade entry as a scroll row. A ResourceGroup wraps one icon with its
 * number label. SetData first hides all four icons, then shows the ones that have a positive
 * amount and spreads them horizontally with fixed offset tables that depend on how many are
 * visible.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// The struct is a value type, but its fields are references to scene objects, so a copy stored in
/// a list still moves and updates the same icon.
/// </summary>
public struct ResourceGroup
{
	private GameObject go;
	private Transform goTrans;
	private UILabel Lbl_Num;
	
	public ResourceGroup(string path,Transform trans)
	{
		goTrans = trans.Find(path);
		go = goTrans.gameObject;
		Lbl_Num = trans.Find(path+"/Lbl_Num").GetComponent<UILabel>();
	}

    /// <summary>
    /// Hiding also puts x back to 0, so a later single-icon layout starts from a known position.
    /// </summary>
    public void Hide()
    {
        goTrans.localPosition = new Vector2(0, goTrans.localPosition.y);
        go.SetActive(false);
    }

	/// <summary>
	/// Returns true only when value is above 0; for zero or negative amounts the icon stays as it
	/// was, which after Hide means hidden.
	/// </summary>
	public bool Show(string title,int value)
	{
		bool ret = false;
		if (value > 0)
		{
            ret = true;
            go.SetActive(true);
            SetValue(title, value);
		}
		return ret;
	}
	
	/// <summary>
	/// Only the formatted number is written; title has no effect on what is displayed.
	/// </summary>
	private void SetValue(string title,int value)
	{
		string num = MathUtil.SetDiamondNum(value);
		Lbl_Num.text = num;
	}

    public void SetPosX(int x)
    {
        goTrans.localPosition  = new Vector2(x, goTrans.localPosition.y);
    }
}

public class WarInfoDetailViewTradeResource : ScrollItem {

	private Transform trans;
	private UILabel Lbl_ResourceTitle;

	private ResourceGroup Gold;
	private ResourceGroup Wood;
	private ResourceGroup Stone;
	private ResourceGroup Steel;
	
	private TradeInfoConfig config;

	/// <summary>
	/// X positions indexed by how many icons are visible, centred around 0.
	/// </summary>
	private int[] oneXOffSet = {0};
	private int[] twoXOffSet = {-110,110};
	private int[] threeXOffSet = {-110,0,110};
	private int[] fourXOffSet = {-190,-63,63,190};

	void Awake()
	{
		trans = transform;
		Lbl_ResourceTitle = trans.Find("ImgResource/Lbl_ResourceTitle").GetComponent<UILabel>();
		Gold = new ResourceGroup("Img_Coin",trans);
		Wood = new ResourceGroup("Img_Wood",trans);
		Stone = new ResourceGroup("Img_Stone",trans);
		Steel = new ResourceGroup("Img_Steel",trans);
	}

	/// <summary>
	/// Types other than 0 and 1 leave all four icons hidden and the title unchanged.
	/// </summary>
	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		config = data.data as TradeInfoConfig;
		Gold.Hide();
		Wood.Hide();
		Stone.Hide();
		Steel.Hide();
		// Base trade: gold alone, centred at x 0, and hidden if the gold amount is not positive.
		if (config.type == 0)
		{
			Lbl_ResourceTitle.text = LanguageManager.Instance.GetLanguage("TradeInfo_BaseTitle");
            Gold.Show(LanguageManager.Instance.GetLanguage("GOLD"), config.gold);
            Gold.SetPosX(0);
		}
		else if (config.type == 1)
		{
			Lbl_ResourceTitle.text = LanguageManager.Instance.GetLanguage("TradeInfo_AddTitle");
			// Holds copies of the visible groups in the fixed order Gold, Wood, Stone, Steel; a
			// copy still moves the real icon.
			List<ResourceGroup> group = new List<ResourceGroup>();
			if (Gold.Show(LanguageManager.Instance.GetLanguage("GOLD"),config.gold))
            {
                group.Add(Gold);
            }
			if (Wood.Show(LanguageManager.Instance.GetLanguage("WOOD"),config.wood))
			{
                group.Add(Wood);
            }
			if (Stone.Show(LanguageManager.Instance.GetLanguage("STONE"),config.stone))
			{
                group.Add(Stone);
            }
			if (Steel.Show(LanguageManager.Instance.GetLanguage("IRON"),config.steel))
			{
                group.Add(Steel);
            }

            // For example, if only wood and steel are positive, the count is 2, so wood goes to
            // -110 and steel to 110. With a count of 0 the loop does not run.
            int[] temp = oneXOffSet;
            if (group.Count == 2)
            {
                temp = twoXOffSet;
            }
            else if (group.Count == 3)
            {
                temp = threeXOffSet;
            }
            else if (group.Count == 4)
            {
                temp = fourXOffSet;
            }

            for (int i = 0; i < group.Count; i++)
            {
                group[i].SetPosX(temp[i]);
            }

		}
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	public override void Dispose()
	{
		config = null;
		base.Dispose();
	}
}
