using UnityEngine;

/// <summary>
/// Popup for a bag item that is used (ItemConfig usage 2): its tile, name and description, how
/// many to use (1 up to the count held, or only 1 when the item has no batch use), and the Use
/// button that sends the use request. The server's answer (1301) updates the bag.
/// </summary>
[UIAttribute(Layer = UILayer.Pupop)]
public class UseItemView : View
{
    private PropItem propItem;
    private UILabel mLabName;
    private UILabel mLabDes;
    private UIInput mInpNum;
    private ItemData itemData;

    protected override void Start()
    {
        propItem = new PropItem(GetChild("Center/PropItem"));
        mLabName = GetChild("Center/Spr_Title/Lab_ItemName").GetComponent<UILabel>();
        mLabDes = GetChild("Center/Lab_Des").GetComponent<UILabel>();
        mInpNum = GetChild("Center/Inp_Num").GetComponent<UIInput>();
        GetChild("Center/Btn_Use/Label").GetComponent<UILabel>().text = LanguageManager.Instance.GetLanguage("Use");
        UIEventListener.Get(GetChild("Center/Btn_Use")).onClick = OnClickUse;
        UIEventListener.Get(GetChild("Top/Btn_Back")).onClick = OnClickBack;
    }

    protected override void Enable(params object[] data)
    {
        itemData = (ItemData)data[0];
        mLabName.text = itemData.Name;
        mLabDes.text = itemData.Description;
        mInpNum.value = "1";
        mInpNum.gameObject.SetActive(itemData.config.batch == 1);
        propItem.SetItem(itemData, null);
    }

    private void OnClickUse(GameObject go)
    {
        int num;
        if (!int.TryParse(mInpNum.value, out num) || num < 1 || num > itemData.Number)
        {
            UIManager.AlertView(string.Format(LanguageManager.Instance.GetLanguage("UseItemNumTip"), itemData.Number), 260);
            return;
        }
        Client.Instance.ClientSender.ItemsUse(itemData.config.id, num);
        UIManager.Instance.HideView("UseItemView");
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("UseItemView");
    }
}
