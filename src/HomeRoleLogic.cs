/*
 * Creates and runs the home scene's walking figures. The constructor reads two JSON parameters: a
 * list of path ids for free figures under the given container, and a map of [building, path,
 * isMore] triples for figures on buildings. It then registers a timer whose callback polls every
 * figure, and a listener for BUILD_ROLE_ANIM that starts and ends building figures. Dispose
 * removes the listener and the timer before disposing each figure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using MiniJSON;

/// <summary>
/// 小人管理
/// </summary>
public class HomeRoleLogic : IMessage 
{
    private Transform mTransform;
    private Dictionary<int,PathConfig> pathDic;
    private List<HomeRole> roleList;
	private List<HomeRole> buildRoleList;//建筑物身上的
	private int timeId = -1;
	
	//配置
	private int lockId;
	private bool isCreateRes;
	//锁定ID
    public HomeRoleLogic(Transform transform)
    {
        mTransform = transform;
        // lockId is set before IfCreateRescourse reads it, and isCreateRes is ready before the
        // CreateRole calls below use it.
        lockId = 9006;
        isCreateRes = IfCreateRescourse();
        pathDic = ConfigManager.Instance.GetConfigs<PathConfig>();
        roleList = new List<HomeRole>();
		buildRoleList = new List<HomeRole>();
		
		var str = LanguageManager.Instance.GetParameter("HomeRole");
        var list = MiniJSON.Json.Deserialize(str) as List<object>;
        if (list != null && list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // MiniJSON returns whole numbers as long, so each is unboxed as long before
                // narrowing; an element of any other type throws here.
                int ruleId = (int)((long)list[i]);
                CreateRole(ruleId);
            }
        }
		
		//获取建筑物身上动画数据
		var str1 = LanguageManager.Instance.GetParameter("HomeBuildRole");
		var list1 = MiniJSON.Json.Deserialize(str1) as Dictionary<string, object>;
		if (list1 != null && list1.Count > 0)
        {
			// Keys are ignored. Each value is [building id or 0, path id, isMore]; for example [0,
			// 12, 0] gives a free figure on path 12 in roleList.
			foreach(List<object> l in list1.Values)
			{
				 int isWorld = (int)((long)l[0]);
				 int ruleId = (int)((long)l[1]);
				 int isMore = (int)((long)l[2]);
				 CreateRole(isWorld, ruleId, isMore);
			}
        }
		
		// The timer id is kept so Dispose can remove it.
		timeId = TimerManager.instance.Add(TimerCallBack, 1f, int.MaxValue, false);
		Message.instance.Add((int)MessageID.BUILD_ROLE_ANIM, this);
    }
	
	public void RecvMsg(int cmd, params object[] data)
	{
		switch (cmd)
		{
            case (int)MessageID.BUILD_ROLE_ANIM:
                SetBuildRoleAnim((int)data[0], (int)data[1]);
                break;
		}
	}

    public void CreateRole(int pathId)
    {
		// Path ids 174 to 191 are skipped when isCreateRes is true; ids missing from pathDic are
		// skipped without notice.
		if(pathId >= 174 && pathId <= 191)
		{
			if(isCreateRes)
			{
				return;
			}
		}
        PathConfig pathConfig;
        if (pathDic.TryGetValue(pathId, out pathConfig))
        {
            HomeRole role = new HomeRole(pathConfig, mTransform);
            roleList.Add(role);
        }
    }

	/// <summary>
	/// True only when the grid config for lockId exists and BuildingDatabase reports that grid as
	/// locked.
	/// </summary>
	public bool IfCreateRescourse()
	{
		bool isTrue = false;
		GridLimitConfig gridLimitConfig = DatabaseManager.BuildingDatabase.GetGridLimitConfig(lockId);
        if(gridLimitConfig != null)
        {
			if(DatabaseManager.BuildingDatabase.IsLockGrid(gridLimitConfig))
    		{
    			isTrue = true;
    		}
         }
		return isTrue;
	}
	
    public void CreateRole(int isWorld, int pathId, int isMore)
    {
        PathConfig pathConfig;
        if (pathDic.TryGetValue(pathId, out pathConfig))
        {
			if(isWorld == 0)
			{
				HomeRole role = new HomeRole(pathConfig, mTransform);
            	roleList.Add(role);
			}else
			{
				// A building not found in the database gets no figure.
				HomeBuild build = DatabaseManager.BuildingDatabase.HomeBuildingData(isWorld);
				if(build == null)
				{
					return;
				}
				Transform parent = build.mTransform;
				// Building figures go to buildRoleList and are polled with Check(1).
				HomeRole role = new HomeRole(pathConfig, mTransform, isWorld, isMore,parent);
				buildRoleList.Add(role);
			}
        }
    }
	
	/// <summary>
	/// With isMore nonzero, it starts building figures that match both ids and ends free-list
	/// figures whose buildId is nonzero. With isMore 0, it starts free-list figures with this
	/// buildId and ends building figures that match both ids.
	/// </summary>
	public void SetBuildRoleAnim(int buildId,int isMore = 0)
	{
		if(isMore != 0)
		{
			for(int i =0;i < buildRoleList.Count;i++)
			{
				if(buildRoleList[i].buildId.Equals(buildId) && buildRoleList[i].isMore.Equals(isMore))
				{
					HomeRole role = buildRoleList[i];
					role.StartAnim();
				}
			}
			
			for(int i = 0;i < roleList.Count;i ++)
			{
				if(roleList[i].buildId != 0)
				{
					HomeRole role = roleList[i];
					role.EndAnim();
				}
			}
		}else
		{
			for(int i = 0;i < roleList.Count;i++ )
			{
				if(roleList[i].buildId.Equals(buildId))
				{
					HomeRole role = roleList[i];
					role.StartAnim();
				}
			}
			
			for(int i =0 ;i < buildRoleList.Count;i ++)
			{
				if(buildRoleList[i].buildId.Equals(buildId) && buildRoleList[i].isMore.Equals(isMore))
				{
					HomeRole role = buildRoleList[i];
					role.EndAnim();
				}
			}
		}
	}
	

    public void Dispose()
    {
		// The listener and timer go first, so no callback runs against the lists after they are
		// cleared and set to null.
		Message.instance.Remove((int)MessageID.BUILD_ROLE_ANIM, this);
		TimerManager.instance.Remove(timeId);
		timeId = -1;
        mTransform = null;
        pathDic = null;
        if (roleList != null)
        {
            for (int i = 0, count = roleList.Count; i < count; i++)
            {
                roleList[i].Dispose();
            }
            roleList.Clear();
            roleList = null;
        }

		if(buildRoleList != null)
		{
			 for (int i = 0, count = buildRoleList.Count; i < count; i++)
            {
                buildRoleList[i].Dispose();
            }
			buildRoleList.Clear();
			buildRoleList = null;
		}
    }

	private void TimerCallBack(int n)
    {
        // The free list's count is read once; building figures are polled separately with
        // Check(1).
        for (int i = 0, count = roleList.Count; i < count; i++)
        {
            roleList[i].Check();
        }
		
		for(int i =0;i < buildRoleList.Count;i ++)
		{
			buildRoleList[i].Check(1);
		}
    }
}
