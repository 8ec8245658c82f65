/*
 * Moves an effect object taken from the pool along a straight line at a constant speed. Start aims
 * it from startPos to endPos and computes the travel time as distance divided by speed. Each
 * Update places it according to the elapsed time. The end time is shortened by a delay chosen by
 * id, so the callback fires slightly before arrival. For example, 20 units at speed 10 take 2
 * seconds, and id 2 fires at 1.95 seconds. Dispose destroys the object and sets id to 0, which
 * StartAnimEffect treats as finished.
 */
using System;
using UnityEngine;

public class StartAnimFireTrack 
{

    GameObject gameObject;
    Transform transform;
    public int id ;
    Vector3 dircetion;
    float distance;
    Vector3 startPos;
    float startTime;
    float endTime;
    float allTime;
    Action<int> callback;

    public StartAnimFireTrack(int id)
    {
        this.id = id;
        gameObject = PoolManager.Instance.GetAtPool("Prefabs/Effect/Eft_piantou_long_fire_qiu", null);
        transform = gameObject.transform;
    }
    public void Start(Vector3 startPos, Vector3 endPos, int speed, Action<int> callback)
    {
        this.startPos = startPos;
        this.callback = callback;
        Vector3 dir = endPos - startPos;
        dircetion = dir.normalized;
        distance = dir.magnitude;
        startTime = Time.time;
        allTime = distance / speed;
        endTime = startTime + allTime - GetDelay();
        transform.position = startPos;
        transform.forward = dircetion;
    }
    /// <summary>
    /// 计时结束时间
    /// </summary>
    float GetDelay()
    {
        if (id == 1)
            return 0.8f;
        else if (id == 2)
            return 0.05f;
        else if (id == 3)
            return 0.1f;
        else if (id == 4)
            return 0.1f;
        else if (id == 5)
            return 0.1f;
        return 0;
    }
    public void Update()
    {
        if (endTime > Time.time)
        {
            SetMove();
        }
        else
        {
            // The callback is cleared after its single call, so later Updates do nothing.
            if (callback != null)
            {
                callback(id);
                callback = null;
            }
        }
    }
    /// <summary>
    /// 直线运动
    /// </summary>
    void SetMove()
    {
        float currentDis = ((Time.time - startTime) / allTime) * distance;
        transform.position = startPos + currentDis * dircetion;
    }
    public void Dispose()
    {
        UnityEngine.Object.Destroy(gameObject);
        this.gameObject = null;
        transform = null;
        id = 0;
    }
}
