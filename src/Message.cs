/*
 * Keeps a single shared table that maps integer command codes to lists of IMessage handlers, and
 * Send passes the command and its arguments to each live handler registered for it. Remove only
 * nulls a handler's slot. The top-level dispatch in ExecMsg later removes those null slots, and
 * deletes a command's key once its list has no entries left. Nothing is locked, so all calls must
 * come from one thread.
 */
using System.Collections.Generic;
using UnityEngine;

public class Message
{
    public static readonly Message instance = new Message();

    // 存放事件字典当派发事件时将全部存放的方法调用
    protected Dictionary<int, List<IMessage>> msgDic;

    // 正在派发的嵌套层数，嵌套派发时不压缩列表
    private int dispatchDepth;

    public Message()
    {
        msgDic = new Dictionary<int, List<IMessage>>();
    }

    public void Send(int cmd, params object[] data)
    {
        ExecMsg(cmd, data);
    }

    // 添加事件处理响应函数
    public void Add(int cmd, IMessage msg)
    {
        // 必须保证单线程可以不用加锁
        List<IMessage> list;
        if (!msgDic.TryGetValue(cmd, out list))
        {
            list = new List<IMessage>();
            msgDic.Add(cmd, list);
        }
        // Adding the same handler twice to the same command has no effect.
        if (!list.Contains(msg))
            list.Add(msg);
    }

    // 移除事件处理响应函数
    public void Remove(int cmd, IMessage msg)
    {
        List<IMessage> list;
        if (msgDic.TryGetValue(cmd, out list))
        {
            // The slot is nulled rather than removed, so a handler can unregister itself or
            // another handler during dispatch without moving the indices of the running loop.
            int index = list.IndexOf(msg);
            if (index > -1)
                list[index] = null;
        }
    }

    // 清空事件处理响应
    public void Clear()
    {
        msgDic.Clear();
    }

    // 执行事件响应方法
    private void ExecMsg(int cmd, params object[] data)
    {
        List<IMessage> list;
        if (msgDic.TryGetValue(cmd, out list))
        {
            // The count is taken once at the start. Handlers added during this dispatch are
            // appended past it and are first called on the next Send.
            int count = list.Count;
            int i = 0;
            dispatchDepth++;
            try
            {
                while (i < count)
                {
                    if (list[i] != null)
                    {
                        list[i].RecvMsg(cmd, data);
                        i++;
                    }
                    else if (dispatchDepth > 1)
                    {
                        i++;
                    }
                    else
                    {
                        // This branch does not advance i, because the next entry shifts down into
                        // index i. Example: for [A, null, B], A runs, the null is removed, and B
                        // is then found at index 1.
                        list.RemoveAt(i);
                        count--;
                    }
                }
            }
            finally
            {
                dispatchDepth--;
            }
            if (count <= 0)
                msgDic.Remove(cmd);
        }
    }
}
