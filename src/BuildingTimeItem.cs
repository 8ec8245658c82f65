/*
 * Drives one pooled countdown bar: the constructor finds its icon, time label and slider and hides
 * the bar. SetData stores a BuildQueueData, places and scales the bar over a target, subscribes to
 * messages 9032 and 9033, and shows the bar only while its end time is still ahead. SetTime is
 * called again to refresh the text and progress, and at the end it runs the callback and hides the
 * bar. Clear unsubscribes the bar and returns its object to the pool.
 */
using UnityEngine;


public class BuildingTimeItem : IMessage
{
    /// <summary>
    /// This is static and shared by all items. SetData overwrites x and y just before SetPosition
    /// reads them, while z stays -1.5.
    /// </summary>
    static Vector3 offset = new Vector3(0f, 0f, -1.5f);
    /// <summary>
    /// Roughly 1.2247, multiplied by the scene scale in SetScale.
    /// </summary>
    static float scale = Mathf.Sqrt(1.5f);
    private GameObject gameObject;
    private Transform transform;
    private UISprite iconSp;
    BuildQueueData buildQueueData;
    private UILabel timeLab;
    private UISlider progress;
    private int timecode;

    public BuildingTimeItem(GameObject go)
    {
        this.gameObject = go;
        this.transform = this.gameObject.transform;
        this.iconSp = transform.Find("iconBg/icon").GetComponent<UISprite>();
        this.timeLab = transform.Find("progressBg/timeLab").GetComponent<UILabel>();
        this.progress = transform.Find("progressBg").GetComponent<UISlider>();
        this.gameObject.SetActive(false);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // Hides the bar only for message 9032 when the first argument equals IMMEGET.
        if (cmd == 9032 && (int)data[0] == (int)getWayType.IMMEGET)
        {
            if (this.gameObject != null)
                this.gameObject.SetActive(false);
        }
    }

    public void SetData(BuildQueueData data, Transform target, float xOffset = 0f, float yOffset = 0f)
    {
        this.buildQueueData = data;
        offset.x = xOffset;
        offset.y = yOffset;
        SetTime();
        SetScale();
        SetPosition(target);
        Message.instance.Add(9032, this);
        Message.instance.Add(9033, this);
        // Bars with endTime zero or less, or already reached, stay hidden.
        if (data.endTime > 0 && data.endTime > DatabaseManager.SysTime && this.gameObject != null)
        {
            this.gameObject.SetActive(true);
        }
    }

    public void Clear()
    {
        this.buildQueueData = null;
        Message.instance.Remove(9032, this);
        Message.instance.Remove(9033, this);
        if (this.gameObject == null) return;
        PoolManager.Instance.AddToPool("BuildingTimeItem", gameObject);
    }

    private void SetPosition(Transform target)
    {
        if (transform == null) return;
        transform.position = GameUtils.World2UIPosition(target.position + offset);
    }

    private void SetScale()
    {
        float scale = GameMain.instance.SceneCtl.GetScale() * BuildingTimeItem.scale;
        if (transform == null) return;
        transform.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// 1秒自动刷新
    /// </summary>
    public void SetTime()
    {
        int sysTime = DatabaseManager.SysTime;
        if (buildQueueData.endTime > sysTime)
        {
            iconSp.spriteName = buildQueueData.icon;
            timeLab.text = TimerUtil.SecondsToFormatTime(buildQueueData.endTime - sysTime);
            if (buildQueueData.needTime > 0)
            {
                // For example, needTime 100 with 40 seconds left gives (100 - 40) / 100 = 0.6.
                progress.value = (float)(buildQueueData.needTime - (buildQueueData.endTime - sysTime)) / (float)(buildQueueData.needTime);
            }
            else
            {
                // When needTime is missing, elapsed time over total span is used instead. For
                // example, startTime 0, endTime 200 and SysTime 50 give 0.25.
                progress.value = (float)(sysTime - buildQueueData.startTime) / (float)(buildQueueData.endTime - buildQueueData.startTime);
            }
        }
        else
        {
            if (buildQueueData.callBack != null)
            {
                // This runs on each SetTime call made after endTime is reached, not only on the
                // first.
                buildQueueData.callBack();
            }

            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
        this.buildQueueData = null;
    }

}
