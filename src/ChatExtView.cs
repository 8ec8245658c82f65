/*
 * Controls the chat extension toolbar over a UI object passed in by the caller. Show builds the
 * extensions allowed for the current channel and the player's role, binds that many ChatExtItem
 * wrappers, repositions the grid and starts a one-second timer. The timer refreshes each shown
 * item's cooldown. Close stops the timer and returns the items to the pool; Dispose also drops the
 * object reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatExtView
{
    private GameObject mGameObject;
    private UIScrollView scroll;
    private Transform gridTf;
    private UIGrid grid;
    private List<ChatExtItem> extList;

    private int showNum;    //工具数量
    private int timeKey = -1;   //时间回调

    /// <summary>
    /// 构造函数 传入实际UI
    /// </summary>
    public ChatExtView(GameObject mGameObject)
    {
        this.mGameObject = mGameObject;
        Transform tf = mGameObject.transform;
        scroll = tf.Find("Scroll").GetComponent<UIScrollView>();
        gridTf = tf.Find("Scroll/Grid");
        grid = gridTf.GetComponent<UIGrid>();

        extList = new List<ChatExtItem>();
        // Five wrappers suffice, since GetTypeList returns at most five types (the hall, for an
        // alliance leader or vice leader).
        for (int i = 0; i < 5; i++)
        {
            extList.Add(new ChatExtItem());
        }
    }

    public void Show()
    {
        List<ChatExtType> showList = GetTypeList();
        showNum = showList.Count;

        for (int i = 0; i < showNum; i++)
        {
            extList[i].SetData(showList[i], gridTf);
        }
        mGameObject.SetActive(true);
        grid.Reposition();
        scroll.ResetPosition();

        // timeKey -1 means no timer is running, so repeated Show calls start only one.
        if(timeKey == -1)
        {
            // Fires every second with int.MaxValue repeats, so it runs until Close removes it.
            timeKey = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, true);
        }
    }

    public void Close()
    {
        TimerManager.instance.Remove(timeKey);
        timeKey = -1;

        // Only the first showNum items were bound, so only those are cleared.
        for (int i = 0; i < showNum; i++)
        {
            extList[i].Clear();
        }
        grid.Reposition();
        scroll.ResetPosition();
        mGameObject.SetActive(false);
    }

    public void Dispose()
    {
        Close();
        mGameObject = null;
    }

    //时间回调
    private void TimerCallBack(int value)
    {
        for (int i = 0; i < showNum; i++)
        {
            extList[i].Update();
        }
    }

    private List<ChatExtType> GetTypeList()
    {
        List<ChatExtType> chatTypeList = new List<ChatExtType>();
        ChatType curType = DatabaseManager.ChatDatabase.nowType;
        // Alliance channel: Power, then Notice for leader or vice leader, ArmyHelp if an Embassy
        // is built, then Activity.
        if (curType == ChatType.Alliance)   //联盟
        {
            chatTypeList.Add(ChatExtType.Power);
            int pos = DatabaseManager.PlayerDatabase.Player.alliancePos;
            if (pos == (int)eAlliacnePos.Leader || pos == (int)eAlliacnePos.ViceLeader)
            {
                chatTypeList.Add(ChatExtType.Notice);
            }
            if (DatabaseManager.BuildingDatabase.HasBuilding(eBuildingType.Embassy))
            {
                chatTypeList.Add(ChatExtType.ArmyHelp);
            }
            chatTypeList.Add(ChatExtType.Activity);
        }
        else if (curType == ChatType.Private)   //私聊
        {
            chatTypeList.Add(ChatExtType.Power);
            chatTypeList.Add(ChatExtType.Activity);
        }
        else   //聊天大厅
        {
            // Hall: RollCall and Power, then for alliance members AllianceInvite (leaders only)
            // and Alliance, then Activity.
            chatTypeList.Add(ChatExtType.RollCall);
            chatTypeList.Add(ChatExtType.Power);
            if (!string.IsNullOrEmpty(DatabaseManager.PlayerDatabase.Player.allianceId))
            {
                int pos = DatabaseManager.PlayerDatabase.Player.alliancePos;
                if (pos == (int)eAlliacnePos.Leader || pos == (int)eAlliacnePos.ViceLeader)
                {
                    chatTypeList.Add(ChatExtType.AllianceInvite);
                }
                chatTypeList.Add(ChatExtType.Alliance);
            }
            chatTypeList.Add(ChatExtType.Activity);
        }
        return chatTypeList;
    }
}
