/*
 * Turns mouse and touch input into panning and zooming of a camera over a ground plane. Update
 * reads input and moves targetPoint or the zoom distance, and sets isChange. LateUpdate then calls
 * SetCameraPosition, which eases point toward targetPoint using the chosen move function and
 * places the camera behind point at cameraDistance. RectLimit keeps the visible ground inside
 * rect. SetCamera must be called before any input arrives, because mouseEventCallBack, mCamera and
 * touchCollider are used without null checks.
 */
using UnityEngine;
public class SceneController : MonoBehaviour
{
	public enum MouseEvent:byte
	{
		Down,
		Move,
		Up,
		Click,
	}
	/// <summary>
	/// isInertia is true only on an Up event whose release started an inertial glide.
	/// </summary>
	public delegate void MouseEventCallBack(MouseEvent type, bool isUI, bool isInertia = false);
	public delegate void MoveCallBack();
	public delegate void MoveFunction();
	/// <summary>
	/// Set by any change to position or zoom; while true, LateUpdate repositions the camera every
	/// frame.
	/// </summary>
	bool isChange;
	/// <summary>
	/// 是否允许操作
	/// </summary>
	[HideInInspector]
	public bool isOperate = true;
	/// <summary>
	/// 是否允许缩放
	/// </summary>
	[HideInInspector]
	public bool isScale = true;
	/// <summary>
	/// 移动边界限制
	/// </summary>
	[HideInInspector]
	public bool isLimitRect = true;

	Camera mCamera;
	Transform cameraTf;
	Transform touchCollider;

	MouseEventCallBack mouseEventCallBack;

	/// 相机当前距离
	float cameraDistance;
	/// 相机目标距离
	float targetCameraDistance;

/// 相机距离每次增减量
	private float cameraDistanceDelta = 0.05f;
/// 相机距离当前速率
	private float cameraDistanceSpeed = 10.0f;
/// 相机移动速率
	private float cameraMoveSpeed = 10.0f;

	/// 相机距离最小值
	private float cameraMinDistance;
	/// 相机距离最大值
	private float cameraMaxDistance;

	 /// <summary>
	 /// Reused buffers for the ground points at the top-left and bottom-right of the view, filled
	 /// in RectLimit.
	 /// </summary>
	 Vector3 topLeft = Vector3.zero;
	 Vector3 bottomRight = Vector3.zero;
	 int layerMask;
	 float maxDistance;
	 Vector4 rect;/// 地图可视矩形范围 左上右下

	/// 地图当前位置
	Vector3 point;
	/// 地图目标位置
	Vector3 targetPoint;

	Touch touch0;
	Touch touch1;
	Vector2 oPos0;
	Vector2 oPos1;
	float prevTouchTime;
	bool isDown;
	float downTime;
	Vector3 downPos;
	Vector3 clickDownPos;
	Vector3 clickUpPos;

