/*
 * Draws the camera's ground view for debugging. DrawView fills the shared points array from
 * MapUtils.GetCameraViewPoint and outlines it in red. CenterView reads those same points, so
 * DrawView must fill them first, then finds the middle of the view and, while the left mouse
 * button is held, places the camera behind that middle.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {
    public float distance;


    Camera camera;
    Transform cameraTf;

    Vector3[] points;

    private void Awake()
    {
        points = new Vector3[4];
        camera = Camera.main;
        cameraTf = camera.transform;
    }

    private void Update()
    {
    }

    private void DrawView()
    {
        MapUtils.GetCameraViewPoint(ref points, camera, distance);

        Debug.DrawLine(points[0], points[1], Color.red);
        Debug.DrawLine(points[1], points[3], Color.red);
        Debug.DrawLine(points[3], points[2], Color.red);
        Debug.DrawLine(points[2], points[0], Color.red);

        Debuger.Log(points[0]);
        Debuger.Log(points[3]);
    }

    /// <summary>
    /// 屏幕镜头中心点
    /// </summary>
    private void CenterView()
    {

        // Points 0 and 3 are opposite corners. With point 0 at x=-10, z=8 and point 3 at x=10,
        // z=-8, width is 20, height is 16 and the center is (0, 0, 0).
        float width = Mathf.Abs(points[3].x - points[0].x);
        float height = Mathf.Abs(points[0].z - points[3].z);

        Vector3 center;
        center.x = points[0].x + width * 0.5f;
        center.y = 0;
        center.z = points[0].z - height * 0.5f;

        if (Input.GetMouseButton(0))
        {
            center.x += 0.1f;
            // The camera is set back from the center along its own facing by the scene
            // controller's CameraDistance.
            Vector3 v3 = cameraTf.rotation * Vector3.back * GameMain.instance.SceneCtl.CameraDistance;
            cameraTf.position = center + v3;
        }

        Debug.DrawLine(center, cameraTf.position, Color.green);
    }
}
