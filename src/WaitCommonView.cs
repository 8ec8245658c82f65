/*
 * Loading overlay that stays blank for the first half second after Enable, then shows a spinner
 * turned by a repeating TimerManager callback until Dormancy removes the timer.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning )]
public class WaitCommonView : View
{
    Transform loading;

    bool isShow = false;
    float startTime = 0;
    int timeId=-1;
    protected override void Start()
    {
        loading = GetChild("Center/Loading").transform;
    }

    protected override void Enable(params object[] data)
    {
        startTime = Time.realtimeSinceStartup;
        isShow = false;
        loading.gameObject.SetActive(isShow);
        // timeId of -1 means no timer is registered, so a second Enable does not add another one.
        if(timeId ==-1)
            timeId = TimerManager.instance.Add(TimerCallBack, 0.035f, int.MaxValue,true);
    }
    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }

    void TimerCallBack(int value)
    {
        if (!isShow && Time.realtimeSinceStartup - startTime > 0.5f)
        {
            isShow = true;
            loading.gameObject.SetActive(isShow);
        }
        if (isShow)
        {
            Quaternion quaternion = loading.localRotation;
            Vector3 vec3 = quaternion.eulerAngles;
            // Each tick turns the spinner by 6 degrees in the negative z direction.
            vec3.z = vec3.z - 6;
            quaternion.eulerAngles = vec3;
            loading.localRotation = quaternion;
        }
    }
}
