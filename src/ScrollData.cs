/// <summary>
/// Describes one entry for ScrollController. The prefab key picks the pooled row type, width or
/// height is its extent along the scroll axis, and axisPos is its offset on the other axis. data,
/// extraInfo and secExtraInfo are never read by the controller; they travel inside the entry handed
/// to ScrollItem.SetData. The controller overwrites id and position when the entry is added.
/// </summary>
public class ScrollData {
    public int id;
    public string prefab;
    public object data;
    public float width;
    public float height;
    public float position;
    public float axisPos;
    public object extraInfo;
    public object secExtraInfo;

    public ScrollData(string prefab, float width, float height, object data, float axisPos = 0) {
        this.prefab = prefab;
        this.width = width;
        this.height = height;
        this.data = data;
        this.axisPos = axisPos;
    }

    public ScrollData(string prefab, float width, float height, object data, float axisPos, object extraInfo) {
        this.prefab = prefab;
        this.width = width;
        this.height = height;
        this.data = data;
        this.axisPos = axisPos;
        this.extraInfo = extraInfo;
    }

    public ScrollData(string prefab, float width, float height, object data, float axisPos, object extraInfo, object secExtraInfo) {
        this.prefab = prefab;
        this.width = width;
        this.height = height;
        this.data = data;
        this.axisPos = axisPos;
        this.extraInfo = extraInfo;
        this.secExtraInfo = secExtraInfo;
    }
}
