/*
 * Waiting overlay with the same delayed spinner as WaitCommonView, plus a full-screen mask. Enable
 * resets the half-second delay and turns the mask on, except when the first data argument is
 * command 2501. Clicking the mask closes the view only when the client is disconnected and
 * DialogView is open.
 */
using UnityEngine;

[UIAttribute(Layer = UILayer.TipAndWraning)]
public class WaitView : View
{
    Transform loading;

    bool isShow = false;
    float startTime = 0;
    int timeId = -1;
    GameObject objMask;

    protected override void Start()
    {
        loading = GetChild("Center/Loading").transform;
        objMask = GetChild("Center/Mask");
        UIEventListener.Get(objMask).onClick = ClickMask;
    }

    protected override void Enable(params object[] data)
    {
        startTime = Time.realtimeSinceStartup;
        isShow = false;
        loading.gameObject.SetActive(isShow);

        if (timeId == -1)
            timeId = TimerManager.instance.Add(TimerCallBack, 0.035f, int.MaxValue, true);

        objMask.SetActive(true);
        // data[0] is cast to int, so the first argument must be a boxed int; with no arguments the
        // mask stays on.
        if (data.Length > 0)
        {
            int cmd = (int)data[0];
            if (cmd == 2501)
            {
                objMask.SetActive(false);
                Debuger.LogError("喵喵喵 cmd:" + cmd);
            }
        }
    }

    public void ClickMask(GameObject obj)
    {
        // While still connected, or with no dialog shown, the click does nothing and the overlay
        // stays.
        if (!Client.Instance.GetConnect() && UIManager.Instance.IsShowView("DialogView"))
        {
            UIManager.Instance.HideView("WaitView");
        }
    }

    protected override void Dormancy()
    {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
    }

    void TimerCallBack(int value)
    {
        // The spinner appears only after more than 0.5 s of real time since Enable, then turns 6
        // degrees in the negative z direction on each tick.
        if (!isShow && Time.realtimeSinceStartup - startTime > 0.5f)
        {
            isShow = true;
            loading.gameObject.SetActive(isShow);
        }
        if (isShow)
        {
            Quaternion quaternion = loading.localRotation;
            Vector3 vec3 = quaternion.eulerAngles;
            vec3.z = vec3.z - 6;
            quaternion.eulerAngles = vec3;
            loading.localRotation = quaternion;
        }
    }
}
