/*
 * Builds the overlay for the opening sequence from a pooled view. It has a skip button that sends
 * message 9069, a caption label, and mask and darken layers driven by TweenAlpha. The Preface
 * language text is split on "<br>" into caption lines. StartCaption(1) shows them one at a time,
 * and each finished tween starts the next until the list is empty and the label is hidden. SetMask
 * can send 9068 when its fade ends, and SetDarken hides its layer when done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StartAnimUI
{
    GameObject gameobject;
    Transform transform;
    string preface = "Preface";
    /// <summary>
    /// 动画字幕
    /// </summary>
    UILabel captionLab;
    int captionTweenCode;
    List<string> captionStrs = new List<string>();
    GameObject mask;
    TweenAlpha maskTween;
    GameObject darken;
    TweenAlpha darkenTween;
    int timeCode;
    public StartAnimUI()
    {
        CreateUI();
    }
    /// <summary>
    /// 创建UI
    /// </summary>
    public void CreateUI()
    {
        Transform tf = UIManager.Instance.GetLayerTransform(UILayer.TipAndWraning);
        gameobject = PoolManager.Instance.GetAtPool("View", "StartAnimUI", tf);
        transform = gameobject.transform;
        GameObject btn = transform.Find("Top/SkipBtn").gameObject;
        UIEventListener.Get(btn).onClick = OnClickPass;
        UILabel lb = btn.transform.Find("SkipLab").GetComponent<UILabel>();
        lb.text = LanguageManager.Instance.GetLanguage("GuideSkip");

        mask = transform.Find("Center/Mask").gameObject;
        maskTween = mask.GetComponent<TweenAlpha>();
        mask.SetActive(false);
        darken = transform.Find("Center/Darken").gameObject;
        darkenTween = darken.GetComponent<TweenAlpha>();
        darken.SetActive(false);
        // The field starts out as the language key and is overwritten by the text looked up for
        // it.
        preface = LanguageManager.Instance.GetLanguage(preface);
        string[] tempArray = preface.Split(new string[] { "<br>"}, StringSplitOptions.None);
        captionStrs.AddRange(tempArray);
        captionLab = transform.Find("Bottom/Anim").GetComponent<UILabel>();
        captionTweenCode = TweenLogic.Instance.AddTween(captionLab.transform, null);
    }
    private void OnClickPass(GameObject go)
    {
        Message.instance.Send(9069);
    }
    /// <summary>
    /// 字幕播放
    /// </summary>
    public void StartCaption(int currentId)
    {
        // Only step id 1 starts captions; CapTweenFinished calls back with 1 to chain the next
        // line.
        if (currentId != 1)
            return;
        if (captionStrs == null || captionStrs.Count <= 0)
            return;
        captionLab.text = captionStrs[0];
        // Removing the shown line makes the list work as a queue. For example, three lines give
        // three tweens before CaptionFinished runs.
        captionStrs.RemoveAt(0);
        timeCode = TweenLogic.Instance.PlayTween(captionTweenCode, CapTweenFinished);
        captionLab.color = new Color(1, 1, 1, 0);
    }
    void CapTweenFinished(float time)
    {
        TimerManager.instance.Remove(timeCode);
        if (captionStrs.Count > 0)
            StartCaption(1);
        else
            CaptionFinished();
    }
    public void CaptionFinished()
    {
        captionStrs.Clear();
        captionLab.gameObject.SetActive(false);
    }

    /// <summary>
    ///设置遮罩
    /// </summary>
    public void SetMask(float duration, bool isPause)
    {
        mask.SetActive(true);
        maskTween.duration = duration;
        maskTween.RePlay();
        // Only a pausing mask registers the finish handler. That handler clears itself, hides the
        // mask and sends 9068.
        if (isPause)
            maskTween.AddOnFinished(TweenAlphaFinished);
    }
    void TweenAlphaFinished()
    {
        maskTween.onFinished.Clear();
        mask.SetActive(false);
        Message.instance.Send(9068);
    }
    /// <summary>
    /// 变黑渐消
    /// </summary>
    public void SetDarken(float duration)
    {
        darken.SetActive(true);
        darkenTween.duration = duration;
        darkenTween.RePlay();
        darkenTween.AddOnFinished(DarkenTweenFinished);
    }
    void DarkenTweenFinished()
    {
        darken.SetActive(false);
    }
    public void Dispose()
    {
        if (gameobject != null)
        {
            UnityEngine.Object.Destroy(gameobject);
            gameobject = null;
        }
        // The timer code from the last caption tween is removed even if no caption ran.
        TimerManager.instance.Remove(timeCode);
    }
}
