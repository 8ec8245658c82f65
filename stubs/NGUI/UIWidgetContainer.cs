// Stand-in for NGUI's UIWidgetContainer (NGUI, not in the repository): the empty base of grids,
// tables, toggles, buttons and progress bars.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
