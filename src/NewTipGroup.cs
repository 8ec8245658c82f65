using UnityEngine;

/// <summary>
/// A "new talent / new skill" line of the level-up reward: a tip text (Lbl_Tip), the names unlocked
/// (Lbl_Value) and a check button (Btn_Check).
/// </summary>
public class NewTipGroup
{
    private Transform root;
    private UILabel tipLabel;
    private UILabel valueLabel;
    private GameObject checkButton;

    public NewTipGroup(Transform root, string tip)
    {
        this.root = root;
        Transform child = root.Find("Lbl_Tip");
        if (child != null)
        {
            tipLabel = child.GetComponent<UILabel>();
            tipLabel.text = tip;
        }
        child = root.Find("Lbl_Value");
        if (child != null)
        {
            valueLabel = child.GetComponent<UILabel>();
        }
        child = root.Find("Btn_Check");
        checkButton = child != null ? child.gameObject : root.gameObject;
    }

    public GameObject GetBtn_Check
    {
        get { return checkButton; }
    }

    /// <summary>
    /// Shows the line with the names unlocked; an empty text hides it.
    /// </summary>
    public void SetValue(string value)
    {
        if (valueLabel != null)
        {
            valueLabel.text = value;
        }
        root.gameObject.SetActive(!string.IsNullOrEmpty(value));
    }

    public void SetPos(Vector3 position)
    {
        root.localPosition = position;
    }

    public void Hide()
    {
        root.gameObject.SetActive(false);
    }
}
