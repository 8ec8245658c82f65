/*
 * Keeps a pooled UI marker pinned over a world object. SetData records the target and offset,
 * subscribes to message 1004, and projects target position plus offset into UI space at once.
 * RecvMsg projects it again on each later 1004 while a target is set. A fire-light effect is
 * attached to trJian only once. Clear unsubscribes, detaches the object from the UI, drops the
 * target, returns it to the pool and removes the effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlackDoorFightPao : MonoBehaviour, IMessage
{
    Transform target;
    Vector3 offset;
    ParticleEntity effect;
    public Transform trJian;

    void Awake()
    {
    }
    /// <summary>
    /// 事件通知
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 1004 && target != null)
            SetPosition();
    }
    /// <summary>
    /// 数据赋值
    /// </summary>
    public void SetData(Transform target, Vector3 offset)
    {
        Message.instance.Add(1004, this);
        this.target = target;
        this.offset = offset;
        SetPosition();
        if (effect == null)
        {
            effect = ParticleManager.instance.Add("Prefabs/Effect", "Effect_BlackDoor_FireLight", -1, trJian, true,true);
            effect.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        Message.instance.Remove(1004, this);
        UIManager.Instance.RemoveChild(transform);
        target = null;
         PoolManager.Instance.AddToPool("BlackDoorFightPao", gameObject);
        if (effect != null)
        {
            ParticleManager.instance.Remove(effect);
            effect = null;
        }
    }
    /// <summary>
    /// 更改战火的位置
    /// </summary>
    void SetPosition()
    {
        transform.position = GameUtils.World2UIPosition(target.position + offset);
    }
}
