using UnityEngine;

/// <summary>
/// One resource icon of a harvest: it shows the resource's icon (child Spr_Icon) over the harvested
/// building, each copy a little apart, and hides itself after a moment; ResourceHarvestManager
/// takes it back to the pool.
/// </summary>
public class ResourceHarvestEffect_Controller : MonoBehaviour
{
    private const float LifeTime = 0.8f;

    private UISprite icon;
    private Transform target;
    private Vector3 offset;
    private float endTime;

    void Awake()
    {
        Transform child = transform.Find("Spr_Icon");
        icon = child != null ? child.GetComponent<UISprite>() : GetComponent<UISprite>();
    }

    public void SetEffect(eProperty type, Transform buildTrans, int index)
    {
        target = buildTrans;
        // Copies spread round the building in a small circle.
        float angle = index * 40f * Mathf.Deg2Rad;
        offset = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * (index * 4f);
        if (icon != null)
        {
            icon.spriteName = LanguageManager.Instance.GetPropertyIcon((int)type);
        }
        endTime = Time.realtimeSinceStartup + LifeTime + index * 0.05f;
        gameObject.SetActive(true);
        Place();
    }

    void Update()
    {
        Place();
        if (Time.realtimeSinceStartup >= endTime)
        {
            gameObject.SetActive(false);
        }
    }

    private void Place()
    {
        if (target == null || GameMain.MainCamera == null || UIManager.UICamera == null)
        {
            return;
        }
        Vector3 pos = GameMain.MainCamera.WorldToScreenPoint(target.position) + offset;
        pos = UIManager.UICamera.ScreenToWorldPoint(pos);
        pos.z = 0f;
        transform.position = pos;
    }
}
