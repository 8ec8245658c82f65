// Stand-in for NGUI's NGUITools (NGUI, not in the repository): the helpers the game and these
// stand-ins call.
using UnityEngine;

public static class NGUITools
{
    /// <summary>The first T on the object or one of its parents, or null.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        Transform t = go.transform;
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
            t = t.parent;
        }
        return null;
    }

    /// <summary>True if the behaviour is enabled and its object active in the hierarchy.</summary>
    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }
}
