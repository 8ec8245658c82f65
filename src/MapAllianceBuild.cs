using UnityEngine;

/// <summary>
/// Alliance-building placement mode of the world map, started by AllianceConstructView
/// (MapDatabase.isAllianceBuild with AllianceBuildDatabase.buildingId). While it is on, a tap on a
/// tile puts the building down there (AllianceBuildPutDownReq) and ends the mode; message 2115
/// ends it without placing.
/// </summary>
public class MapAllianceBuild : IMessage
{
    private Camera mCamera;
    private SceneController sceneCtl;
    private Transform container;
    private Vector3 lastPoint;

    public MapAllianceBuild(Camera mCamera, SceneController sceneCtl, Transform container)
    {
        this.mCamera = mCamera;
        this.sceneCtl = sceneCtl;
        this.container = container;
        Message.instance.Add(MessageID.MSG_CANCEL_MAP_OPERATE, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MessageID.MSG_CANCEL_MAP_OPERATE)
        {
            MapDatabase.isAllianceBuild = false;
        }
    }

    /// <summary>
    /// Keeps views pinned to the map while the camera moves in placement mode.
    /// </summary>
    public void Update()
    {
        if (MapDatabase.isAllianceBuild && sceneCtl != null && sceneCtl.Point != lastPoint)
        {
            lastPoint = sceneCtl.Point;
            Message.instance.Send(MessageID.MapClick);
        }
    }

    public void MouseEventHandler(SceneController.MouseEvent type, bool isUI)
    {
        if (type != SceneController.MouseEvent.Click || isUI)
        {
            return;
        }
        Vector3 hitPoint;
        if (MapUtils.GetClickPosition(mCamera, Input.mousePosition, out hitPoint, "TouchCollider", 100, LayerMask.GetMask(new[] { "Touch" })))
        {
            int x, y;
            HexUtils.WorldToGrid(hitPoint.x, hitPoint.z, out x, out y);
            Client.Instance.ClientSender.AllianceBuildPutDownReq(DatabaseManager.AllianceBuildDatabase.buildingId, x, y);
            MapDatabase.isAllianceBuild = false;
        }
    }

    public void Dispose()
    {
        Message.instance.Remove(MessageID.MSG_CANCEL_MAP_OPERATE, this);
        MapDatabase.isAllianceBuild = false;
        mCamera = null;
        sceneCtl = null;
        container = null;
    }
}
