/*
 * Finds the Lbl_Title and Lbl_Value labels under one group, sets the title at construction and
 * lets SetValue change the value later. A null group or a missing child leaves that label null,
 * and every write checks for null, so absent labels are skipped without error.
 */
using UnityEngine;

/// <summary>
/// A title label and a value label under one group object (children Lbl_Title and Lbl_Value).
/// </summary>
public struct TitleValueStruct
{
    private UILabel titleLabel;
    private UILabel valueLabel;

    public TitleValueStruct(Transform group, string title)
    {
        // A struct constructor must assign every field, hence the explicit nulls before the
        // lookups.
        titleLabel = null;
        valueLabel = null;
        if (group != null)
        {
            Transform child = group.Find("Lbl_Title");
            if (child != null)
            {
                titleLabel = child.GetComponent<UILabel>();
            }
            child = group.Find("Lbl_Value");
            if (child != null)
            {
                valueLabel = child.GetComponent<UILabel>();
            }
        }
        if (titleLabel != null)
        {
            titleLabel.text = title;
        }
    }

    public void SetValue(string value)
    {
        if (valueLabel != null)
        {
            valueLabel.text = value;
        }
    }
}
