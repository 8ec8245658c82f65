/*
 * Shows a short tip text at a given height and replays its scale tweens from the start. When the
 * third tween finishes, the view hides itself and runs any action registered through AddTipAction.
 */
using System;
using UnityEngine;

/// <summary>
/// 提示
/// </summary>
[UI( Layer = UILayer.TipAndWraning)]
public class TipView : View, IMessage
{
    UILabel mLabelTips;
    UISprite mSpr;
    Transform mMove;
    TweenScale[] mTweenScale;
    Action action;
    bool isMoveAction = true;


    protected override void Start()
    {
        mMove = GetChild("Center/Move").transform;
        mSpr = GetChild("Center/Move/Sprite").GetComponent<UISprite>();
        mLabelTips = GetChild("Center/Move/Sprite/Label").GetComponent<UILabel>();
        mTweenScale = mSpr.gameObject.GetComponents<TweenScale>();
        // Start needs at least three TweenScale components on the sprite. Only the third one's
        // finish triggers OnFinished.
        EventDelegate.Add(mTweenScale[2].onFinished, OnFinished);
    }
    protected override void Enable(params object[] data)
    {
        Message.instance.Add((int)MessageID.ShowTips, this);
        Message.instance.Add((int)MessageID.AddTipAction, this);
    }

    protected override void Dormancy()
    {
        Message.instance.Remove((int)MessageID.ShowTips, this);
        Message.instance.Remove((int)MessageID.AddTipAction, this);
        // Rewinds every tween so the next showing starts from its start scale.
        for (int i = 0; i < mTweenScale.Length; i++) {
            SetCurrentValueToStart(mTweenScale[i]);
        }
    }
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)MessageID.ShowTips) {
            // data[0] becomes the text through ToString, and data[1] must be a boxed int height.
            ShowTips(data[0].ToString(), (int)data[1]);
        }
        if (cmd == (int)MessageID.AddTipAction) {
            AddAction((Action)data[0], (bool)data[1]);
        }
    }

    void ShowTips(string info, int height)
    {
        mLabelTips.text = info;
        mMove.SetLocalPositionY(height);
        RePlayAni();
    }

    /// <summary>
    /// Keeps the current x, takes y from uiPos and sets z to 0.
    /// </summary>
    void ShowTips(string info, Vector3 uiPos)
    {
        mLabelTips.text = info;
        mMove.localPosition = new Vector3(mMove.localPosition.x, uiPos.y, 0);
        RePlayAni();
    }

    void AddAction(Action action, bool isMove)
    {
        this.action = action;
        this.isMoveAction = isMove;
    }

    /// <summary>
    /// Hides the view first, then runs the action. When isMove was false, the action is kept and
    /// runs again at the end of every later tip until AddAction replaces it.
    /// </summary>
    void OnFinished()
    {
        UIManager.Instance.HideView("TipView");
        if (action != null) {
            action.Invoke();
        }
        if (isMoveAction) {
            action = null;
        }
    }

    /// <summary>
    /// Each tween is rewound to its start value with factor 0 before Play(true), so a tip shown
    /// mid-animation restarts from the beginning.
    /// </summary>
    private void RePlayAni()
    {
        for (int i = 0; i < mTweenScale.Length; i++) {
            SetCurrentValueToStart(mTweenScale[i]);
            mTweenScale[i].Play(true);
        }
    }

    private void SetCurrentValueToStart(TweenScale tween)
    {
        tween.SetCurrentValueToStart();
        tween.tweenFactor = 0;
    }
}
