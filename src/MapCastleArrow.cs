/*
 * Keeps an arrow on screen that points from the player's castle toward the scene's current point
 * while the castle lies outside a margin rectangle. The constructor takes a pooled view, and
 * SetMyPos records the castle's world position. Each Update rotates the arrow, pins it to the
 * rectangle's edge, shows the grid distance, and hides it when the castle is in view. Clicking
 * stores the player's position on the map database, and Dispose hands the view back to the pool.
 */
using UnityEngine;

public class MapCastleArrow
{
    private SceneController sceneCtl;

    private Rect rect;
    private GameObject mObject;
    private Transform mTransform;

    private Transform distanceTf;
    private UILabel distanceLab;
    private Vector3 distanceScale;
    private Vector3 myPos;

    private float halfWidth;
    private float halfHeight;

    public MapCastleArrow(SceneController sceneCtl)
    {
        this.sceneCtl = sceneCtl;

        float orthographicSize = UIManager.UICamera.orthographicSize;
        // Update uses rect.width and rect.height directly as upper limits, so x is clamped to
        // 0..Screen.width and y to 90/orthographicSize..Screen.height − 130/orthographicSize. With
        // orthographicSize 1 on a 1080-high screen, y runs from 90 to 950.
        rect = new Rect(0, (int)(90f / orthographicSize), Screen.width, Screen.height - (int)(130f / orthographicSize));
        halfWidth = Screen.width * 0.5f;
        halfHeight = Screen.height * 0.5f;

        mObject = PoolManager.Instance.GetAtPool("View", "MapCastleArrow");
        mTransform = mObject.transform;
        UIManager.Instance.AddChild(mTransform, UILayer.Secondary);

        distanceTf = mTransform.Find("Label");
        distanceLab = distanceTf.GetComponent<UILabel>();
        UIEventListener.Get(mObject).onClick = OnClick;
    }

    public void SetMyPos()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        // Until this runs, myPos stays at the world origin and Update measures from there.
        HexUtils.GridToWorld(player.posX, player.posY, out myPos.x, out myPos.z);
        distanceLab.text = "0km";
    }

    public void Update()
    {
        bool newVisible = false;
        if (MapDatabase.isDistanceTips)
        {
            float scale;
            float eulerAnglesY = 0;
            // Direction from the castle to the scene point; when the two coincide, nothing is
            // moved and the arrow stays hidden.
            Vector3 disV3 = sceneCtl.Point - myPos;
            if (disV3 != Vector3.zero)
            {
                Quaternion myRotation = Quaternion.LookRotation(disV3, Vector3.up);
                Vector3 myEulerAngles = myRotation.eulerAngles;
                // LookRotation's yaw (0 to 360) becomes a screen-plane angle from −90 down to
                // −450, which is applied as the arrow's z rotation: yaw 0 gives −90 and yaw 90
                // gives −180.
                eulerAnglesY = -90 - myEulerAngles.y;

                myEulerAngles.z = eulerAnglesY;
                myEulerAngles.x = 0;
                myEulerAngles.y = 0;
                myRotation.eulerAngles = myEulerAngles;
                mTransform.localRotation = myRotation;

                Vector3 wordPos = GameUtils.World2UIPosition(myPos);
                Vector3 initPos = UIManager.UICamera.WorldToScreenPoint(wordPos);

                // The angle band picks the label scale: angles from just below −90 down to −270
                // use −1, and all other angles keep 1. In some bands the projected castle position
                // is negated first. When both coordinates were positive, the negation pushes them
                // below the lower bounds, so the clamp puts the arrow at the rect's lower-left
                // corner.
                if (eulerAnglesY < -90 && eulerAnglesY >= -180)
                {
                    if (initPos.x > halfWidth && initPos.y > halfHeight)
                    {
                        initPos.x = -initPos.x;
                        initPos.y = -initPos.y;
                    }
                    scale = -1;
                }
                else if (eulerAnglesY < -180 && eulerAnglesY >= -270)
                    scale = -1;
                else if (eulerAnglesY < -270 && eulerAnglesY >= -360)
                    scale = 1;
                else
                {
                    if ((initPos.x < 0 && initPos.y > 0) || (initPos.x > 0 && initPos.y > halfHeight))
                    {
                        initPos.x = -initPos.x;
                        initPos.y = -initPos.y;
                    }

                    scale = 1;
                }

                SetDistance(scale);
                
                // Any coordinate outside the rect is clamped to the edge and makes the arrow
                // visible; a castle projected inside the rect leaves newVisible false and hides
                // the arrow.
                if (initPos.x < rect.x)
                {
                    initPos.x = rect.x;
                    newVisible = true;
                }
                else if (initPos.x > rect.width)
                {
                    initPos.x = rect.width;
                    newVisible = true;
                }
                if (initPos.y < rect.y)
                {
                    initPos.y = rect.y;
                    newVisible = true;
                }
                else if (initPos.y > rect.height)
                {
                    initPos.y = rect.height;
                    newVisible = true;
                }
                initPos.z = 0;

                // The clamped screen point goes back through the UI camera to place the arrow,
                // with z flattened to 0.
                wordPos = UIManager.UICamera.ScreenToWorldPoint(initPos);
                wordPos.z = 0;

                mTransform.position = wordPos;
            }
        }
        if (mObject.activeSelf != newVisible)
        {
            mObject.SetActive(newVisible);
        }
    }

    public void Dispose()
    {
        distanceLab = null;

        if (mTransform != null)
        {
            // The view is detached from the UI layer before it goes back to the pool.
            UIManager.Instance.RemoveChild(mTransform);
            mTransform = null;
        }
        if (mObject != null)
        {
            PoolManager.Instance.AddToPool("MapCastleArrow", mObject);
            mObject = null;
        }
        sceneCtl = null;
    }

    private void SetDistance(float scale)
    {
        int pathPosX, pathPosY;
        Vector3 path = sceneCtl.Point;
        // Both ends are converted to grid cells, so the label shows MathUtil's map distance rather
        // than a world-space length.
        HexUtils.WorldToGrid(path.x, path.z, out pathPosX, out pathPosY);

        int myPosX, myPosY;
        HexUtils.WorldToGrid(myPos.x, myPos.z, out myPosX, out myPosY);

        int dis = MathUtil.GetMapDistance(pathPosX, pathPosY, myPosX, myPosY);

        distanceLab.text = dis + "km";
        // An equal x and y scale of −1 turns the label 180 degrees inside the rotated arrow.
        distanceScale.x = scale;
        distanceScale.y = scale;
        distanceTf.localScale = distanceScale;
    }

    private void OnClick(GameObject obj)
    {
        // The map position fields are written before the send, so whatever the message triggers
        // already sees the player's coordinates.
        DatabaseManager.MapDatabase.mapPosX = DatabaseManager.PlayerDatabase.Player.posX;
        DatabaseManager.MapDatabase.mapPosY = DatabaseManager.PlayerDatabase.Player.posY;

		Message.instance.Send(2102);
    }
}