	void Awake()
	{
		// Starts the last-release time at startup, so IsTouch also counts the first timeout
		// seconds after Awake.
		prevTouchTime = Time.realtimeSinceStartup;
	}
	void Update()
	{
		// Touch input takes priority, and the mouse is read only on frames with no touches.
		if (Input.touchCount > 0)
			UseTouch();
		else
			UseMouse();
	}
	void LateUpdate()
	{
		if (isChange)
		{
			SetCameraPosition();
		}
	}
	#region 数据初始化
	/// <summary>
	/// 设置相机
	/// </summary>
	public void SetCamera(Camera mCamera, Transform touchCollider, MouseEventCallBack callBack, float cameraMinDistance, float cameraMaxDistance, int layerMask, float maxDistance, Vector4 rect)
	{
		this.mCamera = mCamera;
		this.cameraTf = mCamera.transform;

		this.touchCollider = touchCollider;
		this.mouseEventCallBack = callBack;

		this.cameraMinDistance = cameraMinDistance;
		this.cameraMaxDistance = cameraMaxDistance;
		// The starting distance is the camera's distance from the world origin.
		this.cameraDistance = cameraTf.position.magnitude;
		this.targetCameraDistance = cameraDistance;
		this.layerMask = layerMask;
		this.maxDistance = maxDistance;
		this.rect = rect;
	}
	/// <summary>
	/// 设置摄像机移动范围
	/// </summary>
	public void SetCameraRect(Vector4 rect)
	{
		this.rect = rect;
	}
	/// <summary>
	/// 设置相机距离
	/// </summary>
	public void SetCameraDistance(float distance)
	{
		// Clamps to the configured range and applies it at once, with no easing. For example, with
		// a range of 5 to 50, a request of 60 sets both distances to 50.
		if (distance < cameraMinDistance)
		{
			distance = cameraMinDistance;
		}
		if (distance > cameraMaxDistance)
		{
			distance = cameraMaxDistance;
		}
		targetCameraDistance = distance;
		cameraDistance = distance;
		isChange = true;
	}
	/// <summary>
	/// 设置相机位置
	/// </summary>
	public void SetCameraPosition(bool isMove = true)
	{
		if (isMoveDistance)
		{
			// Eases the distance by a fraction deltaTime*speed of the remaining gap, then snaps
			// within 0.01 and restores the default speed of 10.
			cameraDistance = Mathf.Lerp(cameraDistance, targetCameraDistance, Time.deltaTime * cameraDistanceSpeed);
			if (Mathf.Abs(targetCameraDistance - cameraDistance) <= 0.01f)
			{
				cameraDistance = targetCameraDistance;
				isMoveDistance = false;
				cameraDistanceSpeed = 10.0f;
			}
		}
		// The camera sits behind point along its own viewing direction, so the rotation is kept
		// and only the distance varies.
		var offset = cameraTf.rotation * Vector3.back * cameraDistance;
		if (isMove)
		{
			if (isMovePosition)
			{
				// Runs either LerpMove or UniformSpeedMove, whichever SetMoveData chose last.
				moveFunction();
			}
		}
		else
		{
			// With isMove false, any positional movement is cancelled where it stands.
			targetPoint = point;
			isMovePosition = false;
			cameraMoveSpeed = 15.0f;
		}
		var cameraPosition = point + offset;
		// RectLimit reads the camera's view corners, so the camera must be placed before the
		// check.
		cameraTf.position = cameraPosition;
		if (RectLimit(ref cameraPosition, ref offset))
		{
			cameraTf.position = cameraPosition;
		}
		// The touch collider follows the camera's ground projection at y = 0 so that ray hits stay
		// under the view.
		cameraPosition.y = 0;
		touchCollider.position = cameraPosition;
		if (!isMoveDistance)
		{
			// MoveCall clears the callback before running it, so a zoom callback fires once, on
			// the first frame the zoom is not easing.
			MoveCall(ref moveDistanceCallBack);
		}
		isChange = isMoveDistance || isMovePosition;
		if (!isChange)
		{
			// The position callback fires only when both zoom and movement have finished.
			MoveCall(ref movePositionCallBack);
		}
		Message.instance.Send(1004);
	}
	#endregion
	#region 获取数据
	/// <summary>
	/// 获取地图当前位置
	/// </summary>
	public Vector3 Point
	{
		get
		{
			return point;
		}
		set
		{
			point = value;
		}
	}
	/// <summary>
	/// 获取相机距离
	/// </summary>
	public float CameraDistance
	{
		get
		{
			return cameraDistance;
		}
	}
	/// <summary>
	/// 设置相机缩放速度
	/// </summary>
	public float CameraDistanceSpeed
	{
		set
		{
			cameraDistanceSpeed = value;
		}
	}
	/// <summary>
	/// 设置相机缩放每次增减量
	/// </summary>
	public float CameraDistanceDelta
	{
		set
		{
			cameraDistanceDelta = value;
		}
	}
	/// <summary>
	/// 设置相机移动速度
	/// </summary>
	public float CameraMoveSpeed
	{
		set
		{
			cameraMoveSpeed = value;
		}
	}
	/// <summary>
	/// 获取相机看向方向
	/// </summary>
	public Vector3 CameraRotation
	{
		get
		{
			return cameraTf.rotation.eulerAngles;
		}
	}
	/// <summary>
	/// 获取相机Transform
	/// </summary>
	public Transform CameraTransform
	{
		get
		{
			return cameraTf;
		}
	}
	/// <summary>
	/// 获取Y轴锁定时的坐标
	/// </summary>
	public void GetIgnoreYPos(ref Vector3 position)
	{
		// Moves a raised point onto y = 0 by shifting z by cos(pitch) times its height. For
		// example, at a pitch of 60 degrees, y = 4 adds 2 to z.
		position.z += (Mathf.Cos(CameraRotation.x * Mathf.Deg2Rad) * position.y);
		position.y = 0;
	}
	#endregion
	#region 对外服务
	/// <summary>
	/// 移动到指定位置
	/// </summary>
	/// <param name="position">目标位置</param>
	/// <param name="speed">移动速度</param>
	/// <param name="moveCallBack">位置移动完毕回调方法</param>
	public void MoveTo(Vector3 position, MoveCallBack moveCallBack, float speed = 100.0f)
	{
		movePositionCallBack = moveCallBack;
		cameraMoveSpeed = speed;
		targetPoint = position;
		SetMoveData(LerpMove);
	}
	/// <summary>
	/// 缩放到制定尺寸
	/// </summary>
	/// <param name="distance">缩放距离</param>
	/// <param name="moveCallBack">缩放完毕回调方法</param>
	/// <param name="speed">缩放速度</param>
	public void MoveTo(float distance, MoveCallBack moveCallBack, float speed = 10.0f)
	{
		moveDistanceCallBack = moveCallBack;
		cameraDistanceSpeed = speed;
		targetCameraDistance = distance;
		isMoveDistance = true;
		isChange = true;
	}
	/// <summary>
	/// 停止移动
	/// </summary>
	public void StopMove()
	{
		isChange = false;
		targetPoint = point;
	}
	/// <summary>
	/// 是否有触碰
	/// </summary>
	public bool IsTouch(float timeout)
	{
		// True while pressed, or if the last release was less than timeout seconds ago.
		return isDown || Time.realtimeSinceStartup - timeout < prevTouchTime;
	}
	/// <summary>
	/// 获取缩放系数
	/// </summary>
	public float GetScale()
	{
		// For example, a minimum of 10 and a current distance of 40 give sqrt(0.25) = 0.5.
		return Mathf.Sqrt(cameraMinDistance / cameraDistance);
	}
	#endregion
	public void Dispose()
	{
		mCamera = null;
		cameraTf = null;
		touchCollider = null;
		mouseEventCallBack = null;
		movePositionCallBack = null;
		moveDistanceCallBack = null;
	}
	#region 鼠标操作
	/// <summary>
	/// 鼠标事件
	/// </summary>
	void UseMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
            // 按钮按下
            isDown = true;
			downTime = Time.realtimeSinceStartup;
			downPos = Input.mousePosition;
			clickDownPos = Input.mousePosition;
			// Sets the target to the current point, so a press stops any glide still running.
			SetTargetPoint(point);
			mouseEventCallBack(MouseEvent.Down, IsUI());
		}
		else if (Input.GetMouseButtonUp(0))
		{
            // 按钮松开
            isDown = false;
			prevTouchTime = Time.realtimeSinceStartup;
			clickUpPos = Input.mousePosition;
			var isUI = IsUI();
			var isInertia = false;
            if (!isUI)
            {
				// Within 20 pixels, a release counts as a click; otherwise it may start an
				// inertial glide.
				if (IsClick())
				{
					mouseEventCallBack(MouseEvent.Click, isUI);
				}
				else
				{
					//惯性
					isInertia = IsInertia(Input.mousePosition);
				}
			}
			mouseEventCallBack(MouseEvent.Up, isUI, isInertia);
		}
		else if (Input.GetMouseButton(0))
		{
            //移动
            OnMove(Input.mousePosition);
        }
		if (isOperate && !IsUI())
        {
            // 滑轮操作缩放
            float axis = Input.GetAxis("Mouse ScrollWheel");
			if (axis != 0)
				SetCameraDistance(cameraDistance - (axis > 0 ? cameraDistanceDelta : -cameraDistanceDelta) * 20);
		}
	}
    #endregion
    #region 触屏操作
    /// <summary>
    /// 触屏操作
    /// </summary>
    void UseTouch()
	{
		touch0 = Input.GetTouch(0);
		if (Input.touchCount >= 2)
		{//双指
			touch1 = Input.GetTouch(1);
			if (touch0.phase == TouchPhase.Began)
			{
				isDown = true;
				oPos0 = touch0.position;
				// Each drag measures from downPos, so it is reset whenever the set of fingers
				// changes, to avoid a jump.
				downPos = oPos0;
				SetTargetPoint(point);	  
			}
			if (touch1.phase == TouchPhase.Began)
			{
				isDown = true;
				oPos1 = touch1.position;
				var diff = touch0.position - touch1.position;
				// Subtracting half of diff from touch0 gives the midpoint between the two fingers.
				downPos = touch0.position - diff.normalized * diff.magnitude * 0.5f;
				SetTargetPoint(point);
			}
			if (touch0.phase == TouchPhase.Ended && touch1.phase == TouchPhase.Ended)
			{
				isDown = false;
				prevTouchTime = Time.realtimeSinceStartup;
			}
			if (touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
			{
				if (!IsUI())
				{
					CalculateGesture();
				}
				oPos0 = touch0.position;
				oPos1 = touch1.position;
			}
			// When one finger lifts, dragging continues from the finger that remains.
			if (touch0.phase == TouchPhase.Ended)
			{
				downPos = touch1.position;
				SetTargetPoint(point);
			}
			if (touch1.phase == TouchPhase.Ended)
			{
				downPos = touch0.position;
				SetTargetPoint(point);
			}
		}
		else
		{
			if (touch0.phase == TouchPhase.Began)
			{
                // 屏幕按下
                isDown = true;
				downTime = Time.realtimeSinceStartup;
				oPos0 = touch0.position;
				downPos = touch0.position;
				clickDownPos = touch0.position;
				SetTargetPoint(point);
				mouseEventCallBack(MouseEvent.Down, IsUI());
			}
			else if (touch0.phase == TouchPhase.Ended)
			{
                // 屏幕松开
				isDown = false;
				prevTouchTime = Time.realtimeSinceStartup;
				clickUpPos = touch0.position;
				var isUI = IsUI();
				var isInertia = false;
                if (!isUI)
                {
					if (IsClick())
					{
						mouseEventCallBack(MouseEvent.Click, isUI);
					}
					else
					{
						//惯性
						isInertia = IsInertia(touch0.position);
					}
				}
				mouseEventCallBack(MouseEvent.Up, isUI, isInertia);
			}
			else if (touch0.phase == TouchPhase.Moved && touch0.deltaPosition != Vector2.zero)
            {
                // 屏幕移动
                OnMove(touch0.position);
            }
        }
    }
    #endregion
    #region 密室操作方法
    /// <summary>
    /// 计算缩放量
    /// </summary>
    void CalculateGesture()
	{
		
		if (isScale)
		{
			var oldPos = touch0.position;
			var diff = oldPos - touch1.position;
			// This is the old spread minus the new spread, so spreading the fingers gives a
			// negative value and zooms in. For example, 100 to 120 pixels with delta 0.05 reduces
			// the distance by 1.
			var offset = (oPos0 - oPos1).magnitude - diff.magnitude;
			if (offset != 0)
			{
				SetCameraDistance(cameraDistance + offset * cameraDistanceDelta);
				var screenPos = oldPos - diff.normalized * diff.magnitude * 0.5f;
				// Pans around the finger midpoint while pinching.
				OnMove(screenPos);
			}
		}
	}
	/// <summary>
	/// 移动
	/// </summary>
	/// <param name="screenPos">当前屏幕坐标</param>
	void OnMove(Vector3 screenPos)
	{
		if (isOperate)
		{
			// Panning is ignored while an eased zoom is running.
			if (!isMoveDistance)
			{
				Vector3 moveTarget;
				// Both the current and the press screen positions are projected onto the ground.
				// The target moves by the opposite of their difference, so the ground point under
				// the finger stays under it.
				if (MapUtils.GetClickPosition(mCamera, screenPos, out moveTarget, touchCollider.name, maxDistance, layerMask))
				{
					Vector3 downTarget;
					if (MapUtils.GetClickPosition(mCamera, downPos, out downTarget, touchCollider.name, maxDistance, layerMask))
					{
						Vector3 moveDistance = moveTarget - downTarget;
						if (moveDistance.x != 0 || moveDistance.z != 0)
						{
							targetPoint.x -= moveDistance.x;
							targetPoint.z -= moveDistance.z;
							// Resetting downPos makes the next frame measure only the new motion.
							downPos = screenPos;
							var isUI = IsUI();
							if (!isUI)
							{
								SetMoveData(LerpMove);
							}
							// The Move event is still reported over UI, but the map moves only
							// when not over UI.
							mouseEventCallBack(MouseEvent.Move, isUI);
						}

					}
				}
			}
		}
	}
	/// <summary>
	/// 标记目标坐标，等待Update移动
	/// </summary>
	void SetTargetPoint(Vector3 point)
	{
		if (isOperate)
			targetPoint = point;
	}
	MoveCallBack movePositionCallBack;
	bool isMovePosition;
	float movePosTime;
	float movePosDistance;
	Vector3 movePosDirection;
	MoveFunction moveFunction;
	MoveCallBack moveDistanceCallBack;
	bool isMoveDistance;
	/// <summary>
	/// 移动到制定位置
	/// </summary>
	void SetMoveData(MoveFunction moveFunction)
	{
		this.moveFunction = moveFunction;
		movePosTime = Time.realtimeSinceStartup;
		// The direction points from the target back to point, and the move functions subtract it,
		// so point moves toward the target.
		Vector3 diff = point - targetPoint;
		movePosDirection = diff.normalized;
		movePosDistance = diff.magnitude;
		isMovePosition = true;
		isChange = true;
	}
	/// <summary>
	/// 摄像机移动限制
	/// </summary>
	bool RectLimit(ref Vector3 pos, ref Vector3 offset)
	{
		bool flag = false;
		if (isLimitRect)
		{
			// Viewport corners (0,1) and (1,0) give the top-left and bottom-right ground points at
			// the current distance.
			MapUtils.GetCameraViewPoint(ref topLeft, mCamera, 0, 1, cameraDistance);
			MapUtils.GetCameraViewPoint(ref bottomRight, mCamera, 1, 0, cameraDistance);
			float width = Mathf.Abs(bottomRight.x - topLeft.x);
			float height = Mathf.Abs(topLeft.z - bottomRight.z);
			// Each axis is fixed on one side only, the left or top side first. For example, with
			// rect.x = 0, topLeft.x = -2 and width 10, the view is shifted so that its centre x is
			// 5.
			if (topLeft.x < rect.x)
			{
				topLeft.x = rect.x;
				flag = true;
			}
			else if (bottomRight.x > rect.z)
			{
				topLeft.x = rect.z - (width);
				flag = true;
			}
			if (topLeft.z > rect.y)
			{
				topLeft.z = rect.y;
				flag = true;
			}
			else if (bottomRight.z < rect.w)
			{
				topLeft.z = rect.w + (height);
				flag = true;
			}

			if (flag)
			{
				pos.x = topLeft.x + width * 0.5f;
				pos.y = 0;
				pos.z = topLeft.z - height * 0.5f;
				// Both point and targetPoint are set to the clamped centre, so no movement carries
				// on past the edge.
				targetPoint = pos;
				point = targetPoint;
				pos = pos + offset;
			}

		}
		return flag;
	}
	#endregion
	#region 辅助方法
	/// <summary>
	/// 是否是UI
	/// </summary>
	bool IsUI()
	{
		// The pointer counts as over UI when some hovered object exists other than the one named
		// "UI Root".
		return UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root";
	}
	/// <summary>
	/// 判断是不是点击
	/// </summary>
	bool IsClick()
	{
		var distance = (clickUpPos - clickDownPos).magnitude;
		return distance <= 20f;
	}
	/// <summary>
	/// 惯性
	/// </summary>
	bool IsInertia(Vector3 screenPos)
	{
		if (isOperate)
		{
			// Only releases within 0.5 s of the press can glide, and only when the ground moved
			// more than 0.5 on x or z.
			if (Time.realtimeSinceStartup - downTime <= 0.5f)
			{
				Vector3 moveTarget;
				if (MapUtils.GetClickPosition(mCamera, screenPos, out moveTarget, touchCollider.name, maxDistance, layerMask))
				{
					Vector3 downTarget;
					if (MapUtils.GetClickPosition(mCamera, downPos, out downTarget, touchCollider.name, maxDistance, layerMask))
					{
						Vector3 distance = moveTarget - downTarget;
						if (Mathf.Abs(distance.x) > 0.5f || Mathf.Abs(distance.z) > 0.5f)
						{
							// Each axis is clamped to [-1, 1], so the glide target lies at most
							// one unit away on each axis.
							distance.x = distance.x > 0 ? Mathf.Min(distance.x, 1) : Mathf.Max(distance.x, -1);
							distance.z = distance.z > 0 ? Mathf.Min(distance.z, 1) : Mathf.Max(distance.z, -1);
							targetPoint.x -= distance.x;
							targetPoint.z -= distance.z;
							SetMoveData(UniformSpeedMove);
							return true;
						}
					}
				}
			}
		}
		return false;
	}
    #endregion
    #region 位置移动相关方法
    /// <summary>
    /// 匀速移动
    /// </summary>
    void UniformSpeedMove()
	{
		// Each frame subtracts the direction scaled by the time left of 0.5 s, so steps shrink
		// linearly to zero over half a second.
		float timer = 0.5f - (Time.realtimeSinceStartup - movePosTime);
		if (timer > 0)
		{
			Vector3 offset = movePosDirection * timer;
			point -= offset;
		}
		else
		{
			targetPoint = point;
			isMovePosition = false;
			cameraMoveSpeed = 15.0f;
		}
	}
	/// <summary>
	/// 磨平移动
	/// </summary>
	void LerpMove()
	{
		// For example, with deltaTime 0.02 and speed 10, each frame closes 20% of the gap. Within
		// 0.01 it snaps and resets the speed to 15.
		point = Vector3.Lerp(point, targetPoint, Time.deltaTime * cameraMoveSpeed);
		if ((point - targetPoint).magnitude <= 0.01f)
		{
			point = targetPoint;
			isMovePosition = false;
			cameraMoveSpeed = 15.0f;
		}
	}
	/// <summary>
	/// 回调方法
	/// </summary>
	void MoveCall(ref MoveCallBack callBack)
	{
		if (callBack != null)
		{
			MoveCallBack temp = callBack;
			// Clearing the field before the call lets the callback register a new one without it
			// being erased.
			callBack = null;
			temp();
		}
	}
    #endregion
}
