/*
 * Drives one animated figure that walks back and forth along a PathConfig route of PathPointConfig
 * points. A constructor or StartAnim builds the animation and starts the first leg. MoveManager
 * calls MoveCallBack when a leg ends, which advances to the next point. The owner's timer calls
 * Check to start stops, point actions and random pauses, and to resume walking once they expire.
 * Figures with buildId 0 use the parameterless SetTarget and SetMove, and building figures use the
 * int overloads. The calls share action, endTime, the current and target points, moveEntity and
 * the arrival flags.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 主城小人
/// </summary>
public class HomeRole
{
    /// <summary>
    /// Table of every path point by id, shared with other figures; this class reads it and writes
    /// only to its own copies in pointDic.
    /// </summary>
    private Dictionary<int, PathPointConfig> pathPointDic;//PathPointConfig 数据

    //运行数据
    private PathConfig pathConfig;//PathConfig 数据
    private SimpleAnimation animation;
    private Transform animationTf;
    private CharacterController character;
    private ActionType action;//动作
    private float endTime;//行为结束时间
    /// <summary>
    /// Index into pathConfig.path of the point being walked toward; SetTarget steps it one place in
    /// the current direction.
    /// </summary>
    private int pIndex;//运行中的路线
    private PathPointConfig nowPathPoint;//当前坐标点
    private PathPointConfig targetPathPoint;//目标坐标点
    private MoveEntity moveEntity;

	
	public int buildId;
	
	private Transform parent;
	/// <summary>
	/// Building transform used as the parent for building figures; its position, taken once into
	/// veParent, is the offset GetShiftPoint adds.
	/// </summary>
	private Transform parenttf;
	private Vector3 veParent;
	/// <summary>
	/// This figure's own shifted point copies, keyed by point id and emptied by RemovePointDic.
	/// </summary>
	private Dictionary<int,PathPointConfig> pointDic;
	/// <summary>
	/// A nonzero value delays creating the animation until StartAnim is called.
	/// </summary>
	public int isMore;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="pathConfig"></param>
    /// <param name="parent"></param>
    public HomeRole(PathConfig pathConfig, Transform parent)
    {
		pointDic = new Dictionary<int, PathPointConfig>();
        pathPointDic = ConfigManager.Instance.GetConfigs<PathPointConfig>();

        this.pathConfig = pathConfig;
        this.parent = parent;

        CreateAni(parent);
    }
	
	
	
	/// <summary>
	/// Building figure: with isMore 0 the animation is created at once under the building,
	/// otherwise only when StartAnim runs.
	/// </summary>
	public HomeRole(PathConfig pathConfig, Transform parent, int buildId, int isMore, Transform parenttf)
    {
		pointDic = new Dictionary<int, PathPointConfig>();
		this.buildId = buildId;
		this.isMore = isMore;
        this.parent = parent;
		this.parenttf = parenttf;
		veParent = parenttf.position;
        pathPointDic = ConfigManager.Instance.GetConfigs<PathPointConfig>();

        this.pathConfig = pathConfig;
		if(isMore == 0)
		{
			CreateAni(parent, 1);
		}
    }
	
	/// <summary>
	/// Builds through the parameterless CreateAni under parent. A building figure started here
	/// therefore also gets the collider setup and a shifted first target.
	/// </summary>
	public void StartAnim()
	{
		CreateAni(parent);
	}
	
	/// <summary>
	/// Hands the animation and the current move to their managers' Remove. A later StartAnim
	/// creates a new animation.
	/// </summary>
	public void EndAnim()
	{
		AnimationManager.instance.Remove(animation);
		MoveManager.instance.Remove(moveEntity);
		moveEntity = null;
	}
	
		
    /// <summary>
    /// 检查
    /// </summary>
    public void Check()
    {
        // The flags set by MoveCallBack are used once each, changing the render color on the first
        // poll after arrival.
        if (isAplth)
        {
            isAplth = false;
            animation.SetRenderColor();
        }
        if (isShow)
        {
            isShow = false;
            animation.SetRenderColorDown();
        }

        // The block waits for endTime, which holds the end of a stay, point action or pause. It
        // starts at 0, so the first poll enters.
        if (endTime < Time.realtimeSinceStartup)
        {
            //进行的是行为
            if ((int)action == nowPathPoint.isPlayAnim)
            {
                // A finished point action starts the next leg toward the target MoveCallBack
                // already picked.
                action = ActionType.Walk;
                animation.Action = action;
                SetMove();
            }
            else
            {
                //如果是站立
                if (action == ActionType.Stand)
                {
                    //小人的站立行为持续时间结束，继续走
                    action = ActionType.Walk;
                    animation.Action = action;
                    SetMove();
                }
            }

            //当前点有个停留时间，切需要播放动作，则启动动作行为。
            if (isDownTime && nowPathPoint.Time > 0)
            {
                isDownTime = false;
                if (nowPathPoint.isPlayAnim != 0)
                {
                    action = (ActionType)nowPathPoint.isPlayAnim;
                }
                else
                {
                    action = ActionType.Stand;
                }
                animation.Action = action;
                // The stay lasts the point's Time in seconds of realtimeSinceStartup. For Time 2
                // set at t=100, walking resumes on the first poll after 102.
                endTime = Time.realtimeSinceStartup + nowPathPoint.Time;
                MoveManager.instance.Remove(moveEntity);
                moveEntity = null;
            }
            
        }


        // Runs on every poll after the block above. An expired Stand resumes walking. Otherwise
        // Random.Range(1,1000) yields 1 to 999, so 49 of 999 polls switch to Stand for 1 to 3
        // seconds and drop the current move.
        if (action == ActionType.Stand && endTime < Time.realtimeSinceStartup)
        {
            //小人的站立行为持续时间结束，继续走
            action = ActionType.Walk;
            animation.Action = action;
            SetMove();
        }
        else if (UnityEngine.Random.Range(1, 1000) > 950)
        {
            //设置为站立行为，持续一段时间
            action = ActionType.Stand;
            animation.Action = action;
            endTime = Time.realtimeSinceStartup + UnityEngine.Random.Range(1f, 3f);
            MoveManager.instance.Remove(moveEntity);
            moveEntity = null;
        }
    }
	
	
    /// <summary>
    /// 检查
    /// </summary>
    public void Check(int i)
    {
        if (isAplth)
        {
            isAplth = false;
            animation.SetRenderColor();
        }
        if (isShow)
        {
            isShow = false;
            animation.SetRenderColorDown();
        }

        if (endTime < Time.realtimeSinceStartup)
        {
            //进行的是行为
            if ((int)action == nowPathPoint.isPlayAnim)
            {
                action = ActionType.Walk;
                animation.Action = action;
                SetMove(1);
            }
            else
            {
                //如果是站立
                if (action == ActionType.Stand)
                {
                    //小人的站立行为持续时间结束，继续走
                    action = ActionType.Walk;
                    animation.Action = action;
                    SetMove(1);
                }
            }

            //当前点有个停留时间，切需要播放动作，则启动动作行为。
            if (isDownTime && nowPathPoint.Time > 0)
            {
                isDownTime = false;
                if (nowPathPoint.isPlayAnim != 0)
                {
                    action = (ActionType)nowPathPoint.isPlayAnim;
                }
                else
                {
                    action = ActionType.Stand;
                }
                animation.Action = action;
                endTime = Time.realtimeSinceStartup + nowPathPoint.Time;
                MoveManager.instance.Remove(moveEntity);
                moveEntity = null;
            }

        }
    }
	
    public void Dispose()
    {
		// This role's shifted copies of the points are let go first; the shared PathPointConfig
		// objects from the config table, read by other roles too, were never changed.
		RemovePointDic();
		pointDic =null;
        pathPointDic = null;
        pathConfig = null;
		nowPathPoint = null;
		animationTf = null;
		
		// The controller exists only when the parameterless CreateAni added it for a route with
		// isOpenCollider 0.
		if(character != null)
		{
			GameObject.DestroyImmediate(character);
			character = null;
		}
        if (animation != null)
        {
			// The animation is handed back to AnimationManager only for figures with buildId 0.
			if(buildId == 0)
			{
				AnimationManager.instance.Remove(animation);
				animation = null;
			}
        }
		
        MoveManager.instance.Remove(moveEntity);
        moveEntity = null;
    }

    #region 动画播放
    /// <summary>
    /// Building-figure setup used when isMore is 0. It parents to the building transform, adds no
    /// collider, takes its first target from SetTarget(1) and moves with the int SetMove.
    /// </summary>
    private void CreateAni(Transform parent, int i)
    {
        animation = AnimationManager.instance.Create(false);
        animation.SpriteLayer = "Default";
        animationTf = animation.ATransform;

        animation.CameraTransform = GameMain.MainCamera.transform;

        animationTf.parent = parenttf;
        animationTf.localScale = Vector3.one * DatabaseManager.BuildingDatabase.homeAnimPeopleScale;

        pDirection = true;

        if (pathConfig.createRandom.Equals(0))
        {
            pIndex = 0;
        }
        else
        {
            // Integer Random.Range excludes the max, so the start index runs from 0 to Count-2;
            // with 5 points the last point is never a start.
            pIndex = UnityEngine.Random.Range(0, pathConfig.path.Count - 1);
        }

        int targetId = pathConfig.path[pIndex];
        // If the start id is missing from the table, nothing is played, added or moved.
        if (pathPointDic.TryGetValue(targetId, out nowPathPoint))
        {
            //设置目标
            SetTarget(1);

            Vector3 ve;
            ve.x = nowPathPoint.x;
            ve.y = nowPathPoint.y;
            ve.z = nowPathPoint.z;
            animationTf.localPosition = ve;

            action = ActionType.Walk;
            animation.Play(pathConfig.role, action, 1, false, int.MaxValue, FrameType.Eight, pathConfig.isStartRandom.Equals(0) ? false : true);

            //设置人物朝向
            SetDirection();

            AnimationManager.instance.Add(animation);

            SetMove(1);
        }
    }

    /// <summary>
    /// 创建动画
    /// </summary>
    private void CreateAni(Transform parent)
    {
        animation = AnimationManager.instance.Create(false);
        animation.SpriteLayer = "Default";
        animationTf = animation.ATransform;

        animation.CameraTransform = GameMain.MainCamera.transform;

        animationTf.parent = parent;
        animationTf.localScale = Vector3.one * DatabaseManager.BuildingDatabase.homeAnimPeopleScale;
		
		// With isOpenCollider 0 the figure gets a CharacterController on the Army layer, and
		// SetMove then moves that controller instead of the transform.
		if(pathConfig.isOpenCollider.Equals(0))
		{
	        character = animationTf.gameObject.GetComponent<CharacterController>();
	        if (character == null)
	        {
	            character = animationTf.gameObject.AddComponent<CharacterController>();
	        }
	
	
	        character.center = new Vector3(0f, 0, 0);
	        character.skinWidth = 0.01f;
	        character.radius = 0.1f;
	        character.height = 0.5f;
	        character.isTrigger = false;
	        character.gameObject.layer = LayerMask.NameToLayer("Army");
		}

        pDirection = true;
        pIndex = 0;

        if (pathConfig.createRandom.Equals(0))
        {
            pIndex = 0;
        }
        else
        {
            pIndex = UnityEngine.Random.Range(0, pathConfig.path.Count - 1);
        }

        int targetId = pathConfig.path[pIndex];
        if (pathPointDic.TryGetValue(targetId, out nowPathPoint))
        {
            //设置目标
            SetTarget();
			// A point whose |y| is below the parent's |y| is replaced by this role's own copy moved
			// by the building position (GetShiftPoint); the shared config is left as it is.
			if(buildId != 0 && Mathf.Abs(nowPathPoint.y) < Mathf.Abs(veParent.y))
			{
				nowPathPoint = GetShiftPoint(nowPathPoint);
			}
            Vector3 ve;
            ve.x = nowPathPoint.x;
            ve.y = nowPathPoint.y;
            ve.z = nowPathPoint.z;
            animationTf.localPosition = ve;

            action = ActionType.Walk;
            animation.Play(pathConfig.role, action, 1, false, int.MaxValue, FrameType.KEEP, pathConfig.isStartRandom.Equals(0) ? false : true);

            //设置人物朝向
            SetDirection();

            AnimationManager.instance.Add(animation);

            SetMove();
        }
    }


    /// <summary>
    /// 设置人物朝向
    /// </summary>
    private void SetDirection()
    {
        // Only x and z count, so a height difference between points never changes the facing.
        if (nowPathPoint != null && targetPathPoint != null)
        {
            Vector3 nowVe;
            nowVe.x = nowPathPoint.x;
            nowVe.y = 0;
            nowVe.z = nowPathPoint.z;

            Vector3 targetVe;
            targetVe.x = targetPathPoint.x;
            targetVe.y = 0;
            targetVe.z = targetPathPoint.z;

            int direction = GameUtils.GetDirection(nowVe, targetVe, 8, true);
            // A negative result is drawn as its positive counterpart, mirrored: -3 becomes
            // Direction 3 with FlipX true.
            bool flipX = direction < 0;
            if (flipX)
            {
                direction = -direction;
            }

            animation.Direction = direction;
            animation.FlipX = flipX;
        }
    }
    #endregion


    //上次朝向
    private bool pDirection = true;
    /// <summary>
    /// 设置目标路径
    /// </summary>
    private void SetTarget()
    {
        //10%的概率随机改变行进方向
        if (pathConfig.nextRandom > 0 && UnityEngine.Random.Range(1, 1000) > 900)
        {
            // Range(1,1000) gives 1 to 999, so 99 of 999 calls reverse, and only while nextRandom
            // is positive.
            pDirection = !pDirection;
        }

        //true 前进
        if (pDirection)
        {
            pIndex++;
            // Reaching either end turns around. With 4 points, stepping past index 3 sets index 2,
            // and stepping below 0 sets index 1.
            if (pIndex >= pathConfig.path.Count)
            {
                pDirection = false;
                pIndex = pathConfig.path.Count - 2;

            }
        }
        else//false 后退
        {
            pIndex--;
            if (pIndex < 0)
            {
                pDirection = true;
                pIndex = 1;
            }
        }

        int targetId = pathConfig.path[pIndex];
        pathPointDic.TryGetValue(targetId, out targetPathPoint);
		
		// Same shift as in CreateAni: a target whose |y| is below the building's |y| is swapped
		// for this figure's shifted copy.
		if(buildId != 0 && Mathf.Abs(targetPathPoint.y) < Mathf.Abs(veParent.y))
		{
			targetPathPoint = GetShiftPoint(targetPathPoint);
			Debug.LogError(targetPathPoint.id + "喵喵喵");
		}
    }
	
	
	/// <summary>
    /// 设置目标路径
    /// </summary>
    private void SetTarget(int i)
    {
        //10%的概率随机改变行进方向
        if (pathConfig.nextRandom > 0 && UnityEngine.Random.Range(1, 1000) > 900)
        {
            pDirection = !pDirection;
        }

        //true 前进
        if (pDirection)
        {
            pIndex++;
            if (pIndex >= pathConfig.path.Count)
            {
                pDirection = false;
                pIndex = pathConfig.path.Count - 2;

            }
        }
        else//false 后退
        {
            pIndex--;
            if (pIndex < 0)
            {
                pDirection = true;
                pIndex = 1;
            }
        }

        int targetId = pathConfig.path[pIndex];
        // A role started by StartAnim walks on to its own shifted copy of a point (GetShiftPoint).
        if (!pointDic.TryGetValue(targetId, out targetPathPoint))
        {
            pathPointDic.TryGetValue(targetId, out targetPathPoint);
        }
    }
	
	
	/// <summary>
	/// This role's copy of a point moved by the building position, made once and kept in pointDic
	/// by id, so the PathPointConfig shared by every role is never changed.
	/// </summary>
	private PathPointConfig GetShiftPoint(PathPointConfig point)
	{
		PathPointConfig p;
		if(!pointDic.TryGetValue(point.id, out p))
		{
			p = new PathPointConfig();
			p.id = point.id;
			p.x = point.x + veParent.x;
			p.y = point.y + veParent.y;
			p.z = point.z + veParent.z;
			p.Time = point.Time;
			p.isAplate = point.isAplate;
			p.isShow = point.isShow;
			p.isPlayAnim = point.isPlayAnim;
			pointDic[p.id] = p;
		}
		return p;
	}
	
	/// <summary>
	/// 重置目标点坐标
	/// </summary>
	private void RemovePointDic()
	{
		// Lets go of this role's own copies made by GetShiftPoint; the shared config was never
		// changed, so there is no shift to undo.
		if(buildId != 0)
		{
			 pointDic.Clear();
			Debug.LogError("重置目标点坐标");
		}
	}
    /// <summary>
    /// 设置移动状态
    /// </summary>
    #region 移动状态
    private void SetMove()
    {
        // Does nothing when either point is missing, leaving moveEntity as it was.
        if (nowPathPoint != null && targetPathPoint != null)
        {
            Vector3 fromPostion = animationTf.localPosition;
            Vector3 toPostion;
            toPostion.x = targetPathPoint.x;
            toPostion.y = targetPathPoint.y;
            toPostion.z = targetPathPoint.z;

            moveEntity = MoveManager.instance.Create();
            // Duration is distance over speed: 5 units at speed 2.5 gives 2 seconds. The leg
            // starts from the current local position.
            float time = (fromPostion - toPostion).magnitude / pathConfig.speed;

			if(pathConfig.isOpenCollider.Equals(0))
			{
            	moveEntity.SetData(character, fromPostion, toPostion, time, this.MoveCallBack, null);
			}else
			{
				moveEntity.SetData(animationTf, fromPostion, toPostion, time, this.MoveCallBack, null);
			}

            MoveManager.instance.Add(moveEntity);
        }
    }
    /// <summary>
    /// Used by building figures; it always moves the transform, which CreateAni(parent,1) leaves
    /// without a controller.
    /// </summary>
    private void SetMove(int i)
    {
        if (nowPathPoint != null && targetPathPoint != null)
        {
            Vector3 fromPostion = animationTf.localPosition;
            Vector3 toPostion;
            toPostion.x = targetPathPoint.x;
            toPostion.y = targetPathPoint.y;
            toPostion.z = targetPathPoint.z;

            moveEntity = MoveManager.instance.Create();
            float time = (fromPostion - toPostion).magnitude / pathConfig.speed;

            moveEntity.SetData(animationTf, fromPostion, toPostion, time, this.MoveCallBack, null);

            MoveManager.instance.Add(moveEntity);
        }
    }


    /// <summary>
    /// Called when a move finishes: the target becomes the current point, and the next leg starts
    /// at once unless the point has a stay time, before the flags below are set for the following Check.
    /// </summary>
    private void MoveCallBack(MoveEntity move, object data)
    {
        // Cleared before SetMove below may assign the next leg's entity.
        moveEntity = null;
        nowPathPoint = targetPathPoint;
		
		// The branch follows buildId, not which CreateAni ran. A building figure started through
		// StartAnim therefore continues with SetTarget(1) and SetMove(1).
		if(buildId == 0 )
		{
			//设置目标
			SetTarget();

			//设置人物朝向
			SetDirection();
			// A point with a stay time stops here. Check later sees isDownTime, runs the stay,
			// then walks on to the target already chosen.
			if (nowPathPoint.Time <= 0)
			{
				SetMove();
			}
		}else
		{
			//设置目标
			SetTarget(1);
			//设置人物朝向
			SetDirection();
			if (nowPathPoint.Time <= 0)
			{
				SetMove(1);
			}
		}
		

        // These flags read the newly chosen target and the point just reached; the next Check acts
        // on them.
        if (targetPathPoint.isAplate.Equals(1))
        {
            isShow = true;
        }
		
		if(nowPathPoint.isShow.Equals(1) && !targetPathPoint.isAplate.Equals(1))
		{
			isAplth = true;
		}
		
		if(!nowPathPoint.isPlayAnim.Equals(0))
		{
			isPlayAnim = true;
		}
		
        if (nowPathPoint.Time > 0)
        {
            isDownTime = true;
        }
    }

    //已到达目标点
    private bool isDownTime = false;
    /// <summary>
    /// isAplth makes Check call SetRenderColor and isShow makes it call SetRenderColorDown; each is
    /// cleared when used.
    /// </summary>
    private bool isAplth=false;
    private bool isShow=false;
    private bool isPlayAnim = false;
    #endregion
}
