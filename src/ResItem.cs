using Dragon;
using UnityEngine;

/// <summary>
/// One resource row of the alliance warehouse: icon, name, amount, and a second amount label that
/// WarehouseOperateView fills with the quantity being stored or extracted. Bound to a pooled
/// "ResItem" object with children Spr_icon, Lab_name, Lab_num and Lab_operate.
/// </summary>
public class ResItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }

    /// <summary>
    /// Amount chosen in the store or extract slider; the operate item writes into it.
    /// </summary>
    public UILabel mLabOperateRes { get; private set; }

    private UISprite mSprIcon;
    private UILabel mLabName;
    private UILabel mLabNum;

    public ResItem(GameObject go)
    {
        gameObject = go;
        transform = go.transform;
        mSprIcon = transform.Find("Spr_icon").GetComponent<UISprite>();
        mLabName = transform.Find("Lab_name").GetComponent<UILabel>();
        mLabNum = transform.Find("Lab_num").GetComponent<UILabel>();
        mLabOperateRes = transform.Find("Lab_operate").GetComponent<UILabel>();
    }

    public void SetData(FinanceInfo info)
    {
        mSprIcon.spriteName = LanguageManager.Instance.GetPropertyIcon(info.type);
        mLabName.text = LanguageManager.Instance.GetPropertyName(info.type);
        mLabNum.text = MathUtil.ResourceCountConversion(info.value);
        mLabOperateRes.text = string.Empty;
    }

    public void Dispose()
    {
        PoolManager.Instance.AddToPool("ResItem", gameObject);
    }
}
