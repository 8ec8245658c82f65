using UnityEngine;
/// <summary>
/// 动画
/// </summary>
public class BaseAnimation
{
    /// <summary>
    /// 播放是否完成回调
    /// </summary>
    protected AnimationPlayCompleteCallBack playComplete;
    /// <summary>
    /// 播放到某帧回调
    /// </summary>
    protected AnimationPlayToFrameCallBack playToFrame;
    /// <summary>
    /// 回调的数据
    /// </summary>
    protected object cbData;

    /// <summary>
    /// Does the timing and repeat logic. Subclasses draw by overriding FrameSprite.
    /// </summary>
    AnimationEntity aniEntity;
    /// <summary>
    /// 是否正在播放
    /// </summary>
    public bool isPlay;
    /// <summary>
    /// 状态
    /// </summary>
    public bool state;
    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="playComplete">播放完毕回调</param>
    /// <param name="playToFrame">播放到某帧回调</param>
    public BaseAnimation(AnimationPlayCompleteCallBack playComplete, AnimationPlayToFrameCallBack playToFrame)
    {
        this.playComplete = playComplete;
        this.playToFrame = playToFrame;
        aniEntity = new AnimationEntity();
    }
    /// <summary>
    /// 播放(用之前设置的播放参数重新播放)
    /// </summary>
    public virtual void Play()
    {
        aniEntity.Play();
        isPlay = true;
        state = true;
    }
    /// <summary>
    /// 播放
    /// </summary>
    /// <param name="space">帧间隔</param>
    /// <param name="totalFrame">总帧数</param>
    /// <param name="totalPlayCount">总播放次数</param>
    /// <param name="currentFrame">当前播放帧</param>
    /// <param name="callFrame">回调帧</param>
    public virtual void Play(float space, int totalFrame, int totalPlayCount = int.MaxValue, int currentFrame = 1, int callFrame = 0)
    {
        // The default totalPlayCount of int.MaxValue makes the animation loop without end.
        aniEntity.SetData(space, totalFrame, totalPlayCount, currentFrame, callFrame);
        isPlay = true;
        state = true;
    }
    /// <summary>
    /// 设置回调帧
    /// </summary>
    /// <param name="frameIndex"></param>
    /// <param name="cb"></param>
    public void SetCurrFrameCallBack(int frameIndex, AnimationPlayToFrameCallBack cb)
    {
        // A frameIndex of 0 disables the frame callback, because Update requires callFrame above
        // 0.
        aniEntity.callFrame = frameIndex;
        playToFrame = cb;
    }
    /// <summary>
    /// 停止
    /// </summary>
    public virtual void Stop()
    {
        aniEntity.Stop();
        isPlay = false;
    }
    /// <summary>
    /// 停止在指定帧
    /// </summary>
    /// <param name="frame"></param>
    public virtual void Stop(int frame)
    {
        aniEntity.Stop();
        isPlay = false;
        // Only frames 1 to totalFrame are applied. Other values keep the current frame.
        if (frame >= 1 && frame <= aniEntity.totalFrame)
        {
            aniEntity.currentFrame = frame;
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public virtual void Update(float time)
    {
        aniEntity.GetFrame(time);

        FrameSprite();

        // Fires at most once per pass, when the absolute position reaches curCallFrame. It never
        // fires on a pass's last frame. The entity clears isCall when it moves to the next pass.
        if (aniEntity.callFrame > 0 && !aniEntity.isCall && aniEntity.currentFrame != aniEntity.totalFrame && (aniEntity.currentPlayCount * aniEntity.totalFrame + aniEntity.currentFrame) >= aniEntity.curCallFrame)
        {
            aniEntity.isCall = true;
            if (playToFrame != null)
            {
                playToFrame(cbData);
            }
        }
        // isPlay turns false but state stays true, so the manager keeps calling Update until
        // Remove.
        if (aniEntity.currentPlayCount >= aniEntity.totalPlayCount)
        {
            isPlay = false;
            if (playComplete != null)
            {
                playComplete(cbData);
            }
        }
    }
    /// <summary>
    /// 播放帧图片
    /// </summary>
    protected virtual void FrameSprite() { }
    /// <summary>
    /// 当前播放帧
    /// </summary>
    public int CurrentFrame { get { return aniEntity.currentFrame; } set { aniEntity.currentFrame = value; } }

    /// <summary>
    /// Drops the entity and callbacks, and clears state.
    /// </summary>
    public virtual void Dispose()
    {
        state = false;
        aniEntity = null;
        playComplete = null;
        playToFrame = null;
        cbData = null;
    }
}
