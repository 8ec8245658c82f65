/// <summary>
/// Answers of the shop, the bag and the equipment screens.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// A shop purchase (SendShopBuyReq): the diamonds spent and the items bought; 6012 tells the
    /// buy popups (UIBuyGoodsView, UIGetPropView) that it went through.
    /// </summary>
    [Packet(5002)]
    public void ShopBuyRes(short messageId, byte[] data)
    {
        Dragon.ShopBuyRes shopBuyRes = UnitySocket.Deserialize<Dragon.ShopBuyRes>(data);
        if (shopBuyRes != null)
        {
            if (shopBuyRes.result.no == 0)
            {
                DatabaseManager.PlayerDatabase.SetResourceData(shopBuyRes.cost, false, true);
                DatabaseManager.PlayerDatabase.SetResourceData(shopBuyRes.add, true, true);
                Message.instance.Send(6012);
            }
            else
            {
                this.ErrorCode(shopBuyRes.result.no);
            }
        }
    }
}
