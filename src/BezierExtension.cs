/*
 * Flies a reward icon from BeginPos to EndPos along a quadratic Bezier curve through ControlPos. A
 * caller first calls SetData, which resets state, sets the icon and its size, stores the callbacks
 * and hides the object. Move then shows the object and starts Update's timeline: grow, hold, then
 * fly. The show-receive callback fires once near the end of the flight, and the finish callback
 * comes from EndState.
 */
using UnityEngine;

/// <summary>
/// 贝塞尔曲线方式移动金币效果
/// </summary>
public class BezierExtension : MonoBehaviour
{
    public UISprite iconSprite;

    public Vector3 BeginPos;
    public Vector3 EndPos;
    public Vector3 ControlPos;

    private float MoveTime;
    private bool IsMove;

    private Transform Trans;

    public float BigTime = 0.15f;
    public float StayTime = 0.15f;
    public float FlyTime = 0.8f;
    public delegate void OnfinishCallBack(BezierExtension obj);
    public delegate void OnShowReceiveCallBack(BezierExtension obj);
    private OnfinishCallBack CallBack;

    private OnShowReceiveCallBack ShowReceiveCallBack;
    //删除的时候提前展示领取物的时间
    public float ShowReceiveObjTime = 0.4f;
    private bool isShowDone = false;


    public int ItemType;
    public long ConfigID;
    public long Num;
    

    private void Awake()
    {
        Trans = GetComponent<Transform>();
    }


    // Use this for initialization
    private void Start()
    {
    }


    /// <summary>
    /// Resets the points, timer, item data and finish callback, and leaves the icon at the local
    /// origin at half scale, which is the size the grow phase starts from. Trans comes from Awake,
    /// so the object must have been active once before this runs.
    /// </summary>
    public void Clear()
    {
        BeginPos = Vector3.zero;
        EndPos = Vector3.zero;
        ControlPos = Vector3.zero;

        MoveTime = 0;
        IsMove = false;

        Trans.localPosition = BeginPos;
        Trans.localScale = Vector3.one;
        CallBack = null;
        ItemType = -1;
        ConfigID = -1;
        Num = 0;
        isShowDone = false;
        Trans.localScale = new Vector3(0.5f, 0.5f, 1);
    }


    public void Move()
    {
        gameObject.SetActive(true);
        IsMove = true;
    }

    /// <summary>
    /// BeginPos stays at zero from Clear, so the flight starts at the local origin unless BeginPos
    /// is assigned after this call.
    /// </summary>
    public void SetData(Vector3 endPos,int itemType,long configID,long num,Vector3 controlPos, OnfinishCallBack callBack, OnShowReceiveCallBack showCallBack)
    {
        Clear();
        this.EndPos = endPos;

        GameUtils.GetItemAtlasAndName(itemType, configID, iconSprite);

        //贝塞尔曲线方式飞到EndPos
        ControlPos = controlPos;
        this.CallBack = callBack;
        this.ShowReceiveCallBack = showCallBack;
        gameObject.SetActive(false);
        
        ItemType = itemType;
        ConfigID = configID;
        Num = num;
        CaculateIconSize();
    }

    //计算出icon大小在飞的过程中 要一样
    private void CaculateIconSize()
    {
        // Type 1 gets 50x50, except config 110, which gets 70x70; types 2 to 5 get 70x70; any
        // other type keeps the sprite's current size.
        if (ItemType == 1)
        {
            if(ConfigID == 110)
            {
                iconSprite.width = 70;
                iconSprite.height = 70;
            }
            else
            {
                iconSprite.width = 50;
                iconSprite.height = 50;
            }
        }
        else if (ItemType == 2)
        {
            iconSprite.width = 70;
            iconSprite.height = 70;
        }
        else if (ItemType == 3)
        {
            iconSprite.width = 70;
            iconSprite.height = 70;
        }
        else if (ItemType == 4)
        {
            iconSprite.width = 70;
            iconSprite.height = 70;
        }
        else if (ItemType == 5)
        {
            iconSprite.width = 70;
            iconSprite.height = 70;
        }
    }


    /// <summary>
    /// Snaps to EndPos, stops and hides the icon, then reports it; scale is not reset here, since
    /// Clear does that on the next SetData.
    /// </summary>
    private void EndState()
    {
        Trans.localPosition = EndPos;
        MoveTime = 0;
        IsMove = false;
        gameObject.SetActive(false);
        if (CallBack != null)
        {
            CallBack(this);
        }
    }

    private void ShowReceiveFun()
    {
        if(ShowReceiveCallBack != null)
        {
            ShowReceiveCallBack(this);
        }
    }

    private void LoopTest()
    {
        Trans.localPosition = BeginPos;
        MoveTime = 0;
        IsMove = true;
        isShowDone = false;
        Trans.localScale = new Vector3(0.5f, 0.5f, 1);
    }

    // Update is called once per frame
    private void Update()
    {
        if (IsMove)
        {
            // Checked before the phases, so with the defaults the icon finishes as soon as
            // MoveTime reaches 0.15 + 0.15 + 0.8 = 1.1 s.
            if (MoveTime >= BigTime + StayTime + FlyTime)
            {
                EndState();
            }
            else
            {
                //放大
                if (MoveTime >= 0 && MoveTime < BigTime)
                {
                    // In the grow phase, scale runs linearly from 0.5 to 1; at MoveTime 0.075 with
                    // the defaults, t is 0.5 and the scale is 0.75.
                    float t = MoveTime / BigTime;
                    var scale = (1 - t) * 0.5f + t * 1;
                    Trans.localScale = new Vector3(scale, scale, 1);
                }
                //在当前点时间停顿阶段
                else  if (MoveTime >= BigTime && MoveTime < BigTime + StayTime)
                {
                }
                else if (MoveTime > BigTime + StayTime && MoveTime < BigTime + StayTime + FlyTime)
                {

                    // Fires once, when fewer than ShowReceiveObjTime seconds of flight remain
                    // (after 0.7 s with the defaults); if ShowReceiveObjTime is zero or negative,
                    // the threshold is never passed inside this branch.
                    if(!isShowDone && MoveTime > BigTime + StayTime + FlyTime - ShowReceiveObjTime)
                    {
                        isShowDone = true;
                        ShowReceiveFun();
                    }
                    
                    //飞到目标点的过程
                    float t = (MoveTime - BigTime - StayTime) / FlyTime;
                    Vector3 pos = Vector3.zero;
                    // Quadratic Bezier; at t = 0.5 the point is 0.25 BeginPos + 0.5 ControlPos +
                    // 0.25 EndPos.
                    pos = Mathf.Pow(1 - t, 2) * BeginPos + 2 * t * (1 - t) * ControlPos + Mathf.Pow(t, 2) * EndPos;
                    Trans.localPosition = pos;
                }
            }
            MoveTime += Time.deltaTime;
        }
    }
}
