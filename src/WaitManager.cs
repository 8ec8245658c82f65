/*
 * Tracks commands that are waiting for a reply, and shows or hides a "WaitView" panel according to
 * the connection state and the queue. Add queues a command and shows the panel when the client is
 * connected. Remove and Clear take commands off the queue, and Update drops commands that have
 * waited too long. Each of these then calls CheckWait, which hides the panel once the client is
 * connected and nothing is left waiting. Queue entries are recycled through a stack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitManager
{
    public static readonly WaitManager instance = new WaitManager();

    private class WaitEntity
    {
        public int cmd;
        public float time;
    }

    // 等待处理队列
    private List<WaitEntity> waitList;
    // 对象池队列
    private Stack<WaitEntity> pools;

    public WaitManager()
    {
        waitList = new List<WaitEntity>();
        pools = new Stack<WaitEntity>();
    }

    public void Update()
    {
        // The timeout scan runs only on every 30th frame.
        if (Time.frameCount % 30 == 0)
        {
            int count = waitList.Count;
            float time = Time.realtimeSinceStartup;
            int i;
            for (i = 0; i < count; )
            {
                // An entry times out once more than 10 real seconds have passed since Add.
                // Example: one queued at 5.0 is dropped at the first scan after 15.0.
                if (time - waitList[i].time > 10)
                {
                    Debuger.LogError("cmd=" + waitList[i].cmd + " request timeout...");
                    pools.Push(waitList[i]);
                    // RemoveAt shifts the next entry into index i, so count is decremented and i
                    // is not advanced.
                    waitList.RemoveAt(i);
                    count--;
                }
                else
                {
                    i++;
                }
            }
            CheckWait();
        }
    }

    // 缓存指令
    public void Add(int cmd)
    {
        WaitEntity entity;
        if (pools.Count > 0)
            entity = pools.Pop();
        else
            entity = new WaitEntity();
        entity.cmd = cmd;
        entity.time = Time.realtimeSinceStartup;
        waitList.Add(entity);

        // 在连接成功后才可以显示
        ConnectState state = Client.Instance.GetConnectState();
        if (state == ConnectState.Connected)
            UIManager.Instance.ShowView("WaitView");
    }

    // 移除一个指令
    public void Remove(int cmd)
    {
        int count = waitList.Count;
        for (int i = 0; i < count; i++)
        {
            // Only the first queued entry for the command is removed. Another Add of the same
            // command stays in the queue.
            if (cmd == waitList[i].cmd)
            {
                pools.Push(waitList[i]);
                waitList.RemoveAt(i);
                break;
            }
        }
        CheckWait();
    }

    // 清空指令
    public void Clear()
    {
        int count = waitList.Count;
        for (int i = 0; i < count; i++)
        {
            pools.Push(waitList[i]);
        }
        waitList.Clear();
        CheckWait();
    }

    // 当网络正常且等待队列为空时隐藏等待界面
    private void CheckWait()
    {
        ConnectState state = Client.Instance.GetConnectState();
        if (state == ConnectState.Connected && waitList.Count <= 0 && UIManager.Instance.IsShowView("WaitView"))
            UIManager.Instance.HideView("WaitView");
    }
}
