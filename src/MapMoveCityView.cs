/*
 * Shows a popup anchored over one hex tile of the map that offers to move the player's city there.
 * Enable takes the tile and places the popup over it, and a MapClick message puts it back in place
 * and rescales it while the view is enabled. The move button opens a confirm view with the same
 * tile, and cancel sends a message asking for the view to be hidden.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 描述：地图玩家移城界面
/// </summary>

[UIAttribute(Layer = UILayer.Secondary)]
public class MapMoveCityView : View, IMessage
{

    Transform mTransform;
    UILabel positionLab;
    GameObject priceObj;

    int posX;
    int posY;
    int price;

    public MapMoveCityView()
    {

    }

    protected override void Start()
    {
        mTransform = mUIPrefab.transform;
        positionLab = GetChild("Frame/Position/Label").GetComponent<UILabel>();
        GameObject moveCityBtn = GetChild("Frame/MoveCityBtn");
        UIEventListener.Get(moveCityBtn).onClick = OnClickMoveCity;

        UILabel lbl = GetChild("Frame/MoveCityBtn/Label").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("MapMoveCity");
        // The moveCityPrice parameter is shown as text and parsed with int.Parse, which throws if
        // it is not a whole number.
        string priceStr = LanguageManager.Instance.GetParameter("moveCityPrice");
        priceObj = GetChild("Frame/MoveCityBtn/Price");
        lbl = priceObj.GetComponent<UILabel>();
        lbl.text = priceStr;
        price = int.Parse(priceStr);

        GameObject cancelBtn = GetChild("Frame/CancelBtn");
        UIEventListener.Get(cancelBtn).onClick = OnClickCancel;
        lbl = GetChild("Frame/CancelBtn/Label").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("ALLIANCE_MAIN_MSG_21");
    }

    /// <summary>
    /// The tile is optional; when given, data[0] and data[1] must be boxed ints for X and Y.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        Message.instance.Add(MessageID.MapClick, this);

        if (data.Length > 0)
        {
            SetData((int)data[0], (int)data[1]);
        }
    }

    protected override void Dormancy()
    {
        // The view also unregisters from MapClick here, so stale map clicks no longer move it.
        UIManager.Instance.RemoveLinkContentByName("MapMoveCityView");
        Message.instance.Remove(MessageID.MapClick, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // A MapClick means the map view may have changed, so the popup is moved back over its tile
        // and scaled again.
        if (cmd == MessageID.MapClick)
        {
            SetPosition();
            SetScale();
        }
    }

    void SetData(int posX, int posY)
    {
        this.posX = posX;
        this.posY = posY;
        positionLab.text = string.Format("X:{0} Y:{1}", posX, posY);
        // The price label is hidden when the player owns item 1030001.
        bool isHasItem = DatabaseManager.ItemDatabase.HasItem(1030001);
        priceObj.SetActive(!isHasItem);
        SetPosition();
        SetScale();
    }

    /// <summary>
    /// The world position goes through both cameras: the hex grid point becomes a world point on
    /// the map plane (y = 0), the main camera turns it into a screen point, and the UI camera turns
    /// that into a UI-space world point.
    /// </summary>
    void SetPosition()
    {
        //将六芒星格子坐标转换世界坐标
        float x, y;
        HexUtils.GridToWorld(posX, posY, out x, out y);
        Vector3 worldPos = new Vector3(x, 0, y);
        //把 这个世界坐标对应的镜头无关坐标 -- 》 屏幕坐标，
        worldPos = GameMain.MainCamera.WorldToScreenPoint(worldPos);
        //UGUI和2d gui界面一样，都是相对画面中心为原点
        //因此需要将对应的屏幕坐标-》 UI坐标
        worldPos = UIManager.UICamera.ScreenToWorldPoint(worldPos);
        //为了与其它同层级UI重叠，最好设为0
        worldPos.z = 0;
        mTransform.position = worldPos;
    }

    void SetScale()
    {
        // Matches the popup's size to the scene's current scale so it stays in proportion with the
        // map.
        float scale = GameMain.instance.SceneCtl.GetScale();
        mTransform.localScale = Vector3.one * scale;
    }

    void OnClickMoveCity(GameObject obj)
    {
        UIManager.Instance.ShowView("MoveCityTipView", posX, posY);
    }

    void OnClickCancel(GameObject obj)
    {
        // Cancel does not hide the view directly; it sends HideMapMoveCityView and leaves the
        // hiding to whoever handles that message.
        Message.instance.Send((int)MessageID.HideMapMoveCityView);
    }
}
