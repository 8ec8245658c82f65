/*
 * Popup that unlocks one group of plots. Enable reads the GridLimitConfig it is given, keeps the
 * type-1 entries of unlockCost as a property-to-amount map, and shows them with the plot count and
 * a diamond figure computed from that map. Both buttons send SendUnlockGrid with the config id:
 * one only after every resource is checked, the other after CheckUpDiamond accepts the diamond
 * figure. Tapping the mask closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 解锁地块: a locked group of plots (GridLimitConfig) whose castle level is reached, unlocked for
/// its cost in resources or the same in diamonds (SendUnlockGrid; the 1103 answer closes it).
/// </summary>
[UI(Layer = UILayer.Pupop)]
public class UnlockGridView : View
{
    private UILabel mLabInfo;
    private UILabel mLabCost;
    private UILabel mLabDiamond;
    private GridLimitConfig config;
    /// <summary>
    /// Rebuilt on each Enable. Only entries whose first value is 1 enter the map, and a repeated
    /// property keeps the last amount.
    /// </summary>
    private Dictionary<eProperty, int> cost = new Dictionary<eProperty, int>();

    protected override void Start()
    {
        GetChild("Center/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("UnlockGridTitle");
        mLabInfo = GetChild("Center/Lab_Info").GetComponent<UILabel>();
        mLabCost = GetChild("Center/Btn_Unlock/Lab_Cost").GetComponent<UILabel>();
        mLabDiamond = GetChild("Center/Btn_Diamond/Lab_JewelNum").GetComponent<UILabel>();
        UIEventListener.Get(GetChild("Center/Btn_Unlock")).onClick = OnClickUnlock;
        UIEventListener.Get(GetChild("Center/Btn_Diamond")).onClick = OnClickDiamond;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickBack;
    }

    /// <summary>
    /// data[0] is the GridLimitConfig of the plots; its unlockCost entries are [1, property, amount].
    /// </summary>
    protected override void Enable(params object[] data)
    {
        config = (GridLimitConfig)data[0];
        cost.Clear();
        List<string> costText = new List<string>();
        foreach (List<int> value in config.unlockCost.Values)
        {
            // Entries [1, 2, 500] and [2, 3, 100] give a cost of {2: 500}. The second entry is
            // neither shown nor checked.
            if (value[0] == 1)
            {
                cost[(eProperty)value[1]] = value[2];
                costText.Add(LanguageManager.Instance.GetPropertyName(value[1]) + " " + MathUtil.ResourceCountConversion(value[2]));
            }
        }
        mLabInfo.text = string.Format(LanguageManager.Instance.GetLanguage("UnlockGridInfo"), config.gridId.Count);
        mLabCost.text = string.Join("  ", costText.ToArray());
        // OnClickDiamond computes the same ImmediatelyComplete(0, cost) value again, so the label
        // and the checked amount agree while cost is unchanged.
        mLabDiamond.text = MathUtil.ImmediatelyComplete(0, cost).ToString();
    }

    private void OnClickUnlock(GameObject go)
    {
        foreach (KeyValuePair<eProperty, int> need in cost)
        {
            // Stops at the first resource that falls short and names it, so nothing is sent unless
            // every entry is met. An empty cost map sends at once.
            if (DatabaseManager.PlayerDatabase.Player.GetPropertyValue(need.Key) < need.Value)
            {
                UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("LackResTip"), LanguageManager.Instance.GetPropertyName((int)need.Key)));
                return;
            }
        }
        Client.Instance.ClientSender.SendUnlockGrid(config.id);
    }

    private void OnClickDiamond(GameObject go)
    {
        if (MathUtil.CheckUpDiamond(MathUtil.ImmediatelyComplete(0, cost)))
        {
            Client.Instance.ClientSender.SendUnlockGrid(config.id, 1);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("UnlockGridView");
    }
}
