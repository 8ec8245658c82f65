/*
 * Runs timed position tweens on Transforms and timed velocity moves on CharacterControllers, both
 * measured in real time. Callers get a pooled MoveEntity from MoveManager.Create, call one of its
 * SetData overloads, and pass it to MoveManager.Add. MoveManager.Update is then called every
 * frame: it calls OnMove on each active entity, and on a later frame it removes finished or
 * stopped entities, clears them and puts them back in the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One move job. SetData picks Move or SimpleMove as OnMove, and state stays true until the move
/// ends or MoveManager.Remove clears it.
/// </summary>
public class MoveEntity
{
    public delegate void CallBack();

    /// <summary>
    /// 移动状态
    /// </summary>
    public bool state = false;

    // 实体对象
    Transform target;
    CharacterController character;
    // 回调对象
    MoveCallBack callBack;
    // 扩展数据
    object data;
    // 起点
    Vector3 startPos;
    // 终点
    Vector3 endPos;
    // 方向向量
    Vector3 direction;
    // 距离
    float distance;
    // 起始时间
    float startTime;
    // 结束时间
    float endTime;
    // 毁掉函数
    public CallBack OnMove;

    public MoveEntity()
    {
    }

    public void SetData(Transform target, Vector3 startPos, Vector3 endPos, float time, MoveCallBack callBack, object data)
    {
        this.target = target;
        this.startPos = startPos;
        this.endPos = endPos;
        this.callBack = callBack;
        this.data = data;

        // The vector runs from the end to the start, so direction points backwards, and Move
        // subtracts it. Example: start (0,0,0) and end (10,0,0) give direction (-1,0,0) and
        // distance 10. Halfway through, the result is 5, and the position is 0 - (-1)*5 = (5,0,0).
        Vector3 vector = startPos - endPos;
        this.direction = vector.normalized;
        this.distance = vector.magnitude;
        this.startTime = Time.realtimeSinceStartup;
        // With a time of 0, endTime equals startTime, so the first Move call takes the end branch
        // and snaps to endPos without dividing.
        this.endTime = this.startTime + time;
        this.OnMove = Move;
        this.state = true;
    }

    public void SetData(CharacterController character, Vector3 startPos, Vector3 endPos, float time, MoveCallBack callBack, object data)
    {
        this.character = character;
        this.startPos = startPos;
        this.endPos = endPos;
        this.callBack = callBack;
        this.data = data;

        Vector3 vector = endPos - startPos;
        this.direction = vector.normalized;
        this.distance = vector.magnitude;
        // Here direction becomes a velocity in units per second. Example: (0,0,0) to (6,0,0) over
        // 2 seconds gives (3,0,0).
        this.direction *= distance / time;

        this.startTime = Time.realtimeSinceStartup;
        this.endTime = this.startTime + time;
        this.OnMove = SimpleMove;
        this.state = true;
    }

    public void Clear()
    {
        this.target = null;
        this.character = null;
        this.callBack = null;
        this.data = null;
        this.OnMove = null;
        this.state = false;
    }

    void Move()
    {
        float time = Time.realtimeSinceStartup;
        if (time < endTime)
        {
            // This is the elapsed fraction of the duration times the total distance, so the
            // position is interpolated linearly from startPos.
            float result = ((time - startTime) / (endTime - startTime)) * distance;
            target.localPosition = startPos - this.direction * result;
            state = true;
        }
        else
        {
            // The end branch places the target exactly on endPos before the callback runs. The
            // callback receives the entity and its extra data.
            target.localPosition = endPos;
            state = false;
            if (callBack != null)
                callBack(this, data);
        }
    }

    void SimpleMove()
    {
        if (Time.realtimeSinceStartup < endTime)
        {
            // CharacterController.SimpleMove is given the velocity every frame until the end time.
            // Unlike Move, nothing snaps the character to endPos, so where it stops depends on
            // frame timing and collisions.
            character.SimpleMove(this.direction);
            state = true;
        }
        else
        {
            state = false;
            if (callBack != null)
                callBack(this, data);
        }
    }
}

public class MoveManager
{
    public static readonly MoveManager instance = new MoveManager();

    /// <summary>
    /// These are the active entities. A finished entity stays in this list until the next Update
    /// sees that its state is false.
    /// </summary>
    private List<MoveEntity> moveList;
    private Stack<MoveEntity> pools;

    public MoveManager()
    {
        moveList = new List<MoveEntity>();
        pools = new Stack<MoveEntity>();
    }

    public void Update()
    {
        MoveEntity data;
        int i = 0;
        while (i < moveList.Count)
        {
            data = moveList[i];
            // The state is checked before OnMove. An entity that finishes during this frame is
            // therefore only pooled on the next Update, and one stopped through Remove never gets
            // another OnMove call.
            if (!data.state)
            {
                // The index is not advanced after RemoveAt, because the next element now sits at
                // i.
                moveList.RemoveAt(i);
                AddToPool(data);
            }
            else
            {
                data.OnMove();
                i++;
            }
        }
    }

    public MoveEntity Create()
    {
        // A pooled entity was cleared by AddToPool, so it must be given SetData before Add.
        if (pools.Count > 0)
            return pools.Pop();
        return new MoveEntity();
    }

    public void Add(MoveEntity data)
    {
        moveList.Add(data);
    }

    public void Remove(MoveEntity data)
    {
        // Remove only flags the entity. It actually leaves moveList, is cleared and is pooled on
        // the next Update, and no callback runs.
        if (data != null)
            data.state = false;
    }

    public void Clear()
    {
        // Clear wipes every active entity and drops the pool as well, so later Create calls make
        // new instances.
        int count = moveList.Count;
        for (int i = 0; i < count; i++)
            moveList[i].Clear();
        moveList.Clear();
        pools.Clear();
    }

    private void AddToPool(MoveEntity data)
    {
        data.Clear();
        pools.Push(data);
    }
}
