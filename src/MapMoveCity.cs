using UnityEngine;

/// <summary>
/// Move-city mode of the world map. Message 2106 with a tile starts it there (MapMoveCityView
/// shows the spot and its price); while it is on, a tap on the map moves the spot to the tapped
/// tile, and moving the camera keeps the view pinned (MessageID.MapClick). 2106 without a tile or
/// MessageID.HideMapMoveCityView ends it.
/// </summary>
public class MapMoveCity : IMessage
{
    private Camera mCamera;
    private SceneController sceneCtl;
    private Transform container;
    private Vector3 lastPoint;

    public MapMoveCity(Camera mCamera, SceneController sceneCtl, Transform container)
    {
        this.mCamera = mCamera;
        this.sceneCtl = sceneCtl;
        this.container = container;
        Message.instance.Add(2106, this);
        Message.instance.Add((int)MessageID.HideMapMoveCityView, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == 2106 && data != null && data.Length >= 2)
        {
            Begin((int)data[0], (int)data[1]);
        }
        else
        {
            End();
        }
    }

    private void Begin(int posX, int posY)
    {
        MapDatabase.isMoveCity = true;
        UIManager.Instance.HideView("MapOperateView");
        UIManager.Instance.ShowView("MapMoveCityView", posX, posY);
        lastPoint = sceneCtl.Point;
    }

    private void End()
    {
        if (!MapDatabase.isMoveCity)
        {
            return;
        }
        MapDatabase.isMoveCity = false;
        UIManager.Instance.HideView("MapMoveCityView");
    }

    /// <summary>
    /// Keeps the view on its tile while the camera moves.
    /// </summary>
    public void Update()
    {
        if (MapDatabase.isMoveCity && sceneCtl != null && sceneCtl.Point != lastPoint)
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
            UIManager.Instance.ShowView("MapMoveCityView", x, y);
        }
    }

    public void Dispose()
    {
        Message.instance.Remove(2106, this);
        Message.instance.Remove((int)MessageID.HideMapMoveCityView, this);
        MapDatabase.isMoveCity = false;
        mCamera = null;
        sceneCtl = null;
        container = null;
    }
}
