/*
 * Builds a recon detail row listing up to three defence towers from the scouted tower IDs. Awake
 * finds the three slots, keeps them in order in itemList, and maps each one to its labels through
 * GetUI. SetTowerInfo shows as many slots as there are IDs and fills each from its building
 * config.
 */
using Dragon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the three labels of one tower slot. Copying the struct copies the label references, so
/// text set through a copy changes the shared labels.
/// </summary>
public struct TowerItem
{
    public UILabel Lbl_Name;
    public UILabel Lbl_Level;
    public UILabel Lbl_ATK;

    public TowerItem(UILabel Lbl_Name, UILabel Lbl_Level, UILabel Lbl_ATK)
    {
        this.Lbl_Name = Lbl_Name;
        this.Lbl_Level = Lbl_Level;
        this.Lbl_ATK = Lbl_ATK;
    }
}

public class ReconInfoDetailView_TowerInfo : ScrollItem
{
	private Transform trans;
	private UILabel Lbl_TowerTitle;
	private UILabel Lbl_TowerLevel;
	private UILabel Lbl_TowerATK;
	private GameObject Tower1;
	private GameObject Tower2;
	private GameObject Tower3;

	/// <summary>
	/// The key is the slot GameObject, and the value holds that slot's labels.
	/// </summary>
	private Dictionary<GameObject, TowerItem> dictItem = new Dictionary<GameObject, TowerItem>();
	private List<GameObject> itemList = new List<GameObject>();

	void Awake()
	{
		trans = base.transform;
		Lbl_TowerTitle = trans.Find("BgTitle").Find("Lbl_TowerTitle").GetComponent<UILabel>();
		Lbl_TowerLevel = trans.Find("BgTitle").Find("Lbl_TowerLevel").GetComponent<UILabel>();
		Lbl_TowerATK = trans.Find("BgTitle").Find("Lbl_TowerATK").GetComponent<UILabel>();
		Tower1 = trans.Find("Tower1").gameObject;
		itemList.Add(Tower1);
        dictItem.Add(Tower1, GetUI("Tower1"));
		Tower2 = trans.Find("Tower2").gameObject;
		itemList.Add(Tower2);
        dictItem.Add(Tower2, GetUI("Tower2"));
        Tower3 = trans.Find("Tower3").gameObject;
		itemList.Add(Tower3);
        dictItem.Add(Tower3, GetUI("Tower3"));

		Lbl_TowerTitle.text = LanguageManager.Instance.GetLanguage("2011401");
		Lbl_TowerLevel.text = LanguageManager.Instance.GetLanguage("TowerLevel");
		Lbl_TowerATK.text = LanguageManager.Instance.GetLanguage("20");
	}

    private TowerItem GetUI(string parentName)
    {
        Transform trans_parent = trans.Find(parentName);

        UILabel Lbl_Name = trans_parent.Find("Lbl_Name").GetComponent<UILabel>();
        UILabel Lbl_Level = trans_parent.Find("Lbl_Level").GetComponent<UILabel>();
        UILabel Lbl_ATK = trans_parent.Find("Lbl_ATK").GetComponent<UILabel>();

        return new TowerItem(Lbl_Name, Lbl_Level, Lbl_ATK);
    }

	public override void SetData(ScrollData data)
	{
		gameObject.SetActive(true);
		ReconInfoConfig config = data.data as ReconInfoConfig;
		SetTowerInfo(config.mData.towers);
	}

	public override void Clear()
	{
		gameObject.SetActive(false);
		base.Clear();
	}

	private void SetTowerInfo(List<int> towerIds)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			// With 2 IDs, Tower1 and Tower2 are shown and Tower3 is hidden; with 0 IDs, all three
			// are hidden.
			itemList[i].SetActive(i < towerIds.Count);
		}
		for (int i = 0; i < towerIds.Count; i++)
		{
			// Stops at the three slots, so with 5 IDs only the first three are shown.
			if (i > itemList.Count - 1)
			{
				break;
			}
            TowerItem towerItem = dictItem[itemList[i]];
			BuildingConfig config = DatabaseManager.BuildingDatabase.GetBuildingConfig(towerIds[i]);
            towerItem.Lbl_Name.text = LanguageManager.Instance.GetLanguage(config.name.ToString());
            towerItem.Lbl_Level.text = config.level.ToString();
            // The attack column shows the config's parameter entry at index 1.
            towerItem.Lbl_ATK.text = config.parameter[1].ToString();
		}
	}
}
