using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What an invite chest not yet reached holds (FBInviteView, a chest with giftGet -1): data is the
/// row (1 friends invited, else friends' castle level), the number the chest waits for and its gift
/// ID, the InvitationConfig row whose reward entries are [type, id, num].
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class FBInviteDestailsView : View
{
    private UIGrid mGrid;
    private UILabel mLabTip;
    private List<RewardPropItem> itemList = new List<RewardPropItem>();

    protected override void Start()
    {
        mGrid = GetChild("Center/Grid").GetComponent<UIGrid>();
        mLabTip = GetChild("Center/Lab_Tip").GetComponent<UILabel>();
        GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("FBInviteDetails");
        GetChild("Center/Btn_OK/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("OK");
        UIEventListener.Get(GetChild("Center/Btn_OK")).onClick = OnClickClose;
        UIEventListener.Get(GetChild("Center/Mask")).onClick = OnClickClose;
    }

    protected override void Enable(params object[] data)
    {
        int type = (int)data[0];
        mLabTip.text = string.Format(LanguageManager.Instance.GetLanguage(type == 1 ? "FBInviteDetails1" : "FBInviteDetails2"), (int)data[1]);
        Clear();
        InvitationConfig config = ConfigManager.Instance.GetConfig<InvitationConfig>((int)data[2]);
        if (config != null)
        {
            foreach (List<int> reward in config.reward.Values)
            {
                GameObject go = PoolManager.Instance.GetAtPool("View", "RewardPropItem", mGrid.transform);
                RewardPropItem tile = new RewardPropItem(go, null, 0, itemList.Count, 0, true);
                tile.SetItem(reward[1], reward[2], reward[0], null);
                itemList.Add(tile);
            }
        }
        mGrid.Reposition();
    }

    protected override void Dormancy()
    {
        Clear();
    }

    private void Clear()
    {
        foreach (RewardPropItem tile in itemList)
        {
            tile.Dispose();
        }
        itemList.Clear();
    }

    private void OnClickClose(GameObject go)
    {
        UIManager.Instance.HideView("FBInviteDestailsView");
    }
}
