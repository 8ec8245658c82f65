/*
 * Keeps the player's social lists: friends, sent and received applications, recommendations and
 * alliance members. Each setter turns server list entries into OtherPlayerData and broadcasts
 * MSG_FRIEND_REFRESH_ALL. SetAllianceList clears the alliance lists, drops the player's own uid,
 * then has RefreshAllList split members into leader/assistant and member buckets.
 * GetAllianceMemsList joins those buckets, leaders and assistants first. Search text in serachStr
 * drives the name highlighting in GetSerachName.
 */
using System;
using System.Collections.Generic;
using Dragon;

public class FriendDatabase
{  
    public List<OtherPlayerData> friendApplyGet;    //获取好友列表
    public List<OtherPlayerData> friendApplySend;  //发送好友列表
    public List<OtherPlayerData> mRecommendFriends;    //推荐的玩家
    public List<OtherPlayerData> mAllianceList;    //联盟成员
    public List<OtherPlayerData> mApplyForMeList;   //已申请加入我的联盟
    public List<OtherPlayerData> mMyAllfriendList;   //我的所有好友

    /// <summary>
    /// Set to true when the incoming friend's friendId is already in mMyAllfriendList; a true value
    /// blocks the add.
    /// </summary>
    private bool isCanAdd = false;

    /// <summary>
    /// mTempList holds Leader and Assistant members; mTempNumberList holds Member entries. Other
    /// statuses go in neither list.
    /// </summary>
    private List<OtherPlayerData> mTempList =new List<OtherPlayerData>();   
    private List<OtherPlayerData> mTempNumberList =new List<OtherPlayerData>();

    private List<OtherPlayerData> mSortFriendList = new List<OtherPlayerData>();
    public string serachStr =  string.Empty;
    public string OtherPlayerLanguage = string.Empty;
    public FriendDatabase()
    {
        friendApplyGet = new List<OtherPlayerData>();
        mRecommendFriends = new List<OtherPlayerData>();
        mAllianceList = new List<OtherPlayerData>();
        mApplyForMeList = new List<OtherPlayerData>();
        friendApplySend = new List<OtherPlayerData>();
        mMyAllfriendList = new List<OtherPlayerData>();

        mSortFriendList = new List<OtherPlayerData>();
        mTempList = new List<OtherPlayerData>();
        mTempNumberList = new List<OtherPlayerData>();
    }
    /// <summary>
    /// 联盟 排序
    /// </summary>
    public void RefreshAllList()
    {
        // Appends without clearing, so it relies on SetAllianceList having just emptied both
        // buckets. Calling it on its own would add every member a second time.
        foreach (OtherPlayerData data in mAllianceList)
        {
            switch (data.AllianceStatus)
            {
                case eAllianceStatus.Leader:
                case eAllianceStatus.Assistant:
                    mTempList.Add(data);
                    break;
                case eAllianceStatus.Member:
                    mTempNumberList.Add(data);
                    break;

            }
        }
    }
    /// <summary>
    /// 好友 排序
    /// </summary>
    public List<OtherPlayerData> GetAllFriendList()
    {
        // Sorts a copy, so the stored friend list keeps its insertion order.
        List<OtherPlayerData> mList = new List<OtherPlayerData>(mMyAllfriendList);
        mList.Sort(OtherPlayerData.SortByVIPLevelAndName);
        return mList;
    }

    public List<OtherPlayerData> GetAllianceMemsList()
    {
        // Rebuilt into one shared list on each call, so a list returned earlier is overwritten.
        mSortFriendList.Clear();
       
        for(int i=0;i<mTempList.Count;i++)
        {
            mSortFriendList.Add(mTempList[i]);
        }
        for (int i = 0; i < mTempNumberList.Count; i++)
        {
            mSortFriendList.Add(mTempNumberList[i]);
        }
      return mSortFriendList;
    }


   




