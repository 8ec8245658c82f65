/*
 * Wraps a route's forward and backward progress bars and their point markers. It hands out one
 * direction at a time as a SelectedRouteConfig, which shows that direction, fills its bar and
 * places a pointer on a point. Init hides and empties both directions; GetForward or GetBackward
 * then activates the chosen one.
 */
using System.Collections.Generic;
using UnityEngine;

public struct RouteConfig
{
    private GameObject Forward;
    private GameObject Backward;
    private UIProgressBar forwardBar;
    private UIProgressBar backwardBar;
    private List<Transform> forwardList;
    private List<Transform> backwardList;

    public RouteConfig(Transform trans, int index)
    {
        Forward = trans.Find("Forward").gameObject;
        forwardBar = Forward.GetComponent<UIProgressBar>();

        var tForwardGroup = trans.Find("Forward/PointGroup");
        forwardList = new List<Transform>();
        for (var i = 0; i < tForwardGroup.childCount; i++)
        {
            forwardList.Add(tForwardGroup.GetChild(i));
        }

        // For index 0 and 6 no Backward child is read, so both directions share the forward
        // object, bar and point list.
        Backward = Forward;
        backwardBar = forwardBar;
        backwardList = forwardList;
        if (index != 0 && index != 6)
        {
            Backward = trans.Find("Backward").gameObject;
            backwardBar = Backward.GetComponent<UIProgressBar>();

            var tBackwardGroup = trans.Find("Backward/PointGroup");
            backwardList = new List<Transform>();
            for (var i = 0; i < tBackwardGroup.childCount; i++)
            {
                backwardList.Add(tBackwardGroup.GetChild(i));
            }
        }
    }

    public void Init()
    {
        Forward.SetActive(false);
        forwardBar.value = 0;
        Backward.SetActive(false);
        backwardBar.value = 0; ;
    }

    public SelectedRouteConfig GetForward()
    {
        return new SelectedRouteConfig(Forward, forwardBar, forwardList);
    }

    public SelectedRouteConfig GetBackward()
    {
        return new SelectedRouteConfig(Backward, backwardBar, backwardList);
    }
}

public struct SelectedRouteConfig
{
    private GameObject go;
    private UIProgressBar bar;
    private List<Transform> transList;

    public SelectedRouteConfig(GameObject go, UIProgressBar bar, List<Transform> transList)
    {
        // Building a selection is what activates the direction's object, so each call to
        // GetForward or GetBackward shows it.
        go.SetActive(true);
        this.go = go;
        this.bar = bar;
        this.transList = transList;
    }

    public void SetProgress(float value)
    {
        bar.value = value;
    }

    public void SetPointer(Transform pointer, float index)
    {
        pointer.parent = go.transform;
        // The index is scaled by ten and truncated, so 0.35 selects point 3, and the result must
        // be a valid position in the point list. Setting parent keeps the pointer's world
        // position, and the next line then overwrites its localPosition with the point's.
        index *= 10;
        pointer.localPosition = transList[(int)index].localPosition;
		if (!pointer.gameObject.activeSelf)
			pointer.gameObject.SetActive(true);
    }

}
