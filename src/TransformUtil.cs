using UnityEngine;

/// <summary>
/// Placing objects under a parent and icons beside labels.
/// </summary>
public class TransformUtil
{
    /// <summary>
    /// Puts child under parent with a zero position, no rotation and scale 1.
    /// </summary>
    public static void Reset(Transform child, Transform parent)
    {
        child.parent = parent;
        Reset(child);
    }

    public static void Reset(Transform transform)
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Puts icon on the label's row, offsetX left of it and shifted by the text length: each
    /// character of lengthOffset moves it by half the label's font size.
    /// </summary>
    public static void SetLabelAnchor(Transform icon, Transform label, float offsetX, float lengthOffset)
    {
        if (icon == null || label == null)
        {
            return;
        }
        float charWidth = 10f;
        UILabel uiLabel = label.GetComponent<UILabel>();
        if (uiLabel != null)
        {
            charWidth = uiLabel.fontSize / 2f;
        }
        Vector3 pos = icon.localPosition;
        pos.x = label.localPosition.x + offsetX + lengthOffset * charWidth;
        pos.y = label.localPosition.y;
        icon.localPosition = pos;
    }
}
