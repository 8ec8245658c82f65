/*
 * Popup that confirms moving the player's city to map coordinates, paid with a move item if one is
 * owned and with diamonds otherwise. It sends a cross-server migration request or a local move
 * request, depending on WorldMapDatabase.isCrossServer.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class MoveCityTipView : View
{
    private GameObject mBtnDiamondMove;
    private GameObject mBtnItemMove;
    private UILabel msgLab;
    private int posX;
    private int posY;


    private int price;

    bool isCross = false;

    protected override void Start()
    {
        UILabel lbl = GetChild("Center/Spr_Title/Lab_Title").GetComponent<UILabel>();
        lbl.text = LanguageManager.Instance.GetLanguage("MapMoveCity");

        msgLab = GetChild("Center/Lab_Info").GetComponent<UILabel>();

        // diamond cost
        string diamondCost = LanguageManager.Instance.GetParameter("moveCityPrice");
        // The diamond price comes from a parameter string, and a non-numeric value makes int.Parse
        // throw.
        price = int.Parse(diamondCost);

        lbl = GetChild("Center/Btn_Diamond/Lab_cost").GetComponent<UILabel>();
        lbl.text = diamondCost.ToString();

        // 添加监听
        GameObject obj = GetChild("Center/Btn_Back");
        UIEventListener.Get(obj).onClick = OnClickBack;

        mBtnDiamondMove = GetChild("Center/Btn_Diamond");
        UIEventListener.Get(mBtnDiamondMove).onClick = OnClickMove;

        mBtnItemMove = GetChild("Center/Btn_Item");
        UIEventListener.Get(mBtnItemMove).onClick = OnClickMove;
    }

    /// <summary>
    /// Expects two boxed ints, x then y. The cross-server flag is read on each opening and picks
    /// both the message and the request sent later.
    /// </summary>
    protected override void Enable(params object[] data)
    {
        isCross = DatabaseManager.WorldMapDatabase.isCrossServer;
        string str_msg = isCross ? "ServerTranTip" : "MapMoveCityMsg";
        msgLab.text = LanguageManager.Instance.GetLanguage(str_msg);
        SetData((int)data[0], (int)data[1]);
    }

    private void SetData(int posX, int posY)
    {
        this.posX = posX;
        this.posY = posY;

        // Only one payment button is visible: the item button when the item is owned, the diamond
        // button otherwise.
        bool hasItem = DatabaseManager.ItemDatabase.HasItem((int)eItemID.MoveCityItem);
        mBtnDiamondMove.SetActive(!hasItem);
        mBtnItemMove.SetActive(hasItem);
    }

    /// <summary>
    /// The popup closes before any check, so a failed diamond check closes it without sending
    /// anything. The item is checked again here because the inventory may have changed since
    /// opening.
    /// </summary>
    private void OnClickMove(GameObject go)
    {
        UIManager.Instance.HideView("MoveCityTipView");
        bool hasItem = DatabaseManager.ItemDatabase.HasItem((int)eItemID.MoveCityItem);
        if (!hasItem)
        {
            if (!MathUtil.CheckUpDiamond(price))
            {
                return;
            }
        }
        // Cross-server moves target the server currently being viewed on the world map.
        if (isCross)
        {
            int DstSvrID = DatabaseManager.WorldMapDatabase.currentCheckServerId;
            Client.Instance.ClientSender.MigrateMoveCityReq(DstSvrID, (int)eCrossReqType.Reconnect, posX, posY);
        }
        else
        {
            Client.Instance.ClientSender.SendMoveCity(posX, posY, hasItem);
        }
        // Sent after either request so other views can react to the move.
        Message.instance.Send((int)global::Command.MoveCity_View_Close);
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.HideView("MoveCityTipView");
    }
}