    public void SetPlayerFriend(List<FriendInfoList> list,bool isfrist=false)
    {
        // When isfrist is true, the friend list is replaced by the whole incoming list.
        if (isfrist)
        {
            mMyAllfriendList.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                OtherPlayerData data = new OtherPlayerData();
                data.SetPlayerInfo(list[i]);
                mMyAllfriendList.Add(data);
            }
        }
        // A single-entry list is added only if its friendId is not already present. After a first
        // load of one entry, that entry is found and not added twice. Lists of several entries
        // with isfrist false change nothing, but the refresh message is still sent.
        if (list.Count == 1)
        {
            OtherPlayerData data = new OtherPlayerData();
            data.SetPlayerInfo(list[0]);
            isCanAdd = false;
            for (int i = 0; i < mMyAllfriendList.Count; i++)
            {
                if (mMyAllfriendList[i].friendId == data.friendId)
                {
                    isCanAdd = true;
                    break;
                }
            }

            if (!isCanAdd)
            {
                mMyAllfriendList.Add(data);
            }
        }

        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    }

    public void SetApplySendList(List<FriendApplySendList> list,bool isfrist=false)
    {
        // Entries are appended without a duplicate check, so only an isfrist call resets the list.
        if (isfrist)
        {
            friendApplySend.Clear();
        }
        for (int i = 0; i < list.Count; i++)
        {
            OtherPlayerData data = new OtherPlayerData();
            data.SetPlayerInfo(list[i]);
            friendApplySend.Add(data);
        }
        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    }


    public void SetApplyGetList(List<FriendApplyGetList> list,bool isfrist=false)
    {
        if (isfrist)
        {
            friendApplyGet.Clear();
        }

        for (int i = 0; i < list.Count; i++)
        {
            OtherPlayerData data = new OtherPlayerData();
            data.SetPlayerInfo(list[i]);
            friendApplyGet.Add(data);
        }

        
        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    }


    public void SetRecommendList(List<FriendRecommendList> list,bool isfrist=false)
    {
        if (isfrist)
        {
            mRecommendFriends.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                OtherPlayerData data = new OtherPlayerData();
                data.SetPlayerInfo(list[i]);
                mRecommendFriends.Add(data);
            }
        }
        else
        {
            // Outside a first load, only a single-entry list is used, and it only updates
            // FriendState on the recommendation whose friendId equals iUID. No entry is added.
            if (list.Count == 1)
            {
                for (int i = 0; i < mRecommendFriends.Count; i++)
                {
                    if (mRecommendFriends[i].friendId == list[0].iUID)
                    {
                        mRecommendFriends[i].FriendState = (eFriendState)list[0].iState;
                    }
                }
            }
        }

        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    }


    public void SetAddFriend(List<FriendApplySendList> list)
    {
        // Only a single-entry list is appended; any other count just sends the refresh message.
        if (list.Count == 1)
        {
            OtherPlayerData data = new OtherPlayerData();
            data.SetPlayerInfo(list[0]);
            friendApplySend.Add(data);
        }

        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    }


    public void SetAllianceList(List<FriendAllianceList> list)
    {
        mAllianceList.Clear();
        mTempList.Clear();
        mTempNumberList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            OtherPlayerData data = new OtherPlayerData();
            data.SetPlayerInfo(list[i]);
            // The player's own uid is left out, so members always means other players.
            if(data.friendId != DatabaseManager.PlayerDatabase.Player.uid)
                mAllianceList.Add(data);
        }
        RefreshAllList();
        // Both buckets are sorted only when there is at least one leader or assistant. Otherwise
        // members keep the server order.
        if (mTempList.Count > 0)
        {
            mTempList.Sort(OtherPlayerData.SortByAllianceStatusVIPLevelAndName);
            mTempNumberList.Sort(OtherPlayerData.SortByVIPLevelAndName);
        }
        Message.instance.Send((int)MessageID.MSG_FRIEND_REFRESH_ALL);
    } 


    public List<OtherPlayerData> GetmRecommendFriends()
    {
        return mRecommendFriends;
    }

    public List<OtherPlayerData> GetfriendApplyGet()
    {
        for (int i = 0; i < friendApplyGet.Count; i++)
        {
            if (friendApplyGet[i].FriendState == eFriendState.ApplyAdded)
            {
                friendApplyGet.Remove(friendApplyGet[i]);
                // Steps back after a removal so the entry that shifted into slot i is also
                // checked. For example, with states [ApplyAdded, ApplyAdded, other], both matching
                // entries are removed.
                i--;
            }
        }
        return friendApplyGet; 
    }

    /// <summary>
    /// Removes entries whose friendId matches Uid. No message is sent.
    /// </summary>
    public void DeleteFriend(long Uid)
    {
        for (int i = 0; i < mMyAllfriendList.Count; i++)
        {
            if (mMyAllfriendList[i].friendId == Uid)
            {
                mMyAllfriendList.Remove(mMyAllfriendList[i]);
            }
        }
    }

    public string GetSerachName(string nickName)
    {
        if (!string.IsNullOrEmpty(serachStr))
        {
            // Highlights the first occurrence of the search text. The closing tag is inserted
            // first so nameIndex still points at the start. For example, with search "ab", "xabc"
            // becomes "x[00ff00]ab[-]c".
            int nameIndex = nickName.IndexOf(serachStr);
            if (nameIndex >= 0)
            {
                nickName = nickName.Insert(nameIndex + serachStr.Length, "[-]");
                nickName = nickName.Insert(nameIndex, "[00ff00]");
            }
        }
       return  nickName;
    }


    /// <summary>
    /// serachStr and OtherPlayerLanguage are not reset.
    /// </summary>
    public void Clear()
    {
        friendApplyGet.Clear();
        mRecommendFriends.Clear();
        mAllianceList.Clear();
        mApplyForMeList.Clear();
        friendApplySend.Clear();
        mMyAllfriendList.Clear();

        mSortFriendList.Clear();
        mTempList.Clear();
        mTempNumberList.Clear();
    }
}
