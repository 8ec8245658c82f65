/*
 * Wraps a pooled, clickable label that floats above a scene object. SetData stores the target,
 * area and callback, picks a height offset by type (2 for Pub, 3 for PVP, 2.5 otherwise), and then
 * places and scales the item. Message 9032 hides it when the given area equals its own or is PVE.
 * Message 9033 shows it while MainUIView is up or whenever any data is passed. Message 1004
 * rescales it to the scene controller's scale. Clicking the Background child calls the callback
 * with the stored type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuildIdlePaoItem : IMessage
{
    public GameObject gameObject;
    public Transform transform;
    /// <summary>
    /// 战火上的文本
    /// </summary>
    UILabel mLabShow;
    /// <summary>
    /// 战火目标
    /// </summary>
    Transform target;
    int areaId;
    int bid;
    Action<eIdlePaoType> action;
    eIdlePaoType type;
    Vector3 offset = new Vector3(0, 3, 0);

    public BuildIdlePaoItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mLabShow = transform.Find("Lab_info").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Background").gameObject).onClick = OnClick;
        Message.instance.Add(9032, this);
        Message.instance.Add(9033, this);
        Message.instance.Add(1004, this);
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 9032)
            gameObject.SetActive(areaId != (int)data[0] && (int)data[0] != (int)eAreaType.PVE);
        else if (cmd == 9033)
            gameObject.SetActive(UIManager.Instance.IsShowView("MainUIView") || data.Length > 0);
        else if (cmd == 1004)
            SetScale();
    }
    /// <summary>
    /// 创建PVB点击战火
    /// </summary>
    public void SetData(Transform target, int areaId, int bid, string info, eIdlePaoType type, Action<eIdlePaoType> action)
    {
        this.target = target;
        this.areaId = areaId;
        this.bid = bid;
        mLabShow.text = info;
        this.type = type;
        this.action = action;
        if (type == eIdlePaoType.Pub)
            offset = new Vector3(0, 2, 0);
        else if (type == eIdlePaoType.PVP)
            offset = new Vector3(0, 3, 0);
        else
            offset = new Vector3(0, 2.5f, 0);
        SetPosition();
        SetScale();
    }
    void OnClick(GameObject go)
    {
        if (action != null)
            action.Invoke(type);
    }
    /// <summary>
    /// 设置战火位置
    /// </summary>
    public void SetPosition()
    {
        // Position is set only here, from target plus offset projected to UI space. Message 1004
        // updates the scale but not the position.
        transform.position = GameUtils.World2UIPosition(target.position + offset);
    }
    public void SetScale()
    {
        float scale = GameMain.instance.SceneCtl.GetScale();
        transform.localScale = Vector3.one * scale;
    }
    /// <summary>
    /// Unsubscribes from all three messages before returning the object to the pool.
    /// </summary>
    public void Dispose()
    {
        Message.instance.Remove(9032, this);
        Message.instance.Remove(9033, this);
        Message.instance.Remove(1004, this);
        PoolManager.Instance.AddToPool("BuildIdlePaoItem", gameObject);
    }
}
