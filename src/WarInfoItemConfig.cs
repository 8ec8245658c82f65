/*
 * Pairs one war report with the selection and drag flags that WarInfoItemView reads and updates
 * for its list row.
 */
using UnityEngine;

public class WarInfoItemConfig {

    public WarInfoData data;
    /// <summary>
    /// 是否选中
    /// </summary>
    public bool isSelected;
    /// <summary>
    /// 是否可以拖拽
    /// </summary>
    public bool isCanDrag;

    public WarInfoItemConfig(WarInfoData data, bool isSelected , bool isCanDrag) {
        this.data = data;
        this.isCanDrag = isCanDrag;
        this.isSelected = isSelected;
    }

}
