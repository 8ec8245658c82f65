/*
 * A full-screen scene-transition overlay. It fades a black background and a group of loading
 * widgets on a timer running at about 30 ticks per second. Each `ChangeScenePorgress` message
 * supplies an optional completion action, and the view reads the animation type from
 * `ChangeSceneManager`. `None` runs the action and hides at once. `Mask` runs it on the first
 * tick. `BeginMask` fades to black and back, then runs it. `EndMask` fades in and out, then hides
 * the view. `Dormancy` removes the timer, drops any unrun action and clears the manager's
 * `isChange` flag.
 */
using UnityEngine;
using System;

[UIAttribute(Layer = UILayer.Guide)]
public class ChangeSceneView : View,IMessage {
    /// <summary>
    /// Four loading-screen widgets that `SetLoadingAlpha` shows and hides together.
    /// </summary>
    private UIWidget[] widgets;
    private Transform loadingBg;
	private UIWidget blackBg;
	private GameObject particleTop;
	private GameObject particleBottom;

    private Action action;
    private eChangeAnim animType;
    private float alpha = 1f;
    /// <summary>
    /// False while the black background is fading in and true while it fades out.
    /// </summary>
    private bool state = false;
    private int timeId = -1;

    protected override void Start(){
        widgets = new UIWidget[4];
        loadingBg = FindChild("Center/LoadingBg");
        widgets[0] = loadingBg.GetComponent<UIWidget>();
        widgets[1] = FindChild("Bottom/Logo").GetComponent<UIWidget>();
        widgets[2] = FindChild("Center/loading_long2/loading_long1").GetComponent<UIWidget>();
        widgets[3] = FindChild("Center/loading_long2").GetComponent<UIWidget>();
        blackBg = FindChild("Center/BlackBg").GetComponent<UIWidget>();

        particleTop = GetChild("Center/loading_long2/Effect_Loading_001");
        particleBottom = GetChild("Bottom/Effect_Loading_002");
    }

    protected override void Enable(params object[] data){
        Message.instance.Add((int)MessageID.ChangeScenePorgress, this);
        TaskSkipLogic.Instance.CloseFinger(false);
        SetEftState(true);
    }

    protected override void Dormancy(){
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        Message.instance.Remove((int)MessageID.ChangeScenePorgress, this);
        action = null;
        ChangeSceneManager.instance.isChange = false;
        Message.instance.Send((int)MessageID.HideLevelEffect);
        Message.instance.Send((int)MessageID.HideSceneEffect);
    }

    /// <summary>
    /// Scales the loading background and bar by height beyond 1136. For example, a height of 1336
    /// gives an offset of 200 and a scale of 1.01 + 200/1136 ≈ 1.186. Devices more than 400 above
    /// the design height then move the bar to y = 88, overriding y = 22.
    /// </summary>
    protected override void Adaptive() {
        var heightOffset = GameMain.deviceHeight - 1136;

        if (heightOffset > 0) {
            float scale = 1.01f + heightOffset / 1136f;
            Vector3 v = Vector3.one;
            v.x = scale;
            v.y = scale;

            loadingBg.localScale = v;
            widgets[2].transform.localScale = v;
            widgets[2].transform.localPosition = new Vector2(3f, 22f);
        }

        if (GameMain.deviceHeight - GameMain.designHeight > 400) {
            widgets[2].transform.localPosition = new Vector2(3f, 88f);
        }
    }

    /// <summary>
    /// Stores the first argument as the completion action when arguments are supplied, then starts
    /// the animation chosen by `ChangeSceneManager`.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data) {
        if (data != null) {
            action = (Action)data[0];
        }

        animType = ChangeSceneManager.instance.animType;
        SetData();
    }

    private void SetData() {
        if (animType == eChangeAnim.None) {
            AnimComplete();
            UIManager.Instance.HideView("ChangeSceneView");
            return;
        }
        else if (animType == eChangeAnim.Mask) {
            alpha = 0;
            SetLoadingAlpha(1);
        }
        else if (animType == eChangeAnim.BeginMask) {
            alpha = 1;
            SetLoadingAlpha(0);
        }
        else if (animType == eChangeAnim.EndMask) {
            alpha = 0;
            SetLoadingAlpha(1);
            SetEftState(false);
        }
        // Resets the fade phase so that every animation starts by raising `alpha`.
        state = false;
        blackBg.alpha = alpha;

        if (timeId == -1)
            timeId = TimerManager.instance.Add(TimerCallBack, 0.033333335f, int.MaxValue,false);
    }

    private void SetEftState(bool isShow) {
        particleTop.SetActive(isShow);
        particleBottom.SetActive(isShow);
    }
    /// <summary>
    /// Removes the timer before running the action and clears it afterwards, so a completion action
    /// runs at most once.
    /// </summary>
    private void AnimComplete() {
        TimerManager.instance.Remove(timeId);
        timeId = -1;
        if (action != null) {
            action();
            action = null;
        }
    }

    private void SetLoadingAlpha(float alpha) {
        for (int i = 0, max = widgets.Length; i < max; i++) {
            widgets[i].alpha = alpha;
        }
    }

    /// <summary>
    /// Starts at alpha 1, so the first tick reaches 1.075, flips to fading out and shows the
    /// loading widgets. About 15 more ticks of 0.075 bring alpha to 0 or below, and then the action
    /// runs.
    /// </summary>
    private void BeginMask() {
        if (state == false) {
            alpha += 0.075f;
            if (alpha >= 1f) {
                state = true;
                SetLoadingAlpha(1);
            }
        }
        else {
            alpha -= 0.075f;
            if (alpha <= 0f) {
                AnimComplete();
            }
        }
        blackBg.alpha = alpha;
    }

    /// <summary>
    /// Starts at alpha 0 and rises by 0.075 per tick for about 14 ticks, then hides the loading
    /// widgets and falls at the same rate. At 0 the view is hidden instead of calling
    /// `AnimComplete`, so `Dormancy` drops any stored action without running it.
    /// </summary>
    private void EndMask() {
        if (state == false) {
            alpha += 0.075f;
            if (alpha >= 1f) {
                state = true; 
                SetLoadingAlpha(0);
            }
        }else {
            alpha -= 0.075f;
            if (alpha <= 0f) {
                UIManager.Instance.HideView("ChangeSceneView");
            }
        }
        blackBg.alpha = alpha;
    }

    private void TimerCallBack(int value) {
        switch (animType) {
            case eChangeAnim.Mask: AnimComplete(); break;
            case eChangeAnim.BeginMask: BeginMask(); break;
            case eChangeAnim.EndMask: EndMask(); break;
        }
    }
}
