using UnityEngine;

/// <summary>
/// Component on the pooled "ResourceItem" object: one resource reward with icon, amount and a grey
/// cover for rewards that are still locked. Children Spr_Icon, Lab_Num and grey.
/// </summary>
public class ResourceItem : MonoBehaviour
{
    private UISprite mSprIcon;
    private UILabel mLabNum;
    private GameObject mGrey;

    private void Awake()
    {
        mSprIcon = transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mGrey = transform.Find("grey").gameObject;
        mGrey.SetActive(false);
    }

    /// <summary>
    /// type is a property id (eProperty), value the amount.
    /// </summary>
    public void SetItem(int type, long value)
    {
        mSprIcon.atlas = ResourceManager.instance.GetAtlas("Property", "Property");
        mSprIcon.spriteName = LanguageManager.Instance.GetPropertyIcon(type);
        mLabNum.text = MathUtil.ResourceCountConversion(value);
    }

    public void SetGrey(bool isGrey)
    {
        mGrey.SetActive(isGrey);
        mSprIcon.color = isGrey ? Color.gray : Color.white;
    }

    public void Dispose()
    {
        SetGrey(false);
        PoolManager.Instance.AddToPool("ResourceItem", gameObject);
    }
}
