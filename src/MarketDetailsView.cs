/*
 * Popup listing a player's market records. Enable takes a UserLookMarketMoreRes as its first
 * argument and shows the player's head and name. Each entry in its list becomes a
 * MarketDetailsHeadItem row, with the height computed in advance by GetResHeight. Dormancy clears
 * the rows, Destroy disposes the controller, and tapping the mask hides the view.
 */
using UnityEngine;
using System.Collections.Generic;

[UIAttribute(Layer = UILayer.Pupop, IsFull = false)]
public class MarketDetailsView : View
{
    private GameObject iconObj;
    private UILabel nameLab;

    private ScrollController scrollCtl;

    protected override void Start()
    {
        UILabel titleLab = GetChild("Center/Title/Label").GetComponent<UILabel>();
        titleLab.text = LanguageManager.Instance.GetLanguage("MarketDetails");

        iconObj = GetChild("Center/Icon");
        nameLab = GetChild("Center/Name").GetComponent<UILabel>();

        GameObject scrollObj = GetChild("Center/Scroll");
        scrollCtl = scrollObj.GetComponent<ScrollController>();
        scrollCtl.AddPrefab("MarketDetailsHeadItem", ResourceManager.instance.GetABResource("View", "MarketDetailsHeadItem") as GameObject);
        // The controller is parented once here in Start, so rows reuse the same scroll object on
        // every Enable.
        scrollCtl.SetParent(scrollObj);

        GameObject go = GetChild("Center/Mask");
        UIEventListener.Get(go).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        SetData((Dragon.UserLookMarketMoreRes)data[0]);
    }

    protected override void Dormancy()
    {
        scrollCtl.Clear();
    }

    public override void Destroy()
    {
        scrollCtl.Dispose();
        base.Destroy();
    }

    private void SetData(Dragon.UserLookMarketMoreRes data)
    {
        GameUtils.SetHead(data.icon, data.uid, iconObj, 100, true);
        nameLab.text = GameUtils.BytesToString(data.sName);

        Dragon.UserMarketMoreInfo info;
        List<ScrollData> scrollDatas = new List<ScrollData>();
        for (int i = 0, count = data.list.Count; i < count; ++i)
        {
            info = data.list[i];
            // Each row is 500 wide with offset -250, minus half that width, and its height depends
            // on the entry's resources.
            scrollDatas.Add(new ScrollData("MarketDetailsHeadItem", 500, GetResHeight(info), info, -250));
        }
        scrollCtl.SetData(scrollDatas);
    }

    /// <summary>
    /// Starts at 45 and, unless nEvent is 4, adds 1 plus 35 for each positive resource, using the
    /// same tests MarketDetailsHeadItem uses to add rows. For example, gold and stone only give 45
    /// + 1 + 70 = 116, and event 4 gives 45.
    /// </summary>
    private int GetResHeight(Dragon.UserMarketMoreInfo info)
    {
        int height = 45;
        if (info.nEvent != 4)
        {
            height += 1;

            if (info.nGold > 0)
            {
                height += 35;
            }
            if (info.nWood > 0)
            {
                height += 35;
            }
            if (info.nStone > 0)
            {
                height += 35;
            }
            if (info.nSteel > 0)
            {
                height += 35;
            }
        }
        return height;
    }

    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.HideView("MarketDetailsView");
    }
}
