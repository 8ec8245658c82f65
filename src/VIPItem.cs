using UnityEngine;

/// <summary>
/// Component on the pooled "VIPItem" object: one VIP perk row comparing the value of a level with
/// the next. Children Lab_Name, Lab_Former and Lab_Next.
/// </summary>
public class VIPItem : MonoBehaviour
{
    private UILabel mLabName;
    private UILabel mLabFormer;
    private UILabel mLabNext;

    private void Awake()
    {
        mLabName = transform.Find("Lab_Name").GetComponent<UILabel>();
        mLabFormer = transform.Find("Lab_Former").GetComponent<UILabel>();
        mLabNext = transform.Find("Lab_Next").GetComponent<UILabel>();
    }

    /// <summary>
    /// Counts (farmers, queues, searches) show as whole numbers, rates as percentages; a value that
    /// grows from one level to the next is shown in green.
    /// </summary>
    public void SetData(VipAddType type, float former, float next)
    {
        mLabName.text = LanguageManager.Instance.GetLanguage("VipAdd_" + type);
        mLabFormer.text = Format(type, former);
        mLabNext.text = Format(type, next);
        mLabNext.color = next > former ? Color.green : Color.white;
    }

    private string Format(VipAddType type, float value)
    {
        switch (type)
        {
            case VipAddType.FreeFarmer:
            case VipAddType.Building:
            case VipAddType.Team:
            case VipAddType.FreeSearch:
                return Mathf.RoundToInt(value).ToString();
            default:
                return "+" + System.Math.Round(value, 2) + "%";
        }
    }
}
