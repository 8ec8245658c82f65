using UnityEngine;

/// <summary>
/// One prize of an achievement gift (GiftAchievementView's list): an entry of GiftConfig.rewardItem,
/// "type,id,num" with type as in PropItem (1 property, 2 item, ...), shown as its icon, count and name.
/// </summary>
public class GiftAchievementItem : ScrollItem
{
    private PropItem mProp;
    private UILabel mLabName;

    private void Awake()
    {
        mProp = new PropItem(transform.Find("PropItem").gameObject);
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        string[] reward = ((string)data.data).Split(',');
        int type = int.Parse(reward[0]);
        int id = int.Parse(reward[1]);
        mProp.SetItem(id, long.Parse(reward[2]), type);
        mLabName.text = type == 1 ? LanguageManager.Instance.GetPropertyName(id) : DatabaseManager.ItemDatabase.GetItemName(id);
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
        base.Clear();
    }
}
