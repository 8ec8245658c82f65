/*
 * Works out which frame of a looping animation to show from elapsed time. A virtual clock,
 * nowTime, starts from realtimeSinceStartup and then advances only by the time passed to GetFrame.
 * startTime is the moment of frame zero, so the frame number is the time since startTime divided
 * by space. SetData or Play must be called before GetFrame. Stop and Play shift startTime so that
 * time spent stopped does not count.
 */
using UnityEngine;
/// <summary>
/// 动画对象
/// </summary>
public class AnimationEntity
{
    /// <summary>
    /// 当前播放次数
    /// </summary>
    public int currentPlayCount;
    /// <summary>
    /// 总播放次数
    /// </summary>
    public int totalPlayCount;
    /// <summary>
    /// 当前播放帧
    /// </summary>
    public int currentFrame;
    /// <summary>
    /// 总帧数
    /// </summary>
    public int totalFrame;
    /// <summary>
    /// 回调帧
    /// </summary>
    public int callFrame;
    /// <summary>
    /// 下一个回调帧
    /// </summary>
    public int curCallFrame;
    /// <summary>
    /// 是否调用过了
    /// </summary>
    public bool isCall;

    /// <summary>
    /// Seconds per frame.
    /// </summary>
    private float space;
    private float startTime;
    private float nowTime;
    /// <summary>
    /// Start time of the frame last computed, which GetFrame uses to skip work until a full frame
    /// has passed.
    /// </summary>
    private float frameTime;
    /// <summary>
    /// A value above zero means the entity is stopped at that virtual time.
    /// </summary>
    private float stopTime;
    /// <summary>
    /// 构造
    /// </summary>
    public AnimationEntity()
    {
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="space"></param>
    /// <param name="totalFrame"></param>
    /// <param name="totalPlayCount"></param>
    /// <param name="currentFrame"></param>
    /// <param name="callFrame"></param>
    public void SetData(float space, int totalFrame, int totalPlayCount, int currentFrame = 1, int callFrame = 0)
    {
        this.space = space;
        this.totalFrame = totalFrame;
        this.totalPlayCount = totalPlayCount;
        this.currentFrame = currentFrame;

        currentPlayCount = 0;
        curCallFrame = 0;
        isCall = false;

        nowTime = Time.realtimeSinceStartup;
        // Starting currentFrame frames back makes the next GetFrame land on that frame; with space
        // 0.1 and frame 1, startTime is 0.1 before now.
        startTime = nowTime - (currentFrame * space);
        frameTime = startTime;
        stopTime = 0f;
    }
    /// <summary>
    /// 设置播放间隔
    /// </summary>
    /// <param name="space"></param>
    public void SetSpace(float space)
    {
        // Keeps startTime + space unchanged, so the end of the first frame stays put while later
        // frames use the new interval.
        startTime = startTime + this.space - space;
        frameTime = frameTime + this.space - space;
        this.space = space;
    }
    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        float currentTime = Time.realtimeSinceStartup;
        if (stopTime > 0f)
        {
            // The clock time that passed since Stop is added to both marks, which freezes playback
            // where it stopped.
            currentTime = nowTime - stopTime;
            startTime += currentTime;
            frameTime += currentTime;
            stopTime = 0f;
        }
        else
        {
            // Without a pending stop, playback restarts at frame 1 from the real clock.
            nowTime = currentTime;
            startTime = currentTime - space;
            frameTime = startTime;
        }
    }
    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        stopTime = nowTime;
    }
    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="time">时间间隔</param>
    /// <returns></returns>
    public int GetFrame(float time)
    {
        int frameDiff;
        nowTime += time;
        if (nowTime - frameTime >= space)
        {
            // Example: space 0.1, startTime 0, nowTime 0.75, totalFrame 4 gives frameDiff 7,
            // leftFrame 3, currentFrame 3, frameTime 0.7 and currentPlayCount 1.
            frameDiff = (int)((nowTime - startTime) / space);
            int leftFrame = frameDiff % totalFrame;
            // A remainder of 0 maps to the last frame, so frames run from 1 to totalFrame.
            currentFrame = leftFrame == 0 ? totalFrame : leftFrame;
            frameTime = startTime + frameDiff * space;
            currentPlayCount = (int)((float)frameDiff / (float)totalFrame);
            // The absolute frame for this loop's callback; callFrame 2 on loop 1 of 4 frames gives
            // 6. A new value clears isCall so the callback can fire once per loop.
            int callframe = currentPlayCount * totalFrame + callFrame;
            if (callframe != curCallFrame)
            {
                if (currentPlayCount < totalPlayCount)
                {
                    curCallFrame = callframe;
                    isCall = false;
                }
                else
                {
                    // Once all loops are done, the frame is held on the last one.
                    currentFrame = totalFrame;
                }
            }
        }
        return currentFrame;
    }
}
