using UnityEngine;

/// <summary>
/// Reward tile of the alliance Sunday ranks: a PropItem-like icon with a name under it, bound to a
/// pooled "RewardPropItem" object (children Spr_bg, Spr_Icon, Spr_front, Lab_Num, Lab_Name). It
/// remembers which reward group and slot it shows so a click can report them.
/// </summary>
public class RewardPropItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    public int groupIndex { get; private set; }
    public int index { get; private set; }
    public int state { get; private set; }
    public bool showNum { get; private set; }

    private PropItem propItem;
    private UILabel mLabName;
    private System.Action<RewardPropItem> callBack;

    public RewardPropItem(GameObject go, System.Action<RewardPropItem> callBack, int groupIndex, int index, int state, bool showNum)
    {
        gameObject = go;
        transform = go.transform;
        this.callBack = callBack;
        this.groupIndex = groupIndex;
        this.index = index;
        this.state = state;
        this.showNum = showNum;
        propItem = new PropItem(go);
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabName.gameObject.SetActive(true);
    }

    /// <summary>
    /// type as in PropItem: 1 property, 2 item, 3 equipment, 4 new equipment, 5 material.
    /// </summary>
    public void SetItem(int id, int num, int type, System.Action<RewardPropItem> callBack)
    {
        if (callBack != null)
        {
            this.callBack = callBack;
        }
        propItem.SetItem(id, showNum ? num : 0, type, OnClickItem);
        switch (type)
        {
            case 1:
                mLabName.text = LanguageManager.Instance.GetPropertyName(id);
                break;
            case 2:
                mLabName.text = DatabaseManager.ItemDatabase.GetItemName(id);
                break;
            case 3:
                mLabName.text = DatabaseManager.EquipmentDatabase.GetEquipNameById(id);
                break;
            default:
                mLabName.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Hides the name line, for grids too narrow to show it.
    /// </summary>
    public void CloseName()
    {
        mLabName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Without a callback a click shows the reward's details.
    /// </summary>
    private void OnClickItem(PropItem item)
    {
        if (callBack != null)
        {
            callBack(this);
        }
        else
        {
            UIManager.Instance.ShowView("ItemDetailsView", item.id, item.num, item.type);
        }
    }

    public void Dispose()
    {
        callBack = null;
        PoolManager.Instance.AddToPool("RewardPropItem", gameObject);
    }
}
